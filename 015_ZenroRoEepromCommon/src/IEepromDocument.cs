namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Provides an interface for editors that return a formatted Intel Hex file from the data
    /// they contain.
    /// </summary>
    public interface IEepromDocument : IHexDataCreator
    {
        /// <summary>
        /// Opens the file at the location specified.
        /// </summary>
        /// <param name="fileName">The location of the file to open.</param>
        void Open(string fileName);

        /// <summary>
        /// Opens the file contained in the specified stream.
        /// </summary>
        /// <param name="stream">The <see cref="System.IO.Stream"/> containing the file.</param>
        void Open(System.IO.Stream stream);

        /// <summary>
        /// Saves the document and all modifications to the file specified.
        /// </summary>
        /// <param name="fileName">The name of the file to save to.</param>
        void Save(string fileName);

        /// <summary>
        /// Saves the document and all modifications to the stream specified.
        /// </summary>
        /// <param name="stream">The <see cref="System.IO.Stream"/> to save to.</param>
        void Save(System.IO.Stream stream);

        /// <summary>
        /// Gets all the file extensions handled by this interface.
        /// </summary>
        /// <returns>An array of <see cref="Extension"/> structures.</returns>
        Extension[] HandledExtensions { get; }
    }
}
