namespace Dali.DcaApp.Templates
{
    using System;

    /// <summary>
    /// Days of the week on which a template entry runs, one bit a day.
    /// </summary>
    [Flags]
    public enum Weekdays : byte
    {
        /// <summary>No day.</summary>
        Never = 0,

        /// <summary>Monday.</summary>
        Monday = 0x01,

        /// <summary>Tuesday.</summary>
        Tuesday = 0x02,

        /// <summary>Wednesday.</summary>
        Wednesday = 0x04,

        /// <summary>Thursday.</summary>
        Thursday = 0x08,

        /// <summary>Friday.</summary>
        Friday = 0x10,

        /// <summary>Saturday.</summary>
        Saturday = 0x20,

        /// <summary>Sunday.</summary>
        Sunday = 0x40
    }
}
