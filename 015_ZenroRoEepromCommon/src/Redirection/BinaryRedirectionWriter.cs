/*
 * Writes a redirection table as text lines of the form "input=>output", the same form the reader's
 * default pattern parses. Single pairs go through WriteValue, and whole arrays are written in
 * index order, optionally offset by a starting input. Each write checks that the writer has not
 * been disposed. Disposal closes the stream, or only flushes it when the writer does not own it.
 */
using System;
using System.IO;
using System.Globalization;

namespace ZenroRo.Eeprom.Common.Redirection
{
    public class BinaryRedirectionWriter : IDisposable
    {
        protected StreamWriter baseWriter;
        private bool _ownsStream;

        /// <summary>
        /// File.Create overwrites any existing file, and the writer owns the resulting stream.
        /// </summary>
        public BinaryRedirectionWriter(string fileName) : this(File.Create(fileName)) { }

        public BinaryRedirectionWriter(Stream stream) : this(stream, true) { }

        public BinaryRedirectionWriter(Stream stream, bool ownsStream)
        {
            baseWriter = new StreamWriter(stream);
            _ownsStream = ownsStream;
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && baseWriter != null)
            {
                if (_ownsStream)
                {
                    baseWriter.Close();
                }
                else
                {
                    // Flushing pushes buffered lines into a stream that the caller keeps, since
                    // that stream is not closed here.
                    baseWriter.Flush();
                }
            }
            if (baseWriter != null)
            {
                baseWriter = null;
            }
        }

        private void WriteLine(string line)
        {
            if (baseWriter == null)
            {
                throw new ObjectDisposedException("BinaryRedirectionWriter", My.Resources.Resources.DisposedWriterMessage);
            }
            else
            {
                baseWriter.WriteLine(line);
            }
        }

        public void WriteValue(byte input, byte output)
        {
            // Invariant culture keeps the numbers as plain decimal digits, so input 7 and output
            // 200 give "7=>200".
            WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}=>{1}", input, output));
        }

        /// <summary>Writes the redirection bytes to file.</summary>
        /// <param name="outputs">
        /// A byte array with a length smaller or equal to 256, where outputs[i] is the output byte for the input byte i.
        /// </param>
        public void WriteValues(byte[] outputs)
        {
            if (outputs == null)
            {
                // A null array writes nothing and raises no error.
                return;
            }
            if (outputs.Length > 256)
            {
                throw new ArgumentException(My.Resources.Resources.OutputArrayTooLongMessage, "outputs");
            }
            for (int i = 0; i <= outputs.Length - 1; i++)
            {
                WriteValue((byte)i, outputs[i]);
            }
        }

        /// <summary>Writes the redirection bytes to file.</summary>
        /// <param name="outputs">
        /// A byte array, where outputs[i] is the output byte for the input byte (startInput + i).
        /// </param>
        public void WriteValues(byte[] outputs, byte startInput)
        {
            if (outputs == null)
            {
                return;
            }
            if (outputs.Length > 256)
            {
                throw new ArgumentException(My.Resources.Resources.OutputArrayTooLongMessage, "outputs");
            }
            // Keeps every written input within a byte: start 250 with 6 outputs reaches 255 and
            // passes, while 7 outputs would need input 256 and throw.
            if (startInput + outputs.Length > 256)
            {
                throw new ArgumentException(My.Resources.Resources.StartIndexOuptutLengthMessage);
            }
            for (int i = 0; i <= outputs.Length - 1; i++)
            {
                WriteValue((byte)(i + startInput), outputs[i]);
            }
        }
    }
}
