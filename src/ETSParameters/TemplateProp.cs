namespace Dali.DcaApp.ETSParameters
{
    /// <summary>
    /// ETS parameter of one template entry.
    /// </summary>
    public struct TemplateProp
    {
        /// <summary>Index of the template entry.</summary>
        public byte ID;

        /// <summary>DALI function number.</summary>
        public byte FuncNumber;

        /// <summary>Level or colour value.</summary>
        public uint Value;

        /// <summary>Fade time.</summary>
        public byte FadeTime;

        /// <summary>Enabled weekday bits.</summary>
        public byte WeekDays;

        /// <summary>Hour of the day.</summary>
        public byte Hour;

        /// <summary>Minute of the hour.</summary>
        public byte Minute;

        /// <summary>Template mode.</summary>
        public byte Mode;

        /// <summary>Whether the entry may be overwritten on a scene number.</summary>
        public bool Overwritable;

        /// <summary>
        /// Gives the 12 parameter bytes: ID, FuncNumber, Value (little endian), FadeTime, WeekDays, Hour, Minute, Mode
        /// and Overwritable (1 or 0).
        /// </summary>
        /// <returns>The parameter bytes.</returns>
        public byte[] ToByteArray()
        {
            return new byte[]
            {
                ID, FuncNumber, (byte)Value, (byte)(Value >> 8), (byte)(Value >> 16), (byte)(Value >> 24),
                FadeTime, WeekDays, Hour, Minute, Mode, (byte)(Overwritable ? 1 : 0)
            };
        }
    }
}
