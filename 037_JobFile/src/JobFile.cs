/*
 * Holds one job: its settings, relay strings, 48 LED and message entries, and a card collection.
 * The job is persisted as XML and turned into EEPROM images. Each setter raises a change
 * notification only when the value differs. Setting a secure relay string also sets its free
 * counterpart to the remaining relays in that half, which is why free strings are not serialized.
 * Open deserializes into a temporary instance and copies values in through the setters. Save
 * writes the XML and, optionally, one Intel HEX file per EEPROM, each taken by GetBytes from a
 * slice of EepromHelper's full image.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using ZenroRo.Eeprom.Common;

namespace JobFile
{
    /// <summary>
    /// Serialized with the root element File; properties marked XmlIgnore are not written.
    /// </summary>
    [XmlRoot("File", IsNullable = false)]
    public class JobFile : EepromDocument
	{
        /// <summary>
        /// Comma-separated parser used by RestOfRelays to read a secure string and write the
        /// matching free one.
        /// </summary>
        FloorRangeParser parser = new FloorRangeParser(FloorRangeOptions.CommaSeparated);
        private CardCollection _Cards;
		private Int32 _VFBrightness;
		private Int32 _ProcessTimeout;
		private Int32 _RelayTimeout;
		private String _JobNumber;
		private String _MasterCode;
		private Boolean _ShiftMode;
        private String _NormalSecure;
		private String _NormalFree;
        private String _TimerSecure;
		private String _TimerFree;
        private String _NormalSecureUpper;
        private String _NormalFreeUpper;
        private String _TimerSecureUpper;
        private String _TimerFreeUpper;
        private String[] _LEDValues;
        private String[] _Messages;

		#region Constructors
        /// <summary>
        /// Defaults are assigned to the fields directly, so no notifications fire and the
        /// secure/free cascade does not run; each default free string already holds the relays its
        /// secure string leaves out. The LED and message arrays start with 48 null entries and keep
        /// that length, because their setters copy into them rather than replacing them.
        /// </summary>
        public JobFile()
		{
            _Cards = new CardCollection();
            _VFBrightness = 25;
            _ProcessTimeout = 15;
            _RelayTimeout = 5;
            _JobNumber = "Demo";
            _MasterCode = "33";
            _ShiftMode = true;
            _NormalSecure = "1-16";
			_NormalFree = string.Empty;
            _TimerSecure = string.Empty;
			_TimerFree = "1-16";
            _NormalSecureUpper = "17-32";
            _NormalFreeUpper = string.Empty;
            _TimerSecureUpper = string.Empty;
            _TimerFreeUpper = "17-32";
            _LEDValues = new String[48];
            _Messages = new String[48];
		}
		#endregion

        #region Properties

        /// <summary>
        /// Setting Cards clears and refills the existing collection instead of replacing it, so
        /// anything holding the current CardCollection sees the new cards. Null or the same
        /// instance is ignored. The refill goes through AddRange, so cards are copied in without
        /// the duplicate check.
        /// </summary>
        public CardCollection Cards
        {
            get { return _Cards; }
            set
            {
                if (value == null || _Cards == value)
                    return;
                _Cards.Clear();
                _Cards.AddRange(value);
                OnPropertyChanged("Cards");
            }
        }

		public Int32 VFBrightness
		{
			get { return _VFBrightness; }
			set
			{
				if (_VFBrightness != value)
				{
					_VFBrightness = value;
					OnPropertyChanged("VFBrightness");
				}
			}
		}

		public Int32 ProcessTimeout
		{
			get { return _ProcessTimeout; }
			set
			{
				if (_ProcessTimeout != value)
				{
					_ProcessTimeout = value;
					OnPropertyChanged("ProcessTimeout");
				}
			}
		}

		public Int32 RelayTimeout
		{
			get { return _RelayTimeout; }
			set
			{
				if (_RelayTimeout != value)
				{
					_RelayTimeout = value;
					OnPropertyChanged("RelayTimeout");
				}
			}
		}

		public String JobNumber
		{
			get { return _JobNumber; }
			set
			{
				if (_JobNumber != value)
				{
					_JobNumber = value;
					OnPropertyChanged("JobNumber");
				}
			}
		}

		/// <summary>
		/// Gets or sets the master code.
		/// </summary>
		/// <value>The master code.</value>
		public String MasterCode
		{
			get { return _MasterCode; }
			set
			{
				if (_MasterCode != value)
				{
					_MasterCode = value;
					OnPropertyChanged("MasterCode");
				}
			}
		}

		/// <summary>
		/// Gets or sets the shift mode (changing normal/timer).
		/// </summary>
		/// <value>The shift mode.</value>
		public Boolean ShiftMode
		{
			get { return _ShiftMode; }
			set
			{
				if (_ShiftMode != value)
				{
					_ShiftMode = value;
					OnPropertyChanged("ShiftMode");
				}
			}
		}

		/// <summary>
		/// Gets or sets the normal secure.
		/// </summary>
		/// <value>The normal secure relays.</value>
		public String NormalSecure
		{
			get { return _NormalSecure; }
			set
			{
				if (_NormalSecure != value)
				{
					_NormalSecure = value;
					OnPropertyChanged("NormalSecure");
					// Keeps NormalFree equal to the relays in 1-16 that NormalSecure leaves out.
					// Because NormalFree is XmlIgnore, it is rebuilt this way whenever
					// NormalSecure changes, including during Open.
					NormalFree = RestOfRelays(_NormalSecure, 1, 16);
                }
			}
		}

		/// <summary>
		/// Gets or sets the normal free.
		/// </summary>
		/// <value>The normal free relays.</value>
        [XmlIgnore]
		public String NormalFree
		{
			get { return _NormalFree; }
			set
			{
				if (_NormalFree != value)
				{
					_NormalFree = value;
					OnPropertyChanged("NormalFree");
				}
			}
		}

		/// <summary>
		/// Gets or sets the timer secure.
		/// </summary>
		/// <value>The timer secure relays.</value>
		public String TimerSecure
		{
			get { return _TimerSecure; }
			set
			{
				if (_TimerSecure != value)
				{
					_TimerSecure = value;
					OnPropertyChanged("TimerSecure");
					// Same cascade for the timer relays 1-16.
					TimerFree = RestOfRelays(_TimerSecure, 1, 16);
                }
			}
		}

		/// <summary>
		/// Gets or sets the timer free.
		/// </summary>
		/// <value>The timer free relays.</value>
        [XmlIgnore]
		public String TimerFree
		{
			get { return _TimerFree; }
			set
			{
				if (_TimerFree != value)
				{
					_TimerFree = value;
					OnPropertyChanged("TimerFree");
				}
			}
		}

        /// <summary>
        /// Gets or sets the upper normal secure.
        /// </summary>
        /// <value>The upper normal secure relays.</value>
        public String NormalSecureUpper
        {
            get { return _NormalSecureUpper; }
            set
            {
                if (_NormalSecureUpper != value)
                {
                    _NormalSecureUpper = value;
                    OnPropertyChanged("NormalSecureUpper");
                    // Same cascade for the upper normal relays 17-32.
                    NormalFreeUpper = RestOfRelays(_NormalSecureUpper, 17, 32);
                }
            }
        }

        /// <summary>
        /// Gets or sets the upper normal free.
        /// </summary>
        /// <value>The upper normal free relays.</value>
        [XmlIgnore]
        public String NormalFreeUpper
        {
            get { return _NormalFreeUpper; }
            set
            {
                if (_NormalFreeUpper != value)
                {
                    _NormalFreeUpper = value;
                    OnPropertyChanged("NormalFreeUpper");
                }
            }
        }

        /// <summary>
        /// Gets or sets the upper timer secure.
        /// </summary>
        /// <value>The upper timer secure relays.</value>
        public String TimerSecureUpper
        {
            get { return _TimerSecureUpper; }
            set
            {
                if (_TimerSecureUpper != value)
                {
                    _TimerSecureUpper = value;
                    OnPropertyChanged("TimerSecureUpper");
                    // Same cascade for the upper timer relays 17-32.
                    TimerFreeUpper = RestOfRelays(_TimerSecureUpper, 17, 32);
                }
            }
        }

        /// <summary>
        /// Gets or sets the upper timer free.
        /// </summary>
        /// <value>The upper timer free relays.</value>
        [XmlIgnore]
        public String TimerFreeUpper
        {
            get { return _TimerFreeUpper; }
            set
            {
                if (_TimerFreeUpper != value)
                {
                    _TimerFreeUpper = value;
                    OnPropertyChanged("TimerFreeUpper");
                }
            }
        }

        /// <summary>
        /// Copies into the fixed 48-slot array rather than replacing it. A shorter array leaves the
        /// remaining slots as they were, and extra entries are ignored. Null or the same array is
        /// ignored, and no change notification is raised.
        /// </summary>
        public String[] LEDValues
        {
            get { return _LEDValues; }
            set
            {
                if (value == null || _LEDValues == value)
                    return;
                Array.Copy(value, 0, _LEDValues, 0, Math.Min(value.Length, _LEDValues.Length));
            }
        }

        /// <summary>
        /// Same copy-in rules as LEDValues.
        /// </summary>
        public String[] Messages
        {
            get { return _Messages; }
            set
            {
                if (value == null || _Messages == value)
                    return;
                Array.Copy(value, 0, _Messages, 0, Math.Min(value.Length, _Messages.Length));
            }
        }

		#endregion

		#region Methods

        /// <summary>
        /// Builds a 16-bit mask with bit (relay − MinRelay) set for each entry, as
        /// EepromHelper.GetRelayData does.
        /// </summary>
        private UInt16 ConvertRelays(String[] RelayRange, Int32 MinRelay)
		{
            UInt16 retVal = 0;
            if (RelayRange != null)
            {
                foreach (String s in RelayRange)
                    retVal = (UInt16)((1 << (UInt16.Parse(s) - MinRelay)) | retVal);
            }
			return retVal;
		}

		/// <summary>
		/// Determines if the job already has the specified Code
		/// </summary>
		/// <param name="toCheck">The Code field of the Card object</param>
		/// <returns></returns>
		public Boolean EqualsExistingUserCode(String toCheck)
		{
            // A match with the master code also counts as existing. Comparisons use == and are
            // therefore case-sensitive.
            if (toCheck == MasterCode)
                return true;
            foreach (Card c in Cards)
                if (c.UserCode == toCheck)
                    return true;
            return false;
		}

        /// <summary>
        /// Determines if the job already has the specified Card Number.
        /// </summary>
        /// <param name="toCheck">The Card Number.</param>
        /// <returns></returns>
        public Boolean EqualsExistingCardNumber(String toCheck)
        {
            foreach (Card c in Cards)
                if (c.CardNumber == toCheck)
                    return true;
            return false;
        }
       
        /// <summary>
        /// Lets code outside the class raise a change notification for any property name.
        /// </summary>
        public void OnPropChanged(String PropertyName)
        {
            OnPropertyChanged(PropertyName);
        }

        public void isClean()
        {
            IsDirty = false;
        }

        /// <summary>
        /// Lists every relay from minRelay to maxRelay, blanks each one the secure string names,
        /// and lets the parser turn the rest into a range string. Example: with 1 and 16, if secure
        /// parses to 1 through 8, the array holds eight empty entries followed by "9" to "16".
        /// Entries that are not numbers, or that fall outside the range, are ignored, and a null
        /// parse leaves all relays free.
        /// </summary>
        private String RestOfRelays(String original, Int32 minRelay, Int32 maxRelay)
        {
            String[] secure = parser.Parse(original.Replace(" ", String.Empty));

            String[] free = new String[maxRelay - minRelay + 1];
            for (Int32 i = 0; i < free.Length; i++)
                free[i] = (minRelay + i).ToString();

            Int32 tmp;
            if (secure != null)
            {
                for (Int32 i = 0; i < secure.Length; i++)
                {
                    if (Int32.TryParse(secure[i], out tmp) && (tmp >= minRelay && tmp <= maxRelay))
                        free[tmp - minRelay] = String.Empty;
                }
            }
            return parser.ToRangeString(free);
        }

        /// <summary>
        /// EEPROMs 1 and 2 are the first and second 2048 bytes of the lower-half image; 3 and 4 are
        /// the same slices of the upper-half image. Each call rebuilds the whole 4096-byte image,
        /// so it can throw the same InvalidOperationException as AllEepromBytes.
        /// </summary>
        public override Byte[] GetBytes(Int32 eepromNumber)
        {
            Byte[] retVal = new Byte[2048];
            Byte[] big;
            switch (eepromNumber)
            {
                case 1:
                    big = EepromHelper.AllEepromBytes(this, true);
                    Array.Copy(big, 0, retVal, 0, retVal.Length);
                    break;
                case 2:
                    big = EepromHelper.AllEepromBytes(this, true);
                    Array.Copy(big, retVal.Length, retVal, 0, retVal.Length);
                    break;
                case 3:
                    big = EepromHelper.AllEepromBytes(this, false);
                    Array.Copy(big, 0, retVal, 0, retVal.Length);
                    break;
                case 4:
                    big = EepromHelper.AllEepromBytes(this, false);
                    Array.Copy(big, retVal.Length, retVal, 0, retVal.Length);
                    break;
                default:
                    throw new ArgumentOutOfRangeException("eepromNumber", "The EEPROM number must be between 1 and 4");
            }
            return retVal;
        }
		#endregion

        #region IEepromObject implementation

        [XmlIgnore]
        public override Extension[] HandledExtensions
        {
            get
            {
                return new Extension[] { new Extension("sjdf", "Security Job Database files") };
            }
        }

        /// <summary>
        /// Four EEPROMs are reported as soon as any card's upper relay access parses to something;
        /// otherwise only the lower two. A local parser with default options is used here.
        /// </summary>
        [XmlIgnore]
        public override Int32 NumberOfEeproms
        {
            get
            {
                FloorRangeParser parser = new FloorRangeParser();
                foreach (Card c in Cards)
                    if (parser.Parse(c.RelayAccessUpper.Replace(" ", "")) != null)
                        return 4;
                return 2;
            }
        }

        /// <summary>
        /// Deserializes into a temporary job and copies its values in through the setters, so
        /// change notifications fire and free strings are rebuilt from the secure ones. Cards are
        /// copied first. The LED and message arrays are copied into the existing 48-slot arrays,
        /// and IsDirty is cleared last, after all setters have run.
        /// </summary>
        public override void Open(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(JobFile));
            TextReader reader = new StreamReader(stream);
            JobFile temp = (JobFile)serializer.Deserialize(reader);
            Cards = temp.Cards;
            VFBrightness = temp.VFBrightness;
            ProcessTimeout = temp.ProcessTimeout;
            RelayTimeout = temp.RelayTimeout;
            JobNumber = temp.JobNumber;
            MasterCode = temp.MasterCode;
            ShiftMode = temp.ShiftMode;
            NormalSecure = temp.NormalSecure;
            TimerSecure = temp.TimerSecure;
            NormalSecureUpper = temp.NormalSecureUpper;
            TimerSecureUpper = temp.TimerSecureUpper;
            temp.LEDValues.CopyTo(LEDValues, 0);
            temp.Messages.CopyTo(Messages, 0);

            IsDirty = false;
        }

        /// <summary>
        /// Writes the XML through the base Save, then optionally one Intel HEX file per EEPROM,
        /// with the extension replaced by .hx1, .hx2 and so on. For example, "job.sjdf" yields
        /// job.hx1 and job.hx2 for a job with no upper relays. The XML is already written if
        /// building the EEPROM bytes throws afterwards.
        /// </summary>
        public void Save(String fileName, Boolean SaveHexFile)
        {
            base.Save(fileName);
            if (SaveHexFile)
            {
                for (Int32 i = 1; i <= NumberOfEeproms; i++)
                    using (IntelHexWriter writer = new IntelHexWriter(Path.ChangeExtension(fileName, ".hx" + i)))
                        writer.Write(GetBytes(i));
            }
        }
        #endregion

    }
}
