using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Xunit;
using ZenroRo.Eeprom.Common;

namespace JobFile.Tests
{
    public class JobFileTests
    {
        /// <summary>
        /// Fills all 48 LED and message slots first, so every index of each list is set before any
        /// image is built.
        /// </summary>
        private static JobFile SmallJob()
        {
            JobFile job = new JobFile();
            for (int i = 0; i < 48; i++)
            {
                job.LEDValues[i] = "OFF OFF";
                job.Messages[i] = string.Empty;
            }
            job.LEDValues[0] = "ON BLINK";
            job.Messages[0] = "LOBBY";
            job.MasterCode = "1234";
            job.NormalSecure = "1-4,9";
            // Relays 1,3 set bits 0 and 2, giving 0x0005. Relay 16 sets bit 15, giving 0x8000.
            job.Cards.Add(new Card("555", "B1", "0001", "1,3", "", "User", "Ann"));
            job.Cards.Add(new Card("77", "B1", "0002", "16", "17-18", "Supervisor", "Bob"));
            return job;
        }

        [Fact]
        public void SavedJobReopensWithItsCards()
        {
            JobFile job = SmallJob();
            job.Cards.Add(new Card("9", "B2", "0003", "2-5", "", "User", "Cy"));
            MemoryStream stream = new MemoryStream();
            // Saving clears IsDirty.
            job.Save(stream);
            Assert.False(job.IsDirty);

            JobFile reopened = new JobFile();
            // The bytes are reopened from a new stream because the saved stream's position is left
            // at its end.
            reopened.Open(new MemoryStream(stream.ToArray()));
            Assert.False(reopened.IsDirty);
            Assert.Equal(3, reopened.Cards.Count);
            for (int i = 0; i < job.Cards.Count; i++)
            {
                Assert.Equal(job.Cards[i].UserCode, reopened.Cards[i].UserCode);
                Assert.Equal(job.Cards[i].CardNumber, reopened.Cards[i].CardNumber);
                Assert.Equal(job.Cards[i].RelayAccess, reopened.Cards[i].RelayAccess);
                Assert.Equal(job.Cards[i].RelayAccessUpper, reopened.Cards[i].RelayAccessUpper);
                Assert.Equal(job.Cards[i].CodeType, reopened.Cards[i].CodeType);
                Assert.Equal(job.Cards[i].UserName, reopened.Cards[i].UserName);
            }
            Assert.Equal("1234", reopened.MasterCode);
            Assert.Equal("LOBBY", reopened.Messages[0]);
            // The free relays are not stored; they come back as the rest of 1-16.
            Assert.Equal("5-8,10-16", reopened.NormalFree);

            string changed = null;
            reopened.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e) { changed = e.PropertyName; };
            reopened.JobNumber = "J-2";
            // Changing any property raises PropertyChanged with its name and marks the job dirty
            // again.
            Assert.Equal("JobNumber", changed);
            Assert.True(reopened.IsDirty);
        }

        [Fact]
        public void EepromImageHoldsTheJobAtTheMapAddresses()
        {
            JobFile job = SmallJob();
            byte[] lower = EepromHelper.AllEepromBytes(job, true);
            byte[] upper = EepromHelper.AllEepromBytes(job, false);

            // With the masks stored high byte first, bytes 8-11 interleave the two masks as
            // all-high, free-high, all-low, free-low. Here free 5-8 gives 0xF0 low and free 10-16
            // gives 0xFE high.
            Assert.Equal(new byte[] { 5, 15, 25 }, new byte[] { lower[0], lower[1], lower[2] });
            // Normal mode: secure 1-4,9 plus free 5-8,10-16 (All), free 5-8,10-16.
            Assert.Equal(new byte[] { 0xFF, 0xFE, 0xFF, 0xF0 }, Sub(lower, 8, 4));
            Assert.Equal(0x01, lower[32]);
            Assert.Equal(0x12, lower[208]);
            // The message is padded with spaces to 16 ASCII characters.
            Assert.Equal("LOBBY           ", System.Text.Encoding.ASCII.GetString(lower, 209, 16));
            // The master code is right-aligned in three bytes and padded with F nibbles, so "1234"
            // becomes FF 12 34. Card codes use the same padding, so "555" becomes FF F5 55.
            Assert.Equal(new byte[] { 0xFF, 0x12, 0x34 }, Sub(lower, 1024, 3));
            // Cards from 1029, 5 bytes each: code, type and relays (high byte first).
            Assert.Equal(new byte[] { 0xFF, 0xF5, 0x55, 0x00, 0x05 }, Sub(lower, 1029, 5));
            // A supervisor record puts nibble A before the code, so "77" becomes AF FF 77. After
            // the last card comes 0xEE.
            Assert.Equal(new byte[] { 0xAF, 0xFF, 0x77, 0x80, 0x00 }, Sub(lower, 1034, 5));
            Assert.Equal(0xEE, lower[1039]);
            // The upper image holds only the card with relays 17-18.
            Assert.Equal(new byte[] { 0xAF, 0xFF, 0x77, 0x00, 0x03 }, Sub(upper, 1029, 5));
            Assert.Equal(0xEE, upper[1034]);

            // Each EEPROM is a 2048-byte slice, numbered from 1. Numbers 1-2 come from the lower
            // image and 3-4 from the upper.
            Assert.Equal(4, job.NumberOfEeproms);
            Assert.Equal(Sub(lower, 2048, 2048), job.GetBytes(2));
            Assert.Equal(Sub(upper, 0, 2048), job.GetBytes(3));
        }

