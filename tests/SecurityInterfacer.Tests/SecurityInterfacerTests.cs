using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using GarteTo.Reporting.Components;
using JobFile;
using Xunit;
using ZenroRo.Eeprom.Common;

namespace SecurityInterfacer.Tests
{
	// One class, so the tests that share ApplicationData run one after another.
	public class SecurityInterfacerTests
	{
		/// <summary>
		/// Picks a method by name and argument count only. When overloads share a count, the last
		/// one the reflection call lists wins, and an unknown name leaves method null. Passing a
		/// Type calls a static method.
		/// </summary>
		private static object Call(object target, string name, params object[] args)
		{
			Type type = target as Type ?? target.GetType();
			MethodInfo method = null;
			foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
				if (m.Name == name && m.GetParameters().Length == args.Length)
					method = m;
			try
			{
				return method.Invoke(target is Type ? null : target, args);
			}
			catch (TargetInvocationException ex)
			{
				// The wrapper exception is unwrapped so the callers' assertions see the exception
				// the method threw.
				throw ex.InnerException;
			}
		}

		private static string NewFolder(string name)
		{
			// Every call gets a new unique parent folder, so the leaf can take a fixed name such
			// as "Job Files".
			string folder = Path.Combine(Path.Combine(Path.GetTempPath(), "sec-tests-" + Guid.NewGuid().ToString("N")), name);
			Directory.CreateDirectory(folder);
			return folder;
		}

		private static ElevatorFile Lift()
		{
			ElevatorFile lift = new ElevatorFile();
			// Board one's relays 1-4 map to these floors. Board two's relays count from 17, so
			// relay 17 is "9" and relay 18 is "10".
			lift.RTFMapping = new string[] { "G", "1", "2", "3" };
			lift.RTFMappingTwo = new string[] { "9", "10" };
			lift.NumberOfBoards = 2;
			lift.MasterCode = "4321";
			lift.Cards.Add(new Card("123456", "B1", "1001", "1,3", "", "User", "Ann"));
			// A supervisor may have five digits, while the user card above uses all six.
			lift.Cards.Add(new Card("12345", "", "1002", "16", "17", "Supervisor", "Bob"));
			lift.Cards.Add(new Card("77", "B2", "1003", "", "18", "User", "Cy"));
			return lift;
		}

		private static JobFile.JobFile Job(params Card[] cards)
		{
			JobFile.JobFile job = new JobFile.JobFile();
			for (int i = 0; i < 48; i++)
			{
				job.LEDValues[i] = "OFF OFF";
				job.Messages[i] = string.Empty;
			}
			job.MasterCode = "4321";
			foreach (Card card in cards)
				job.Cards.Add(card);
			return job;
		}

		[Fact]
		public void ElevatorAndJobFilesSaveAndReopen()
		{
			string folder = NewFolder("lift");
			ApplicationData.CurrentElevator = Lift();
			ApplicationData.CurrentJob = Job(new Card("77", "B2", "1003", "", "18", "User", "Cy"), new Card("5", "", "1004", "2", "", "User", "Di"));
			// The job path is relative and resolves against the elevator file's folder, as
			// ResolveJobPath shows.
			ApplicationData.CurrentElevator.JobFile = "job.sjdf";
			ApplicationData.CurrentElevatorFileName = Path.Combine(folder, "lift.sedf");
			using (MainForm form = new MainForm(new string[0]))
			{
				// Save also writes the job file named by the elevator file.
				form.Save();
				Assert.False(ApplicationData.CurrentElevator.IsDirty);
				Assert.True(File.Exists(Path.Combine(folder, "job.sjdf")));

				ApplicationData.CurrentElevator = new ElevatorFile();
				ApplicationData.CurrentJob = new JobFile.JobFile();
				Call(form, "Open", Path.Combine(folder, "lift.sedf"));
			}

			ElevatorFile lift = ApplicationData.CurrentElevator;
			Assert.False(lift.IsDirty);
			Assert.Equal("4321", lift.MasterCode);
			Assert.Equal(2, lift.NumberOfBoards);
			Assert.Equal("10", lift.RTFMappingTwo[1]);
			Assert.Equal(3, lift.Cards.Count);
			Assert.Equal("12345", lift.Cards[1].UserCode);
			Assert.Equal("Supervisor", lift.Cards[1].CodeType);
			Assert.Equal("17", lift.Cards[1].RelayAccessUpper);
			Assert.Equal(Path.Combine(folder, "job.sjdf"), ApplicationData.ResolveJobPath());

			JobFile.JobFile job = ApplicationData.CurrentJob;
			Assert.Equal(2, job.Cards.Count);
			// The job's cards are marked by whether the elevator file holds them.
			Assert.True(job.Cards[0].InElevatorFile);
			Assert.False(job.Cards[1].InElevatorFile);
			// Relay 18 on board two maps to RTFMappingTwo[1], which is "10".
			Assert.Equal("10", job.Cards[0].TotalFloorAccess);
		}

