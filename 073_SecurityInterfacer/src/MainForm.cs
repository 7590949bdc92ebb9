using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using JobFile;
using SecurityInterfacer.Properties;
using ZenroRo.Eeprom.Common;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;

namespace SecurityInterfacer
{
	public partial class MainForm : Form
	{

		#region Private Member Variables

		/// <summary>
		/// Read and Write record which operation is running so the Cancel button can be placed over
		/// the matching button.
		/// </summary>
		private bool Read;
		private bool Write;
		/// <summary>
		/// In dual mode, Second is true while the second board (address 1) is being read or
		/// written. It also selects "first"/"second" in error messages.
		/// </summary>
		private bool Second = false;
		/// <summary>
		/// CellBeginEdit sets TryingToEdit, so CellValidating only checks cells the user actually
		/// edited.
		/// </summary>
		private bool TryingToEdit = false;
		/// <summary>
		/// AccessingCards separates card reads and writes from the settings read that the Advanced
		/// menu starts.
		/// </summary>
		private bool AccessingCards = false;
		/// <summary>
		/// SettingsAddress and IsUpper carry the chosen board across the asynchronous settings read
		/// to its completion handler.
		/// </summary>
		private byte SettingsAddress;
		private bool IsUpper = false;
		private JobFile.SortDirections sortOrders;
		private Binding masterCodeText;
		private bool saveFailed = false;
		private string[] args;

		#endregion

		#region Constructor and Load

		public MainForm(string[] args)
		{
			// "-f" starts batch mode. All arguments are joined, and the text after "-f" is taken
			// as a folder. For example, "-f Job Files" gives "Job Files". Each .sjdf in that
			// folder is saved beside itself as a .sedf.
			if (args.Length > 0 && args[0].StartsWith("-f"))
			{
				string directory = string.Join(" ", args).Substring(2).Trim();
				if (System.IO.Directory.Exists(directory))
				{
					// The same ElevatorFile instance is reused for every job. Only Cards, JobFile
					// and MasterCode are replaced between saves.
					ElevatorFile elevator = ApplicationData.CurrentElevator;
					foreach (string sjdf in System.IO.Directory.GetFiles(directory, "*.sjdf"))
					{
						this.OpenJob(sjdf);

						elevator.Cards = ApplicationData.CurrentJob.Cards;
						elevator.JobFile = System.IO.Path.GetFileName(sjdf);
						elevator.MasterCode = ApplicationData.CurrentJob.MasterCode;
						elevator.Save(System.IO.Path.ChangeExtension(sjdf, ".sedf"));
					}
				}
				// Batch mode returns before InitializeComponent, so no controls are built.
				this.Close();
				return;
			}

			this.args = args;
			this.Font = SystemFonts.MessageBoxFont;
			this.InitializeComponent();
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			// Bind the relay boxes to an array
			this.relayBoxes = new TextBox[]
				{
					this.txtRelay1, this.txtRelay2, this.txtRelay3, this.txtRelay4,
					this.txtRelay5, this.txtRelay6, this.txtRelay7, this.txtRelay8,
					this.txtRelay9, this.txtRelay10, this.txtRelay11, this.txtRelay12,
					this.txtRelay13, this.txtRelay14, this.txtRelay15, this.txtRelay16,
					this.txtRelay17, this.txtRelay18, this.txtRelay19, this.txtRelay20,
					this.txtRelay21, this.txtRelay22, this.txtRelay23, this.txtRelay24,
					this.txtRelay25, this.txtRelay26, this.txtRelay27, this.txtRelay28,
					this.txtRelay29, this.txtRelay30, this.txtRelay31, this.txtRelay32
				};

			if (!Directory.Exists(Utils.UserDirectory))
				Directory.CreateDirectory(Utils.UserDirectory);

			// Load the settings from the Xml file.
			ApplicationData.LoadSettings();

			// Populate Combo Boxes
			this.cbxPort.Items.AddRange(SerialPort.GetPortNames());
			// The loop walks backwards because AddRecentlyUsedFile inserts at the front, which
			// keeps the saved order.
			for (int i = ApplicationData.AppSettings.MRUList.Count - 1; i >= 0; i--)
				this.AddRecentlyUsedFile(ApplicationData.AppSettings.MRUList[i]);
			this.fileToolStripMenuItem.DropDownOpening += new EventHandler(this.fileToolStripMenuItem_DropDownOpening);

			if (this.cbxPort.Items.Contains(ApplicationData.AppSettings.LastSerialPortUsed))
				this.cbxPort.SelectedItem = ApplicationData.AppSettings.LastSerialPortUsed;

			this.UpdateElevatorGridView();
			this.cbxReportType.SelectedIndex = 0;

			// Bind the ElevatorFile to the datagridview
			this.ElevatorFileGridView.DataSource = new BindingSource();
			this.ElevatorFileGridView.AutoGenerateColumns = false;
			// These column indexes must match the designer order. The CellValidating, KeyDown and
			// sort handlers switch on the same indexes.
			this.ElevatorFileGridView.Columns[0].DataPropertyName = "UserCode";
			this.ElevatorFileGridView.Columns[1].DataPropertyName = "BatchNumber";
			this.ElevatorFileGridView.Columns[2].DataPropertyName = "CardNumber";
			this.ElevatorFileGridView.Columns[3].DataPropertyName = "TotalFloorAccess";
			this.ElevatorFileGridView.Columns[4].DataPropertyName = "CodeType";
			this.ElevatorFileGridView.Columns[5].DataPropertyName = "UserName";

			// Bind the JobFile to the datagridview
			this.JobFileGridView.DataSource = new BindingSource();
			this.JobFileGridView.AutoGenerateColumns = false;
			this.JobFileGridView.Columns[0].DataPropertyName = "UserCode";
			this.JobFileGridView.Columns[1].DataPropertyName = "BatchNumber";
			this.JobFileGridView.Columns[2].DataPropertyName = "CardNumber";
			this.JobFileGridView.Columns[3].DataPropertyName = "TotalFloorAccess";
			this.JobFileGridView.Columns[4].DataPropertyName = "CodeType";
			this.JobFileGridView.Columns[5].DataPropertyName = "UserName";
			// Column 6 exists only in the job grid. CardInEFile reads its check box.
			this.JobFileGridView.Columns[6].DataPropertyName = "InElevatorFile";

			this.rdbElevatorFile.Checked = true;

			// Address selection only applies in single mode. Dual mode always uses addresses 0 and
			// 1.
			this.cbxAddress.DataBindings.Add("Visible", this.rdbOne, "Checked");
			this.lblAddress.DataBindings.Add("Visible", this.rdbOne, "Checked");
			this.btnDelete.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.btnInsertNew.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.gbxNumberOfBoards.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.cbxAddress.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.txtMasterCode.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.cbxPort.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.lblAddress.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.lblMCode.DataBindings.Add("Enabled", this.rdbElevatorFile, "Checked");
			this.ElevatorFileGridView.DataBindings.Add("Visible", this.rdbElevatorFile, "Checked");
			// These controls only follow the radio buttons. Mono validates every control when the
			// form closes, which would write a hidden control's state back to the radio buttons.
			foreach (Control control in new Control[] { this.cbxAddress, this.lblAddress, this.btnDelete, this.btnInsertNew, this.gbxNumberOfBoards, this.txtMasterCode, this.cbxPort, this.lblMCode, this.ElevatorFileGridView })
				foreach (Binding binding in control.DataBindings)
					binding.DataSourceUpdateMode = DataSourceUpdateMode.Never;

			// Link the current elevator and job handlers
			ApplicationData.CurrentElevatorChanged += new EventHandler<OldNewEventArgs<ElevatorFile>>(this.ApplicationData_CurrentElevatorChanged);
			ApplicationData.CurrentJobChanged += new EventHandler<OldNewEventArgs<JobFile.JobFile>>(this.ApplicationData_CurrentJobChanged);
			// Running the handlers once by hand binds the grids and controls to the data already
			// loaded by LoadSettings.
			ApplicationData_CurrentElevatorChanged(this, new OldNewEventArgs<ElevatorFile>(null, ApplicationData.CurrentElevator));
			ApplicationData_CurrentJobChanged(this, new OldNewEventArgs<JobFile.JobFile>(null, ApplicationData.CurrentJob));

			this.SecurityInterfacer.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(SecurityInterfacer_ProgressChanged);
			this.SecurityInterfacer.OperationInProgressChanged += new EventHandler(SecurityInterfacer_OperationInProgressChanged);
			this.SecurityInterfacer.ReadCompleted += new EventHandler<ReadCompletedEventArgs>(SecurityInterfacer_ReadCompleted);
			this.SecurityInterfacer.WriteFileCompleted += new EventHandler<AsyncCompletedEventArgs>(SecurityInterfacer_WriteFileCompleted);

			// A file given on the command line is opened at start.
			if (this.args.Length > 0)
				this.Open(this.args[0]);
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.SaveAndClose())
			{
				// If there are any possible changes to the settings,
				// this is where they would be saved before exiting.
				if (!Directory.Exists(Utils.UserDirectory))
					Directory.CreateDirectory(Utils.UserDirectory);
				// The recent files are saved only when closing goes ahead.
				ApplicationData.AppSettings.MRUList = this.mruManager;
				ApplicationData.SaveSettings();
			}
			else
			{
				e.Cancel = true;
			}
		}
		#endregion

