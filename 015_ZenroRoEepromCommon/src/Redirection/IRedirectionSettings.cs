namespace ZenroRo.Eeprom.Common.Redirection
{
    /// <summary>
    /// Provides an interface for obtaining certain standard settings for an
    /// EEPROM redirection table application.
    /// </summary>
    public interface IRedirectionSettings
    {
        /// <summary>
        /// Gets or sets the last directory used to load files from.
        /// </summary>
        string RedirectionDirectory { get; set; }
    }
}
