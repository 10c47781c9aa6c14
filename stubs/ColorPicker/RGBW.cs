// Stand-in for the colour picker library's RGBW colour space struct, which can't be had here: written from its callers.
namespace ColorPicker.Base.ColorSpaces
{
    /// <summary>
    /// A colour as red, green, blue and white channel levels.
    /// </summary>
    public struct RGBW
    {
        /// <summary>The red level.</summary>
        public byte R;

        /// <summary>The green level.</summary>
        public byte G;

        /// <summary>The blue level.</summary>
        public byte B;

        /// <summary>The white level.</summary>
        public byte W;
    }
}
