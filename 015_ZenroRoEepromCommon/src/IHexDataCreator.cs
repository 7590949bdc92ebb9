namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Provides a method for returning Intel Hex data from a document.
    /// </summary>
    public interface IHexDataCreator
    {
        /// <summary>
        /// Gets an array of bytes representing the properly formatted Intel Hex output
        /// from the document.
        /// </summary>
        byte[] GetBytes();

        /// <summary>
        /// Gets an array of bytes representing the properly formatted Intel Hex output
        /// from the document.
        /// </summary>
        /// <param name="eepromNumber">The index of the EEPROM to extract.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// The <paramref name="eepromNumber"/> was not in the appropriate range of indexes.
        /// </exception>
        byte[] GetBytes(int eepromNumber);

        /// <summary>
        /// Gets the number of EEPROMs supported by this editor.
        /// </summary>
        int NumberOfEeproms { get; }
    }
}
