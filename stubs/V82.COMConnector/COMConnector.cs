// Stand-in for the 1C:Enterprise 8.2 COM connector (ProgID V82.COMConnector), the external
// connection of the 1C platform, which is a whole host program and not rebuilt. Mono has no COM,
// so the object model finds this class by its ProgID as an assembly-qualified type name
// ("V82.COMConnector, V82.COMConnector") and calls it by late binding as it would call the COM
// object. Connect answers any file or server base with the demo information base of InfoBase.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace V82
{
	/// <summary>
	/// The connector: opens external connections to information bases.
	/// </summary>
	public class COMConnector
	{
		private static readonly Regex parameterPattern = new Regex(@"(\w+)\s*=\s*(""(?:""""|[^""])*""|[^;]*)");

		/// <summary>
		/// Connects by a connection string (File="..." or Srvr="...";Ref="...", with Usr and Pwd).
		/// </summary>
		public InfoBase Connect(string connectionString)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (Match match in parameterPattern.Matches(connectionString ?? string.Empty))
			{
				string value = match.Groups[2].Value.Trim();
				if (value.StartsWith("\"") && value.EndsWith("\"") && value.Length > 1)
					value = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
				parameters[match.Groups[1].Value] = value;
			}

			string file, server, baseName;
			parameters.TryGetValue("File", out file);
			parameters.TryGetValue("Srvr", out server);
			parameters.TryGetValue("Ref", out baseName);
			if (string.IsNullOrEmpty(file) && (string.IsNullOrEmpty(server) || string.IsNullOrEmpty(baseName)))
				throw new ArgumentException("Неверные параметры соединения с информационной базой: " + connectionString);
			return new InfoBase();
		}
	}
}
