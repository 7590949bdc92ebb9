/*
 * Completion arguments for an asynchronous read: the bytes read travel with the error,
 * cancellation flag and caller state from the base class.
 */
using System;
namespace ZenroRo.Eeprom.Common.Eeprom
{
	public class ReadCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
	{
		
		private byte[] _data;
		public ReadCompletedEventArgs(byte[] data, Exception error, bool cancelled, object userState) : base(error, cancelled, userState)
		{
			_data = data;
		}
		
		public byte[] Data
		{
			get
			{
				return _data;
			}
		}
	}
}
