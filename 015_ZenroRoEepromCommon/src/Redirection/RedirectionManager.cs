using System;
using System.Collections.Generic;
using System.IO;
using ZenroRo.Eeprom.Common;

namespace ZenroRo.Eeprom.Common.Redirection
{
    /// <summary>
    /// Holds one shared cache of tables keyed by upper-case title, so lookups ignore case.
    /// </summary>
    public class RedirectionManager
    {
        /// <summary>
        /// The instance is created on first access to Instance.
        /// </summary>
        private static RedirectionManager _instance;
        private Dictionary<string, byte[]> cache;
        private string _directory;

        public const string BinaryExtension = ".brt";

        #region "New"

        private RedirectionManager()
        {
            cache = new Dictionary<string, byte[]>();
            // This only sets the folder that GetTable searches. Nothing is loaded until
            // LoadDirectory is called.
            Directory = PathHelper.ApplicationDirectory;
            //' Note: We do not call LoadDirectory here as we want the client to be able to
            //' select another directory on startup.
        }

        #endregion

        #region "Properties"

        public static RedirectionManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RedirectionManager();
                }
                return _instance;
            }
        }

        public string Directory
        {
            get
            {
                return _directory;
            }
            // Changing the folder leaves tables that are already cached in place.
            set
            {
                if (value == _directory)
                {
                    return;
                }
                _directory = value;
            }
        }

        #endregion

        public void LoadDirectory(string directory)
        {
            string[] paths = System.IO.Directory.GetFiles(directory);
            for (int i = 0; i <= paths.Length - 1; i++)
            {
                // The comparison is case-sensitive, so a ".BRT" file is skipped.
                if (Path.GetExtension(paths[i]) == BinaryExtension)
                {
                    // An unreadable file throws out of the loop, and files loaded before it stay
                    // cached.
                    LoadFile(paths[i]);
                }
            }
        }

        private void LoadFile(string fileName)
        {

            BinaryRedirectionReader reader = null;
            try
            {
                reader = new BinaryRedirectionReader(fileName);
                // The key is the bare file name, so "Map.brt" in any folder is found as title
                // "map".
                cache[Path.GetFileNameWithoutExtension(fileName).ToUpperInvariant()] = reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                }
            }
        }

        /// <summary>
        /// Tries the current format first and falls back to the older one only on a parse failure;
        /// I/O errors are not caught. Unlike LoadFile, this keys the table by the whole file name
        /// as passed, upper-cased.
        /// </summary>
        public void LoadJobTable(string fileName)
        {
            byte[] inputs = null;
            try
            {
                using (BinaryRedirectionReader reader = new BinaryRedirectionReader(fileName))
                {
                    inputs = reader.ReadToEnd();
                }
            }
            catch (InvalidRedirectionException)
            {
                // Might not be the correct format.
                try
                {
                    using (OldBinaryRedirectionReader reader = new OldBinaryRedirectionReader(fileName))
                    {
                        inputs = reader.ReadToEnd();
                    }
                }
                catch (InvalidRedirectionException)
                {
                    throw new FileFormatException("The file is not an old or new format binary redirection file.");
                }
            }
            if (inputs != null)
            {
                cache[fileName.ToUpperInvariant()] = inputs;
            }
        }

        /// <summary>Determines whether the redirection table is loaded into the cache.</summary>
        /// <param name="title">The title of the redirection to 'Get'.</param>
        public bool Contains(string title)
        {
            return cache.ContainsKey(title.ToUpperInvariant());
        }

        /// <summary>Gets the table associated with title specified.</summary>
        /// <param name="title">The title of the redirection to 'Get'.</param>
        /// <remarks>Does not handle invalid cache entries perfectly. We should still continue
        /// to search possible directories /paths rather than returning null straight away.</remarks>
        public byte[] GetTable(string title)
        {
            if (cache.ContainsKey(title.ToUpperInvariant()))
            {
                return cache[title.ToUpperInvariant()];
            }
            else
            {
                // Find if file exists.

                // 1 - Check as filename.
                string temp = title + BinaryExtension;
                // The title is first tried as a path relative to the current directory, then
                // inside Directory.
                if (System.IO.File.Exists(temp))
                {
                    // Cache and then return it!
                    LoadFile(temp);
                }
                else
                {
                    // 2 - Check in auto 'Directory'
                    temp = Path.Combine(Directory, temp);
                    if (System.IO.File.Exists(temp))
                    {
                        LoadFile(temp);
                    }
                    else
                    {
                        // 3 - Not found. Return null.
                        return null;
                    }
                }
                // Now get the table from the file!
                return cache[Path.GetFileNameWithoutExtension(temp).ToUpperInvariant()];
            }
        }
    }
}