		[Fact]
		public void ANewWindowClosesWithoutAskingToSave()
		{
			ApplicationData.CurrentElevator = new ElevatorFile();
			ApplicationData.CurrentJob = new JobFile.JobFile();
			using (MainForm form = new MainForm(new string[0]))
			{
				// Load binds the grids, whose list reset marked the new elevator file modified.
				Call(form, "MainForm_Load", form, EventArgs.Empty);
				// This unhooks the form's handlers from the static ApplicationData events. The
				// delegates are matched by target and method name, so later assignments in other
				// tests do not call into this form.
				ApplicationData.CurrentElevatorChanged -= (EventHandler<OldNewEventArgs<ElevatorFile>>)Delegate.CreateDelegate(typeof(EventHandler<OldNewEventArgs<ElevatorFile>>), form, "ApplicationData_CurrentElevatorChanged");
				ApplicationData.CurrentJobChanged -= (EventHandler<OldNewEventArgs<JobFile.JobFile>>)Delegate.CreateDelegate(typeof(EventHandler<OldNewEventArgs<JobFile.JobFile>>), form, "ApplicationData_CurrentJobChanged");
				Assert.False(ApplicationData.CurrentElevator.IsDirty);
				// SaveAndClose must return true without a prompt, because a prompt would block the
				// run.
				Assert.True((bool)Call(form, "SaveAndClose"));
			}
		}

		[Fact]
		public void BatchModeConvertsEveryJobFileOfTheFolder()
		{
			string folder = NewFolder("Job Files");
			Job(new Card("11", "", "2001", "1-2", "", "User", "Ann")).Save(Path.Combine(folder, "a.sjdf"));
			JobFile.JobFile b = Job(new Card("22", "", "2002", "3", "", "User", "Bob"), new Card("33", "", "2003", "4", "", "Supervisor", "Cy"));
			b.MasterCode = "987";
			b.Save(Path.Combine(folder, "b.sjdf"));

			// The folder name holds a space, so it comes in two arguments.
			string[] args = ("-f " + folder).Split(' ');
			// The constructor has to join every argument after -f with single spaces. A temp path
			// that has spaces of its own splits into more pieces. In batch mode the form disposes
			// itself.
			MainForm form = new MainForm(args);
			Assert.True(form.IsDisposed);

			ElevatorFile a = new ElevatorFile();
			// Each job file yields an elevator file of the same base name, holding the job's name
			// relative to the folder.
			a.Open(Path.Combine(folder, "a.sedf"));
			Assert.Equal("a.sjdf", a.JobFile);
			Assert.Single(a.Cards);
			Assert.Equal("1-2", a.Cards[0].RelayAccess);

			ElevatorFile converted = new ElevatorFile();
			converted.Open(Path.Combine(folder, "b.sedf"));
			Assert.Equal("b.sjdf", converted.JobFile);
			Assert.Equal("987", converted.MasterCode);
			Assert.Equal(2, converted.Cards.Count);
			Assert.Equal("Supervisor", converted.Cards[1].CodeType);
		}

