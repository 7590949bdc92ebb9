/*
 * Holds one access card's data as an XML-serializable object that raises PropertyChanged so bound
 * views can follow edits. Each setter ignores an unchanged value, stores the backing field and
 * reports the change. Relay access is kept as a lower and an upper range string, which
 * TotalRelayAccess joins through one shared FloorRangeParser and splits back apart when it is
 * assigned, so changing either part also reports TotalRelayAccess.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ZenroRo.Eeprom.Common;

namespace JobFile
{
	[XmlRoot("Card", IsNullable = false)]
	public class Card : INotifyPropertyChanged
	{
		private string _UserCode;
		private string _BatchNumber;
		private string _CardNumber;
		private string _RelayAccess;
		private string _RelayAccessUpper;
		private string _CodeType;
		private string _TotalFloorAccess;
		private string _UserName;
		private bool _InElevatorFile;

		/// <summary>
		/// Shared by the TotalRelayAccess getter and setter, so both read and write range strings
		/// with the same options.
		/// </summary>
		private FloorRangeParser totalRelayParser = new FloorRangeParser(FloorRangeOptions.Continuous | FloorRangeOptions.RepeatingDash);

		public string UserCode
		{
			get	{ return _UserCode; }
			set
			{
				if (value == _UserCode) return;
				_UserCode = value;
				OnPropertyChanged("UserCode");
			}
		}
		public string BatchNumber
		{
			get		{ return _BatchNumber; }
			set
			{
				if (value == _BatchNumber) return;
				_BatchNumber = value;
				OnPropertyChanged("BatchNumber");
			}
		}
		public string CardNumber
		{
			get { return _CardNumber; }
			set
			{
				if (value == _CardNumber) return;
				_CardNumber = value;
				OnPropertyChanged("CardNumber");
			}
		}
		public string RelayAccess
		{
			get { return _RelayAccess; }
			set
			{
				if (value == _RelayAccess) return;
				_RelayAccess = value;
				OnPropertyChanged("RelayAccess");
				// TotalRelayAccess is derived from this value, so its listeners are told as well.
				OnPropertyChanged("TotalRelayAccess");

			}
		}
		public string RelayAccessUpper
		{
			get { return _RelayAccessUpper; }
			set
			{
				if (value == _RelayAccessUpper) return;
				_RelayAccessUpper = value;
				OnPropertyChanged("RelayAccessUpper");
				OnPropertyChanged("TotalRelayAccess");
			}
		}

		/// <summary>
		/// Derived from RelayAccess and RelayAccessUpper, so it is not written to XML on its own.
		/// </summary>
		[XmlIgnore]
		public string TotalRelayAccess
		{
			get 
			{
				// The lower part's parsed entries are copied in from slot 0 and the upper part's
				// from slot 16; an empty part leaves its slots null.
				string[] totalFloors = new string[32];

				if (!string.IsNullOrEmpty(RelayAccess))
					totalRelayParser.Parse(RelayAccess).CopyTo(totalFloors, 0);

				if (!string.IsNullOrEmpty(RelayAccessUpper))
					totalRelayParser.Parse(RelayAccessUpper).CopyTo(totalFloors, 16);

				return totalRelayParser.ToRangeString(totalFloors);
			}
			set
			{
				// Compared against the recomputed combined string, so an assignment that matches
				// the current ranges raises no events.
				if (value == TotalRelayAccess) return;

				string[] floors = totalRelayParser.Parse(value);
				System.Collections.Generic.List<string> lower = new System.Collections.Generic.List<string>();
				System.Collections.Generic.List<string> upper = new System.Collections.Generic.List<string>();
				for (int i = 0; i < floors.Length; i++)
				{
					// Splits on the floor number: 16 goes to RelayAccess and 17 to
					// RelayAccessUpper; an entry that is not an integer makes int.Parse throw.
					if (int.Parse(floors[i]) <= 16)	lower.Add(floors[i]);
					else							upper.Add(floors[i]);
				}

				// The backing fields are written directly, so the three notifications below are
				// raised once each rather than through the other setters.
				_RelayAccess = totalRelayParser.ToRangeString(lower.ToArray());
				_RelayAccessUpper = totalRelayParser.ToRangeString(upper.ToArray());
				OnPropertyChanged("RelayAccess");
				OnPropertyChanged("RelayAccessUpper");
				OnPropertyChanged("TotalRelayAccess");
			}
		}

		public string CodeType
		{
			get { return _CodeType; }
			set
			{
				if (value == _CodeType) return;
				_CodeType = value;
				OnPropertyChanged("CodeType");
			}

		}

		public bool IsUserCodeType
		{
			get
			{
				// The comparison ignores case, so "User" and "USER" both count.
				return _CodeType.ToLower() == "user";
			}
		}

		public string TotalFloorAccess
		{
			get { return _TotalFloorAccess; }
			set
			{
				if (value == _TotalFloorAccess) return;
				_TotalFloorAccess = value;
				OnPropertyChanged("TotalFloorAccess");
			}

		}

		public string UserName
		{
			get { return _UserName; }
			set
			{
				if (value == _UserName) return;
				_UserName = value;
				OnPropertyChanged("UserName");
			}
		}

		/// <summary>
		/// Not written to XML.
		/// </summary>
		[XmlIgnore]
		public bool InElevatorFile
		{
			get { return _InElevatorFile; }
			set
			{
				if (value == _InElevatorFile) return;
				_InElevatorFile = value;
				OnPropertyChanged("InElevatorFile");
			}
		}

		public Card()
		{
			_UserCode = string.Empty;
			_BatchNumber = string.Empty;
			_CardNumber = string.Empty;
			_RelayAccess = string.Empty;
			_RelayAccessUpper = string.Empty;
			_TotalFloorAccess = string.Empty;
			// A new card starts as a "User" code type, so IsUserCodeType is true.
			_CodeType = "User";
			_UserName = string.Empty;
			_InElevatorFile = false;
		}
		/// <summary>
		/// Sets backing fields directly, so no change events fire; TotalFloorAccess is not assigned
		/// here.
		/// </summary>
		public Card(string UserCode, string BatchNumber, string CardNumber, string RelayAccess, string RelayAccessUpper, string CodeType, string UserName)
		{
			this._UserCode = UserCode;
			this._BatchNumber = BatchNumber;
			this._CardNumber = CardNumber;
			this._RelayAccess = RelayAccess;
			this._RelayAccessUpper = RelayAccessUpper;
			this._CodeType = CodeType;
			this._UserName = UserName;
		}

		private void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