        [Fact]
        public void SaveWithHexFilesWritesEachEeprom()
        {
            JobFile job = SmallJob();
            string dir = Path.Combine(Path.GetTempPath(), "eep_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string file = Path.Combine(dir, "job.sjdf");
                // Passing true also writes job.hx1 through job.hx4 beside the job file, under the
                // same base name.
                job.Save(file, true);
                for (int i = 1; i <= 4; i++)
                    Assert.Equal(job.GetBytes(i), IntelHexReader.ReadFile(Path.Combine(dir, "job.hx" + i)));
                JobFile reopened = new JobFile();
                reopened.Open(file);
                Assert.Equal(job.GetBytes(1), reopened.GetBytes(1));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void SixCharacterSupervisorCodeIsRefused()
        {
            JobFile job = SmallJob();
            // Six digits fill all three code bytes and leave no nibble for the supervisor mark, so
            // image building throws.
            job.Cards.Add(new Card("123456", "B1", "0009", "1", "", "Supervisor", "Dee"));
            Assert.Throws<InvalidOperationException>(() => EepromHelper.AllEepromBytes(job, true));
        }

        [Fact]
        public void CardsSortByTheChosenColumn()
        {
            CardCollection cards = new CardCollection();
            cards.Add(new Card("10", "B", "0002", "", "", "User", "Cy"));
            cards.Add(new Card("9", "A", "0003", "", "", "Supervisor", "Ann"));
            cards.Add(new Card("x", "C", "0001", "", "", "User", "Bob"));

            // Non-numeric codes sort first and numeric ones sort by value, so "9" comes before
            // "10".
            cards.Sort(JobSortProperty.UserCode, ListSortDirection.Ascending);
            Assert.Equal(new[] { "x", "9", "10" }, cards.ConvertAll(c => c.UserCode).ToArray());
            cards.Sort(JobSortProperty.UserName, ListSortDirection.Descending);
            Assert.Equal(new[] { "Cy", "Bob", "Ann" }, cards.ConvertAll(c => c.UserName).ToArray());
            // Equal code types fall back to the user code as text, ascending.
            cards.Sort(JobSortProperty.CodeType, ListSortDirection.Descending);
            Assert.Equal(new[] { "10", "x", "9" }, cards.ConvertAll(c => c.UserCode).ToArray());

            // Toggling a column flips its own direction and resets the column toggled before it to
            // ascending.
            SortDirections directions = new SortDirections();
            directions.ToggleDirection(JobSortProperty.CardNumber);
            Assert.Equal(ListSortDirection.Descending, directions.CardNumber);
            directions.ToggleDirection(JobSortProperty.UserName);
            Assert.Equal(ListSortDirection.Ascending, directions.CardNumber);
            Assert.Equal(ListSortDirection.Descending, directions.UserName);
        }

        [Fact]
        public void CardRelaysJoinAcrossBothBanks()
        {
            Card card = new Card();
            card.RelayAccess = "14-16";
            card.RelayAccessUpper = "17,19";
            // Ranges join across the boundary between banks, and the joined text separates items
            // with ", ".
            Assert.Equal("14-17, 19", card.TotalRelayAccess);

            // The setter splits at 16, and the upper bank keeps absolute relay numbers, so 17-18
            // stay 17-18.
            card.TotalRelayAccess = "2,15-18";
            Assert.Equal("2, 15-16", card.RelayAccess);
            Assert.Equal("17-18", card.RelayAccessUpper);
        }

        [Fact]
        public void RelayBoxesMapToRangeStrings()
        {
            string[] names = { "G", "1", "2", "3" };
            CheckBox[] boxes = new CheckBox[4];
            for (int i = 0; i < boxes.Length; i++)
                boxes[i] = new CheckBox();
            // A null name disables its box.
            RelayMapper.SetRelayNames(boxes, 0, new[] { "G", "1", null, "3" }, "Floor ");
            Assert.Equal("Floor G", boxes[0].Text);
            Assert.False(boxes[2].Enabled);

            boxes[2].Enabled = true;
            // The selection is given as floor names. Ranges run over positions in the names array,
            // so "2-3" checks the boxes named 2 and 3.
            RelayMapper.CheckSelectedBoxes(boxes, names, "G,2-3");
            Assert.Equal(new[] { true, false, true, true }, Array.ConvertAll(boxes, b => b.Checked));
            // The first overload numbers boxes from 1 after the offset. The second answers with
            // names.
            Assert.Equal("1,3-4", RelayMapper.GetSelectedString(boxes, 0, 4));
            Assert.Equal("G,2-3", RelayMapper.GetSelectedString(boxes, 0, names));
        }

        private static byte[] Sub(byte[] data, int index, int count)
        {
            byte[] result = new byte[count];
            Array.Copy(data, index, result, 0, count);
            return result;
        }
    }
}