		[Fact]
		public void EepromTableHoldsEachCardAtItsAddressAndReadsBack()
		{
			ElevatorFile lift = Lift();
			byte[] lower = lift.GetBytes(0);
			byte[] upper = lift.GetBytes(1);
			// The table holds 600 records of 5 bytes each.
			Assert.Equal(3000, lower.Length);
			Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x00, 0x05 }, Slice(lower, 0, 5));
			Assert.Equal(new byte[] { 0xA1, 0x23, 0x45, 0x80, 0x00 }, Slice(lower, 5, 5));
			// The third card has no relay on the first board, so its record stays empty.
			Assert.Equal(new byte[] { 0xEE, 0xEE, 0xEE, 0xEE, 0xEE }, Slice(lower, 10, 5));
			Assert.Equal(0xEE, lower[2999]);
			// Upper relays count from 17, so relay 17 is 0x0001 and relay 18 is 0x0002. The first
			// card has no upper relay, so record 0 of the upper table is the second card.
			Assert.Equal(new byte[] { 0xA1, 0x23, 0x45, 0x00, 0x01, 0xFF, 0xFF, 0x77, 0x00, 0x02 }, Slice(upper, 0, 10));

			// A board read from address 1024: the master code record, then the card table.
			byte[] read = new byte[3072];
			// The card table starts 5 bytes after the master code record, matching address 1029 =
			// 1024 + 5 in the job image. 3072 bytes cover that header plus the 3000-byte table.
			Array.Copy(EepromHelper.GetCodeBytes("4321", true), 0, read, 0, 3);
			Array.Copy(lower, 0, read, 5, lower.Length);
			ApplicationData.CurrentElevator = new ElevatorFile();
			ApplicationData.CurrentJob = Job();
			using (MainForm form = new MainForm(new string[0]))
			{
				SecurityCommunicator board = (SecurityCommunicator)typeof(MainForm).GetField("SecurityInterfacer", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				// RetrieveCards parses whatever is in dataRead, so the bytes are placed there
				// first.
				board.dataRead = read;
				Call(form, "RetrieveCards", 1);
			}
			CardCollection cards = ApplicationData.CurrentElevator.Cards;
			Assert.Equal("4321", ApplicationData.CurrentElevator.MasterCode);
			Assert.Equal(2, cards.Count);
			Assert.Equal("123456", cards[0].UserCode);
			// Read-back ranges come out with ", " between items.
			Assert.Equal("1, 3", cards[0].RelayAccess);
			Assert.Equal("12345", cards[1].UserCode);
			Assert.Equal("Supervisor", cards[1].CodeType);
			Assert.Equal("16", cards[1].RelayAccess);
		}

		private static byte[] Slice(byte[] data, int start, int length)
		{
			byte[] part = new byte[length];
			Array.Copy(data, start, part, 0, length);
			return part;
		}

		[Fact]
		public void RelaysMapToFloorsAndBack()
		{
			ElevatorFile lift = Lift();
			Assert.Equal("G, 2, 9", lift.GetFloors("1,3,17"));
			Assert.Equal("1-2, 18", lift.GetRelays("G, 1, 10"));
			// Floor names match without regard to case, and an empty name never matches.
			Assert.True(lift.ContainsFloorName("g"));
			Assert.False(lift.ContainsFloorName(""));
			Assert.True(lift.CheckRelayToFloorMappings());

			// With one board the second board's floors are not in use.
			lift.NumberOfBoards = 1;
			Assert.False(lift.ContainsFloorName("10"));
			// Floor names that are not in use are dropped.
			Assert.Equal("1", lift.GetRelays("G,10"));
			lift.RTFMappingTwo[0] = "2";
			// A floor name used on both boards fails the check, even with one board in use.
			Assert.False(lift.CheckRelayToFloorMappings());
		}

		[Fact]
		public void ModifyFloorsReturnsTheCheckedRelaysOfBothBoards()
		{
			ElevatorFile lift = Lift();
			lift.Cards[0].TotalFloorAccess = "G, 10";
			using (ModifyFloors dialog = new ModifyFloors(lift, 2, 0))
			{
				Call(dialog, "btnSetFloors_Click", dialog, EventArgs.Empty);
				Assert.Equal(DialogResult.OK, dialog.DialogResult);
				Assert.Equal("1", dialog.RelayAccess);
				// The upper bank reports absolute relay numbers, so floor 10 comes back as 18.
				Assert.Equal("18", dialog.RelayAccessUpper);
			}
		}

