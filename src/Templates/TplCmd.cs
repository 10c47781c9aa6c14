namespace Dali.DcaApp.Templates
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Xml;
    using ColorPicker.Base;
    using ColorPicker.Base.ColorSpaces;

    /// <summary>
    /// Class for storing and manipulating template data.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "Irrelevant for this class.")]
    public class TplCmd : ViewModelBase
    {
        private int mIndex;
        private TplFunc mFunc;
        private ColorValue mValue;
        private TplFadeIn mFadeIn;
        private Weekdays mDaysOfWeek;
        private byte mHour;
        private byte mMinute;

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="TplCmd" /> class.
        /// </summary>
        /// <param name="TheIndex">Index of the template entry.</param>
        /// <param name="TheFunc">TDaliFuncNumber of the template entry.</param>
        public TplCmd(int TheIndex, TplFunc TheFunc)
        {
            mValue = new ColorValue();
            mIndex = TheIndex;
            // The field is reset to None first so that the CmdFunc setter sees a change and sets
            // the value type; a None argument leaves the function at None.
            mFunc = TplFunc.None;
            CmdFunc = TheFunc;
            // Only the value fade time is set; the colour fade time keeps the struct default until
            // a colour function is assigned.
            mFadeIn.VFadeTime = ValueFadeIn.VFadeIn0;
            mHour = 0;
            mMinute = 0;
            mDaysOfWeek = Weekdays.Never;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the index of the template entry.
        /// </summary>
        public int TplIndex
        {
            get
            {
                return mIndex;
            }
        }

        /// <summary>
        /// Gets or sets the DALI function number of the template entry.
        /// </summary>
        public TplFunc CmdFunc
        {
            get
            {
                return mFunc;
            }

            set
            {
                // Setting the same function again or None is ignored, so the value type and fade
                // times are only touched on a real change.
                if ((mFunc != value) && (value != TplFunc.None))
                {
                    // The old function is captured before it is overwritten, because the fade time
                    // is converted only when switching between colour and non-colour functions.
                    bool wasColorFunc = (mFunc >= TplFunc.ColourTemp) && (mFunc < TplFunc.SetMinValue);
                    mFunc = value;
                    switch (value)
                    {
                        case TplFunc.SetValue:
                        case TplFunc.SetMinValue:
                        case TplFunc.SetMaxValue:
                        case TplFunc.SetMaxOnValue:
                            mValue.CurrentType = ColorValueType.NoColor;
                            if (wasColorFunc)
                            {
                                // Leaving a colour function carries the fade time over through its
                                // index, e.g. CFadeIn20 gives index 20, which Index2VEnum
                                // clamps to 10.
                                mFadeIn.VFadeTime = TplUtils.Index2VEnum(TplUtils.CEnum2Index(mFadeIn.CFadeTime));
                            }
                            break;
                        case TplFunc.ColourTemp:
                            mValue.CurrentType = ColorValueType.ColorTemperature;
                            if (!wasColorFunc)
                            {
                                // Entering a colour function from a non-colour one converts the
                                // value fade index to the colour enum; indexes other than 5, 10,
                                // 20, 30, 60 and 90 fall back to CFadeIn1.
                                mFadeIn.CFadeTime = TplUtils.Index2CEnum(TplUtils.VEnum2Index(mFadeIn.VFadeTime));
                            }

                            break;
                        case TplFunc.ColourXY:
                            mValue.CurrentType = ColorValueType.ColorXY;
                            if (!wasColorFunc)
                            {
                                mFadeIn.CFadeTime = TplUtils.Index2CEnum(TplUtils.VEnum2Index(mFadeIn.VFadeTime));
                            }

                            break;
                        case TplFunc.ColourRGBW:
                            mValue.CurrentType = ColorValueType.ColorRGBW;
                            if (!wasColorFunc)
                            {
                                mFadeIn.CFadeTime = TplUtils.Index2CEnum(TplUtils.VEnum2Index(mFadeIn.VFadeTime));
                            }

                            break;
                        case TplFunc.ColourRGB:
                            mValue.CurrentType = ColorValueType.ColorRGB;
                            if (!wasColorFunc)
                            {
                                mFadeIn.CFadeTime = TplUtils.Index2CEnum(TplUtils.VEnum2Index(mFadeIn.VFadeTime));
                            }

                            break;
                        case TplFunc.ColourHSV:
                            mValue.CurrentType = ColorValueType.ColorHSV;
                            if (!wasColorFunc)
                            {
                                mFadeIn.CFadeTime = TplUtils.Index2CEnum(TplUtils.VEnum2Index(mFadeIn.VFadeTime));
                            }

                            break;
                        case TplFunc.ColourHSVW:
                            mValue.CurrentType = ColorValueType.ColorHSVW;
                            if (!wasColorFunc)
                            {
                                mFadeIn.CFadeTime = TplUtils.Index2CEnum(TplUtils.VEnum2Index(mFadeIn.VFadeTime));
                            }

                            break;
                        default:
                            mValue.CurrentType = ColorValueType.None;
                            break;
                    }

                    NotifyPropertyChanged("CmdFunc");
                    NotifyPropertyChanged("CmdValue");
                    NotifyPropertyChanged("IsColorFunc");
                    NotifyPropertyChanged("ValueString");
                    NotifyPropertyChanged("FadeValue");
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current template command is a colour DALI function.
        /// </summary>
        public bool IsColorFunc
        {
            get
            {
                // This range check differs from TplUtils.IsColourFunc and from the setter's check,
                // so the three can disagree for functions placed between these bounds.
                return (CmdFunc >= TplFunc.ColourTemp) && (CmdFunc <= TplFunc.ColourXY);
            }
        }

        /// <summary>
        /// Gets or sets the colour value of the template entry.
        /// </summary>
        public ColorValue CmdValue
        {
            get
            {
                return mValue;
            }

            set
            {
                // A value of another colour type is ignored rather than converting the type; the
                // type changes only through CmdFunc.
                if ((value != null) && (mValue.CurrentType == value.CurrentType))
                {
                    // The incoming value is copied into the existing instance, so bindings that
                    // hold mValue keep seeing the same object.
                    value.CopyTo(mValue);
                    NotifyPropertyChanged("CmdValue");
                    NotifyPropertyChanged("ValueString");
                }
            }
        }

        /// <summary>
        /// Gets a localized string representation of the colour value depending on the current function. Used for the
        /// list view in the gui.
        /// </summary>
        public string ValueString
        {
            get
            {
                return mValue.ToString();
            }
        }

        /// <summary>
        /// Deprecated: Gets or sets a translated value for the percentage value colour or light level.
        /// </summary>
        public byte MappedScaleValue
        {
            get
            {
                return mValue.ScaleVal;
            }

            set
            {
                if (value != mValue.ScaleVal)
                {
                    // Values above 100 are clamped because the scale value is a percentage.
                    if (value > 100)
                    {
                        value = 100;
                    }

                    mValue.ScaleVal = value;
                    NotifyPropertyChanged("MappedScaleValue");
                }
            }
        }

        /// <summary>
        /// Gets the fade time mode and value of the template entry.
        /// </summary>
        public TplFadeIn CmdFadeTime
        {
            get
            {
                return mFadeIn;
            }
        }

        /// <summary>
        /// Gets or sets the template enable mode and day of week code.
        /// </summary>
        public Weekdays CmdWeekdays
        {
            get
            {
                return mDaysOfWeek;
            }

            set
            {
                if (value != mDaysOfWeek)
                {
                    mDaysOfWeek = value;
                    NotifyPropertyChanged("CmdWeekdays");
                }
            }
        }

        /// <summary>
        /// Gets or sets the hour value.
        /// </summary>
        public byte CmdHour
        {
            get
            {
                return mHour;
            }

            set
            {
                if (value != mHour)
                {
                    // Hours are clamped to 0..23; this guard only runs when the value differs from
                    // the current one.
                    if (value > 23)
                    {
                        value = 23;
                    }

                    mHour = value;
                    NotifyPropertyChanged("CmdHour");
                }
            }
        }

        /// <summary>
        /// Gets or sets the minute value.
        /// </summary>
        public byte CmdMinute
        {
            get
            {
                return mMinute;
            }

            set
            {
                if (value != mMinute)
                {
                    if (value > 59)
                    {
                        value = 59;
                    }

                    mMinute = value;
                    NotifyPropertyChanged("CmdMinute");
                }
            }
        }

        /// <summary>
        /// Gets a localized string representation of the fade time selection depending on the current function. Used
        /// for the list view in the gui.
        /// </summary>
        public string FadeValue
        {
            get
            {
                // SetMaxOnValue lies above the colour range but still uses the value fade time, so
                // it is tested separately here and in the other fade checks.
                if ((mFunc < TplFunc.ColourTemp) || (mFunc == TplFunc.SetMaxOnValue))
                {
                    return mFadeIn.VFadeTime.GetEnumDescription();
                }
                else
                {
                    return mFadeIn.CFadeTime.GetEnumDescription();
                }
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Converts the colour values of the template entry into a byte array.
        /// </summary>
        /// <returns>Three or four byte colour value.</returns>
        public byte[] getValueBytes()
        {
            return mValue.ColorToBytes();
        }

        /// <summary>
        /// Converts the enabled day values of the template entry into a string representation.
        /// </summary>
        /// <returns>String of 7 binary characters.</returns>
        public string getWeekdaysString()
        {
            // Only the low 7 bits, one per day, are written, left-padded so the string is always 7
            // characters, e.g. 5 becomes "0000101".
            return Convert.ToString((byte)mDaysOfWeek & 0x7f, 2).PadLeft(7, '0');
        }

        /// <summary>
        /// Private helper method for converting byte values to the local variables of the class. The
        /// function must be called for every property individually.
        /// </summary>
        /// <param name="TheValues">Byte array parameter.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setValue(params byte[] TheValues)
        {
            if ((mFunc < TplFunc.ColourTemp) || (mFunc == TplFunc.SetMaxOnValue))
            {
                // The raw byte 0..255 is scaled to a percentage, e.g. 128 gives round(50.2) = 50.
                mValue.ScaleVal = (byte)Math.Round(TheValues[0] * 100f / byte.MaxValue);
                mValue.CurrentType = ColorValueType.NoColor;
            }
            else if (mFunc == TplFunc.ColourXY)
            {
                // Two-byte values are little endian: the first byte is the low byte.
                ushort valueX = (ushort)((TheValues[1] << 8) | TheValues[0]);
                ushort valueY = (ushort)((TheValues[3] << 8) | TheValues[2]);
                // X and Y are normalised to 0..1 by dividing by 65535.
                mValue.CurrentValue = new XY() { X = valueX / (float)ushort.MaxValue, Y = valueY / (float)ushort.MaxValue };
                mValue.CurrentType = ColorValueType.ColorXY;
            }
            else if (mFunc == TplFunc.ColourTemp)
            {
                ushort temperature = (ushort)((TheValues[1] << 8) | TheValues[0]);
                // The temperature is clamped to 1000..10000 before it is stored.
                if (temperature < 1000)              // Value in the DALI command or the template property can contain invalid values
                {
                    temperature = 1000;
                }
                else if (temperature > 10000)
                {
                    temperature = 10000;
                }

                mValue.Temperature = temperature;
                mValue.CurrentType = ColorValueType.ColorTemperature;
            }
            else if (mFunc == TplFunc.ColourRGBW)
            {
                // ColourRGBW and ColourXY read four bytes, so the array must hold at least four
                // entries for these functions or indexing throws.
                mValue.CurrentValue = new RGBW() { R = TheValues[0], G = TheValues[1], B = TheValues[2], W = TheValues[3] };
                mValue.CurrentType = ColorValueType.ColorRGBW;
            }
            else if (mFunc == TplFunc.ColourRGB)
            {
                mValue.CurrentValue = new RGBW() { R = TheValues[0], G = TheValues[1], B = TheValues[2], W = 0 };
                mValue.CurrentType = ColorValueType.ColorRGB;
            }
            else if (mFunc == TplFunc.ColourHSV)
            {
                // Hue is taken as degrees and saturation and brightness as percentages, but one
                // byte holds at most 255, so hue never reaches 360.
                mValue.CurrentValue = new HSB() { H = TheValues[0] / 360f, S = TheValues[1] / 100f, B = TheValues[2] / 100f, W = 0 };
                mValue.CurrentType = ColorValueType.ColorHSV;
            }
            else if (mFunc == TplFunc.ColourHSVW)
            {
                mValue.CurrentValue = new HSB() { H = TheValues[0] / 360f, S = TheValues[1] / 100f, B = TheValues[2] / 100f, W = TheValues[3] };
                mValue.CurrentType = ColorValueType.ColorHSVW;
            }

            return this;
        }

        /// <summary>
        /// A method for converting a fade-time value to the local fade time value enum of the class. The
        /// function must be called for the fade time property individually. The value contained in TheValues[] must
        /// be converted depending on the current template function into either a ValueFadeIn enum if the
        /// current function is a non-colour one (TplFunc.SetValue and below or TplFunc.MaxOnValue) or
        /// into a ColourFadeIn enum (TplFunc.ColourTemp - TplFunc.ColourXY).
        /// </summary>
        /// <param name="TheValue">Value for the fade time enum.
        /// If TplFunc is SetValue to MaxValue: value can be in the range of [0..10] according to the template database
        /// definition (VFadeInEnum).
        /// If TplFunc is ColourTemp to ColourXY: value can be in the range of [0..90] according to the template
        /// database definition (CFadeInEnum).</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setFadeTime(byte TheValue)
        {
            if ((mFunc < TplFunc.ColourTemp) || (mFunc == TplFunc.SetMaxOnValue))
            {
                try
                {
                    // Casting a number to an enum never throws in C#, so an undefined number is
                    // stored as it is and the catch fallback does not run for it.
                    mFadeIn.VFadeTime = (ValueFadeIn)TheValue;
                }
                catch
                {
                    mFadeIn.VFadeTime = ValueFadeIn.VFadeIn0;
                }
            }
            else
            {
                try
                {
                    mFadeIn.CFadeTime = (ColourFadeIn)TheValue;
                }
                catch
                {
                    mFadeIn.CFadeTime = ColourFadeIn.CFadeIn1;
                }
            }

            NotifyPropertyChanged("FadeValue");
            return this;
        }

        /// <summary>
        /// A method for setting the fade-in time for colour functions.
        /// </summary>
        /// <param name="TheValue">Fade time value.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setFadeTime(ColourFadeIn TheValue)
        {
            // Colour fade times are only accepted for colour functions; for other functions the
            // call only raises the change notification.
            if ((mFunc >= TplFunc.ColourTemp) && (mFunc < TplFunc.SetMinValue))
            {
                mFadeIn.CFadeTime = TheValue;
            }

            NotifyPropertyChanged("FadeValue");
            return this;
        }

        /// <summary>
        /// A method for setting the fade-in time for non colour functions.
        /// </summary>
        /// <param name="TheValue">Fade time value.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setFadeTime(ValueFadeIn TheValue)
        {
            if ((mFunc < TplFunc.ColourTemp) || (mFunc == TplFunc.SetMaxOnValue))
            {
                mFadeIn.VFadeTime = TheValue;
            }

            NotifyPropertyChanged("FadeValue");
            return this;
        }

        /// <summary>
        /// Private helper method for converting byte values to the local variables of the class. The
        /// function must be called for every property individually.
        /// </summary>
        /// <param name="TheValue">Byte array parameter.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setWeekdays(byte TheValue)
        {
            // Bit 7 is masked off so that only the seven day bits are kept.
            mDaysOfWeek = (Weekdays)(TheValue & 0x7f);
            return this;
        }

        /// <summary>
        /// Sets the specified weekday of the template enbable mode and day of week times to the specified value.
        /// </summary>
        /// <param name="TheDay">Next day component of the template enable mode and day of week times.</param>
        /// <param name="Enabled">State of the specified day of the weeks.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setWeekday(Weekdays TheDay, bool Enabled)
        {
            if (Enabled)
            {
                mDaysOfWeek |= TheDay;
            }
            else
            {
                // The mask clears only the given day bits, e.g. clearing 0x04 from 0x07 leaves
                // 0x03.
                mDaysOfWeek &= ~TheDay;
            }

            return this;
        }

        /// <summary>
        /// Private helper method for converting byte values to the local variables of the class. The
        /// function must be called for every property individually.
        /// </summary>
        /// <param name="TheValue">Byte array parameter.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setHour(byte TheValue)
        {
            mHour = TheValue;
            return this;
        }

        /// <summary>
        /// Private helper method for converting byte values to the local variables of the class. The
        /// function must be called for every property individually.
        /// </summary>
        /// <param name="TheValue">Byte array parameter.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setMinute(byte TheValue)
        {
            mMinute = TheValue;
            return this;
        }

        /// <summary>
        /// Sets the hour and minute values of the current entry taking into account extended hour values.
        /// </summary>
        /// <param name="theHour">Hour value.</param>
        /// <param name="theMinute">Minute value.</param>
        /// <returns>Returns reference to the command object.</returns>
        public TplCmd setDayTime(byte theHour, byte theMinute)
        {
            // 255 in either byte is treated as no time given, and the stored time is then left
            // unchanged.
            if ((theHour < 255) && (theMinute < 255))
            {
                // The hour byte holds the hour in its low 5 bits and extra minute bits in its top
                // 3 bits, which are shifted down to bits 3..5 of the minute.
                mHour = (byte)(theHour & 0x1f);
                // Only the low 3 bits of the minute byte are used, e.g. hour 0x4A and minute 0x05
                // give hour 10 and minute 0x10|0x05 = 21.
                mMinute = (byte)((theMinute & 0x07) | ((theHour & 0xe0) >> 2));
                if (mHour >= 24)
                {
                    mHour = 23;
                }

                if (mMinute >= 60)
                {
                    mMinute = 59;
                }
            }

            return this;
        }
        #endregion

        /// <summary>
        /// Clones the current template command and fills it with the properties of this template command.
        /// </summary>
        /// <returns>The cloned template command</returns>
        public TplCmd Clone()
        {
            // The constructor runs the CmdFunc setter, which may convert the fade time, so the
            // fade time, value and time fields are copied afterwards to overwrite those defaults.
            TplCmd retVal = new TplCmd(mIndex, mFunc);
            retVal.mFadeIn = mFadeIn;
            mValue.CopyTo(retVal.mValue);
            retVal.mHour = mHour;
            retVal.mMinute = mMinute;
            retVal.mDaysOfWeek = mDaysOfWeek;
            return retVal;
        }

        #region XML Serialization
        /// <summary>
        /// Converts the current template command to a struct that can be put to an ETS parameter object.
        /// </summary>
        /// <param name="theMode">Directly switch to the specified template mode.</param>
        /// <param name="isOverwritable">Value for the overwritable on sceneNumber attribute.</param>
        /// <returns>Returns the current template command as ETS parameter object.</returns>
        public virtual ETSParameters.TemplateProp ToProperty(TplMode theMode, bool isOverwritable)
        {
            // Min and max value functions always write fade time 0; this also changes the stored
            // fade time of this command.
            if (CmdFunc == TplFunc.SetMinValue || CmdFunc == TplFunc.SetMaxValue)
            {
                setFadeTime((byte)0);
            }

            return new ETSParameters.TemplateProp
            {
                ID = (byte)TplIndex,
                FuncNumber = (byte)CmdFunc,
                Value = mValue.ColorToProperty(),
                FadeTime = (mFunc < TplFunc.ColourTemp) || (mFunc == TplFunc.SetMaxOnValue) ? (byte)CmdFadeTime.VFadeTime : (byte)CmdFadeTime.CFadeTime,
                WeekDays = (byte)CmdWeekdays,
                Hour = CmdHour,
                Minute = CmdMinute,
                Mode = (byte)theMode,
                Overwritable = isOverwritable
            };
        }

        /// <summary>
        /// Serializes the current template command to the global default ETS parameter structure.
        /// </summary>
        /// <param name="theMode">Directly switch to the specified template mode.</param>
        /// <param name="isOverwritable">Value for the Overwritable on sceneNumber attribute.</param>
        /// <returns>Returns the current template command as an byte array.</returns>
        public virtual byte[] ToPropertyBytes(TplMode theMode, bool isOverwritable)
        {
            return this.ToProperty(theMode, isOverwritable).ToByteArray();
        }

        /// <summary>
        /// Serializes the current template command to an XML element.
        /// </summary>
        /// <param name="theDevice">The parent device of the scene element. All devices are derived from the DeviceWrapper class.</param>
        /// <param name="doc">The XML document the scene element is stored in.</param>
        /// <returns>Returns the deserialized scene element.</returns>
        public virtual XmlElement ToXml(DeviceWrapper theDevice, XmlDocument doc)
        {
            XmlElement node = doc.CreateElement(this.GetType().Name);
            XmlAttribute attribute = doc.CreateAttribute("func");
            attribute.Value = mFunc.ToString();
            node.Attributes.Append(attribute);

            attribute = doc.CreateAttribute("value");
            attribute.Value = mValue.ToCsvString();
            node.Attributes.Append(attribute);

            attribute = doc.CreateAttribute("fadeIn");
            // The attribute holds the enum name, so its first letter shows on load whether it is a
            // colour or a value fade time.
            attribute.Value = (mFunc < TplFunc.ColourTemp) || (mFunc == TplFunc.SetMaxOnValue) ? mFadeIn.VFadeTime.ToString() : mFadeIn.CFadeTime.ToString();
            node.Attributes.Append(attribute);

            attribute = doc.CreateAttribute("time");
            attribute.Value = string.Format("{0:d02}:{1:d02}", mHour, mMinute);
            node.Attributes.Append(attribute);

            attribute = doc.CreateAttribute("weekdays");
            attribute.Value = getWeekdaysString();
            node.Attributes.Append(attribute);

            return node;
        }

        /// <summary>
        /// Deserializes the specified XML element to the current template command.
        /// </summary>
        /// <param name="theDevice">Reference to the parent device that will own the deserialized data.</param>
        /// <param name="element">XML element containing the channel data.</param>
        public virtual void InitWithXml(DeviceWrapper theDevice, XmlElement element)
        {
            if ((element == null) ||
                (element.Name != this.GetType().Name))
            {
                return;
            }

            XmlAttribute attribute = element.Attributes["fadeIn"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                try
                {
                    ColourFadeIn cTime = ColourFadeIn.CFadeIn1;
                    ValueFadeIn vTime = ValueFadeIn.VFadeIn0;
                    bool isExport = false;
                    // A leading 'C' marks a colour fade time and 'V' a value fade time; any other
                    // text leaves both defaults in place.
                    if (attribute.Value[0] == 'C')      // i.e. "CFadeIn" value: import from old DCA template export format
                    {
                        cTime = (ColourFadeIn)Enum.Parse(typeof(ColourFadeIn), attribute.Value, true);
                        isExport = true;
                    }
                    else if (attribute.Value[0] == 'V') // i.e. "VFadeIn" value
                    {
                        vTime = (ValueFadeIn)Enum.Parse(typeof(ValueFadeIn), attribute.Value, true);
                    }

                    if (TplUtils.IsColourFunc(mFunc))
                    {
                        if (isExport)
                        {
                            mFadeIn.CFadeTime = cTime;
                        }
                        else
                        {
                            // Each fade type is converted to the type the current function uses,
                            // through its index.
                            mFadeIn.CFadeTime = TplUtils.Index2CEnum(TplUtils.VEnum2Index(vTime));
                        }
                    }
                    else
                    {
                        if (!isExport)
                        {
                            mFadeIn.VFadeTime = vTime;
                        }
                        else
                        {
                            mFadeIn.VFadeTime = TplUtils.Index2VEnum(TplUtils.CEnum2Index(cTime));
                        }
                    }
                }
#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
                catch
                {
                    // Ignore parsing errors, simply use the default values
                }
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.
            }

            attribute = element.Attributes["value"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                switch (mFunc)
                {
                    case TplFunc.None:
                    case TplFunc.SetValue:
                    case TplFunc.SetMinValue:
                    case TplFunc.SetMaxValue:
                    case TplFunc.SetMaxOnValue:
                        mValue.CurrentType = ColorValueType.NoColor;
                        break;
                    case TplFunc.ColourXY:
                        mValue.CurrentType = ColorValueType.ColorXY;
                        break;
                    case TplFunc.ColourTemp:
                        mValue.CurrentType = ColorValueType.ColorTemperature;
                        break;
                    case TplFunc.ColourRGBW:
                        mValue.CurrentType = ColorValueType.ColorRGBW;
                        break;
                    case TplFunc.ColourRGB:
                        mValue.CurrentType = ColorValueType.ColorRGB;
                        break;
                    case TplFunc.ColourHSV:
                        mValue.CurrentType = ColorValueType.ColorHSV;
                        break;
                    case TplFunc.ColourHSVW:
                        mValue.CurrentType = ColorValueType.ColorHSVW;
                        break;
                }

                // The value type is set from the function before parsing, because FromStrings
                // reads the fields for the current type.
                mValue.FromStrings(attribute.Value.Split(new char[] { ';' }));
            }

            attribute = element.Attributes["time"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                string[] tokens = attribute.Value.Split(new char[] { ':' });
                if (tokens.Length == 2)
                {
                    // A token that fails to parse sets the field to 0, because TryParse writes its
                    // out value even when it fails; no range check is done here.
                    byte.TryParse(tokens[0], out mHour);
                    byte.TryParse(tokens[1], out mMinute);
                }
            }

            attribute = element.Attributes["weekdays"];
            if ((attribute != null) && !string.IsNullOrEmpty(attribute.Value))
            {
                // A string that is not binary, or one above 255, makes Convert throw, and that
                // exception is not caught here.
                byte value = Convert.ToByte(attribute.Value, 2);
                mDaysOfWeek = (Weekdays)(value & 0x7f);
            }
        }

        #region csv support
        internal void InitWithCsv(string[] TheCsvColumns)
        {
            // The columns are fixed: 2..5 hold the value, 6 the fade index, 7 and 8 the time and 9
            // the weekday bits.
            mValue.FromStrings(TheCsvColumns[2], TheCsvColumns[3], TheCsvColumns[4], TheCsvColumns[5]);
            try
            {
                byte fadeValue;
                if (byte.TryParse(TheCsvColumns[6], out fadeValue))
                {
                    if ((mFunc < TplFunc.ColourTemp) || (mFunc == TplFunc.SetMaxOnValue))
                    {
                        // The CSV value fade is read as an index, so values above 10 are clamped
                        // to 10.
                        mFadeIn.VFadeTime = TplUtils.Index2VEnum(fadeValue);
                    }
                    else if (mFunc >= TplFunc.ColourTemp && mFunc < TplFunc.SetMinValue)
                    {
                        mFadeIn.CFadeTime = (ColourFadeIn)fadeValue;
                    }
                    else
                    {
                        mFadeIn.VFadeTime = ValueFadeIn.VFadeIn0;
                    }
                }
            }
            catch
            {
                // Use default value: VFadeTime is zero
                mFadeIn.VFadeTime = ValueFadeIn.VFadeIn0;
            }

            byte.TryParse(TheCsvColumns[7], out mHour);
            byte.TryParse(TheCsvColumns[8], out mMinute);
            // Unlike the XML path, bit 7 is not masked here.
            mDaysOfWeek = (Weekdays)Convert.ToByte(TheCsvColumns[9], 2);
        }
        #endregion

        internal void InitWithProperty(ETSParameters.TemplateProp theProperty)
        {
            // Only the FunctionNumber parameter is required (for TplFunc validity check)
            this.CmdFunc = (TplFunc)theProperty.FuncNumber;
        }
        #endregion

        /// <summary>
        /// Notify listeners of a property change.
        /// </summary>
        /// <param name="thePropertyName">Name of the property. The propeprty name is fetched automatically if possible.</param>
        protected override void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string thePropertyName = "")
        {
            // Set required flag for the current device template, used to decide if the channel has been modified

#pragma warning disable RCS1075 // Avoid empty catch clause that catches System.Exception.
            try
            {
                // The dirty flag is set on the UI thread; any failure, such as no active UI or
                // channel, is swallowed so that the change notification below still runs.
                UIAction.DoInvoke(() =>
                {
                    DeviceWrapper device = (Zalriza.Dali.DcaApp.DcaAppMain.Instance.ActiveUI.DataContext as DaliDcaVM).ActiveDevice.ActiveChannel;
                    if (device.ActiveTemplate != null && device.ActiveTemplate.Index == this.TplIndex)
                    {
                        device.ActiveTemplate.IsDirty = true;
                    }
                });
            }
            catch
            {
                // Same behaviour like for channel status changes
            }
#pragma warning restore RCS1075 // Avoid empty catch clause that catches System.Exception.

            base.NotifyPropertyChanged(thePropertyName);
        }
    }
}
