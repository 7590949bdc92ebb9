using System;
using System.ComponentModel;

namespace SecurityInterfacer
{
	/// <summary>
	/// A class that represents arguments when a ReadAsync has finished
	/// </summary>
	public class ReadCompletedEventArgs : AsyncCompletedEventArgs
	{
		#region Fields

		private byte[] _data;

		#endregion // Fields

		#region Constructors

		/// <summary>
		/// Generates a new instace
		/// </summary>
		/// <param name="data">read data</param>
		/// <param name="error">exception thrown</param>
		/// <param name="cancelled">flag</param>
		/// <param name="userState">state object</param>
		public ReadCompletedEventArgs(byte[] data, Exception error, bool cancelled, object userState) 
			: base(error, cancelled, userState)
		{
			// Only the array reference is kept, not a copy, so later changes the caller makes to
			// the array show through Data.
			_data = data;
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Gets the data read
		/// </summary>
		public byte[] Data
		{
			get
			{
				return _data;
			}
		}

		#endregion // Properties
	}
}
