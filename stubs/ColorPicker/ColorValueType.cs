// Stand-in for the colour picker library's ColorValueType, which can't be had here: written from its callers.
namespace ColorPicker.Base
{
    /// <summary>
    /// Kinds of value that a <see cref="ColorValue" /> holds.
    /// </summary>
    public enum ColorValueType
    {
        /// <summary>No value type set.</summary>
        None,

        /// <summary>A light level in percent, no colour.</summary>
        NoColor,

        /// <summary>A colour temperature in kelvin.</summary>
        ColorTemperature,

        /// <summary>A colour as CIE x and y coordinates.</summary>
        ColorXY,

        /// <summary>A colour as red, green, blue and white.</summary>
        ColorRGBW,

        /// <summary>A colour as red, green and blue.</summary>
        ColorRGB,

        /// <summary>A colour as hue, saturation and brightness.</summary>
        ColorHSV,

        /// <summary>A colour as hue, saturation, brightness and white.</summary>
        ColorHSVW
    }
}
