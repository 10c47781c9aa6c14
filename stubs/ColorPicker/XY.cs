// Stand-in for the colour picker library's XY colour space struct, which can't be had here: written from its callers.
namespace ColorPicker.Base.ColorSpaces
{
    /// <summary>
    /// A colour as CIE x and y coordinates, each 0 to 1.
    /// </summary>
    public struct XY
    {
        /// <summary>The x coordinate.</summary>
        public float X;

        /// <summary>The y coordinate.</summary>
        public float Y;
    }
}
