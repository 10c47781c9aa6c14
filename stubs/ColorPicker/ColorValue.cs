// Stand-in for the colour picker library's ColorValue, which can't be had here: written from its callers, the
// template entries, which keep a light level, a colour temperature or a colour space struct in it.
namespace ColorPicker.Base
{
    using System;
    using System.Globalization;
    using ColorPicker.Base.ColorSpaces;

    /// <summary>
    /// A light level or colour of one of the <see cref="ColorValueType" /> kinds.
    /// </summary>
    public class ColorValue
    {
        /// <summary>
        /// Gets or sets the kind of value held.
        /// </summary>
        public ColorValueType CurrentType { get; set; }

        /// <summary>
        /// Gets or sets the colour space struct (XY, RGBW or HSB) of a colour type.
        /// </summary>
        public object CurrentValue { get; set; }

        /// <summary>
        /// Gets or sets the light level in percent.
        /// </summary>
        public byte ScaleVal { get; set; }

        /// <summary>
        /// Gets or sets the colour temperature in kelvin.
        /// </summary>
        public ushort Temperature { get; set; }

        /// <summary>
        /// Copies this value into the specified one.
        /// </summary>
        /// <param name="theTarget">The value to be overwritten.</param>
        public void CopyTo(ColorValue theTarget)
        {
            theTarget.CurrentType = CurrentType;
            theTarget.CurrentValue = CurrentValue;
            theTarget.ScaleVal = ScaleVal;
            theTarget.Temperature = Temperature;
        }

