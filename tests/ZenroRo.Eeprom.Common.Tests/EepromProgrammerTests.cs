using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Xunit;
using ZenroRo.Eeprom.Common.Eeprom;

namespace ZenroRo.Eeprom.Common.Tests
{
    public class EepromProgrammerTests
    {
        /// <summary>
        /// Runs the private byte parser one byte at a time through reflection and returns only the
        /// last byte's result, so true means the packet's final byte completed a reply. If
        /// ProcessByte is renamed, GetMethod returns null and every test using this fails at
        /// runtime.
        /// </summary>
        private static bool Feed(EepromProgrammer programmer, byte[] packet)
        {
            MethodInfo processByte = typeof(EepromProgrammer).GetMethod("ProcessByte", BindingFlags.NonPublic | BindingFlags.Instance);
            bool complete = false;
            foreach (byte b in packet)
                complete = (bool)processByte.Invoke(programmer, new object[] { b });
            return complete;
        }

        /// <summary>
        /// Sets the private pending-request state directly. The string must name a member of the
        /// field's enum type or Enum.Parse throws. The part is stored as a byte, so the field must
        /// be byte-typed for SetValue to succeed.
        /// </summary>
        private static void Expect(EepromProgrammer programmer, EepromProgrammer.PartType part, string response)
        {
            FieldInfo expectedResponse = typeof(EepromProgrammer).GetField("expectedResponse", BindingFlags.NonPublic | BindingFlags.Instance);
            expectedResponse.SetValue(programmer, Enum.Parse(expectedResponse.FieldType, response));
            typeof(EepromProgrammer).GetField("expectedPart", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(programmer, (byte)part);
        }

        [Fact]
        public void ReplyIsAcceptedOnlyWithItsChecksum()
        {
            using (EepromProgrammer programmer = new EepromProgrammer())
            {
                // A read reply: length, part, code 0x06, two data bytes, checksum.
                byte[] reply = new byte[] { 6, (byte)EepromProgrammer.PartType.C66, 0x06, 0x12, 0x34, 0 };
                // The checksum goes into the last byte and is computed from the others, so it must
                // run after every other byte is set.
                ChecksumHelper.FillChecksum(reply);
                Expect(programmer, EepromProgrammer.PartType.C66, "ReadData");
                Assert.True(Feed(programmer, reply));
                // Only the data bytes are kept: of the 6-byte packet, length, part, code and
                // checksum are dropped, leaving 2.
                byte[] data = (byte[])typeof(EepromProgrammer).GetField("response", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(programmer);
                Assert.Equal(new byte[] { 0x12, 0x34 }, data);

                // The same packet with its checksum byte raised by one must not complete. This
                // relies on the parser being back at the start of a packet after the previous one
                // completed.
                reply[5]++;
                Assert.False(Feed(programmer, reply));
                // A reply for the other part is dropped.
                byte[] other = new byte[] { 4, (byte)EepromProgrammer.PartType.C86, 0x06, 0 };
                ChecksumHelper.FillChecksum(other);
                Assert.False(Feed(programmer, other));
            }
        }

        [Fact]
        public void TransmissionErrorSurvivesSerialization()
        {
            // Exception implements ISerializable, so Error and LineNumber survive only if the type
            // writes them itself and reads them back in its serialization constructor.
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, new TransmissionFailedException(EepromProgrammer.EepromError.WrongPart, 12));
            stream.Position = 0;
            TransmissionFailedException copy = (TransmissionFailedException)formatter.Deserialize(stream);
            Assert.Equal(EepromProgrammer.EepromError.WrongPart, copy.Error);
            Assert.Equal(12, copy.LineNumber);
        }

        [Fact]
        public void WriteWithoutPortCompletesWithError()
        {
            // Not disposed here: the completion path disconnects after IsOperationInProgress turns
            // false, and disposing in between would make that disconnect throw.
            EepromProgrammer programmer = new EepromProgrammer();
            {
                // Opening a port name that does not exist fails. WriteFileAsync must not throw;
                // the failure has to arrive as the completed event's Error.
                programmer.PortName = "/dev/eep-no-such-port";
                AsyncCompletedEventArgs result = null;
                ManualResetEvent done = new ManualResetEvent(false);
                programmer.WriteFileCompleted += delegate(object sender, AsyncCompletedEventArgs e) { result = e; done.Set(); };
                programmer.WriteFileAsync(EepromProgrammer.PartType.C66, new byte[32]);
                // The 10 s bound makes a lost completion fail the test instead of hanging it.
                Assert.True(done.WaitOne(10000));
                Assert.NotNull(result.Error);
                // The operation ends once the completion handlers have run.
                for (int i = 0; i < 100 && programmer.IsOperationInProgress; i++)
                    Thread.Sleep(50);
                // The loop above waits at most 100 × 50 ms = 5 s.
                Assert.False(programmer.IsOperationInProgress);
            }
        }
    }
}
