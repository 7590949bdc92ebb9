using System;
using System.IO;
using ZenroRo.Eeprom.Common.My.Resources;

namespace ZenroRo.Eeprom.Common.Redirection
{
    /// <summary>
    /// Provides a class for reading the older binary-based redirection files.
    /// </summary>
    /// <remarks>
    /// The older binary-based files are just text files with each redirection on a
    /// comma-separated line. This class primarily works by taking a <see cref="StreamReader"/>
    /// and an appropriate regular expression to get the results desired.
    /// </remarks>
    public class OldBinaryRedirectionReader : BinaryRedirectionReader
    {
        /// <summary>
        /// Each line has four comma-separated fields; the second and fourth hold input and output
        /// numbers of up to three digits, and anything after the fourth field is ignored.
        /// </summary>
        private const string entryFormat = @"^[^,]+,(?<input>\d{0,3}),[^,]+,(?<output>\d{0,3})";

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="OldBinaryRedirectionReader"/> class.
        /// </summary>
        /// <param name="fileName">The filename to initialize this object with. This must represent a binary file.</param>
        public OldBinaryRedirectionReader(string fileName)
            : base(fileName, entryFormat)
        {
        }

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="OldBinaryRedirectionReader" /> class.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> contained the binary data to parse.</param>
        /// <param name="ownsStream">True to specify this class should Dispose contained Stream on its Dispose;
        /// otherwise, False.</param>
        public OldBinaryRedirectionReader(Stream stream, bool ownsStream)
            : base(stream, ownsStream, entryFormat)
        {
        }

        /// <summary>
        /// Reads the entire contents of the redirection from the specified file in the constructor.
        /// </summary>
        /// <returns>The redirection data.</returns>
        /// <exception cref="ObjectDisposedException">The <see cref="BinaryRedirectionReader"/> was already disposed.</exception>
        /// <exception cref="InvalidRedirectionException">The file did not represent an older binary-formatted redirection.</exception>
        /// <exception cref="IOException">An error occurred while reading one or more data files.</exception>
        public override byte[] ReadToEnd()
        {
            // baseReader being null marks a disposed reader.
            if (baseReader == null)
                throw new ObjectDisposedException("OldBinaryRedirectionReader", Resources.DisposedReaderMessage);
            // The first line must be the quoted or unquoted marker, in any case; it is consumed
            // here so the base reader starts at the first entry. An empty stream makes ReadLine
            // return null, which is also rejected as an invalid redirection.
            string header = baseReader.ReadLine();
            if (header == null || !header.Trim('"').Equals("CE DATA FILE", StringComparison.OrdinalIgnoreCase))
                throw new InvalidRedirectionException(Resources.InvalidRedirectionMessage, 0);
            return base.ReadToEnd();
        }
    }
}