        /// <summary>
        /// Gives a readable text of the value for its type, e.g. "50 %" or "2700 K".
        /// </summary>
        /// <returns>The text of the value.</returns>
        public override string ToString()
        {
            CultureInfo culture = CultureInfo.InvariantCulture;
            XY xy = ValueAs<XY>();
            RGBW rgbw = ValueAs<RGBW>();
            HSB hsb = ValueAs<HSB>();
            switch (CurrentType)
            {
                case ColorValueType.NoColor: return string.Format(culture, "{0} %", ScaleVal);
                case ColorValueType.ColorTemperature: return string.Format(culture, "{0} K", Temperature);
                case ColorValueType.ColorXY: return string.Format(culture, "x {0:0.0000}, y {1:0.0000}", xy.X, xy.Y);
                case ColorValueType.ColorRGB: return string.Format(culture, "R {0}, G {1}, B {2}", rgbw.R, rgbw.G, rgbw.B);
                case ColorValueType.ColorRGBW: return string.Format(culture, "R {0}, G {1}, B {2}, W {3}", rgbw.R, rgbw.G, rgbw.B, rgbw.W);
                case ColorValueType.ColorHSV: return string.Format(culture, "H {0:0}°, S {1:0} %, B {2:0} %", hsb.H * 360f, hsb.S * 100f, hsb.B * 100f);
                case ColorValueType.ColorHSVW: return string.Format(culture, "H {0:0}°, S {1:0} %, B {2:0} %, W {3:0}", hsb.H * 360f, hsb.S * 100f, hsb.B * 100f, hsb.W);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Gives the device bytes of the value: 3 or 4 bytes, two-byte numbers little endian.
        /// </summary>
        /// <returns>The bytes of the value.</returns>
        public byte[] ColorToBytes()
        {
            XY xy = ValueAs<XY>();
            RGBW rgbw = ValueAs<RGBW>();
            HSB hsb = ValueAs<HSB>();
            ushort x = (ushort)Math.Round(xy.X * ushort.MaxValue);
            ushort y = (ushort)Math.Round(xy.Y * ushort.MaxValue);
            switch (CurrentType)
            {
                case ColorValueType.NoColor: return new byte[] { (byte)Math.Round(ScaleVal * 255f / 100f), 0, 0 };
                case ColorValueType.ColorTemperature: return new byte[] { (byte)Temperature, (byte)(Temperature >> 8), 0 };
                case ColorValueType.ColorXY: return new byte[] { (byte)x, (byte)(x >> 8), (byte)y, (byte)(y >> 8) };
                case ColorValueType.ColorRGB: return new byte[] { rgbw.R, rgbw.G, rgbw.B };
                case ColorValueType.ColorRGBW: return new byte[] { rgbw.R, rgbw.G, rgbw.B, rgbw.W };
                case ColorValueType.ColorHSV: return new byte[] { (byte)Math.Round(hsb.H * 360f), (byte)Math.Round(hsb.S * 100f), (byte)Math.Round(hsb.B * 100f) };
                case ColorValueType.ColorHSVW: return new byte[] { (byte)Math.Round(hsb.H * 360f), (byte)Math.Round(hsb.S * 100f), (byte)Math.Round(hsb.B * 100f), (byte)hsb.W };
                default: return new byte[3];
            }
        }

        /// <summary>
        /// Gives the device bytes of the value as one number, little endian.
        /// </summary>
        /// <returns>The value as a property number.</returns>
        public uint ColorToProperty()
        {
            byte[] bytes = ColorToBytes();
            uint retVal = 0;
            for (int i = 0; i < bytes.Length; i++)
            {
                retVal |= (uint)bytes[i] << (8 * i);
            }

            return retVal;
        }

        /// <summary>
        /// Gives the fields of the value's type joined by ';'.
        /// </summary>
        /// <returns>The value as a CSV string.</returns>
        public string ToCsvString()
        {
            XY xy = ValueAs<XY>();
            RGBW rgbw = ValueAs<RGBW>();
            HSB hsb = ValueAs<HSB>();
            switch (CurrentType)
            {
                case ColorValueType.NoColor: return ScaleVal.ToString(CultureInfo.InvariantCulture);
                case ColorValueType.ColorTemperature: return Temperature.ToString(CultureInfo.InvariantCulture);
                case ColorValueType.ColorXY: return JoinFloats(xy.X, xy.Y);
                case ColorValueType.ColorRGB: return string.Join(";", rgbw.R, rgbw.G, rgbw.B);
                case ColorValueType.ColorRGBW: return string.Join(";", rgbw.R, rgbw.G, rgbw.B, rgbw.W);
                case ColorValueType.ColorHSV: return JoinFloats(hsb.H, hsb.S, hsb.B);
                case ColorValueType.ColorHSVW: return JoinFloats(hsb.H, hsb.S, hsb.B, hsb.W);
                default: return string.Empty;
            }
        }

        /// <summary>
        /// Reads the fields of the current type back from strings, as <see cref="ToCsvString" /> writes them.
        /// Strings beyond those fields are ignored.
        /// </summary>
        /// <param name="theStrings">The field strings.</param>
        public void FromStrings(params string[] theStrings)
        {
            switch (CurrentType)
            {
                case ColorValueType.NoColor:
                    ScaleVal = byte.Parse(theStrings[0], CultureInfo.InvariantCulture);
                    break;
                case ColorValueType.ColorTemperature:
                    Temperature = ushort.Parse(theStrings[0], CultureInfo.InvariantCulture);
                    break;
                case ColorValueType.ColorXY:
                    CurrentValue = new XY() { X = ParseFloat(theStrings[0]), Y = ParseFloat(theStrings[1]) };
                    break;
                case ColorValueType.ColorRGB:
                case ColorValueType.ColorRGBW:
                    CurrentValue = new RGBW()
                    {
                        R = byte.Parse(theStrings[0], CultureInfo.InvariantCulture),
                        G = byte.Parse(theStrings[1], CultureInfo.InvariantCulture),
                        B = byte.Parse(theStrings[2], CultureInfo.InvariantCulture),
                        W = CurrentType == ColorValueType.ColorRGBW ? byte.Parse(theStrings[3], CultureInfo.InvariantCulture) : (byte)0
                    };
                    break;
                case ColorValueType.ColorHSV:
                case ColorValueType.ColorHSVW:
                    CurrentValue = new HSB()
                    {
                        H = ParseFloat(theStrings[0]),
                        S = ParseFloat(theStrings[1]),
                        B = ParseFloat(theStrings[2]),
                        W = CurrentType == ColorValueType.ColorHSVW ? ParseFloat(theStrings[3]) : 0f
                    };
                    break;
            }
        }

        private static string JoinFloats(params float[] theValues)
        {
            return string.Join(";", Array.ConvertAll(theValues, v => v.ToString("R", CultureInfo.InvariantCulture)));
        }

        private static float ParseFloat(string theText)
        {
            return float.Parse(theText, CultureInfo.InvariantCulture);
        }

        private T ValueAs<T>()
            where T : struct
        {
            return CurrentValue is T ? (T)CurrentValue : default(T);
        }
    }
}
