using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Provides an abstract base class for documents that are stored as XML files and produce
    /// the data of one or more EEPROMs.
    /// </summary>
    public abstract class EepromDocument : IEepromDocument, INotifyPropertyChanged
    {
        private bool _isDirty;

        /// <summary>
        /// Gets a value indicating whether the document changed since it was last opened or saved.
        /// </summary>
        [XmlIgnore]
        public bool IsDirty
        {
            get { return _isDirty; }
            protected set { _isDirty = value; }
        }

        /// <summary>
        /// Occurs when a property of the document changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Marks the document as changed and raises <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected void OnPropertyChanged(string propertyName)
        {
            IsDirty = true;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Opens the file at the location specified.
        /// </summary>
        /// <param name="fileName">The location of the file to open.</param>
        public void Open(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                Open(stream);
        }

        /// <summary>
        /// Opens the file contained in the specified stream.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> containing the file.</param>
        public abstract void Open(Stream stream);

        /// <summary>
        /// Saves the document and all modifications to the file specified.
        /// </summary>
        /// <param name="fileName">The name of the file to save to.</param>
        public void Save(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                Save(stream);
        }

        /// <summary>
        /// Saves the document as XML to the stream specified and marks it unchanged.
        /// </summary>
        /// <param name="stream">The <see cref="Stream"/> to save to.</param>
        public virtual void Save(Stream stream)
        {
            XmlSerializer serializer = new XmlSerializer(GetType());
            serializer.Serialize(stream, this);
            IsDirty = false;
        }

        /// <summary>
        /// Gets the data of the first EEPROM.
        /// </summary>
        public virtual byte[] GetBytes()
        {
            return GetBytes(1);
        }

        /// <summary>
        /// Gets the data of the EEPROM specified, numbered from 1.
        /// </summary>
        /// <param name="eepromNumber">The number of the EEPROM to extract.</param>
        public abstract byte[] GetBytes(int eepromNumber);

        /// <summary>
        /// Gets the number of EEPROMs supported by this document.
        /// </summary>
        [XmlIgnore]
        public abstract int NumberOfEeproms { get; }

        /// <summary>
        /// Gets all the file extensions handled by this document.
        /// </summary>
        [XmlIgnore]
        public abstract Extension[] HandledExtensions { get; }
    }
}
