using System;
using System.IO;
using ZenroRo.Eeprom.Common;

namespace SecurityInterfacer
{
	/// <summary>
	/// Holds the data the whole program shares: the settings, the open elevator file and its job
	/// file. The elevator and job objects exist from the start, so batch mode can use them
	/// without the main window.
	/// </summary>
	static class ApplicationData
	{
		private static Settings appSettings = new Settings();
		private static ElevatorFile currentElevator = new ElevatorFile();
		private static JobFile.JobFile currentJob = new JobFile.JobFile();
		private static string currentElevatorFileName = string.Empty;
		private static FloorRangeParser parser = new FloorRangeParser();

		/// <summary>
		/// Occurs when another elevator file becomes the current one.
		/// </summary>
		public static event EventHandler<OldNewEventArgs<ElevatorFile>> CurrentElevatorChanged;

		/// <summary>
		/// Occurs when another job file becomes the current one.
		/// </summary>
		public static event EventHandler<OldNewEventArgs<JobFile.JobFile>> CurrentJobChanged;

		/// <summary>
		/// Gets the per-user settings.
		/// </summary>
		public static Settings AppSettings
		{
			get { return appSettings; }
		}

		/// <summary>
		/// Gets or sets the elevator file being edited.
		/// </summary>
		public static ElevatorFile CurrentElevator
		{
			get { return currentElevator; }
			set
			{
				if (currentElevator == value)
					return;
				ElevatorFile oldValue = currentElevator;
				currentElevator = value;
				if (CurrentElevatorChanged != null)
					CurrentElevatorChanged(null, new OldNewEventArgs<ElevatorFile>(oldValue, value));
			}
		}

		/// <summary>
		/// Gets or sets the job file linked to the current elevator file.
		/// </summary>
		public static JobFile.JobFile CurrentJob
		{
			get { return currentJob; }
			set
			{
				if (currentJob == value)
					return;
				JobFile.JobFile oldValue = currentJob;
				currentJob = value;
				if (CurrentJobChanged != null)
					CurrentJobChanged(null, new OldNewEventArgs<JobFile.JobFile>(oldValue, value));
			}
		}

		/// <summary>
		/// Gets or sets the full path of the current elevator file; empty while it is unsaved.
		/// </summary>
		public static string CurrentElevatorFileName
		{
			get { return currentElevatorFileName; }
			set { currentElevatorFileName = value; }
		}

		/// <summary>
		/// Gets the parser for relay and floor range strings such as "1-4,7".
		/// </summary>
		public static FloorRangeParser Parser
		{
			get { return parser; }
		}

		private static string SettingsFileName
		{
			get { return Path.Combine(Utils.UserDirectory, "Settings.txt"); }
		}

		/// <summary>
		/// Reads the settings from the user's folder.
		/// </summary>
		public static void LoadSettings()
		{
			appSettings.Open(SettingsFileName);
		}

		/// <summary>
		/// Writes the settings to the user's folder.
		/// </summary>
		public static void SaveSettings()
		{
			appSettings.Save(SettingsFileName);
		}

		/// <summary>
		/// Gets the full path of the current elevator's job file. A relative path is taken from
		/// the elevator file's folder.
		/// </summary>
		public static string ResolveJobPath()
		{
			string jobFile = currentElevator.JobFile;
			if (string.IsNullOrEmpty(jobFile))
				return string.Empty;
			if (Path.IsPathRooted(jobFile) || string.IsNullOrEmpty(currentElevatorFileName))
				return Path.GetFullPath(jobFile);
			return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(currentElevatorFileName)), jobFile));
		}

		/// <summary>
		/// Gets the path of a job file as the elevator file stores it: relative to the elevator
		/// file's folder when the job lies in it or below it, otherwise the full path.
		/// </summary>
		public static string GetRelativeJobPath(string jobPath)
		{
			if (string.IsNullOrEmpty(jobPath))
				return string.Empty;
			string fullPath = Path.GetFullPath(jobPath);
			if (string.IsNullOrEmpty(currentElevatorFileName))
				return fullPath;
			string folder = Path.GetDirectoryName(Path.GetFullPath(currentElevatorFileName));
			if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
				folder += Path.DirectorySeparatorChar;
			if (fullPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
				return fullPath.Substring(folder.Length);
			return fullPath;
		}
	}
}
