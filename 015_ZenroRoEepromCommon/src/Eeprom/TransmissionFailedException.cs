/*
 * Serializable exception that records which programmer error code ended a transmission, along with
 * a line number. Its constructors chain down to the two that call the base exception. When no
 * message is given, it is taken from localized resources keyed by the error code. GetObjectData
 * and the protected constructor carry the two extra fields through serialization.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Microsoft.VisualBasic.CompilerServices;
namespace ZenroRo.Eeprom.Common.Eeprom
{
	[Serializable]
	public class TransmissionFailedException : Exception
	{
		
		private EepromProgrammer.EepromError _error;
		
		private int _lineNumber;
		/// <summary>
		/// Chains to (InternalError) and then (InternalError, 0). InternalError has no case of its
		/// own in GetErrorMessage, so it gets the transmission message.
		/// </summary>
		public TransmissionFailedException() : this(EepromProgrammer.EepromError.InternalError)
		{
		}
		public TransmissionFailedException(EepromProgrammer.EepromError error) : this(error, 0)
		{
		}
		public TransmissionFailedException(EepromProgrammer.EepromError error, string message) : this(error, 0, message)
		{
		}
		public TransmissionFailedException(EepromProgrammer.EepromError error, string message, Exception innerException) : this(error, 0, message, innerException)
		{
		}
		/// <summary>
		/// Trace for (Connection, 7): the call goes to (error, message), then to (error, 0,
		/// message), which sets _lineNumber to 0. This body then sets it back to 7, so the caller's
		/// line number wins.
		/// </summary>
		public TransmissionFailedException(EepromProgrammer.EepromError error, int lineNumber) : this(error, GetErrorMessage(error))
		{
			_error = error;
			_lineNumber = lineNumber;
		}
		public TransmissionFailedException(EepromProgrammer.EepromError error, int lineNumber, string message) : base(message)
		{
			_error = error;
			_lineNumber = lineNumber;
		}
		public TransmissionFailedException(EepromProgrammer.EepromError error, int lineNumber, string message, Exception innerException) : base(message, innerException)
		{
			_error = error;
			_lineNumber = lineNumber;
		}
		protected TransmissionFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The error is written as a single byte in GetObjectData, so it is read back with
			// GetByte. Both methods must use the same "Error" and "LineNumber" keys and the same
			// types.
			_error = (EepromProgrammer.EepromError)info.GetByte("Error");
			_lineNumber = info.GetInt32("LineNumber");
		}
		public EepromProgrammer.EepromError Error
		{
			get
			{
				return _error;
			}
		}
		public int LineNumber
		{
			get
			{
				return _lineNumber;
			}
		}
		/// <summary>
		/// Any code without a case of its own, InternalError included, falls back to the
		/// transmission message.
		/// </summary>
		private static string GetErrorMessage(EepromProgrammer.EepromError err)
		{
			switch (err)
			{
				case EepromProgrammer.EepromError.Connection:
					return My.Resources.Resources.ProgrammerErrorConnectionMessage;
				case EepromProgrammer.EepromError.NoPart:
					return My.Resources.Resources.ProgrammerErrorNoPartMessage;
				case EepromProgrammer.EepromError.Transmission:
					return My.Resources.Resources.ProgrammerErrorTransmissionMessage;
				case EepromProgrammer.EepromError.WrongPart:
					return My.Resources.Resources.PorgrammerErrorWrongPartMessage;
				default:
					return My.Resources.Resources.ProgrammerErrorTransmissionMessage;
			}
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Error", (byte)_error);
			info.AddValue("LineNumber", _lineNumber);
		}
	}
}
