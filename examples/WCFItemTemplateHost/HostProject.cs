// Stand-in for Visual Studio's view of one web project: the DTE with its service provider, the
// solution service, the project, its .svc item and its hierarchy, which finds or creates the
// project's configuration file (web.config) in the project folder on disk.
using System;
using System.IO;
using System.Runtime.InteropServices;
using EnvDTE;
using Microsoft.VisualStudio.Shell.Interop;
using IOleServiceProvider = Microsoft.VisualStudio.OLE.Interop.IServiceProvider;

namespace WCFItemTemplateHost
{
	/// <summary>
	/// A web project over a folder on disk, as the automation model and the shell show it.
	/// </summary>
	public class HostProject
	{
		private const int S_OK = 0;
		private const int E_FAIL = unchecked((int)0x80004005);
		private const int E_NOINTERFACE = unchecked((int)0x80004002);
		private const int E_NOTIMPL = unchecked((int)0x80004001);
		private const uint VSITEMID_NIL = 0xFFFFFFFF;
		private const uint ConfigItemId = 2;

		private readonly string _folder;
		private readonly object _dte;
		private readonly object _solution;
		private readonly object _hierarchy;
		private readonly object _project;

		public HostProject(string folder)
		{
			_folder = Path.GetFullPath(folder);
			_dte = HostObject.Wrap(this, typeof(DTE), typeof(IOleServiceProvider));
			_solution = HostObject.Wrap(this, typeof(IVsSolution));
			_hierarchy = HostObject.Wrap(this, typeof(IVsHierarchy), typeof(IVsProjectSpecialFiles));
			_project = HostObject.Wrap(this, typeof(Project));
		}

		/// <summary>
		/// DTE.
		/// </summary>
		public DTE DTE
		{
			get { return (DTE)_dte; }
		}

		/// <summary>
		/// Project.UniqueName: the project file, named after its folder.
		/// </summary>
		public string UniqueName
		{
			get { return Path.GetFileName(_folder) + ".csproj"; }
		}

		internal Project Project
		{
			get { return (Project)_project; }
		}

		/// <summary>
		/// The DTE's IServiceProvider.QueryService: serves the solution.
		/// </summary>
		public int QueryService(ref Guid guidService, ref Guid riid, out IntPtr ppvObject)
		{
			ppvObject = IntPtr.Zero;
			if (guidService != typeof(SVsSolution).GUID && guidService != typeof(IVsSolution).GUID)
				return E_NOINTERFACE;
			ppvObject = Marshal.GetIUnknownForObject(_solution);
			return S_OK;
		}

		/// <summary>
		/// IVsSolution.GetProjectOfUniqueName: the hierarchy of this project.
		/// </summary>
		public int GetProjectOfUniqueName(string pszUniqueName, out IVsHierarchy ppHierarchy)
		{
			ppHierarchy = null;
			if (pszUniqueName != UniqueName)
				return E_FAIL;
			ppHierarchy = (IVsHierarchy)_hierarchy;
			return S_OK;
		}

		/// <summary>
		/// IVsProjectSpecialFiles.GetFile: the project's configuration file; with
		/// PSFF_CreateIfNotExist a missing one is created, otherwise no name is returned for it.
		/// </summary>
		public int GetFile(int fileID, uint grfFlags, out uint pitemid, out string pbstrFilename)
		{
			pitemid = VSITEMID_NIL;
			pbstrFilename = null;
			if (fileID != (int)__PSFFILEID.PSFFILEID_AppConfig)
				return E_NOTIMPL;

			string path = TemplateHost.ConfigPath(_folder);
			if (!File.Exists(path))
			{
				if ((grfFlags & (uint)__PSFFLAGS.PSFF_CreateIfNotExist) == 0)
					return S_OK;
				File.WriteAllText(path, "<?xml version=\"1.0\"?>\r\n<configuration>\r\n</configuration>\r\n");
			}
			pitemid = ConfigItemId;
			pbstrFilename = (grfFlags & (uint)__PSFFLAGS.PSFF_FullPath) != 0 ? path : Path.GetFileName(path);
			return S_OK;
		}
	}

	/// <summary>
	/// ProjectItem: an item the template has added to the project.
	/// </summary>
	public class HostProjectItem
	{
		private readonly string _name;
		private readonly HostProject _project;

		public HostProjectItem(string name, HostProject project)
		{
			_name = name;
			_project = project;
		}

		public string Name
		{
			get { return _name; }
		}

		public DTE DTE
		{
			get { return _project.DTE; }
		}

		public Project ContainingProject
		{
			get { return _project.Project; }
		}
	}
}
