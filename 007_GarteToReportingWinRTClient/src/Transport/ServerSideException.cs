/*
 * Carries the detail object reported by the service, using its message as the exception message.
 */
using System;
using GarteTo.WinRT.Viewer.Model;

namespace GarteTo.Reporting.WinRT.Client.Transport
{
	public class ServerSideException : Exception 
	{
		public ServerSideException(ExceptionDetailBase details)
			: base(details.Message)
		{
			Details = details;
		}

		public ExceptionDetailBase Details { get; private set; }
	}
}
