using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using JobFile;
using ZenroRo.Eeprom.Common;

namespace SecurityInterfacer
{
	/// <summary>
	/// A Security Elevator Database (.sedf): the cards programmed into the boards of one lift,
	/// the master code and the relay-to-floor mapping of one or two boards.
	/// </summary>
	public class ElevatorFile : EepromDocument
	{
		/// <summary>
		/// Number of card records a board holds.
		/// </summary>
		private const int MaxCards = 600;
		/// <summary>
		/// Bytes in one card record: three code bytes, then the high and low relay bytes.
		/// </summary>
		private const int RecordLength = 5;

		private CardCollection _Cards;
		private string _JobFile;
		private string _MasterCode;
		private int _NumberOfBoards;
		private int _LastAddressUsed;
		private string[] _RTFMapping;
		private string[] _RTFMappingTwo;

		public ElevatorFile()
		{
			_Cards = new CardCollection();
			// Edits made to cards in the grid change the file.
			_Cards.ListChanged += new ListChangedEventHandler(Cards_ListChanged);
			_JobFile = string.Empty;
			_MasterCode = string.Empty;
			_NumberOfBoards = 1;
			_LastAddressUsed = 1;
			_RTFMapping = new string[16];
			_RTFMappingTwo = new string[16];
			for (int i = 0; i < 16; i++)
			{
				_RTFMapping[i] = string.Empty;
				_RTFMappingTwo[i] = string.Empty;
			}
		}

		#region Properties

		public CardCollection Cards
		{
			get { return _Cards; }
			// Copies the items into the existing collection so that bindings to it stay valid.
			set
			{
				if (value == null || _Cards == value)
					return;
				_Cards.Clear();
				_Cards.AddRange(value);
				OnPropertyChanged("Cards");
			}
		}

		/// <summary>
		/// Gets or sets the linked job file, relative to this file's folder where possible.
		/// </summary>
		public string JobFile
		{
			get { return _JobFile; }
			set
			{
				if (_JobFile != value)
				{
					_JobFile = value;
					OnPropertyChanged("JobFile");
				}
			}
		}

