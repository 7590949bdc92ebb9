using Cyrevik.V8x1C.Routines;

namespace Cyrevik.V8x1C.Samples.Connection
{
    /// <summary>
    /// Настройки подключения
    /// </summary>
    public struct Settings
    {
        /// <summary>
        /// Установленные версии платформы
        /// </summary>
        public V8Version[] Versions;

        /// <summary>
        /// Настройки для каждой версии платформы
        /// </summary>
        public ConnectionSettings[] VersionConnectionSettings;

        /// <summary>
        /// Версия, которая была выбрана
        /// </summary>
        public V8Version SelectedVersion;
    }
}
