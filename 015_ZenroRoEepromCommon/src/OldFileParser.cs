using System;
using System.IO;
using ZenroRo.Eeprom.Common.Redirection;
using ZenroRo.Eeprom.Common.My.Resources;
using Microsoft.VisualBasic;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Provides an abstract base class for file parsers.
    /// </summary>
    /// <typeparam name="T">An <see cref="EepromDocument"/> type handled by the parser.</typeparam>
    public abstract class OldFileParser<T> where T : EepromDocument, new()
    {
        /// <summary>
        /// Applies the contents of the old job file to the newer <see cref="EepromJob"/> format.
        /// </summary>
        public abstract void ApplyTo(T job);

        /// <summary>
        /// Converts the job file to a new <see cref="EepromJob"/> format and returns the result.
        /// </summary>
        /// <param name="stream">The stream containing the file contents.</param>
        /// <returns>True if the file was parsed correctly; false if the file is corrupt or the wrong format.</returns>
        public abstract bool ParseFile(Stream stream);

        /// <summary>
        /// Ordered header names the file must present; _headerIndex is the position of the next one
        /// expected and only ever grows until Reset.
        /// </summary>
        private string[] _headers;
        private int _headerIndex;

        /// <summary>
        /// The object containing new <see cref="EepromDocument"/> information to supply
        /// implementing classes.
        /// </summary>
        protected T newData;

        /// <summary>
        /// Initializes a new instance of the <see cref="OldFileParser{T}"/> class.
        /// </summary>
        /// <param name="headers">A string array containing the headers expected in the file.</param>
        protected OldFileParser(string[] headers)
        {
            // newData is created before the null check, so a null headers argument still throws
            // but after T's constructor has run.
            newData = new T();
            if (headers == null) throw new ArgumentNullException("headers");
            _headers = headers;
        }

        /// <summary>
        /// Gets the next nonempty line from the <see cref="StreamReader"/> passed, or Nothing
        /// if the end of the stream has been reached.
        /// </summary>
        /// <param name="reader">The <see cref="StreamReader"/> containing the file.</param>
        protected string GetNextLine(StreamReader reader)
        {
            string line;
            do
            {
                // Checked before each read so a stream ending in blank lines yields null rather
                // than an empty string.
                if (reader.EndOfStream) return null;
                line = reader.ReadLine();
            } while (String.IsNullOrEmpty(line.Trim()));
            return line;
        }

        /// <summary>
        /// Splits the line at the commas and returns the parts or Nothing if the line provided
        /// was Nothing.
        /// </summary>
        /// <param name="line">The line to split.</param>
        protected string[] GetLineParts(string line)
        {
            if (line == null) return null;
            // A line without commas comes back as a one-element array holding the whole line.
            return line.Split(',');
        }

        /// <summary>
        /// Gets the integer at the beginning of a line containing comma-delimited values.
        /// </summary>
        /// <param name="line">The line containing the data.</param>
        protected int GetLeadingInteger(string line)
        {
            string[] parts = GetLineParts(line);
            // Missing lines and unparsable values both read as 0, so a real 0 can't be told apart
            // from a failure.
            if (parts == null || parts.Length == 0) return 0;
            int result;
            // Only surrounding double quotes are stripped; a value like "12" parses as 12, but
            // spaces around it make it fail and return 0.
            if (!int.TryParse(parts[0].Trim('"'), out result)) return 0;
            return result;
        }

        /// <summary>
        /// Gets an enum value from the integer that occurs at the beginning of a line containing
        /// comma-delimited values.
        /// </summary>
        /// <typeparam name="TEnum">The enum type to return.</typeparam>
        /// <param name="line">The line containing the data.</param>
        protected TEnum GetLeadingEnum<TEnum>(string line)
        {
            // Enum.ToObject accepts any integer, so a value with no named member still comes back
            // as TEnum without error.
            return (TEnum)Enum.ToObject(typeof(TEnum), GetLeadingInteger(line));
        }

        /// <summary>
        /// Moves the current header to the <em>expected location within the file</em> to the
        /// next header.
        /// </summary>
        /// <returns>
        /// <para>
        /// Warning: This method does not perform any validation, which means that unless you check
        /// in advance using <see cref="TestHeader"/>, you run the strong risk of producing
        /// unexpected results. This method also does <em>not</em> skip ahead in the file.
        /// </para>
        /// </returns>
        protected void MoveToNextHeader()
        {
            // Skipping an optional header this way lets TestHeader match the one after it; the
            // index may pass the end, after which TestHeader always returns false.
            _headerIndex += 1;
        }

        /// <summary>
        /// Checks the file contents at the current header position to see if they match the
        /// predefined excepted header.</summary>
        /// <param name="line">The line to test.</param>
        /// <param name="ignoreCase">Whether to ignore the case when comparing strings.</param>
        /// <returns><c>True</c> if the line matches the expected header; otherwise,
        /// <c>False</c>.</returns>
        /// <remarks>
        /// <para>If there are no more headers to match this method will return
        /// <c>False</c>.</para></remarks>
        /// <seealso cref="MoveToNextHeader"/>
        protected bool TestHeader(string line, bool ignoreCase)
        {
            // Past the last header nothing matches, which is also what a null line at end of
            // stream gives.
            if ((_headerIndex >= _headers.Length) || (line == null)) return false;
            // Quotes are trimmed but whitespace is not, so " HEADER" never matches "HEADER".
            line = line.Trim('"');
            bool result = line.Equals(_headers[_headerIndex],
                ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal);
            // A match advances to the next expected header on its own; a miss leaves the index
            // where it was so the same header can be tested against later lines.
            if (result) _headerIndex += 1;
            return result;
        }

        /// <summary>
        /// Returns the old-style binary redirection file as an array of bytes.
        /// </summary>
        /// <param name="fileName">The filename of the binary file relative to the application directory.</param>
        protected byte[] ParseRedirectionFile(string fileName)
        {
            // The name is resolved against the executable's folder, not the current directory; an
            // absolute fileName makes Path.Combine return it unchanged.
            fileName = Path.Combine(PathHelper.ApplicationDirectory, fileName);
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Could not find the redirection table for this job.");

            using (var reader = new OldBinaryRedirectionReader(fileName))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Resets this <see cref="OldFileParser{T}"/> to its default state.
        /// </summary>
        public void Reset()
        {
            // Both the header position and the collected data are cleared so one parser can read
            // another file from the start.
            _headerIndex = 0;
            newData = new T();
        }
    }
}