		#region Application Data Functions

		/// <summary>
		/// Update the Current Elevator Binding for the control.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event arguments detailing the event.</param>
		private void ApplicationData_CurrentElevatorChanged(object sender, OldNewEventArgs<ElevatorFile> e)
		{
			if (e.OldValue != null)
			{
				e.OldValue.PropertyChanged -= new PropertyChangedEventHandler(CurrentElevatorPropertyChanged);
			}

			if (e.NewValue != null)
			{
				// Update handles
				ElevatorFile elevator = e.NewValue;
				elevator.PropertyChanged += new PropertyChangedEventHandler(CurrentElevatorPropertyChanged);

				// The EFile source is replaced so the reports always read the current elevator.
				this.reportManager.DataSources.Remove("EFile");
				this.reportManager.DataSources.Add("EFile", elevator);

				// Update binding for Master Code
				if (this.masterCodeText != null)
				{
					// The old binding is removed first so the text box is never bound to two
					// elevators at once.
					this.txtMasterCode.DataBindings.Remove(this.masterCodeText);
				}
				this.masterCodeText = new Binding("Text", elevator, "MasterCode", true, DataSourceUpdateMode.OnPropertyChanged);
				this.txtMasterCode.DataBindings.Add(this.masterCodeText);

				// Call handlers to refresh window
				this.cbxAddress.SelectedIndex = 0;
				this.CurrentElevatorPropertyChanged(elevator, new PropertyChangedEventArgs("NumberOfBoards"));
				this.CurrentElevatorPropertyChanged(elevator, new PropertyChangedEventArgs("LastAddressUsed"));
				this.CurrentElevatorPropertyChanged(elevator, new PropertyChangedEventArgs("Cards"));
				this.CurrentElevatorPropertyChanged(elevator, new PropertyChangedEventArgs("RTFMapping"));
				this.CurrentElevatorPropertyChanged(elevator, new PropertyChangedEventArgs("RTFMappingTwo"));
			}
		}

		/// <summary>
		/// Change the current binding for the elevator's cards.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the event.</param>
		private void CurrentElevatorPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ElevatorFile elevator = sender as ElevatorFile;
			if (elevator == null)
				return;

