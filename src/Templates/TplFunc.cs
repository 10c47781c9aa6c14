namespace Dali.DcaApp.Templates
{
    using System.ComponentModel;

    /// <summary>
    /// DALI function of a template entry. The colour functions lie from ColourTemp to ColourXY.
    /// </summary>
    public enum TplFunc : byte
    {
        /// <summary>No function.</summary>
        [Description("None")]
        None,

        /// <summary>Set the light level.</summary>
        [Description("Set value")]
        SetValue,

        /// <summary>Set the colour temperature.</summary>
        [Description("Colour temperature")]
        ColourTemp,

        /// <summary>Set an RGBW colour.</summary>
        [Description("Colour RGBW")]
        ColourRGBW,

        /// <summary>Set an RGB colour.</summary>
        [Description("Colour RGB")]
        ColourRGB,

        /// <summary>Set an HSV colour.</summary>
        [Description("Colour HSV")]
        ColourHSV,

        /// <summary>Set an HSV colour with white.</summary>
        [Description("Colour HSVW")]
        ColourHSVW,

        /// <summary>Set an XY colour.</summary>
        [Description("Colour XY")]
        ColourXY,

        /// <summary>Set the minimum level.</summary>
        [Description("Set minimum value")]
        SetMinValue,

        /// <summary>Set the maximum level.</summary>
        [Description("Set maximum value")]
        SetMaxValue,

        /// <summary>Set the maximum power-on level.</summary>
        [Description("Set maximum on value")]
        SetMaxOnValue
    }
}
