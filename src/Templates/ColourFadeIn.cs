namespace Dali.DcaApp.Templates
{
    using System.ComponentModel;

    /// <summary>
    /// Fade time of a colour template entry or scene; the number is seconds, but CFadeIn1 is 0.
    /// </summary>
    [Scenes.EnumUnit("s")]
    public enum ColourFadeIn : byte
    {
        /// <summary>1 second.</summary>
        [Description("1 s")]
        CFadeIn1 = 0,

        /// <summary>5 seconds.</summary>
        [Description("5 s")]
        CFadeIn5 = 5,

        /// <summary>10 seconds.</summary>
        [Description("10 s")]
        CFadeIn10 = 10,

        /// <summary>20 seconds.</summary>
        [Description("20 s")]
        CFadeIn20 = 20,

        /// <summary>30 seconds.</summary>
        [Description("30 s")]
        CFadeIn30 = 30,

        /// <summary>60 seconds.</summary>
        [Description("60 s")]
        CFadeIn60 = 60,

        /// <summary>90 seconds.</summary>
        [Description("90 s")]
        CFadeIn90 = 90
    }
}