			// Property names are compared in lower case, so "Cards" and "cards" both match.
			switch (e.PropertyName.ToLower())
			{
				case "cards":
					{
						((BindingSource)this.ElevatorFileGridView.DataSource).DataSource = elevator.Cards;
						// Mono maps the columns to the cards' properties only when the grid's
						// DataSource is set, so it is set again once the list is known.
						object source = this.ElevatorFileGridView.DataSource;
						this.ElevatorFileGridView.DataSource = null;
						this.ElevatorFileGridView.DataSource = source;
						elevator.Cards.ResetBindings();
						break;
					}
				case "numberofboards":
					{
						if (elevator.NumberOfBoards == 1)
						{
							this.rdbOne.Checked = true;
							// Single mode shows only the first chart, so it is moved to the middle
							// of the tab.
							this.gbxRelayToFloors.Location = new Point(161, 5);

							foreach (Card c in elevator.Cards)
							{
								// Single mode shows floors from RelayAccess alone, while dual mode
								// uses TotalRelayAccess across both boards.
								c.TotalFloorAccess = elevator.GetFloors(c.RelayAccess);
							}
						}
						else
						{
							this.rdbTwo.Checked = true;
							this.gbxRelayToFloors.Location = new Point(9, 5);

							foreach (Card c in elevator.Cards)
							{
								c.TotalFloorAccess = elevator.GetFloors(c.TotalRelayAccess);
							}
						}
						break;
					}
				case "lastaddressused":
					{
						this.cbxAddress.SelectedItem = elevator.LastAddressUsed.ToString();
						break;
					}
				case "rtfmapping":
					{
						for (int i = 0; i < elevator.RTFMapping.Length; i++)
							this.relayBoxes[i].Text = elevator.RTFMapping[i];
						break;
					}
				case "rtfmappingtwo":
					{
						for (int i = 0; i < elevator.RTFMappingTwo.Length; i++)
							this.relayBoxes[i + 16].Text = elevator.RTFMappingTwo[i];
						break;
					}
			}
		}

		/// <summary>
		/// Update the Current Job binding for the control.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event arguments detailing the event.</param>
		private void ApplicationData_CurrentJobChanged(object sender, OldNewEventArgs<JobFile.JobFile> e)
		{
			if (e.OldValue != null)
			{
				e.OldValue.PropertyChanged -= new PropertyChangedEventHandler(CurrentJobPropertyChanged);
			}

			if (e.NewValue != null)
			{
				e.NewValue.PropertyChanged += new PropertyChangedEventHandler(CurrentJobPropertyChanged);
				CurrentJobPropertyChanged(e.NewValue, new PropertyChangedEventArgs("Cards"));
			}
		}

		/// <summary>
		/// Change the current binding for the Job's cards
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the event.</param>
		private void CurrentJobPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			JobFile.JobFile job = sender as JobFile.JobFile;
			if (job == null)
				return;

			switch (e.PropertyName.ToLower())
			{
				case "cards":
					{
						((BindingSource)this.JobFileGridView.DataSource).DataSource = job.Cards;
						// Mono maps the columns to the cards' properties only when the grid's
						// DataSource is set, so it is set again once the list is known.
						object source = this.JobFileGridView.DataSource;
						this.JobFileGridView.DataSource = null;
						this.JobFileGridView.DataSource = source;
						job.Cards.ResetBindings();
						break;
					}
			}
		}
		#endregion

		#region Interfacer Events and Functions

		/// <summary>
		/// Read the eeprom into the current database.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the event.</param>
		private void btnRead_Click(object sender, EventArgs e)
		{
			if (this.txtMasterCode.Text == string.Empty)
			{
				MessageBox.Show(Resources.MasterCodeEmpty, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			this.lblError.Text = string.Empty;
			this.AccessingCards = true;
			this.Second = false;
			ReadFromEeprom(this.GetAddress(), 1024);
		}

		/// <summary>
		/// Write the current database to the eeprom.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">the event args detailing the event.</param>
		private void btnWrite_Click(object sender, EventArgs e)
		{
			if (this.txtMasterCode.Text == string.Empty)
			{
				MessageBox.Show(Resources.MasterCodeEmpty, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			this.lblError.Text = string.Empty;
			this.AccessingCards = true;
			this.Second = false;

			// Write the elevator file or the job file onto the Eeprom
			WriteToEepromCards(this.GetAddress());
		}

		/// <summary>
		/// Cancel the current operation.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the event.</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			SecurityInterfacer.CancelAsync();
		}

		private bool PrepareForRead()
		{
			if (this.cbxPort.SelectedItem == null)
			{
				MessageBox.Show("No COM port selected.", Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			this.Read = true;
			this.progressBar.Value = 0;
			return true;
		}

		/// <summary>
		/// Read data from the Eeprom
		/// </summary>
		/// <param name="sourceAddress">Address of the board to read from.</param>
		private void ReadFromEeprom(byte sourceAddress, int StartIndex)
		{
			if (this.SecurityInterfacer.IsOperationInProgress)
				return;

			if (!this.PrepareForRead())
				return;

			this.SecurityInterfacer.ReadEepromAsync(ConvertMasterCode(this.txtMasterCode.Text), sourceAddress, StartIndex);
		}

		private void ReadFromEeprom(byte sourceAddress, int StartIndex, int Length)
		{
			if (!this.PrepareForRead())
				return;

			this.SecurityInterfacer.ReadEepromAsync(ConvertMasterCode(this.txtMasterCode.Text), sourceAddress, StartIndex, Length);
		}

		/// <summary>
		/// Write the Security Elevator Database data to the Eeprom.
		/// </summary>
		/// <param name="destinationAddress">Address of the board to write to.</param>
		private void WriteToEepromCards(byte destinationAddress)
		{
			if (this.SecurityInterfacer.IsOperationInProgress)
				return;

			this.Write = true;
			this.progressBar.Value = 0;
			byte[] fileData;
			if (ApplicationData.CurrentElevator.Cards.Count <= 600)
			{
				// Board table 0 is used in single mode or for the first board (address 0) in dual
				// mode. Every other case uses table 1.
				int index = (this.rdbOne.Checked || (this.rdbTwo.Checked && destinationAddress == 0)) ? 0 : 1;
				fileData = ApplicationData.CurrentElevator.GetBytes(index);
			}
			else
			{
				// More than 600 cards cannot fit the 600 five-byte records (3000 bytes), so every
				// byte is set to 0xEE, which FormCode reads back as an empty slot.
				fileData = new byte[3000];
				for (int i = 0; i < fileData.Length; i++)
				{
					fileData[i] = 0xEE;
				}
			}

			// Write the elevator file or the job file onto the Eeprom
			if (this.cbxPort.SelectedItem == null)
				return;
			// Cards go to 1029, just past the 5 bytes at 1024 that start with the master code.
			this.SecurityInterfacer.WriteFileAsync(1029, ConvertMasterCode(this.txtMasterCode.Text), fileData, destinationAddress);
		}

		/// <summary>
		/// Write the Security Job Database data to the Eeprom.
		/// </summary>
		/// <param name="DestinationAddress">Address of the board to write to.</param>
		private void WriteToEepromSettings(byte DestinationAddress)
		{
			this.Write = true;
			this.lblError.Text = string.Empty;

			// Write the elevator file or the job file onto the Eeprom
			byte[] fileData = BinaryDataHelper.GetJobData(ApplicationData.CurrentJob, (this.rdbOne.Checked || (this.rdbTwo.Checked && DestinationAddress == 0)));

			this.SecurityInterfacer.WriteFileAsync(0, ConvertMasterCode(this.txtMasterCode.Text), fileData, DestinationAddress);
		}

		/// <summary>
		/// Parses the Data read from the Eeprom.
		/// </summary>
		/// <param name="BoardNum">Board Number.</param>
		private void RetrieveCards(int BoardNum)
		{
			if (this.SecurityInterfacer.dataRead != null)
			{
				byte[] dataRead = this.SecurityInterfacer.dataRead;
				// The first three bytes read from address 1024 hold the master code, which is the
				// same area btnChangeMaster_Click writes to.
				ApplicationData.CurrentElevator.MasterCode = FormCode(new byte[] { dataRead[0], dataRead[1], dataRead[2] });
				// This copies the cards from before the read, so their batch numbers, card numbers
				// and names can be restored afterwards.
				JobFile.CardCollection oldCards = new CardCollection();
				oldCards.AddRange(ApplicationData.CurrentElevator.Cards);
				// Only the first board's pass clears the list. The second pass appends cards that
				// carry only RelaysTwo, so a code found on both boards is added once per board.
				if (BoardNum == 1) ApplicationData.CurrentElevator.Cards.Clear();
				for (int i = 0; i < 600; i++)
				{
					// Each card record is 5 bytes starting at offset 5: three code bytes, then the
					// high and low relay bytes. For example, record 2 uses bytes 15-17 for the
					// code and 18-19 for the relays. Since the read starts at 1024, offset 5 is
					// address 1029, where WriteToEepromCards writes the table.
					byte[] code = new byte[] { dataRead[5 + (i * 5)], dataRead[6 + (i * 5)], dataRead[7 + (i * 5)] };
					string Code = FormCode(code);
					string Relays;
					string RelaysTwo;
					if (BoardNum == 1)
					{
						Relays = FormFloors(dataRead[8 + (i * 5)], dataRead[9 + (i * 5)], false);
						RelaysTwo = string.Empty;
					}
					else
					{
						Relays = string.Empty;
						RelaysTwo = FormFloors(dataRead[8 + (i * 5)], dataRead[9 + (i * 5)], true);
					}

					if (Code != string.Empty)
					{
						string cType;
						// A leading A nibble marks a supervisor code. The A is removed, so bytes
						// A1 23 45 become supervisor code "12345".
						if (Code.Substring(0, 1).ToUpper() == "A")
						{
							cType = "Supervisor";
							Code = Code.Replace("a", "").Replace("A", "");
						}
						else
						{
							cType = "User";
						}

						Card newCard = new Card(Code, string.Empty, string.Empty, Relays, RelaysTwo, cType, string.Empty);
						ApplicationData.CurrentElevator.Cards.Add(newCard);
					}
				}

				// Is the reading being done for the job file or Elevator
				if (ApplicationData.CurrentJob != null)
					LinkFiles(ApplicationData.CurrentElevator.Cards, ApplicationData.CurrentJob.Cards);
				// This runs after the job link, so where a user code matches both, the values from
				// the previous elevator cards win.
				LinkFiles(ApplicationData.CurrentElevator.Cards, oldCards);

				this.UpdateElevatorGridView();
			}
		}

		/// <summary>
		/// For each new card, this copies batch number, card number and name from the first old
		/// card with the same user code. New cards with no match are left unchanged.
		/// </summary>
		private void LinkFiles(IEnumerable<Card> newCards, IEnumerable<Card> oldCards)
		{
			if (newCards == null || oldCards == null)
				return;

			foreach (Card card1 in newCards)
			{
				foreach (Card card2 in oldCards)
				{
					if (card1.UserCode == card2.UserCode)
					{
						card1.BatchNumber = card2.BatchNumber;
						card1.CardNumber = card2.CardNumber;
						card1.UserName = card2.UserName;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Parses the Data read from the Eeprom and displays it.
		/// </summary>
		/// <param name="HaveRead">True if reading from Eeprom needs to be done, false otherwise.</param>
		/// <param name="WriteAdd">Destination Address.</param>
		private void RetrieveSettings(bool HaveRead, byte WriteAdd, bool IsUpper)
		{
			// When HaveRead is false, the dialog starts from the job's stored settings instead of
			// board data.
			JobFile.JobFile job = ApplicationData.CurrentJob;

			// Is there is a need to access the Eeprom?
			if (HaveRead)
				BinaryDataHelper.ParseJobBinaryData(job, this.SecurityInterfacer.dataRead, IsUpper);

			// Create Advanced Settings Form and display it
			AdvancedSettings adSettings = new AdvancedSettings(job, ApplicationData.CurrentElevator, IsUpper, HaveRead);
			adSettings.Owner = this;

			if (adSettings.ShowDialog() == DialogResult.OK)
			{
				// Get the information from the advanced settings form and save it to a class
				job.RelayTimeout = adSettings.RelayTimeout;
				job.ProcessTimeout = adSettings.ProcessTimeout;
				job.VFBrightness = adSettings.VFBrightness;

				job.ShiftMode = adSettings.ShiftMode;
				// Every relay of the board is saved as secure ("1-16", or "17-32" on the second
				// board). Only the free relays come from the dialog, and they are stored per board
				// half, after the secure ones, whose setters recompute the free relays.
				if (!IsUpper)
				{
					job.NormalSecure = "1-16";
					job.NormalFree = adSettings.RelayAFree;
					job.TimerSecure = "1-16";
					job.TimerFree = adSettings.RelayBFree;
				}
				else
				{
					job.NormalSecureUpper = "17-32";
					job.NormalFreeUpper = adSettings.RelayAFree;
					job.TimerSecureUpper = "17-32";
					job.TimerFreeUpper = adSettings.RelayBFree;
				}

				// Write the Settings data to the address selected by the combobox
				this.WriteToEepromSettings(WriteAdd);
			}
		}

		#endregion

		#region Private Functions

		/// <summary>
		/// Convert the code to a valid string.
		/// </summary>
		/// <param name="code">Byte array of code.</param>
		/// <returns>String representation of the code.</returns>
		private string FormCode(byte[] code)
		{
			string msCode = string.Empty;
			// A slot whose first code byte has an E nibble is treated as empty and gives an empty
			// string, so 0xEE, 0x1E and 0xE3 all count as unused.
			if (!code[0].ToString("X2").ToLower().Contains("e"))
			{
				msCode = code[0].ToString("X2")
					+ code[1].ToString("X2")
					+ code[2].ToString("X2");
				// F nibbles are padding and are dropped. For example, bytes 12 34 5F give "12345".
				msCode = msCode.Replace("f", "").Replace("F", "");
			}
			return msCode;
		}

		/// <summary>
		/// Convert floor info to string.
		/// </summary>
		/// <param name="floors0">High Bits</param>
		/// <param name="floors1">Low Bits</param>
		/// <returns>String representation of floors.</returns>
		private string FormFloors(byte floors0, byte floors1, bool isUpper)
		{
			List<string> floors = new List<string>();

			int offset;
			if (isUpper)
				offset = 17;
			else
				offset = 1;

			// floors0 is the high byte, and bit j stands for relay j + offset. For example,
			// floors0 = 0x00 and floors1 = 0x05 set bits 0 and 2, giving relays 1 and 3 on the
			// first board or 17 and 19 on the second.
			ushort cardFloors = (ushort)((floors0 << 8) | floors1);
			ushort currentFloor = 1;
			for (int j = 0; j < 16; j++)
			{
				if ((cardFloors & currentFloor) != 0)
				{
					floors.Add((j + offset).ToString());
				}
				currentFloor <<= 1;
			}

			return ApplicationData.Parser.ToRangeString(floors.ToArray());
		}

		#region MRU Functions

		/// <summary>
		/// Add a new item to the recently used stack.
		/// </summary>
		/// <param name="file">File name to add.</param>
		public void AddRecentlyUsedFile(string file)
		{
			this.RemoveRecentlyUsedFile(file);
			// The list is capped at 10 entries. Removing the file first moves a repeated file to
			// the top instead of listing it twice.
			if (this.mruManager.Count == 10)
			{
				this.mruManager.RemoveAt(9);
			}

			this.mruManager.Insert(0, file);
		}

		/// <summary>
		/// Remove the Recently Used file from the stack.
		/// </summary>
		/// <param name="file">File name to remove.</param>
		private void RemoveRecentlyUsedFile(string file)
		{
			int index = 0;
			foreach (string value in this.mruManager)
			{
				if (value == file)
				{
					this.mruManager.RemoveAt(index);
					return;
				}
				index++;
			}
		}

		/// <summary>
		/// Initializes the recent files menu.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">the event arguments detailing the event.</param>
		private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// Reinitialize the list of recent files
			if (this.recentFilesToolStripMenuItem.HasDropDownItems)
			{
				// The handlers are detached before the items are cleared and rebuilt on each
				// opening.
				foreach (ToolStripMenuItem item in this.recentFilesToolStripMenuItem.DropDownItems)
					item.Click -= new EventHandler(this.MRUListItem_Click);
				this.recentFilesToolStripMenuItem.DropDownItems.Clear();
			}

			if (this.mruManager.Count == 0)
				this.recentFilesToolStripMenuItem.Enabled = false;
			else
				this.recentFilesToolStripMenuItem.Enabled = true;

			// Add contents of Recent file list to the Rescent Files menu
			foreach (string file in this.mruManager)
			{
				ToolStripMenuItem mruMenuItem = new ToolStripMenuItem(file);
				// The tooltip holds the full path that MRUListItem_Click opens.
				mruMenuItem.ToolTipText = file;
				mruMenuItem.Click += new EventHandler(this.MRUListItem_Click);
				this.recentFilesToolStripMenuItem.DropDownItems.Add(mruMenuItem);
			}
		}

		/// <summary>
		/// Open the clicked recent file
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the event.</param>
		private void MRUListItem_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem recentFileItem = sender as ToolStripMenuItem;
			if (recentFileItem == null || string.IsNullOrEmpty(recentFileItem.ToolTipText))
				return;

			string file = recentFileItem.ToolTipText;

			if (File.Exists(file))
			{
				if (!SaveAndClose()) { //User canceled.
					return;
				}
				this.Open(file);
			}
			else
			{
				MessageBox.Show("That file no longer exists, please select a different file to open.", Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// A missing file is dropped from the list once the user is told.
				this.mruManager.Remove(file);
			}
		}
		#endregion

		#region Datagridview Events

		/// <summary>
		/// presents the users with choices for card numbers.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the cell that was clicked.</param>
		private void dataGridView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			JobFile.JobFile job = ApplicationData.CurrentJob;

			if (job == null || this.ElevatorFileGridView.SelectedCells.Count == 0)
				return;

			TextBox cell = e.Control as TextBox;
			if (cell == null)
				return;

			if (this.ElevatorFileGridView.SelectedCells[0].ColumnIndex == 2)
			{
				// The auto-complete list offers job card numbers not already used in the elevator
				// file. Used numbers are left as empty strings.
				string[] cardNumbers = new string[job.Cards.Count];
				cell.Multiline = false;
				cell.AutoCompleteCustomSource = new AutoCompleteStringCollection();

				for (int i = 0; i < cardNumbers.Length; i++)
				{
					cardNumbers[i] = job.Cards[i].CardNumber;
					foreach (Card c in ApplicationData.CurrentElevator.Cards)
					{
						if (c.CardNumber == job.Cards[i].CardNumber || c.CardNumber == ApplicationData.CurrentElevator.MasterCode)
						{
							cardNumbers[i] = string.Empty;
							break;
						}
					}
				}
				cell.AutoCompleteCustomSource.AddRange(cardNumbers);
				cell.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
				cell.AutoCompleteSource = AutoCompleteSource.CustomSource;
			}
			else
			{
				cell.AutoCompleteCustomSource = null;
			}
		}

		/// <summary>
		/// Checks to see if the card number mathces a card in job file
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the cell that was clicked.</param>
		private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// The flag is cleared so each edit is validated once. The default branch sets it again
			// for columns without checks.
			if (!this.TryingToEdit)
				return;
			this.TryingToEdit = false;

			switch (e.ColumnIndex)
			{
				// User Code
				case 0:
					// Check to see if it is numeric
					if (!Utils.IsStringNumeric(e.FormattedValue.ToString()))
					{
						// A non-numeric code does not leave the case here, so the duplicate check
						// below still runs.
						MessageBox.Show(string.Format(Resources.ValueNotNumeric, "User Code"), Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.ElevatorFileGridView.CancelEdit();
					}

					// Check for duplicate user code
					if (ApplicationData.CurrentElevator != null)
					{
						for (int i = 0; i < ApplicationData.CurrentElevator.Cards.Count; i++)
						{
							if (i != e.RowIndex)
							{
								string value = e.FormattedValue.ToString();
								if (!string.IsNullOrEmpty(value) && value == ApplicationData.CurrentElevator.Cards[i].UserCode)
								{
									// Duplicate user codes are allowed once confirmed, but
									// duplicate card numbers below are always refused.
									if (MessageBox.Show("This Code is already used, are you sure you would like to duplicate this User Code?", Utils.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
									{
										this.ElevatorFileGridView.CancelEdit();
									}
								}
							}
						}
					}
					break;
				// Card Number
				case 2:
					// Check to see if it is numeric
					if (!Utils.IsStringNumeric(e.FormattedValue.ToString()))
					{
						MessageBox.Show(string.Format(Resources.ValueNotNumeric, "Card Number"), Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.ElevatorFileGridView.CancelEdit();
						break;
					}

					// Check for duplicates
					if (ApplicationData.CurrentElevator != null)
					{
						for (int i = 0; i < ApplicationData.CurrentElevator.Cards.Count; i++)
						{
							if (i != e.RowIndex)
							{
								string value = e.FormattedValue.ToString();
								if (!string.IsNullOrEmpty(value) && value == ApplicationData.CurrentElevator.Cards[i].CardNumber)
								{
									MessageBox.Show("Card Numbers are unique, and the Card Number entered already exists, please choose a different Card Number", Utils.MessageBoxTitle);
									this.ElevatorFileGridView.CancelEdit();
									return;
								}
							}
						}
					}

					// Check to see if it is in job file
					if (ApplicationData.CurrentJob != null)
					{
						// Loop through each card in the job file
						Card tempCard;
						foreach (Card c in ApplicationData.CurrentJob.Cards)
						{
							// Is the user code equal to a card in the job file?
							if (e.FormattedValue.ToString() == c.CardNumber)
							{
								// Make sure that the index is below the number of cards in the elevator file
								if (e.RowIndex < this.ElevatorFileGridView.Rows.Count)
								{
									// The job's Card object itself replaces the elevator row, so
									// both lists then share that instance. The row's user name is
									// copied onto it first.
									tempCard = c;
									c.UserName = this.ElevatorFileGridView.Rows[this.ElevatorFileGridView.CurrentCell.RowIndex].Cells[5].Value.ToString();
									ApplicationData.CurrentElevator.Cards[e.RowIndex] = tempCard;
								}
								this.UpdateTotalAccess();
								this.UpdateElevatorGridView();
								break;
							}
						}
					}
					break;
				case 3:
					// Checks to see if that floor exists in the RTF mapping
					if (e.FormattedValue.ToString() != string.Empty)
					{
						// Spaces are removed before parsing. Every parsed floor must exist in the
						// relay-to-floor mapping before the relays are stored.
						string[] floors = ApplicationData.Parser.Parse(e.FormattedValue.ToString().Replace(" ", string.Empty));
						ElevatorFile elevator = ApplicationData.CurrentElevator;
						foreach (string floor in floors)
						{
							if (!elevator.ContainsFloorName(floor))
							{
								MessageBox.Show("Floor " + floor + " is not one of the floors in the mapping listed on the other tab.", Utils.MessageBoxTitle);
								e.Cancel = true;
								break;
							}
						}

						if (!e.Cancel)
						{
							elevator.Cards[e.RowIndex].TotalRelayAccess = elevator.GetRelays(ApplicationData.Parser.ToRangeString(floors));
						}
					}
					break;

				// User Type
				case 4:
					// Checks to see if the user code length is 6 and that the card type is supervisor
					if (this.ElevatorFileGridView.Rows[e.RowIndex].Cells[0].Value.ToString().Length == 6 && e.FormattedValue.ToString().ToLower() == "supervisor")
					{
						MessageBox.Show(Resources.SupervisorCodeTooLong, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						e.Cancel = true;
						this.ElevatorFileGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "User";
						this.ElevatorFileGridView.CancelEdit();
					}
					break;

				// User Name
				case 5:
					foreach (Card c in ApplicationData.CurrentJob.Cards)
					{
						if (this.ElevatorFileGridView[0, e.RowIndex].Value.ToString() == c.UserCode && this.ElevatorFileGridView[2, e.RowIndex].Value.ToString() == c.CardNumber)
						{
							// Name edits are copied back to job cards with the same user code and
							// card number.
							c.UserName = this.ElevatorFileGridView[5, e.RowIndex].Value.ToString();
						}
					}
					break;

				default:
					TryingToEdit = true;
					break;
			}
		}

		/// <summary>
		/// Opens Dialog when selecting the floor access column in editing mode
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event args detailing the cell that was hit.</param>
		private void dataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			// Floor access is never edited inline. The ModifyFloors dialog is opened instead, and
			// the inline edit is cancelled.
			if (e.ColumnIndex == 3)
			{
				this.btnMore_Click(this, e);
				e.Cancel = true;
				return;
			}
			TryingToEdit = true;

			// Set the User Code character count. If supervisor, the code is 5, otherwise 6
			DataGridViewTextBoxCell ucCell = (DataGridViewTextBoxCell)ElevatorFileGridView.Rows[e.RowIndex].Cells["UserCode"];
			// The limit follows the row's code type: 5 digits for supervisor and 6 for user,
			// matching the A nibble rule in RetrieveCards.
			if (this.ElevatorFileGridView.Rows[e.RowIndex].Cells["CodeType"].Value.ToString().ToLower() == "supervisor")
			{
				ucCell.MaxInputLength = 5;
			}
			else
			{
				ucCell.MaxInputLength = 6;
			}
		}

		/// <summary>
		/// Opens Floor Access dialog when you hit the + button.
		/// </summary>
		/// <param name="sender">The sending object</param>
		/// <param name="e">The event args detailing the click that opened the event</param>
		private void btnMore_Click(object sender, EventArgs e)
		{
			if (this.ElevatorFileGridView.CurrentCell != null)
			{
				ModifyFloors floors;
				ElevatorFile elevator = ApplicationData.CurrentElevator;

				if (this.rdbOne.Checked)
					floors = new ModifyFloors(elevator, 1, this.ElevatorFileGridView.CurrentCell.RowIndex);
				else
					floors = new ModifyFloors(elevator, 2, this.ElevatorFileGridView.CurrentCell.RowIndex);

				if (floors.ShowDialog() == DialogResult.OK)
				{
					Card tempCard = ApplicationData.CurrentElevator.Cards[this.ElevatorFileGridView.CurrentCell.RowIndex];
					tempCard.RelayAccess = floors.RelayAccess;
					tempCard.RelayAccessUpper = floors.RelayAccessUpper;
				}
				// Floor text is recalculated even when the dialog is cancelled. The current cell
				// is then put back on the floor column.
				this.UpdateTotalAccess();
				this.ElevatorFileGridView.CurrentCell = this.ElevatorFileGridView.Rows[this.ElevatorFileGridView.CurrentCell.RowIndex].Cells[3];
			}
		}

		private void dataGridView_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Delete:
					this.btnDelete_Click(sender, e);
					return;

				case Keys.Right:
					// Moving right from the last cell of the last row adds a new card, but only if
					// the last card is complete and fewer than 600 cards exist.
					if (this.ElevatorFileGridView.CurrentCell != null
						&& this.ElevatorFileGridView.CurrentCell.RowIndex == this.ElevatorFileGridView.Rows.Count - 1
						&& this.ElevatorFileGridView.CurrentCell.ColumnIndex == this.ElevatorFileGridView.Columns.Count - 1)
					{
						CardCollection cards = ApplicationData.CurrentElevator.Cards;
						Card card = cards[cards.Count - 1];
						if ((card.UserCode != string.Empty)
							&& (card.CardNumber != string.Empty)
							&& (card.CodeType != string.Empty)
							&& (card.TotalFloorAccess != null && card.TotalFloorAccess != string.Empty))
						{
							if (cards.Count < 600)
								cards.Add(new Card());
							else
								MessageBox.Show(Resources.MaximumCodesReached, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

							this.ElevatorFileGridView.CurrentCell = this.ElevatorFileGridView.Rows[this.ElevatorFileGridView.Rows.Count - 1].Cells[0];
							SendKeys.Send("+{TAB}");
						}
					}
					break;

				case Keys.Down:
					// Only a plain Down press on the last row adds a card. Shift, Alt or Ctrl with
					// Down only moves the selection.
					if (!e.Shift && !e.Alt && !e.Control)
					{
						if (this.ElevatorFileGridView.CurrentCell != null
							&& this.ElevatorFileGridView.CurrentCell.RowIndex == this.ElevatorFileGridView.Rows.Count - 1)
						{
							CardCollection cards = ApplicationData.CurrentElevator.Cards;
							Card card = cards[cards.Count - 1];
							if ((card.UserCode != string.Empty)
								&& (card.CardNumber != string.Empty)
								&& (card.CodeType != string.Empty)
								&& (card.TotalFloorAccess != null && card.TotalFloorAccess != string.Empty))
							{
								if (cards.Count < 600)
									cards.Add(new Card());
								else
									MessageBox.Show(Resources.MaximumCodesReached, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

								this.ElevatorFileGridView.CurrentCell = this.ElevatorFileGridView.Rows[this.ElevatorFileGridView.Rows.Count - 1].Cells[this.ElevatorFileGridView.CurrentCell.ColumnIndex];
							}
						}
					}
					break;
			}
		}

		private void dataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			this.ElevatorFileGridView.CurrentCell = this.ElevatorFileGridView[e.ColumnIndex, this.ElevatorFileGridView.CurrentCell.RowIndex];
			// The column index is cast to the sort property. Floor access (column 3) has no sort,
			// and -1 marks that.
			JobFile.JobSortProperty p = (JobFile.JobSortProperty)e.ColumnIndex;
			ListSortDirection direction = ListSortDirection.Ascending;

			switch (e.ColumnIndex)
			{
				case 0:
					// sortOrders is shared with the job grid, so toggling a direction in one grid
					// also changes it for the other.
					direction = this.sortOrders.UserCode;
					break;
				case 1:
					direction = this.sortOrders.BatchNumber;
					break;
				case 2:
					direction = this.sortOrders.CardNumber;
					break;
				case 4:
					direction = this.sortOrders.CodeType;
					break;
				case 5:
					direction = this.sortOrders.UserName;
					break;
				default:
					p = JobFile.JobSortProperty.Invalid;
					break;
			}
			if (p != JobFile.JobSortProperty.Invalid
				&& ApplicationData.CurrentElevator != null)
			{
				ApplicationData.CurrentElevator.Cards.Sort(p, direction);
				this.sortOrders.ToggleDirection(p);
			}

			this.ElevatorFileGridView.Refresh();
			this.UpdateElevatorGridView();
		}

		private void JobFileGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			this.JobFileGridView.CurrentCell = this.JobFileGridView[e.ColumnIndex, this.JobFileGridView.CurrentCell.RowIndex];
			JobFile.JobSortProperty p = (JobFile.JobSortProperty)e.ColumnIndex;
			ListSortDirection direction = ListSortDirection.Ascending;

			switch (e.ColumnIndex)
			{
				case 0:
					direction = this.sortOrders.UserCode;
					break;
				case 1:
					direction = this.sortOrders.BatchNumber;
					break;
				case 2:
					direction = this.sortOrders.CardNumber;
					break;
				case 4:
					direction = this.sortOrders.CodeType;
					break;
				case 5:
					direction = this.sortOrders.UserName;
					break;
				case 6:
					// The current cell is moved off the check box column before sorting by it.
					if (this.JobFileGridView.CurrentCell.ColumnIndex == 6)
						this.JobFileGridView.CurrentCell = this.JobFileGridView[5, this.JobFileGridView.CurrentCell.RowIndex];
					direction = this.sortOrders.InElevatorFile;
					break;
				default:
					p = JobFile.JobSortProperty.Invalid;
					break;
			}
			if (p != JobFile.JobSortProperty.Invalid
				&& ApplicationData.CurrentJob != null)
			{
				ApplicationData.CurrentJob.Cards.Sort(p, direction);
				this.sortOrders.ToggleDirection(p);
			}

			this.JobFileGridView.Refresh();
			this.UpdateJobGridView();
		}

		#endregion

		#region Interface Events

		private string ParseErrorMessage(Exception ex)
		{
			if (ex == null)
				return string.Empty;

			string message;

			TransmissionFailedException connEx = ex as TransmissionFailedException;
			if (connEx != null)
			{
				//transmission failed
				if (connEx.LineNumber == 0)
				{
					message = "A connection with the {0}board could not be established.";
				}
				else
				{
					message = "The connection with the {0}board was lost during programming.";
				}

				if (this.rdbTwo.Checked)
				{
					if (this.Second)
					{
						message = string.Format(message, "second ");
					}
					else
					{
						message = string.Format(message, "first ");
					}
				}
				else
				{
					message = string.Format(message, "");
				}
			}
			else
			{
				message = ex.Message;
				// Other errors keep the text after the first ':' up to the first '.'. For example,
				// "Port: Access denied. Retry" gives " Access denied".
				message = message.Substring(message.IndexOf(':') + 1);
				int index = message.IndexOf('.');
				if (index >= 0)
					message = message.Substring(0, index);
			}
			return message;
		}

		private void SecurityInterfacer_WriteFileCompleted(object sender, AsyncCompletedEventArgs e)
		{
			this.Write = false;

			if (e.Error != null)
			{
				this.lblError.Text = this.ParseErrorMessage(e.Error);
			}
			else
			{
				if (!e.Cancelled && this.AccessingCards)
				{
					this.lblError.Text = string.Empty;

					// In dual mode, a successful first-board write starts the second-board write
					// at address 1. The second completion ends the chain.
					if (this.rdbTwo.Checked && !this.Second)
					{
						this.Second = true;
						WriteToEepromCards(1);
					}
				}
			}
		}

		private void SecurityInterfacer_ReadCompleted(object sender, ReadCompletedEventArgs e)
		{
			this.Read = false;
			if (e.Error != null)
			{
				this.lblError.Text = this.ParseErrorMessage(e.Error);
			}
			else
			{
				if (!e.Cancelled)
				{
					if (this.AccessingCards)
					{
						this.lblError.Text = string.Empty;
						// In dual mode, the first completion parses board 1 and starts reading
						// address 1. The second completion parses board 2.
						if (this.rdbTwo.Checked && !this.Second)
						{
							this.RetrieveCards(1);
							this.Second = true;
							this.ReadFromEeprom(1, 1024);
						}
						else if (this.rdbTwo.Checked && this.Second)
						{
							this.RetrieveCards(2);
						}
						else
						{
							this.RetrieveCards(1);
						}
						this.UpdateTotalAccess();
						this.UpdateElevatorGridView();
					}
					else
					{
						this.lblError.Text = string.Empty;
						// A read with AccessingCards false is the settings read started from
						// Settings.
						this.RetrieveSettings(true, this.SettingsAddress, this.IsUpper);
					}
				}
			}
		}


		private void SecurityInterfacer_OperationInProgressChanged(object sender, EventArgs e)
		{
			bool inProgress = this.SecurityInterfacer.IsOperationInProgress;

			this.UseWaitCursor = inProgress;
			this.progressBar.Visible = inProgress;
			this.btnCancel.Visible = inProgress;

			this.btnRead.Enabled = !inProgress;
			this.btnWrite.Enabled = !inProgress;
			this.btnChangeMaster.Enabled = !inProgress;
			this.advancedToolStripMenuItem.Enabled = !inProgress;
			this.simulateHandheldDeviceToolStripMenuItem.Enabled = !inProgress;

			if (inProgress)
			{
				if (this.Read)
				{
					// Cancel is shown in place of the button that started the operation.
					this.btnCancel.Location = this.btnRead.Location;
				}
				else if (this.Write)
				{
					this.btnCancel.Location = this.btnWrite.Location;
				}
			}
		}

		private void SecurityInterfacer_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// The value is clamped because ProgressBar.Value throws when it is set above Maximum.
			this.progressBar.Value = Math.Min(e.ProgressPercentage, this.progressBar.Maximum);
		}
		#endregion

		#region ToolStrip

		private void newToolStripButton_Click(object sender, EventArgs e)
		{
			if (SaveAndClose())
			{
				this.UpdateElevatorGridView();
				ApplicationData.CurrentElevator = new ElevatorFile();
				ApplicationData.CurrentJob.Cards.Clear();
				this.UpdateElevatorGridView();
				ApplicationData.CurrentElevator.isClean();
				ApplicationData.CurrentElevatorFileName = string.Empty;
				this.Text = "New Security Elevator Database - Security Manager";
			}
		}

		private void openToolStripButton_Click(object sender, EventArgs e)
		{
			if (!SaveAndClose()) { //User canceled.
				return;
			}

			OpenFileDialog dialog = new OpenFileDialog();
			dialog.InitialDirectory = ApplicationData.AppSettings.CurrentDirectory;
			dialog.Title = "Open Security Elevator File";
			dialog.Filter = "Security Elevator Database Files (*.sedf)|*.sedf|All files (*.*)|*.*";
			dialog.FilterIndex = 1;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				ApplicationData.AppSettings.CurrentDirectory = Path.GetDirectoryName(dialog.FileName);
				Open(dialog.FileName);
				this.UpdateElevatorGridView();
			}
		}

		private void importCardsIntoJobFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.InitialDirectory = ApplicationData.AppSettings.CurrentDirectory;
			dialog.Title = "Open Security Elevator File";
			dialog.Filter = "Security Job Database Files (*.sjdf)|*.sjdf";
			dialog.FilterIndex = 1;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				ApplicationData.AppSettings.CurrentDirectory = Path.GetDirectoryName(dialog.FileName);
				CardHelper.ImportCards(ApplicationData.CurrentJob, dialog.FileName);
			}
		}

		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(ApplicationData.CurrentElevatorFileName))
			{
				this.Save();
			}
			else
			{
				this.SaveAsFile();
			}
		}

		private void saveAsToolStripButton_Click(object sender, EventArgs e)
		{
			this.SaveAsFile();
		}


		private void previewReportToolStripButton_Click(object sender, EventArgs e)
		{
			switch (this.cbxReportType.SelectedIndex)
			{
				case 0:
					PrintOrPreviewReport(this.CardInfo, false);
					return;
				case 1:
					PrintOrPreviewReport(this.CardInfoNoFloors, false);
					return;
				case 2:
					PrintOrPreviewReport(this.UserCodeandFloorAccess, false);
					return;
				default:
					MessageBox.Show("Please Select a Report Type to Preview", Utils.MessageBoxTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
			}
		}

		private void printPreviewToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (this.previewCardInformationToolStripMenuItem == e.ClickedItem)
				PrintOrPreviewReport(this.CardInfo, false);
			else if (this.previewCardInformationNoFloorsToolStripMenuItem == e.ClickedItem)
				PrintOrPreviewReport(this.CardInfoNoFloors, false);
			else
				PrintOrPreviewReport(this.UserCodeandFloorAccess, false);
		}


		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			switch (this.cbxReportType.SelectedIndex)
			{
				case 0:
					PrintOrPreviewReport(this.CardInfo, true);
					return;
				case 1:
					PrintOrPreviewReport(this.CardInfoNoFloors, true);
					return;
				case 2:
					PrintOrPreviewReport(this.UserCodeandFloorAccess, true);
					return;
				default:
					MessageBox.Show("Please Select a Report Type to Preview", Utils.MessageBoxTitle,
							MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
			}
		}

		private void printToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (this.printCardInformationToolStripMenuItem == e.ClickedItem)
				PrintOrPreviewReport(this.CardInfo, true);
			else if (this.printCardInformationNoFloorsToolStripMenuItem == e.ClickedItem)
				PrintOrPreviewReport(this.CardInfoNoFloors, true);
			else
				PrintOrPreviewReport(this.UserCodeandFloorAccess, true);
		}
		#endregion

		#region File Menu

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		#endregion

		#region Options Menu

		private void advancedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Make sure no other operation is in use
			if (this.SecurityInterfacer.IsOperationInProgress)
				return;

			// Advanced only opens directly in single mode. In dual mode, its First Board and
			// Second Board items are used instead.
			this.IsUpper = false;
			this.SettingsAddress = this.GetAddress();

			if (this.rdbOne.Checked)
				this.Settings(this.SettingsAddress, this.IsUpper);
		}

		private void firstBoardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Make sure no other operation is in use
			if (this.SecurityInterfacer.IsOperationInProgress)
				return;

			this.IsUpper = false;
			this.SettingsAddress = 0;
			this.Settings(this.SettingsAddress, this.IsUpper);
		}

		private void secondBoardToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Make sure no other operation is in use
			if (this.SecurityInterfacer.IsOperationInProgress)
				return;

			this.IsUpper = true;
			// The second board is address 1 and uses the upper relay settings.
			this.SettingsAddress = 1;
			this.Settings(this.SettingsAddress, this.IsUpper);
		}

		/// <summary>
		/// Opens the settings form after they ask to read it or not
		/// </summary>
		private void Settings(byte DestAddress, bool IsUpper)
		{
			if (this.txtMasterCode.Text == string.Empty)
			{
				MessageBox.Show(Resources.MasterCodeEmpty, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// Dual mode requires the two boards' relay mappings to pass CheckRelayToFloorMappings
			// before settings can be edited.
			if (ApplicationData.CurrentElevator.NumberOfBoards > 1 && !ApplicationData.CurrentElevator.CheckRelayToFloorMappings())
			{
				MessageBox.Show(Resources.UpperRelayMatchWarning, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			DialogResult result = MessageBox.Show(Resources.ReadBeforeAdvanced, Utils.MessageBoxTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
			if (result == DialogResult.Yes)
			{
				this.lblError.Text = string.Empty;
				this.AccessingCards = false;

				// Read The settings data
				this.ReadFromEeprom(DestAddress, 0, 33);
			}
			else if (result == DialogResult.No)
			{
				// Continue without reading
				this.RetrieveSettings(false, DestAddress, IsUpper);
			}
		}

		private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Options options = new Options(ApplicationData.ResolveJobPath());
			if (options.ShowDialog() == DialogResult.OK)
			{
				if (File.Exists(options.JobFile))
				{
					ElevatorFile elevator = ApplicationData.CurrentElevator;
					elevator.JobFile = ApplicationData.GetRelativeJobPath(options.JobFile);
					if (options.JobFile == string.Empty || !File.Exists(options.JobFile))
						ApplicationData.CurrentJob.Cards.Clear();
					this.OpenJob(ApplicationData.ResolveJobPath());
					if (ApplicationData.CurrentJob != null)
						LinkFiles(elevator.Cards, ApplicationData.CurrentJob.Cards);
				}
			}
		}

		private void simulateHandheldDeviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (this.SecurityInterfacer.IsOperationInProgress)
				return;

			Display display = new Display(this.SecurityInterfacer);
			display.ShowDialog();
		}

		private void deleteSelectedCodesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Must be in job file view and cards must be selected
			if (!this.rdbJobFile.Checked || this.JobFileGridView.SelectedCells.Count == 0)
				return;

			// Make sure that the user wants to delete the selected cards
			if (MessageBox.Show("Are you sure you want to delete selected codes?", Utils.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				return;

			List<int> cardsToDelete = new List<int>();
			foreach (DataGridViewCell cell in this.JobFileGridView.SelectedCells)
			{
				if (!cardsToDelete.Contains(cell.RowIndex))
					cardsToDelete.Add(cell.RowIndex);
			}
			// The rows are de-duplicated, since several selected cells can share a row, and then
			// removed from highest to lowest.
			cardsToDelete.Sort();
			cardsToDelete.Reverse();

			// Detach the grid from its data while the cards are removed
			object dataSource = this.JobFileGridView.DataSource;
			// The grid is unbound while cards are removed and rebound afterwards.
			this.JobFileGridView.DataSource = null;

			JobFile.JobFile job = ApplicationData.CurrentJob;
			ElevatorFile elevator = ApplicationData.CurrentElevator;

			// Remove the cards
			for (int i = 0; i < cardsToDelete.Count; i++)
			{
				if (job.Cards.Count > cardsToDelete[i])
				{
					Card card = job.Cards[cardsToDelete[i]];
					// A job card marked as in the elevator file also removes its matching elevator
					// card.
					if (card.InElevatorFile)
					{
						Card elevatorCard = elevator.Cards.FindMatchingCard(card);
						if (elevatorCard != null)
							elevator.Cards.Remove(elevatorCard);
					}
					job.Cards.Remove(card);
				}
			}

			this.JobFileGridView.DataSource = dataSource;
			this.UpdateJobGridView();
			if (this.JobFileGridView.SelectedCells.Count == 0 && this.JobFileGridView.Rows.Count > 0)
				this.JobFileGridView.CurrentCell = this.JobFileGridView.Rows[0].Cells[0];
		}

		#endregion

		#region Help Menu

		private void aboutToolStripButton_Click(object sender, EventArgs e)
		{
			FormAbout about = new FormAbout();
			about.Show();
		}

		#endregion

		#endregion

		#region File and Report Functions

		/// <summary>
		/// Saves the contents of the current document before closing.
		/// </summary>
		private bool SaveAndClose()
		{
			// This returns false only when the user cancels, cancels the Save As dialog or saving fails.
			// Choosing No discards changes and returns true.
			if (ApplicationData.CurrentElevator.IsDirty || (ApplicationData.CurrentJob != null && ApplicationData.CurrentJob.IsDirty))
			{
				DialogResult result = MessageBox.Show("Do you want to save changes before closing?", Utils.MessageBoxTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					if (string.IsNullOrEmpty(ApplicationData.CurrentElevatorFileName))
					{
						return SaveAsFile() && !this.saveFailed;
					}
					else
					{
						this.Save();
						if (this.saveFailed)
							return false;
					}
				}
				else if (result == DialogResult.Cancel)
				{
					return false;
				}
			}
			return true;
		}

		private void Open(string FileName)
		{
			try
			{
				if (ApplicationData.CurrentElevator == null)
					ApplicationData.CurrentElevator = new ElevatorFile();

				ElevatorFile file = ApplicationData.CurrentElevator;
				file.Open(FileName);
				ApplicationData.CurrentElevatorFileName = FileName;

				string jobFilePath = ApplicationData.ResolveJobPath();
				// A linked job opens only if it exists and has the .sjdf extension. Otherwise a
				// .sjdf with the same name as the .sedf is linked if one is found.
				if (File.Exists(jobFilePath) && Path.GetExtension(jobFilePath) == ".sjdf")
				{
					this.OpenJob(jobFilePath);
					CardHelper.SelectCardsInElevator(ApplicationData.CurrentJob, ApplicationData.CurrentElevator);
				}
				else if (!File.Exists(jobFilePath))
				{
					// Look for a sjdf with the same file name as the sedf, if it exists, set the current job path.
					jobFilePath = Path.ChangeExtension(FileName, ".sjdf");
					if (!File.Exists(jobFilePath))
						file.JobFile = string.Empty;
					else
						file.JobFile = ApplicationData.GetRelativeJobPath(jobFilePath);
				}

				// The MRU entry and clean state are set only after the file opened without an
				// exception.
				this.AddRecentlyUsedFile(FileName);
				
				file.isClean();
				this.Text = Path.GetFileNameWithoutExtension(FileName) + " - Security Manager";
				this.UpdateElevatorGridView();
			}
			catch (Exception exception)
			{
				System.Windows.Forms.MessageBox.Show(exception.ToString(),
					Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void OpenJob(string FileName)
		{
			try
			{
				if (ApplicationData.CurrentJob == null)
					ApplicationData.CurrentJob = new JobFile.JobFile();

				ApplicationData.CurrentJob.Open(FileName);

				foreach (Card card in ApplicationData.CurrentJob.Cards)
				{
					// Job cards store relays, so their floor text is rebuilt from the current
					// elevator's mapping.
					card.TotalFloorAccess = ApplicationData.CurrentElevator.GetFloors(card.TotalRelayAccess);
				}

				CardHelper.SelectCardsInElevator(ApplicationData.CurrentJob, ApplicationData.CurrentElevator);
			}
			catch (Exception exception)
			{
				System.Windows.Forms.MessageBox.Show(exception.ToString(),
					Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		public void Save()
		{
			try
			{
				this.saveFailed = false;
				ElevatorFile file = ApplicationData.CurrentElevator;
				// The linked job is saved before the elevator, and only when the elevator names
				// one.
				if (!string.IsNullOrEmpty(file.JobFile) && ApplicationData.CurrentJob != null)
				{
					ApplicationData.CurrentJob.Save(ApplicationData.ResolveJobPath(), false);
				}

				file.Save(ApplicationData.CurrentElevatorFileName);
			}
			catch (Exception exception)
			{
				this.saveFailed = true;
				System.Windows.Forms.MessageBox.Show(exception.ToString(),
					Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// The title is updated even if saving threw.
			this.Text = Path.GetFileNameWithoutExtension(ApplicationData.CurrentElevatorFileName) + " - Security Manager";
		}

		public bool SaveAsFile()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.InitialDirectory = ApplicationData.AppSettings.CurrentDirectory;
			dialog.Title = "Save Elevator Database As";
			dialog.Filter = "Security Elevator Database Files (*.sedf)|*.sedf|All files (*.*)|*.*";
			dialog.FilterIndex = 1;
			dialog.RestoreDirectory = true;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				ApplicationData.CurrentElevatorFileName = dialog.FileName;
				this.Save();
				return true;
			}
			return false;
		}

		private void PrintOrPreviewReport(InlineReportSlot report, bool print)
		{
			if (report == null)
				return;

			// Remove the current reference to the FileName, since it may have changed since this object was created.
			this.reportManager.DataSources.Remove("FileName");
			if (string.IsNullOrEmpty(ApplicationData.CurrentElevatorFileName))
			{
				this.reportManager.DataSources.Add("FileName", string.Empty);
			}
			else
			{
				this.reportManager.DataSources.Add("FileName", Path.GetFileName(ApplicationData.CurrentElevatorFileName));
			}

			report.RenderDocument();
			if (print)
			{
				ReportViewer viewer = new ReportViewer();
				viewer.Source = report;
				// Printing is skipped when rendering produced no document.
				if (viewer.Document != null)
					viewer.PrintReport();
			}
			else
			{
				using (PreviewForm view = new PreviewForm(report))
				{
					view.WindowState = FormWindowState.Maximized;
					view.ShowDialog();
				}
			}
		}
		#endregion

		#region Checked Changed Functions

		/// <summary>
		/// CheckedChanged fires when rdbOne is both checked and unchecked, so this one handler
		/// covers switching to dual mode too.
		/// </summary>
		private void rdbOne_CheckedChanged(object sender, EventArgs e)
		{
			ElevatorFile elevator = ApplicationData.CurrentElevator;

			if (this.rdbOne.Checked)
			{
				// Make sure that the relay mapping is set to upper and lower floors
				ApplicationData.CurrentElevator.NumberOfBoards = 1;

				foreach (Card card in elevator.Cards)
				{
					card.TotalFloorAccess = elevator.GetFloors(card.RelayAccess);
				}
			}
			else
			{
				// Make sure that the relay mapping is set to only upper floors
				ApplicationData.CurrentElevator.NumberOfBoards = 2;
				
				foreach (Card card in elevator.Cards)
				{
					card.TotalFloorAccess = elevator.GetFloors(card.TotalRelayAccess);
				}

				if (!ApplicationData.CurrentElevator.CheckRelayToFloorMappings())
					MessageBox.Show(Resources.UpperRelayMatchWarning, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				this.UpdateJobGridView();
			}

			// Turn off relay to floor mapping
			this.gbxRelayToFloors2.Visible = !this.rdbOne.Checked;

			// Enable/Disable advanced options accordingly
			this.advancedToolStripMenuItem.DropDownItems[0].Visible = !this.rdbOne.Checked;
			// Items 0 and 1 are the First Board and Second Board entries, which only apply in dual
			// mode.
			this.advancedToolStripMenuItem.DropDownItems[1].Visible = !this.rdbOne.Checked;
			// The handheld simulation is only available in single mode.
			this.simulateHandheldDeviceToolStripMenuItem.Enabled = this.rdbOne.Checked;
		}


		/// <summary>
		/// Catches when user selects a different port from which to read
		/// Prevents access errors
		/// </summary>
		private void cbxPort_SelectedIndexChanged(object sender, EventArgs e)
		{
			ApplicationData.AppSettings.LastSerialPortUsed = (string)this.cbxPort.SelectedItem;
			this.SecurityInterfacer.PortName = ApplicationData.AppSettings.LastSerialPortUsed;
		}

		/// <summary>
		/// Make sure that the user enter a valid number for the MasterCode
		/// </summary>
		private void txtMasterCode_Validating(object sender, CancelEventArgs e)
		{
			if (!Utils.IsStringNumeric(this.txtMasterCode.Text))
			{
				MessageBox.Show(string.Format(Resources.ValueNotNumeric, "Master Code"), Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				// Cancelling keeps focus in the box until the master code is numeric.
				e.Cancel = true;
			}
		}


		private void btnChangeMaster_Click(object sender, EventArgs e)
		{
			ChangeMCode masterCode = new ChangeMCode(ApplicationData.CurrentElevator.Cards);
			if (masterCode.ShowDialog() == DialogResult.OK)
			{
				this.lblError.Text = string.Empty;
				this.progressBar.Value = 0;

				// Write the new master code
				if (this.cbxPort.SelectedItem == null)
					return;

				// Write the elevator file or the job file onto the Eeprom
				this.SecurityInterfacer.WriteFileAsync(1024, ConvertMasterCode(masterCode.OldMasterCode),
					EepromHelper.GetCodeBytes(masterCode.NewMasterCode, true), this.GetAddress());
			}
		}

		private void btnInsertNew_Click(object sender, EventArgs e)
		{
			if (!this.rdbElevatorFile.Checked)
				return;

			CardCollection cards = ApplicationData.CurrentElevator.Cards;
			if (cards.Count >= 600)
			{
				MessageBox.Show(Resources.MaximumCodesReached, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			if (cards.Count > 0)
			{
				Card card = cards[cards.Count - 1];
				// A new row is not added while the last row has neither a code nor a card number.
				if (string.IsNullOrEmpty(card.UserCode) && string.IsNullOrEmpty(card.CardNumber))
				{
					return;
				}
			}

			cards.Add(new Card());
			this.UpdateElevatorGridView();
			this.ElevatorFileGridView.CurrentCell = this.ElevatorFileGridView.Rows[this.ElevatorFileGridView.Rows.Count - 1].Cells[0];
			this.ElevatorFileGridView.BeginEdit(true);
		}

		private void btnDelete_Click(object sender, EventArgs e)
		{
			if (this.ElevatorFileGridView.SelectedCells.Count > 0)
			{
				DialogResult result = MessageBox.Show("Are you sure you want to delete the selected cards?",
					Utils.MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				if (result == DialogResult.Yes)
				{
					List<int> cardsToDelete = new List<int>();
					foreach (DataGridViewCell cell in this.ElevatorFileGridView.SelectedCells)
					{
						if (!cardsToDelete.Contains(cell.RowIndex))
							cardsToDelete.Add(cell.RowIndex);
					}
					// Indexes are removed from highest to lowest so earlier removals do not shift
					// rows still waiting to be removed.
					cardsToDelete.Sort();
					cardsToDelete.Reverse();
					for (int i = 0; i < cardsToDelete.Count; i++)
					{
						if (ApplicationData.CurrentElevator.Cards.Count > cardsToDelete[i])
							ApplicationData.CurrentElevator.Cards.RemoveAt(cardsToDelete[i]);
					}
					if (this.ElevatorFileGridView.SelectedCells.Count == 0 && this.ElevatorFileGridView.Rows.Count > 0)
						this.ElevatorFileGridView.CurrentCell = this.ElevatorFileGridView.Rows[0].Cells[0];
					CardHelper.SelectCardsInElevator(ApplicationData.CurrentJob, ApplicationData.CurrentElevator);
				}
			}
		}

		private void rdbElevatorFile_CheckedChanged(object sender, EventArgs e)
		{
			if (this.rdbElevatorFile.Checked)
			{
				this.editJobFileToolStripMenuItem.Enabled = false;
				// Add the cards to the elevator file
				this.CardInEFile();

				// Enable controls if no operation is running
				if (!this.Read && !this.Write)
				{
					this.btnRead.Enabled = true;
					this.btnWrite.Enabled = true;
					this.btnChangeMaster.Enabled = true;
				}
			}
			else
			{
				this.editJobFileToolStripMenuItem.Enabled = true;
				CardHelper.SelectCardsInElevator(ApplicationData.CurrentJob, ApplicationData.CurrentElevator);
				this.btnRead.Enabled = false;
				this.btnWrite.Enabled = false;
				this.btnChangeMaster.Enabled = false;
			}
		}

		private void cbxAddress_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (ApplicationData.CurrentElevator == null || cbxAddress.SelectedItem == null)
				return;

			// Addresses are stored as 1-16 here, and GetAddress subtracts 1.
			ApplicationData.CurrentElevator.LastAddressUsed = int.Parse(this.cbxAddress.SelectedItem.ToString());
		}

		#endregion

		#region Relay Mapping Functions

		private void RelayEntered(object sender, EventArgs e)
		{
			// The box's value on entry is kept so a rejected edit can be restored.
			this.originalValue = ((TextBox)sender).Text;
		}

		private void ValidatingRelays(object sender, CancelEventArgs e)
		{
			TextBox tb = sender as TextBox;
			if (tb == null)
				return;
			// Mono validates every box when the form closes, not only the one left; a box the
			// user has not changed is left as it is.
			if (!tb.Modified)
				return;
			tb.Modified = false;

			tb.Text = tb.Text.Replace(" ", string.Empty);
			// Comparing in lower case lets a box keep its own floor name with different casing
			// without counting as a duplicate.
			if (ApplicationData.CurrentElevator.ContainsFloorName(tb.Text) && tb.Text.ToLower() != this.originalValue.ToLower())
			{
				MessageBox.Show("The Floor " + tb.Text + " is already in use for a Relay To Floor Mapping.  Please choose another Floor to map this relay too.");
				e.Cancel = true;
				tb.Text = this.originalValue;
			}
			else
			{
				for (int i = 0; i < this.relayBoxes.Length; i++)
				{
					if (tb == this.relayBoxes[i])
					{
						// For example, txtRelay20 is index 19 and is stored in RTFMappingTwo[3].
						if (i < 16)
							ApplicationData.CurrentElevator.RTFMapping[i] = tb.Text;
						else
							ApplicationData.CurrentElevator.RTFMappingTwo[i - 16] = tb.Text;
						break;
					}
				}
			}

			this.UpdateTotalAccess();
			this.UpdateElevatorGridView();
		}

		#endregion

		#region Private Helper Functions

		private byte GetAddress()
		{
			// Figure out which address to read from
			return (this.rdbTwo.Checked) ? (byte)0 : (byte)(int.Parse(this.cbxAddress.SelectedItem.ToString()) - 1);
		}

		private byte[] ConvertMasterCode(string MasterCode)
		{
			// The master code goes out as ASCII digits, so "1234" becomes 0x31 0x32 0x33 0x34.
			return Encoding.ASCII.GetBytes(MasterCode);
		}

		private void UpdateGridView(DataGridView dgv, IEnumerable<Card> cards, string columnName)
		{
			// The batch column is shown only if at least one card has a batch number.
			dgv.Columns[columnName].Visible = false;
			foreach (JobFile.Card card in cards)
			{
				if (!string.IsNullOrEmpty(card.BatchNumber))
				{
					dgv.Columns[columnName].Visible = true;
					break;
				}
			}

			// Stop the code column from being so wide.
			dgv.AutoResizeColumn(3);
		}

		private void UpdateElevatorGridView()
		{
			this.UpdateGridView(this.ElevatorFileGridView, ApplicationData.CurrentElevator.Cards, "BatchNumber");
		}

		private void UpdateJobGridView()
		{
			this.UpdateGridView(this.JobFileGridView, ApplicationData.CurrentJob.Cards, "JBatchNumber");
		}

		/// <summary>
		/// Translates the value in the relay access to floor access.
		/// </summary>
		private void UpdateTotalAccess()
		{
			if (this.rdbTwo.Checked)
			{
				// Update the total floor access column
				foreach (JobFile.Card c in ApplicationData.CurrentElevator.Cards)
				{
					c.TotalFloorAccess = ApplicationData.CurrentElevator.GetFloors(c.TotalRelayAccess);
				}
			}
			else
			{
				// Update the floor access column in the datagridview
				foreach (JobFile.Card c in ApplicationData.CurrentElevator.Cards)
				{
					c.TotalFloorAccess = ApplicationData.CurrentElevator.GetFloors(c.RelayAccess);
				}
			}

			this.UpdateElevatorGridView();
		}

		/// <summary>
		/// Put cards that are checked into the Elevator File's gridview.
		/// </summary>
		private void CardInEFile()
		{
			DataGridViewCheckBoxCell cell;
			CardCollection cards;
			Card card;
			// This relies on the job grid being bound to CurrentJob.Cards, so a row index is also
			// a card index.
			foreach (DataGridViewRow row in this.JobFileGridView.Rows)
			{
				cell = row.Cells[6] as DataGridViewCheckBoxCell;
				if (cell.Value != null)
				{
					cards = ApplicationData.CurrentElevator.Cards;
					// Checked rows are added to the elevator file up to 600 cards, with a message
					// for each row over the limit. Unchecked rows remove their matching elevator
					// card.
					if ((bool)cell.Value)
					{
						if (cards.FindMatchingCard(ApplicationData.CurrentJob.Cards[row.Index]) != null)
							continue;
						if (cards.Count < 600)
						{
							cards.Add(ApplicationData.CurrentJob.Cards[row.Index]);
						}
						else
						{
							MessageBox.Show(Resources.MaximumCodesReached, Utils.MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					else
					{
						card = cards.FindMatchingCard(ApplicationData.CurrentJob.Cards[row.Index]);
						if (card != null)
						{
							cards.Remove(card);
						}
					}
				}
			}

			this.UpdateElevatorGridView();
			this.UpdateJobGridView();
		}
		#endregion
	}
}
