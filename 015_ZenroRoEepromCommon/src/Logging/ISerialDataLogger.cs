namespace ZenroRo.Eeprom.Common.Logging
{
    /// <summary>
    /// Provides an interface for classes that log serial data to allow debugging
    /// of communications issues.
    /// </summary>
    public interface ISerialDataLogger : ILogger
    {
        /// <summary>
        /// Gets or sets a value indicating whether to write the ASCII versions of data.
        /// </summary>
        bool WriteAscii { get; set; }

        /// <summary>
        /// Adds the data to the log.
        /// </summary>
        /// <param name="data">The data to log.</param>
        /// <param name="received">True if the data is from the programmer to the application;
        /// False if the data came from the application to the programmer.</param>
        void WriteData(byte[] data, bool received);
    }
}
