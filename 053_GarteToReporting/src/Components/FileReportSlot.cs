using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.IO;
using System.Security.Permissions;

using GarteTo.Reporting.Components.Design;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Components
{
	#region FileReportSlot
	/// <summary>
	/// Represents a component that can load a report from file.
	/// </summary>
	public class FileReportSlot : ReportSlot
	{
		private Container components = null;
		private string filePath = string.Empty;

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref='FileReportSlot'/> class
		/// with the specified container.
		/// </summary>
		public FileReportSlot(System.ComponentModel.IContainer container)
		{
			// The container takes this component, so disposing the container also disposes it.
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref='FileReportSlot'/> class.
		/// </summary>
		public FileReportSlot()
		{
			InitializeComponent();
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The inner container exists only to own designer-added components; it is released
				// only on explicit disposal, not from a finalizer.
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		#region Public properties
		/// <summary>
		/// Gets or sets the path for the report that will be loaded.
		/// </summary>
		[Editor(typeof(FileReportSlotFileNameEditor), typeof(UITypeEditor))]
		public string FilePath
		{
			// Defaults to an empty string, for which File.Exists is false, so LoadReport returns
			// null until a path is set.
			get { return filePath; }
			set { filePath = value; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Loads the report from the file that specified by the FilePath property.
		/// </summary>
		public override Document LoadReport()
		{            
            // A missing file yields null rather than an exception; callers must treat null as no
            // report.
            if (File.Exists(FilePath))
                return (Document)XSerializationManager.Read(FilePath);
            else
                return null;
		}

		/// <summary>
		/// Saves the report to the file that specified by the FilePath property.
		/// </summary>
		/// <param name="document">The <see cref="Document"/> that will be saved.</param>
		public override void SaveReport(Document document)
		{
            // Every save stamps a fresh identifier, so two saves of the same document never share
            // a DocumentGuid. The document is changed before writing, so a failed write still
            // leaves the new value on it.
            document.DocumentGuid = Guid.NewGuid();
			XSerializationManager.Write(document, FilePath);
		}

		/// <summary>
		/// Indicates if the component support saving the report.
		/// </summary>
		public override bool SupportsSaving
		{
			get
			{
				return true;
			}
		}
		#endregion
	}
	#endregion
}
