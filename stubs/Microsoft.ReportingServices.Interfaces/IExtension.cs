// Stand-in for the extension interfaces of the Reporting Services server
// (Microsoft.ReportingServices.Interfaces): what the server calls on a loaded extension, and the
// callback through which a rendering extension asks the server for an output stream.
using System.IO;
using System.Text;

namespace Microsoft.ReportingServices.Interfaces
{
	/// <summary>
	/// What the server asks of the stream it creates for an extension.
	/// </summary>
	public enum StreamOper
	{
		CreateOnly,
		CreateAndRegister,
		RegisterOnly,
		CreateForPersistedStreams
	}

	/// <summary>
	/// The server's callback that creates an output stream for a rendering extension.
	/// </summary>
	public delegate Stream CreateAndRegisterStream(string name, string extension, Encoding encoding, string mimeType, bool willSeek, StreamOper operation);

	/// <summary>
	/// An extension loaded by the server.
	/// </summary>
	public interface IExtension
	{
		string LocalizedName { get; }

		void SetConfiguration(string configuration);
	}
}