		public string MasterCode
		{
			get { return _MasterCode; }
			set
			{
				if (_MasterCode != value)
				{
					_MasterCode = value;
					OnPropertyChanged("MasterCode");
					if (MasterCodeChanged != null)
						MasterCodeChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Occurs when the master code changes. The master code box is bound to it; Mono's
		/// bindings follow this event, not PropertyChanged.
		/// </summary>
		public event EventHandler MasterCodeChanged;

		/// <summary>
		/// Gets or sets the number of boards: 1, or 2 in dual mode where the second board drives
		/// relays 17 to 32.
		/// </summary>
		public int NumberOfBoards
		{
			get { return _NumberOfBoards; }
			set
			{
				if (_NumberOfBoards != value)
				{
					_NumberOfBoards = value;
					OnPropertyChanged("NumberOfBoards");
				}
			}
		}

		/// <summary>
		/// Gets or sets the board address (1 to 16) used last in single mode.
		/// </summary>
		public int LastAddressUsed
		{
			get { return _LastAddressUsed; }
			set
			{
				if (_LastAddressUsed != value)
				{
					_LastAddressUsed = value;
					OnPropertyChanged("LastAddressUsed");
				}
			}
		}

		/// <summary>
		/// Gets or sets the floor names of relays 1 to 16.
		/// </summary>
		public string[] RTFMapping
		{
			get { return _RTFMapping; }
			set
			{
				if (value == null || _RTFMapping == value)
					return;
				Array.Copy(value, 0, _RTFMapping, 0, Math.Min(value.Length, _RTFMapping.Length));
				OnPropertyChanged("RTFMapping");
			}
		}

		/// <summary>
		/// Gets or sets the floor names of relays 17 to 32 (the second board).
		/// </summary>
		public string[] RTFMappingTwo
		{
			get { return _RTFMappingTwo; }
			set
			{
				if (value == null || _RTFMappingTwo == value)
					return;
				Array.Copy(value, 0, _RTFMappingTwo, 0, Math.Min(value.Length, _RTFMappingTwo.Length));
				OnPropertyChanged("RTFMappingTwo");
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Floor names of relays 1 to 32, or 1 to 16 with one board.
		/// </summary>
		private string[] GetRelayNames()
		{
			List<string> names = new List<string>(_RTFMapping);
			if (_NumberOfBoards > 1)
				names.AddRange(_RTFMappingTwo);
			return names.ToArray();
		}

		/// <summary>
		/// Converts relays such as "1-3,17" to the floors they are mapped to, such as "G-2, 9".
		/// Relays without a floor name are left out.
		/// </summary>
		public string GetFloors(string relays)
		{
			string[] relayList = ApplicationData.Parser.Parse(relays == null ? null : relays.Replace(" ", string.Empty));
			if (relayList == null)
				return string.Empty;

			List<string> allNames = new List<string>(_RTFMapping);
			allNames.AddRange(_RTFMappingTwo);
			List<string> floors = new List<string>();
			int relay;
			foreach (string r in relayList)
			{
				if (int.TryParse(r, out relay) && relay >= 1 && relay <= allNames.Count)
					floors.Add(allNames[relay - 1]);
			}
			return ApplicationData.Parser.ToRangeString(floors.ToArray());
		}

		/// <summary>
		/// Converts floors such as "G-2, 9" to the relays they are mapped to, in relay order.
		/// </summary>
		public string GetRelays(string floors)
		{
			string[] floorList = ApplicationData.Parser.Parse(floors == null ? null : floors.Replace(" ", string.Empty));
			if (floorList == null)
				return string.Empty;

			string[] names = GetRelayNames();
			List<int> relays = new List<int>();
			foreach (string floor in floorList)
			{
				for (int i = 0; i < names.Length; i++)
				{
					if (!string.IsNullOrEmpty(names[i]) && string.Equals(names[i], floor, StringComparison.OrdinalIgnoreCase))
					{
						if (!relays.Contains(i + 1))
							relays.Add(i + 1);
						break;
					}
				}
			}
			relays.Sort();
			return ApplicationData.Parser.ToRangeString(relays.ConvertAll<string>(delegate(int r) { return r.ToString(); }).ToArray());
		}

		/// <summary>
		/// Determines whether a relay of the boards in use is mapped to the floor given.
		/// </summary>
		public bool ContainsFloorName(string floor)
		{
			if (string.IsNullOrEmpty(floor))
				return false;
			foreach (string name in GetRelayNames())
			{
				if (string.Equals(name, floor, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Checks that no floor is mapped to a relay on both boards.
		/// </summary>
		public bool CheckRelayToFloorMappings()
		{
			foreach (string upper in _RTFMappingTwo)
			{
				if (string.IsNullOrEmpty(upper))
					continue;
				foreach (string lower in _RTFMapping)
				{
					if (string.Equals(upper, lower, StringComparison.OrdinalIgnoreCase))
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Gets the card table of a board, written to the board from address 1029: 600 records of
		/// three code bytes and two relay bytes, high byte first. Table 0 takes relays 1-16 and
		/// table 1 relays 17-32. Cards with no relay on the board write nothing, and unused
		/// records stay 0xEE.
		/// </summary>
		public override byte[] GetBytes(int eepromNumber)
		{
			if (eepromNumber != 0 && eepromNumber != 1)
				throw new ArgumentOutOfRangeException("eepromNumber", "The table number must be 0 or 1");

			byte[] table = new byte[MaxCards * RecordLength];
			for (int i = 0; i < table.Length; i++)
				table[i] = 0xEE;

			int address = 0;
			foreach (Card card in _Cards)
			{
				if (address >= table.Length)
					break;
				ushort relays = (eepromNumber == 0)
					? EepromHelper.GetRelayData(card.RelayAccess ?? string.Empty, 1)
					: EepromHelper.GetRelayData(card.RelayAccessUpper ?? string.Empty, 17);
				if (relays == 0 || string.IsNullOrEmpty(card.UserCode))
					continue;
				Array.Copy(EepromHelper.GetCodeBytes(card.UserCode, card.IsUserCodeType), 0, table, address, 3);
				table[address + 3] = (byte)(relays >> 8);
				table[address + 4] = (byte)relays;
				address += RecordLength;
			}
			return table;
		}

		public void isClean()
		{
			IsDirty = false;
		}

		private void Cards_ListChanged(object sender, ListChangedEventArgs e)
		{
			// A reset is the grid refreshing its view (ResetBindings); setting Cards marks the file itself.
			if (e.ListChangedType != ListChangedType.Reset)
				IsDirty = true;
		}

		#endregion

		#region EepromDocument implementation

		[XmlIgnore]
		public override Extension[] HandledExtensions
		{
			get
			{
				return new Extension[] { new Extension("sedf", "Security Elevator Database files") };
			}
		}

		[XmlIgnore]
		public override int NumberOfEeproms
		{
			get { return _NumberOfBoards; }
		}

		public override void Open(Stream stream)
		{
			XmlSerializer serializer = new XmlSerializer(typeof(ElevatorFile));
			ElevatorFile temp = (ElevatorFile)serializer.Deserialize(new StreamReader(stream));
			JobFile = temp.JobFile;
			MasterCode = temp.MasterCode;
			RTFMapping = temp.RTFMapping;
			RTFMappingTwo = temp.RTFMappingTwo;
			Cards = temp.Cards;
			NumberOfBoards = temp.NumberOfBoards;
			LastAddressUsed = temp.LastAddressUsed;

			IsDirty = false;
		}

		#endregion
	}
}
