using ZenroRo.Eeprom.Common.Eeprom;

namespace ZenroRo.Eeprom.Common
{
    /// <summary>
    /// Provides an interface for obtaining certain standard settings for an
    /// EEPROM application.
    /// </summary>
    public interface IEepromSettings
    {
        /// <summary>
        /// Gets or sets the last name of the serial port used.
        /// </summary>
        string LastSerialPortUsed { get; set; }

        /// <summary>
        /// Gets or sets the last directory used to load files from.
        /// </summary>
        string IntelHexDirectory { get; set; }

        /// <summary>
        /// Gets the default <see cref="EepromProgrammer.PartType"/> to use.
        /// </summary>
        EepromProgrammer.PartType DefaultPartType { get; }
    }
}
