namespace Dali.DcaApp.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using ColorPicker.Base;
    using Dali.DcaApp.ETSParameters;
    using Dali.DcaApp.Templates;
    using Xunit;

    /// <summary>
    /// Tests of the template entry jobs.
    /// </summary>
    public class TplCmdTests
    {
        /// <summary>
        /// A new entry gets the value type of its function, and a switch between value and colour functions
        /// carries the fade time over through its index.
        /// </summary>
        [Fact]
        public void FunctionSetsTheValueTypeAndCarriesTheFadeTime()
        {
            TplCmd cmd = new TplCmd(3, TplFunc.SetValue).setFadeTime(ValueFadeIn.VFadeIn5);
            Assert.Equal(ColorValueType.NoColor, cmd.CmdValue.CurrentType);

            cmd.CmdFunc = TplFunc.ColourTemp;
            Assert.Equal(ColorValueType.ColorTemperature, cmd.CmdValue.CurrentType);
            Assert.Equal(ColourFadeIn.CFadeIn5, cmd.CmdFadeTime.CFadeTime);

            cmd.setFadeTime(ColourFadeIn.CFadeIn20).CmdFunc = TplFunc.SetValue;
            Assert.Equal(ValueFadeIn.VFadeIn10, cmd.CmdFadeTime.VFadeTime);
            Assert.Equal("10 s", cmd.FadeValue);
        }

        /// <summary>
        /// Switches within the colour functions keep the fade time, None is ignored, and a value fade with no
        /// colour step of its own falls back to CFadeIn1.
        /// </summary>
        [Fact]
        public void FunctionSwitchRules()
        {
            TplCmd cmd = new TplCmd(0, TplFunc.ColourTemp).setFadeTime(ColourFadeIn.CFadeIn30);
            cmd.CmdFunc = TplFunc.ColourXY;
            cmd.CmdFunc = TplFunc.None;
            Assert.Equal(TplFunc.ColourXY, cmd.CmdFunc);
            Assert.Equal(ColorValueType.ColorXY, cmd.CmdValue.CurrentType);
            Assert.Equal(ColourFadeIn.CFadeIn30, cmd.CmdFadeTime.CFadeTime);

            TplCmd valueCmd = new TplCmd(0, TplFunc.SetValue).setFadeTime(ValueFadeIn.VFadeIn3);
            valueCmd.CmdFunc = TplFunc.ColourRGB;
            Assert.Equal(ColourFadeIn.CFadeIn1, valueCmd.CmdFadeTime.CFadeTime);
        }

        /// <summary>
        /// IsColorFunc and TplUtils.IsColourFunc agree on every function.
        /// </summary>
        [Fact]
        public void ColourFunctionChecksAgree()
        {
            foreach (TplFunc func in Enum.GetValues(typeof(TplFunc)))
            {
                Assert.Equal(func.IsColourFunc(), new TplCmd(0, func).IsColorFunc);
            }

            Assert.True(TplFunc.ColourXY.IsColourFunc());
            Assert.False(TplFunc.SetMinValue.IsColourFunc());
        }

        /// <summary>
        /// Device bytes of each function go in through setValue and come back out through getValueBytes.
        /// </summary>
        /// <param name="func">The function of the entry.</param>
        /// <param name="bytes">The device bytes.</param>
        /// <param name="text">The ValueString expected.</param>
        [Theory]
        [InlineData(TplFunc.SetValue, new byte[] { 128, 0, 0 }, "50 %")]
        [InlineData(TplFunc.ColourTemp, new byte[] { 0x8c, 0x0a, 0 }, "2700 K")]
        [InlineData(TplFunc.ColourXY, new byte[] { 0x10, 0x50, 0x20, 0x54 }, "x 0.3127, y 0.3286")]
        [InlineData(TplFunc.ColourRGBW, new byte[] { 255, 128, 0, 40 }, "R 255, G 128, B 0, W 40")]
        [InlineData(TplFunc.ColourRGB, new byte[] { 255, 128, 0 }, "R 255, G 128, B 0")]
        [InlineData(TplFunc.ColourHSV, new byte[] { 120, 50, 75 }, "H 120°, S 50 %, B 75 %")]
        [InlineData(TplFunc.ColourHSVW, new byte[] { 120, 50, 75, 30 }, "H 120°, S 50 %, B 75 %, W 30")]
        public void SetValueRoundTripsTheDeviceBytesOfEachFunction(TplFunc func, byte[] bytes, string text)
        {
            TplCmd cmd = new TplCmd(0, func).setValue(bytes);

            Assert.Equal(bytes, cmd.getValueBytes());
            Assert.Equal(text, cmd.ValueString);
        }

        /// <summary>
        /// The colour temperature is clamped to 1000..10000, CmdValue takes only a value of the same type, and
        /// MappedScaleValue stops at 100.
        /// </summary>
        [Fact]
        public void ValueRules()
        {
            TplCmd cmd = new TplCmd(0, TplFunc.ColourTemp).setValue(0x10, 0x00);
            Assert.Equal(1000, cmd.CmdValue.Temperature);
            cmd.setValue(0xff, 0xff);
            Assert.Equal(10000, cmd.CmdValue.Temperature);

            ColorValue sameType = new ColorValue() { CurrentType = ColorValueType.ColorTemperature, Temperature = 4000 };
            ColorValue otherType = new ColorValue() { CurrentType = ColorValueType.NoColor, ScaleVal = 20 };
            ColorValue held = cmd.CmdValue;
            cmd.CmdValue = otherType;
            Assert.Equal(ColorValueType.ColorTemperature, cmd.CmdValue.CurrentType);
            cmd.CmdValue = sameType;
            Assert.Same(held, cmd.CmdValue);
            Assert.Equal("4000 K", cmd.ValueString);

            cmd.MappedScaleValue = 150;
            Assert.Equal(100, cmd.MappedScaleValue);
        }

        /// <summary>
        /// setFadeTime stores the fade of the entry's kind, and FadeValue shows it.
        /// </summary>
        [Fact]
        public void FadeTimeFollowsTheKindOfFunction()
        {
            TplCmd value = new TplCmd(0, TplFunc.SetMaxOnValue).setFadeTime((byte)7).setFadeTime(ColourFadeIn.CFadeIn60);
            Assert.Equal(ValueFadeIn.VFadeIn7, value.CmdFadeTime.VFadeTime);
            Assert.Equal(ColourFadeIn.CFadeIn1, value.CmdFadeTime.CFadeTime);
            Assert.Equal("7 s", value.FadeValue);

            TplCmd colour = new TplCmd(0, TplFunc.ColourRGBW).setFadeTime((byte)60).setFadeTime(ValueFadeIn.VFadeIn2);
            Assert.Equal(ColourFadeIn.CFadeIn60, colour.CmdFadeTime.CFadeTime);
            Assert.Equal(ValueFadeIn.VFadeIn0, colour.CmdFadeTime.VFadeTime);
            Assert.Equal("60 s", colour.FadeValue);
        }

        /// <summary>
        /// Weekdays are set whole, masked to seven bits, switched one by one and shown as a binary string.
        /// </summary>
        [Fact]
        public void WeekdaysAreSetAndShown()
        {
            TplCmd cmd = new TplCmd(0, TplFunc.SetValue);
            cmd.CmdWeekdays = Weekdays.Monday | Weekdays.Wednesday;
            Assert.Equal("0000101", cmd.getWeekdaysString());

            cmd.setWeekdays(0xff).setWeekday(Weekdays.Wednesday, false);
            Assert.Equal((Weekdays)0x7b, cmd.CmdWeekdays);
            cmd.setWeekdays(0).setWeekday(Weekdays.Sunday, true);
            Assert.Equal("1000000", cmd.getWeekdaysString());
        }

        /// <summary>
        /// The hour and minute properties clamp, setHour and setMinute store as given, and setDayTime reads the
        /// extended minute bits and leaves the time alone for 255.
        /// </summary>
        [Fact]
        public void TimeIsSetAndClamped()
        {
            TplCmd cmd = new TplCmd(0, TplFunc.SetValue);
            cmd.CmdHour = 30;
            cmd.CmdMinute = 75;
            Assert.Equal(23, cmd.CmdHour);
            Assert.Equal(59, cmd.CmdMinute);

            cmd.setHour(6).setMinute(45);
            Assert.Equal(6, cmd.CmdHour);
            Assert.Equal(45, cmd.CmdMinute);

            cmd.setDayTime(0x4a, 0x05);
            Assert.Equal(10, cmd.CmdHour);
            Assert.Equal(21, cmd.CmdMinute);
            cmd.setDayTime(255, 0);
            Assert.Equal(10, cmd.CmdHour);
            Assert.Equal(21, cmd.CmdMinute);
            cmd.setDayTime(0xfe, 0x07);
            Assert.Equal(23, cmd.CmdHour);
            Assert.Equal(59, cmd.CmdMinute);
        }

        /// <summary>
        /// A clone equals its source and changes independently.
        /// </summary>
        [Fact]
        public void CloneIsEqualAndIndependent()
        {
            TplCmd source = new TplCmd(5, TplFunc.ColourRGB).setValue(1, 2, 3).setFadeTime(ColourFadeIn.CFadeIn10).setDayTime(7, 3).setWeekdays(0x1f);

            TplCmd clone = source.Clone();
            Assert.Equal(ToXmlText(source), ToXmlText(clone));
            Assert.Equal(5, clone.TplIndex);

            clone.setValue(9, 9, 9).setWeekdays(0);
            Assert.Equal(new byte[] { 1, 2, 3 }, source.getValueBytes());
            Assert.Equal(Weekdays.Monday | Weekdays.Tuesday | Weekdays.Wednesday | Weekdays.Thursday | Weekdays.Friday, source.CmdWeekdays);
        }

        /// <summary>
        /// The ETS bytes hold index, function, value, fade, weekdays, time, mode and the overwritable flag.
        /// </summary>
        [Fact]
        public void ToPropertyBytesGivesTheEtsParameter()
        {
            TplCmd cmd = new TplCmd(4, TplFunc.ColourTemp).setValue(0x8c, 0x0a).setFadeTime(ColourFadeIn.CFadeIn20).setHour(7).setMinute(30).setWeekdays(0x1f);

            Assert.Equal(new byte[] { 4, 2, 0x8c, 0x0a, 0, 0, 20, 0x1f, 7, 30, 1, 1 }, cmd.ToPropertyBytes(TplMode.On, true));
            Assert.Equal(0, cmd.ToProperty(TplMode.Off, false).Mode);
        }

        /// <summary>
        /// Min and max functions write fade 0, even where the entry held a value fade before.
        /// </summary>
        [Fact]
        public void MinAndMaxFunctionsWriteFadeZero()
        {
            TplCmd cmd = new TplCmd(0, TplFunc.SetValue).setFadeTime(ValueFadeIn.VFadeIn5);
            Assert.Equal(5, cmd.ToProperty(TplMode.On, false).FadeTime);

            cmd.CmdFunc = TplFunc.SetMaxValue;
            Assert.Equal(0, cmd.ToProperty(TplMode.On, false).FadeTime);
        }

        /// <summary>
        /// ToXml, then InitWithXml on a new entry of the same function, gives back value, fade, time and weekdays.
        /// </summary>
        [Fact]
        public void XmlRoundTrip()
        {
            TplCmd source = new TplCmd(2, TplFunc.ColourHSVW).setValue(200, 40, 90, 17).setFadeTime(ColourFadeIn.CFadeIn90).setHour(21).setMinute(5).setWeekdays(0x60);
            XmlDocument doc = new XmlDocument();
            XmlElement element = source.ToXml(null, doc);
            Assert.Equal("ColourHSVW", element.GetAttribute("func"));
            Assert.Equal("CFadeIn90", element.GetAttribute("fadeIn"));
            Assert.Equal("21:05", element.GetAttribute("time"));
            Assert.Equal("1100000", element.GetAttribute("weekdays"));

            TplCmd loaded = new TplCmd(2, TplFunc.ColourHSVW);
            loaded.InitWithXml(null, element);
            Assert.Equal(source.getValueBytes(), loaded.getValueBytes());
            Assert.Equal(ColourFadeIn.CFadeIn90, loaded.CmdFadeTime.CFadeTime);
            Assert.Equal(21, loaded.CmdHour);
            Assert.Equal(5, loaded.CmdMinute);
            Assert.Equal(Weekdays.Saturday | Weekdays.Sunday, loaded.CmdWeekdays);
        }

        /// <summary>
        /// A fade attribute of the other kind is converted through its index; an element of another name is ignored.
        /// </summary>
        [Fact]
        public void XmlFadeOfTheOtherKindIsConverted()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement element = doc.CreateElement("TplCmd");
            element.SetAttribute("fadeIn", "CFadeIn20");
            TplCmd value = new TplCmd(0, TplFunc.SetValue);
            value.InitWithXml(null, element);
            Assert.Equal(ValueFadeIn.VFadeIn10, value.CmdFadeTime.VFadeTime);

            element.SetAttribute("fadeIn", "VFadeIn5");
            TplCmd colour = new TplCmd(0, TplFunc.ColourXY);
            colour.InitWithXml(null, element);
            Assert.Equal(ColourFadeIn.CFadeIn5, colour.CmdFadeTime.CFadeTime);

            XmlElement other = doc.CreateElement("Other");
            other.SetAttribute("fadeIn", "VFadeIn5");
            value.InitWithXml(null, other);
            Assert.Equal(ValueFadeIn.VFadeIn10, value.CmdFadeTime.VFadeTime);
        }

        /// <summary>
        /// InitWithCsv reads the value, fade, time and weekdays columns; InitWithProperty takes the function.
        /// </summary>
        [Fact]
        public void ImportFromCsvAndProperty()
        {
            TplCmd colour = new TplCmd(0, TplFunc.ColourTemp);
            colour.InitWithCsv(new[] { "1", "ColourTemp", "2700", "", "", "", "20", "7", "30", "0011111" });
            Assert.Equal("2700 K", colour.ValueString);
            Assert.Equal(ColourFadeIn.CFadeIn20, colour.CmdFadeTime.CFadeTime);
            Assert.Equal(7, colour.CmdHour);
            Assert.Equal(30, colour.CmdMinute);
            Assert.Equal((Weekdays)0x1f, colour.CmdWeekdays);

            TplCmd value = new TplCmd(0, TplFunc.SetValue);
            value.InitWithCsv(new[] { "1", "SetValue", "40", "", "", "", "25", "0", "0", "0" });
            Assert.Equal(ValueFadeIn.VFadeIn10, value.CmdFadeTime.VFadeTime);
            Assert.Equal("40 %", value.ValueString);

            value.InitWithProperty(new TemplateProp() { FuncNumber = (byte)TplFunc.ColourXY });
            Assert.Equal(TplFunc.ColourXY, value.CmdFunc);
            Assert.Equal(ColorValueType.ColorXY, value.CmdValue.CurrentType);
        }

        /// <summary>
        /// ToColorFuncList gives the colour functions of the set subtype flags, described.
        /// </summary>
        [Fact]
        public void ColourFunctionsFromSubtypeFlags()
        {
            IEnumerable<KeyValuePair<TplFunc, string>> all = TplUtils.ToColorFuncList(DevECG.SubTypeFlags.RGBW | DevECG.SubTypeFlags.XY | DevECG.SubTypeFlags.TC).Cast<KeyValuePair<TplFunc, string>>();
            Assert.Equal(new[] { TplFunc.ColourTemp, TplFunc.ColourXY, TplFunc.ColourRGBW }, all.Select(pair => pair.Key));
            Assert.Equal("Colour temperature", all.First().Value);

            Assert.Empty(TplUtils.ToColorFuncList(DevECG.SubTypeFlags.None));
        }

        /// <summary>
        /// The index conversions clamp to their enum's range, and unlisted colour indexes give CFadeIn1.
        /// </summary>
        [Fact]
        public void FadeIndexConversionsClamp()
        {
            Assert.Equal(ValueFadeIn.VFadeIn0, TplUtils.Index2VEnum(-3));
            Assert.Equal(ValueFadeIn.VFadeIn7, TplUtils.Index2VEnum(7));
            Assert.Equal(ValueFadeIn.VFadeIn10, TplUtils.Index2VEnum(25));
            Assert.Equal(ColourFadeIn.CFadeIn90, TplUtils.Index2CEnum(95));
            Assert.Equal(ColourFadeIn.CFadeIn1, TplUtils.Index2CEnum(7));
            Assert.Equal(60, TplUtils.CEnum2Index(ColourFadeIn.CFadeIn60));
            Assert.Equal(0, TplUtils.CEnum2Index(ColourFadeIn.CFadeIn1));
        }

        private static string ToXmlText(TplCmd cmd)
        {
            return cmd.ToXml(null, new XmlDocument()).OuterXml;
        }
    }
}
