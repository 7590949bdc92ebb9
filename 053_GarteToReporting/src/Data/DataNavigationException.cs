using System;
using System.Runtime.Serialization;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Exception that is throwed when it is some problem
	/// in data navigator.
	/// </summary>
    [Serializable]
    public class DataNavigationException : Exception
    {
        /// <summary>
        /// Name of the data member whose source was not found; null when the parameterless
        /// constructor is used.
        /// </summary>
        private string dataMember;

        /// <summary>
		/// Constructs object instance.
		/// </summary>
		public DataNavigationException()
		{
		}
        
		/// <summary>
		/// Constructs object instance with the specified data member name.
		/// </summary>
        /// <param name="dataMember">The data member, which source was not founded.</param>
		/// <param name="message">Message of the exception.</param>
        /// <param name="innerException">Inner exception.</param>
        public DataNavigationException(string dataMember, string message, Exception innerException)
            : base(message, innerException)
        {
            this.dataMember = dataMember;
		}
        
        /// <summary>
        /// Gets data member, which source was not founded.
        /// </summary>
        public string DataMember
        {
            get
            {
                return dataMember;
            }
        }
    }
}
