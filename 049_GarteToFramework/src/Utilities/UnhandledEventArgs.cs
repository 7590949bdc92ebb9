using System;
namespace GarteTo.Framework.Utilities
{
    /// <summary>
    /// Контейнер для передачи исключения в класс OurCompanyExceptionAnalyser
    /// </summary>
    public class UnhandledEventArgs : EventArgs
    {
        
        /// <summary>
        /// Carries another EventArgs unchanged. No particular type is enforced on it.
        /// </summary>
        private EventArgs arg;

        public EventArgs Arg
        {
            get { return arg; }
            set { arg = value; }
        }
    }
}
