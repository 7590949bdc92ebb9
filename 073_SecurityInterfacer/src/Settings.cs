/*
 * Holds the last serial port used, a working directory and a most-recently-used list of paths, and
 * stores them as a plain text file of "key =value" lines. Save writes the two single settings,
 * then the MRU count, then one numbered line per entry. Open reads that layout back, matching keys
 * after trimming the spaces around '='. Open appends to the current MRUList rather than replacing
 * it, so loading into a fresh instance gives only the file's entries.
 */
namespace SecurityInterfacer
{
    using System;

    public class Settings
    {
        private string currentDirectory;
        private string lastSerialPortUsed = "COM1";
        private System.Collections.Generic.List<string> mRUList = new System.Collections.Generic.List<string>();

        public Settings()
        {
            this.lastSerialPortUsed = "COM1";
            // The default working directory is a "Sample Controls" folder under the user's
            // Personal (Documents) folder, with a subfolder named after the running application's
            // product name.
            this.currentDirectory = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Sample Controls"), System.Windows.Forms.Application.ProductName);
        }

        public void Open(string FilePath)
        {
            int mruCount = 0;
            string line = string.Empty;
            string key = string.Empty;
            string value = string.Empty;
            System.IO.Stream stream = new System.IO.FileStream(FilePath, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Read);
            using (System.IO.StreamReader reader = new System.IO.StreamReader(stream))
            {
                while (reader.Peek() >= 0)
                {
                    line = reader.ReadLine();
                    if (line.Contains("="))
                    {
                        // Key and value are trimmed, so the line "Current Directory =C:\Data"
                        // written by Save gives key "Current Directory" and value "C:\Data". Only
                        // the text between the first and second '=' becomes the value.
                        key = line.Split(new char[] { '=' })[0].Trim();
                        value = line.Split(new char[] { '=' })[1].Trim();
                    }
                    switch (key)
                    {
                        case "Last Serial Port Used":
                            this.LastSerialPortUsed = value;
                            break;

                        case "Current Directory":
                            this.CurrentDirectory = value;
                            break;

                        case "MRUList Count":
                            if (value != string.Empty)
                            {
                                // int.Parse throws on a non-numeric count. A saved count of 8 is
                                // cut to 5 here.
                                mruCount = int.Parse(value);
                                if (mruCount > 5)
                                {
                                    mruCount = 5;
                                }
                            }
                            break;

                        // MRU entries are read by position, not by key: from this line on, the
                        // next mruCount lines are taken as paths whatever their keys say. So "MRUList
                        // Count" must come before "MRUList #0", and at most five entries are
                        // loaded.
                        case "MRUList #0":
                            {
                                if (mruCount > 5)
                                {
                                    mruCount = 5;
                                }
                                // Each pass adds the current value, then reads ahead for the next
                                // one. With a count of 3, #0 is added, #1 is read and added, #2 is
                                // read and added, and one more line is read and used up without
                                // going through the switch. Save writes the MRU lines last, so in
                                // its output no other setting follows them.
                                for (int i = 0; i < mruCount; i++)
                                {
                                    this.MRUList.Add(value);
                                    if (reader.Peek() >= 0)
                                    {
                                        line = reader.ReadLine();
                                        if (line.Contains("="))
                                        {
                                            value = line.Split(new char[] { '=' })[1].Trim();
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
            }
        }

        public void Save(string FilePath)
        {
            System.IO.Stream stream = new System.IO.FileStream(FilePath, System.IO.FileMode.Create, System.IO.FileAccess.Write);
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(stream))
            {
                writer.WriteLine("Last Serial Port Used =" + this.LastSerialPortUsed);
                writer.WriteLine("Current Directory =" + this.CurrentDirectory);
                // This trims the live MRUList to its first ten entries before writing, so the
                // caller's list is shortened as well as the file.
                if (this.MRUList.Count > 10)
                {
                    this.MRUList.RemoveRange(10, this.MRUList.Count - 10);
                }
                writer.WriteLine("MRUList Count =" + this.MRUList.Count);
                for (int i = 0; i < this.MRUList.Count; i++)
                {
                    // Entries are numbered from zero, giving lines such as "MRUList #0 =path",
                    // which Open reads back in order.
                    writer.WriteLine("MRUList #" + i + " =" + this.MRUList[i]);
                }
            }
        }

        public string CurrentDirectory
        {
            get
            {
                return this.currentDirectory;
            }
            set
            {
                this.currentDirectory = value;
            }
        }

        public string LastSerialPortUsed
        {
            get
            {
                return this.lastSerialPortUsed;
            }
            set
            {
                this.lastSerialPortUsed = value;
            }
        }

        /// <summary>
        /// The setter swaps in a new list object. Open adds entries to whichever list is current
        /// when it runs.
        /// </summary>
        public System.Collections.Generic.List<string> MRUList
        {
            get
            {
                return this.mRUList;
            }
            set
            {
                this.mRUList = value;
            }
        }
    }
}
