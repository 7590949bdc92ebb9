/*
 * Parses a text redirection table, one "input=>output" entry per line, into a 256-byte array
 * indexed by input value. Construction wraps the stream and compiles the entry pattern. ReadToEnd
 * consumes the whole stream and stops with the line number of the first bad line. Disposal closes
 * the stream only when the reader owns it, and in every case leaves the reader unusable.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace ZenroRo.Eeprom.Common.Redirection
{
    public class BinaryRedirectionReader : IDisposable
    {
        protected StreamReader baseReader;
        private Regex entryLineExp;
        /// <summary>
        /// Each side takes zero to three digits, so an empty side matches here but is rejected
        /// later by byte parsing; text after the output digits is ignored.
        /// </summary>
        private const string defaultEntryFormat = @"^\s*(?<input>\d{0,3})=>(?<output>\d{0,3})";
        private bool _ownsStream;

        public BinaryRedirectionReader(string fileName) : this(fileName, defaultEntryFormat) { }

        public BinaryRedirectionReader(Stream stream, bool ownsStream) : this(stream, ownsStream, defaultEntryFormat) { }


        /// <summary>
        /// Opening by file name always makes the reader own the stream, which is opened read-only
        /// with shared read access.
        /// </summary>
        protected BinaryRedirectionReader(string fileName, string entryFormat) : this(new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read), true, entryFormat) { }

        protected BinaryRedirectionReader(Stream stream, bool ownsStream, string entryFormat)
        {
            baseReader = new StreamReader(stream);
            _ownsStream = ownsStream;
            entryLineExp = new Regex(entryFormat);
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
            // A stream the reader does not own is left open, and only the reference is dropped
            // below.
            if (disposing && baseReader != null)
            {
                if (_ownsStream)
                {
                    baseReader.Close();
                }
            }
            if (baseReader != null)
            {
                baseReader = null;
            }
        }

        public virtual byte[] ReadToEnd()
        {
            int lineNumber = 0;
            byte input, output;
            string line;
            Match match;
            // Inputs with no line keep the default 0, and a repeated input keeps its last output.
            byte[] inputArray = new byte[256];

            if (baseReader == null)
            {
                // This reader has already been closed, we cannot continue.
                throw new ObjectDisposedException("BinaryRedirectionReader", My.Resources.Resources.DisposedReaderMessage);
            }
            while (!baseReader.EndOfStream) // Note: This is probably not fail safe in all cases.
            {
                lineNumber++;
                line = baseReader.ReadLine();
                // Any line without "=>", blank lines included, is rejected rather than skipped.
                if (entryLineExp.IsMatch(line))
                {
                    // The format of the line is correct.
                    match = entryLineExp.Match(line);
                    // Note: we are reading strings here as we don't want an exception if the
                    // format is incorrect.
                    if (!(
                        byte.TryParse(match.Groups["input"].Value, out input)
                        && byte.TryParse(match.Groups["output"].Value, out output)))
                    {
                        // Empty fields or values above 255 fail parsing, for example "300=>1" or
                        // "=>5".
                        throw new InvalidRedirectionException(My.Resources.Resources.InvalidRedirectionMessage, lineNumber);
                    }

                    inputArray[input] = output;
                }
                else
                {
                    // The format is invalid.
                    throw new InvalidRedirectionException(My.Resources.Resources.InvalidRedirectionMessage, lineNumber);
                }
            }

            return inputArray;
        }
    }
}
