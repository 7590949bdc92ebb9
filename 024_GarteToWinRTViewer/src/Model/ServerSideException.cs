/*
 * Wraps server-side error details in an exception whose Message is taken from the details'
 * Message, keeping the full details in Details.
 */
using GarteTo.WinRT.Framework;

namespace GarteTo.WinRT.Viewer.Model
{
    public class ServerSideException : System.Exception
    {
        #region Конструкторы
        public ServerSideException(ExceptionDetailBase details)
            : base(details.Message)
        {
            Details = details;
        }
        #endregion

        #region Публичные свойства
        public ExceptionDetailBase Details { get; private set; }
        #endregion
    }
}
