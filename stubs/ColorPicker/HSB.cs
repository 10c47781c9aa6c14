// Stand-in for the colour picker library's HSB colour space struct, which can't be had here: written from its callers.
namespace ColorPicker.Base.ColorSpaces
{
    /// <summary>
    /// A colour as hue, saturation, brightness and white.
    /// </summary>
    public struct HSB
    {
        /// <summary>The hue, a fraction of 360 degrees.</summary>
        public float H;

        /// <summary>The saturation, 0 to 1.</summary>
        public float S;

        /// <summary>The brightness, 0 to 1.</summary>
        public float B;

        /// <summary>The white level.</summary>
        public float W;
    }
}
