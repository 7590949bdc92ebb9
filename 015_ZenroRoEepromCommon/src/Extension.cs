using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// One file-dialog filter entry: an extension and an optional description.
    /// </summary>
    public class Extension
    {
        private string _extension;
        private string _description;
        /// <summary>
        /// Produces "All Files (*.*)|*.*".
        /// </summary>
        public static readonly Extension AllFiles = new Extension("*", "All Files");

        /// <param name="extension">Extension (Without leading period - e.g. "txt" for text files)</param>
        public Extension(string extension) : this(extension, null)
        {
        }

        /// <param name="extension">Extension (Without leading period - e.g. "txt" for text files)</param>
        /// <param name="description">Description of the files with the extension</param>
        public Extension(string extension, string description)
        {
            // Empty strings are rejected too, with ArgumentNullException.
            if (string.IsNullOrEmpty(extension))
                throw new ArgumentNullException("extension");
            _extension = extension;
            _description = description;
        }

        public string FileExtension
        {
            get
            {
                return _extension;
            }

            set
            {
                if (value == _extension)
                    return;
                // Unlike the constructor, the setter also rejects whitespace-only values.
                if (value is null || value.Trim().Length == 0)
                    throw new ArgumentNullException("value");
                _extension = value;
            }
        }

        /// <summary>
        /// Description (i.e. "Text Files", "HTML Files", or "All Files")
        /// </summary>
        public string Description
        {
            get
            {
                // For example, "txt" with no description gives "TXT Files (*.txt)"; with "Text
                // Files" it gives "Text Files (*.txt)".
                if (string.IsNullOrEmpty(_description))
                    return string.Format(CultureInfo.InvariantCulture, "{0} Files (*.{1})", FileExtension.ToUpperInvariant(), FileExtension);
                return string.Format(CultureInfo.InvariantCulture, "{0} (*.{1})", _description, FileExtension);
            }

            set
            {
                _description = value;
            }
        }

        /// <summary>
        /// Returns the file dialog filter.  Same as calling ToFileDialogFilter()
        /// </summary>
        public override string ToString()
        {
            return this.ToFileDialogFilter();
        }

        /// <summary>
        /// Returns the file dialog filter.  Same as calling ToFileDialogFilter(False)
        /// </summary>
        public string ToFileDialogFilter()
        {
            return this.ToFileDialogFilter(false);
        }

        /// <summary>
        /// Returns the file dialog filter for the specified extension
        /// </summary>
        /// <param name="appendAllFiles">True to append the "All Files" filter</param>
        public string ToFileDialogFilter(bool appendAllFiles)
        {
            // For example, "Text Files (*.txt)|*.txt".
            string filter = this.Description + "|*." + FileExtension;
            if (appendAllFiles)
                return filter + "|" + AllFiles.ToFileDialogFilter();
            return filter;
        }

        /// <summary>
        /// Returns the file dialog filter for the specified list of extensions
        /// </summary>
        /// <param name="extensions">Extensions to add to filter</param>
        /// <param name="appendAllFiles">True to append the "All Files" filter</param>
        public static string ToFileDialogFilter(Extension[] extensions, bool appendAllFiles)
        {
            // Null or empty input gives an empty string even when appendAllFiles is true.
            if (extensions is null || extensions.Length == 0)
                return string.Empty;
            var filter = new StringBuilder();
            // Stops one short of the last entry so it is appended without a trailing separator: "A
            // (*.a)|*.a|B (*.b)|*.b".
            for (int i = 0; i < extensions.Length - 1; i++)
            {
                filter.Append(extensions[i].ToFileDialogFilter());
                filter.Append("|");
            }

            filter.Append(extensions[extensions.Length - 1].ToFileDialogFilter());
            if (appendAllFiles)
            {
                filter.Append("|");
                filter.Append(AllFiles.ToFileDialogFilter());
            }

            return filter.ToString();
        }

        /// <summary>
        /// Returns the file dialog filter for the string extensions
        /// </summary>
        /// <param name="extensions">Extensions to add to filter</param>
        /// <param name="appendAllFiles">True to append the "All Files" filter</param>
        public static string ToFileDialogFilter(string[] extensions, bool appendAllFiles)
        {
            if (extensions is null)
                return string.Empty;
            // Each string goes through the constructor, so a null or empty element throws
            // ArgumentNullException.
            return ToFileDialogFilter(Array.ConvertAll(extensions, StringToExtension), appendAllFiles);
        }

        private static Extension StringToExtension(string extString)
        {
            return new Extension(extString);
        }
    }
}
