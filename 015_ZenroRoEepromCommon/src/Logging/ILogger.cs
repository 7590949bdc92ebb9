namespace ZenroRo.Eeprom.Common.Logging
{
    /// <summary>
    /// Provides a basic logging interface with no logging functions.
    /// </summary>
    /// <remarks>
    /// Separating the <em>active members</em> of a log provider from the handling interface allows
    /// consumers of your interface to generically handle logs of any type, such as
    /// error logs, or serial data logs, because they inherit this one.
    /// </remarks>
    public interface ILogger
    {
        /// <summary>
        /// Gets a value indicating whether a log exists that this logger handles.
        /// </summary>
        /// <remarks>
        /// <para>Some logging classes may use one log at a time; others use multiple individual
        /// log sets. In the cases where there are multiple simultaneous logs, this property will
        /// return True if any of them exist.</para>
        /// <para>Some special handling is necessary for logs that use multiple files; this class
        /// will ensure that all of the files exist before returning True; deleting any of
        /// the backups before the primary log will result in False being returned.</para>
        /// </remarks>
        bool LogExists { get; }

        /// <summary>
        /// Gets the preferred name to copy this file to the computer.
        /// </summary>
        /// <remarks>
        /// This property is used by the <see cref="CopyLog"/> method as a template for the name to copy this file
        /// as. Because it is used as a template, complex tokens can be specified, such as the date or time, which
        /// will be substituted in before the log is saved.
        /// </remarks>
        string PreferredCopyName { get; }

        /// <summary>
        /// Copies the log to the file specified.
        /// </summary>
        /// <param name="destination">The preferred name of the file.</param>
        /// <param name="eraseSource">True to erase the original file after copying;
        /// False to keep it intact.</param>
        /// <remarks>
        /// <para>Loggers that use multiple files should perform proper copying for each file
        /// so that the series is also copied. The destination name provided may be used for
        /// one of the files; the other files will then by default to using the same copy name
        /// with a <em>-Backup#</em> appended, where &lt;#&gt; is a backup id.</para></remarks>
        void CopyLog(string destination, bool eraseSource);
    }
}