		[Fact]
		public void SettingsHeaderWritesAndParsesTheBoardMasks()
		{
			JobFile.JobFile job = Job();
			job.RelayTimeout = 7;
			job.NormalFree = "3-4";
			job.TimerFreeUpper = "17,32";
			// GetJobData builds the 33-byte header: byte 0 is RelayTimeout, bytes 8-11 hold the
			// normal masks, and bytes 16-31 hold the ASCII keypad text. Free 3-4 sets bits 2 and
			// 3, giving 0x0C.
			byte[] lower = BinaryDataHelper.GetJobData(job, true);
			Assert.Equal(33, lower.Length);
			Assert.Equal(new byte[] { 7, 15, 25, 0xEE, 0x32, 0x30, 0x33, 0x00, 0xFF, 0x00, 0xFF, 0x0C }, Slice(lower, 0, 12));
			Assert.Equal("123A456B789C*0#D", Encoding.ASCII.GetString(lower, 16, 16));

			JobFile.JobFile read = new JobFile.JobFile();
			// This test parses the lower header with false and the upper header with true, the
			// opposite sense to GetJobData's flag.
			BinaryDataHelper.ParseJobBinaryData(read, lower, false);
			// Parsed ranges may contain spaces, so they are removed before comparing.
			Assert.Equal("3-4", read.NormalFree.Replace(" ", ""));
			BinaryDataHelper.ParseJobBinaryData(read, BinaryDataHelper.GetJobData(job, false), true);
			// The upper range keeps absolute relay numbers 17-32.
			Assert.Equal("17, 32", read.TimerFreeUpper);
			Assert.Equal(7, read.RelayTimeout);
		}

