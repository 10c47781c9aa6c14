namespace Dali.DcaApp.Templates
{
    using System.ComponentModel;

    /// <summary>
    /// Fade time of a non-colour template entry; the number is seconds.
    /// </summary>
    [Scenes.EnumUnit("s")]
    public enum ValueFadeIn : byte
    {
        /// <summary>0 seconds.</summary>
        [Description("0 s")]
        VFadeIn0 = 0,

        /// <summary>1 seconds.</summary>
        [Description("1 s")]
        VFadeIn1 = 1,

        /// <summary>2 seconds.</summary>
        [Description("2 s")]
        VFadeIn2 = 2,

        /// <summary>3 seconds.</summary>
        [Description("3 s")]
        VFadeIn3 = 3,

        /// <summary>4 seconds.</summary>
        [Description("4 s")]
        VFadeIn4 = 4,

        /// <summary>5 seconds.</summary>
        [Description("5 s")]
        VFadeIn5 = 5,

        /// <summary>6 seconds.</summary>
        [Description("6 s")]
        VFadeIn6 = 6,

        /// <summary>7 seconds.</summary>
        [Description("7 s")]
        VFadeIn7 = 7,

        /// <summary>8 seconds.</summary>
        [Description("8 s")]
        VFadeIn8 = 8,

        /// <summary>9 seconds.</summary>
        [Description("9 s")]
        VFadeIn9 = 9,

        /// <summary>10 seconds.</summary>
        [Description("10 s")]
        VFadeIn10 = 10
    }
}
