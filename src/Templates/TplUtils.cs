namespace Dali.DcaApp.Templates
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Helper class providing utility methods for DALI template features.
    /// </summary>
    public static class TplUtils
    {
        /// <summary>
        /// A constant mark for getting the maximum TplFunc.
        /// </summary>
        public const TplFunc MaxTplFunc = TplFunc.SetMaxOnValue;

        /// <summary>
        /// Returns true if the current function is a colour function, false if not.
        /// </summary>
        /// <param name="theFunction">The template function to be checked.</param>
        /// <returns>True for a colour function, false otherwise.</returns>
        public static bool IsColourFunc(this TplFunc theFunction)
        {
            // IsColourFunc treats every function after SetValue and before SetMinValue as a colour
            // function.
            return ((theFunction > TplFunc.SetValue) && (theFunction < TplFunc.SetMinValue));
        }

        /// <summary>
        /// Helper method for getting the ValueFadeIn enum from an index.
        /// </summary>
        /// <param name="TheIndex">Index to be converted.</param>
        /// <returns>The resulting enum value.</returns>
        public static ValueFadeIn Index2VEnum(int TheIndex)
        {
            if (TheIndex < 0)
            {
                TheIndex = 0;
            }

            // Indexes above 10 are clamped to 10, the longest value fade time; values from 0 to 10
            // pass through unchanged.
            if (TheIndex > 10)
            {
                TheIndex = 10;
            }

            return (ValueFadeIn)TheIndex;
        }

        /// <summary>
        /// Helper method for getting the ColourFadeIn enum from an index.
        /// </summary>
        /// <param name="TheIndex">Index to be converted.</param>
        /// <returns>The resulting enum value.</returns>
        public static ColourFadeIn Index2CEnum(int TheIndex)
        {
            // Indexes above 90 are clamped to 90; any index other than the listed values maps to
            // CFadeIn1.
            if (TheIndex > 90)
            {
                TheIndex = 90;
            }

            switch (TheIndex)
            {
                case 5: return ColourFadeIn.CFadeIn5;
                case 10: return ColourFadeIn.CFadeIn10;
                case 20: return ColourFadeIn.CFadeIn20;
                case 30: return ColourFadeIn.CFadeIn30;
                case 60: return ColourFadeIn.CFadeIn60;
                case 90: return ColourFadeIn.CFadeIn90;
                default: return ColourFadeIn.CFadeIn1;
            }
        }

        /// <summary>
        /// Converts the ValueFadeIn enum to an index in the range 0-10.
        /// </summary>
        /// <param name="TheEnum">ValueFadeIn to be converted.</param>
        /// <returns>The resulting index.</returns>
        public static int VEnum2Index(ValueFadeIn TheEnum)
        {
            return (int)TheEnum;
        }

        /// <summary>
        /// Converts the ColourFadeIn enum to an index in the valid DALI range values.
        /// </summary>
        /// <param name="TheEnum">ColourFadeIn to be converted.</param>
        /// <returns>The resulting index.</returns>
        public static int CEnum2Index(ColourFadeIn TheEnum)
        {
            switch (TheEnum)
            {
                case ColourFadeIn.CFadeIn5: return 5;
                case ColourFadeIn.CFadeIn10: return 10;
                case ColourFadeIn.CFadeIn20: return 20;
                case ColourFadeIn.CFadeIn30: return 30;
                case ColourFadeIn.CFadeIn60: return 60;
                case ColourFadeIn.CFadeIn90: return 90;
                // CFadeIn1 maps to 0, so a CFadeIn1 sent through CEnum2Index and then Index2CEnum
                // comes back as CFadeIn1.
                default: return 0;      // ColourFadeIn.CFadeIn1
            }
        }

        /// <summary>
        /// Create a list of template functions from the specified device flags.
        /// </summary>
        /// <param name="TheFlags">Device flags to be converted.</param>
        /// <returns>A localized string values enum for each entry.</returns>
        public static IList ToColorFuncList(DevECG.SubTypeFlags TheFlags)
        {
            ArrayList retVal = new ArrayList();
            // Each flag must be fully set; a flag made of several bits matches only when all of
            // its bits are present.
            if ((TheFlags & DevECG.SubTypeFlags.TC) == DevECG.SubTypeFlags.TC)
            {
                retVal.Add(new KeyValuePair<TplFunc, string>(TplFunc.ColourTemp, TplFunc.ColourTemp.GetEnumDescription()));
            }

            if ((TheFlags & DevECG.SubTypeFlags.XY) == DevECG.SubTypeFlags.XY)
            {
                retVal.Add(new KeyValuePair<TplFunc, string>(TplFunc.ColourXY, TplFunc.ColourXY.GetEnumDescription()));
            }

            if ((TheFlags & DevECG.SubTypeFlags.RGBW) == DevECG.SubTypeFlags.RGBW)
            {
                retVal.Add(new KeyValuePair<TplFunc, string>(TplFunc.ColourRGBW, TplFunc.ColourRGBW.GetEnumDescription()));
            }

            return retVal;
        }
    }
}