		[Fact]
		public void BoardSettingsWriteTheTypedTimerModeFreeRelaysOfANewJob()
		{
			// Serial ports cannot be opened here: the dialog is answered and the job's header is read.
			ApplicationData.CurrentElevator = new ElevatorFile();
			ApplicationData.CurrentJob = Job();
			using (MainForm form = new MainForm(new string[0]))
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				// A WinForms timer ticks on the message loop that the modal dialog runs, so it can
				// find the open dialog and press OK. It stops first so it cannot fire a second
				// time.
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
						if (open is AdvancedSettings)
						{
							timer.Stop();
							((TextBox)typeof(AdvancedSettings).GetField("txtRelayBFree", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open)).Text = "5-6";
							Call(open, "btnOK_Click", open, EventArgs.Empty);
							return;
						}
				};
				timer.Start();
				Call(form, "RetrieveSettings", false, (byte)0, false);
			}
			// Timer mode: all relays secure, 5 and 6 free; setting the secure relays last had cleared the free ones.
			Assert.Equal(new byte[] { 0xFF, 0x00, 0xFF, 0x30 }, Slice(BinaryDataHelper.GetJobData(ApplicationData.CurrentJob, true), 12, 4));
		}

		[Fact]
		public void PacketsCarryAChecksumAndRepliesAreParsed()
		{
			SecurityCommunicator board = new SecurityCommunicator();
			byte[] login = (byte[])Call(board, "ConstructPacket", SecurityCommunicator.MessageType.IMessage, new byte[] { 0x2A }, (byte)0, (byte)0x13);
			Assert.Equal(new byte[] { 0x03, 0x04, 0x49, 0x08, 0x2A }, Slice(login, 0, 5));
			byte[] read = (byte[])Call(board, "ConstructPacket", SecurityCommunicator.MessageType.RMessage, new byte[] { 0x00, 0x04, 0x10 }, (byte)0, (byte)0x01);
			// Each packet ends with a checksum that brings the byte sum to 0 mod 256, and the loop
			// below checks this.
			Assert.Equal(new byte[] { 0x01, 0x08, 0x49, 0x09, 0x23, 0x52, 0x00, 0x04, 0x10 }, Slice(read, 0, 9));
			foreach (byte[] packet in new byte[][] { login, read })
			{
				int sum = 0;
				foreach (byte b in packet)
					sum += b;
				Assert.Equal(0, sum % 256);
			}

			// A memory reply: source 1, destination 0, type 0x72, three data bytes.
			byte[] reply = new byte[] { 0x10, 0x05, 0x72, 0x12, 0x34, 0x56, 0x00 };
			// FillChecksum writes the last byte so that the frame sums to 0 mod 256.
			ChecksumHelper.FillChecksum(reply);
			bool[] complete = new bool[reply.Length];
			for (int i = 0; i < reply.Length; i++)
				complete[i] = (bool)Call(board, "ProcessByte", reply[i]);
			// ProcessByte returns true only on the final byte of a complete, valid frame addressed
			// to this board.
			Assert.Equal(new bool[] { false, false, false, false, false, false, true }, complete);
			byte[] response = (byte[])typeof(SecurityCommunicator).GetField("response", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(board);
			Assert.Equal(new byte[] { 0x12, 0x34, 0x56 }, response);

			// A reply with a wrong checksum, or sent to another address, completes nothing.
			reply[6]++;
			bool any = false;
			foreach (byte b in reply)
				any |= (bool)Call(board, "ProcessByte", b);
			// Restoring the checksum leaves the address as the only fault in the second run.
			reply[6]--;
			reply[0] = 0x11;
			foreach (byte b in reply)
				any |= (bool)Call(board, "ProcessByte", b);
			Assert.False(any);
		}

		[Fact]
		public void AFrameOfAnUnknownTypeLeavesTheLastReply()
		{
			SecurityCommunicator board = new SecurityCommunicator();
			// The board rejects the master code (0x02), then sends a frame of a type the parser does not read.
			byte[] reply = new byte[] { 0x10, 0x03, 0x72, 0x02, 0x00 };
			byte[] other = new byte[] { 0x10, 0x04, 0x65, 0x41, 0x42, 0x00 };
			ChecksumHelper.FillChecksum(reply);
			ChecksumHelper.FillChecksum(other);
			foreach (byte b in reply)
				Call(board, "ProcessByte", b);
			foreach (byte b in other)
				Call(board, "ProcessByte", b);
			// The unknown frame leaves response holding the data of the earlier reply.
			Assert.Equal(new byte[] { 0x02 }, (byte[])typeof(SecurityCommunicator).GetField("response", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(board));
		}

		[Fact]
		public void ReportsRenderTheCardsOfTheElevatorFile()
		{
			ApplicationData.CurrentElevator = Lift();
			ApplicationData.CurrentJob = Job();
			using (MainForm form = new MainForm(new string[0]))
			{
				// Loading the form hands the elevator file to the report manager.
				form.Show();
				Application.DoEvents();
				ReportManager manager = (ReportManager)typeof(MainForm).GetField("reportManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				manager.DataSources.Add("FileName", "lift.sedf");
				foreach (string name in new string[] { "CardInfo", "CardInfoNoFloors", "UserCodeandFloorAccess" })
				{
					InlineReportSlot slot = (InlineReportSlot)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
					GarteTo.Reporting.DOM.Document document = slot.RenderDocument();
					List<string> texts = new List<string>();
					foreach (GarteTo.Reporting.DOM.ReportControl control in document.Pages[0].Controls)
						if (control is GarteTo.Reporting.DOM.TextControl)
							texts.Add(((GarteTo.Reporting.DOM.TextControl)control).Text);
					Assert.Contains(slot.ReportName, texts);
					Assert.Contains("File: lift.sedf", texts);
					Assert.Contains("12345", texts);
					Assert.Contains("Supervisor", texts);
					Assert.Contains("Cy", texts);
					// Floors come from the relays through the mapping: relays 1 and 3 are G and 2.
					Assert.Equal(name != "CardInfoNoFloors", texts.Contains("G, 2"));
					// Only the UserCodeandFloorAccess report leaves out the card number.
					Assert.Equal(name != "UserCodeandFloorAccess", texts.Contains("1002"));
				}
			}
		}

		[Fact]
		public void SettingsKeepTheRecentFiles()
		{
			string file = Path.Combine(NewFolder("settings"), "Settings.txt");
			Settings settings = new Settings();
			settings.LastSerialPortUsed = "/dev/ttyS1";
			settings.MRUList.AddRange(new string[] { "/a/one.sedf", "/b/two.sedf", "/c/three.sedf" });
			settings.Save(file);

			Settings reopened = new Settings();
			reopened.Open(file);
			Assert.Equal("/dev/ttyS1", reopened.LastSerialPortUsed);
			// The list comparison is ordered, so the recent files must come back in the order they
			// were saved.
			Assert.Equal(settings.MRUList, reopened.MRUList);
		}
	}
}
