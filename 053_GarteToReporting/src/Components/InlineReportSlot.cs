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
	#region InlineReportSlot
	/// <summary>
	/// Represents a component that keeps a report inside itself as serialized text.
	/// </summary>
	public class InlineReportSlot : ReportSlot
	{
		private Container components = null;
		/// <summary>
		/// An empty default means a new component has no report until SaveReport runs.
		/// </summary>
		private string documentStream = string.Empty;
		
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref='InlineReportSlot'/> class
		/// with the specified container.
		/// </summary>
		public InlineReportSlot(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref='InlineReportSlot'/> class.
		/// </summary>
		public InlineReportSlot()
		{
			InitializeComponent();
		}
		#endregion
		
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only the inner container is released here; the stored text is an ordinary
				// string.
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
		/// Hidden from the property grid because it holds the whole serialized report; it is edited
		/// through SaveReport instead.
		/// </summary>
		[Browsable(false)]
		public string DocumentStream
		{
			get { return documentStream; }
			set { documentStream = value; }
		}	
		#endregion

		#region Methods
		/// <summary>
		/// Loads the report from the text held by the DocumentStream property.
		/// </summary>
		public override Document LoadReport()
		{
			// Both null and an empty string mean no stored report, and LoadReport returns null
			// instead of handing empty text to the reader.
			if (documentStream == null || documentStream.Length == 0)
				return null;
			
			// The reader is disposed once the document has been read, including when Read throws.
			using (StringReader reader = new StringReader(documentStream))
			{
				return (Document)XSerializationManager.Read(reader);
			}
		}

		/// <summary>
		/// Saves the report to the text held by the DocumentStream property.
		/// </summary>
		/// <param name="document">The <see cref="Document"/> that will be saved.</param>
		public override void SaveReport(Document document)
		{
            // A fresh identifier is stamped on each save, and it changes the passed document even
            // if serialization then fails.
            document.DocumentGuid = Guid.NewGuid();
			using (StringWriter writer = new StringWriter())
			{
				XSerializationManager.Write(document, writer);
				// The text is assigned only after Write returns, so a failed write keeps the
				// previous stored report.
				documentStream = writer.GetStringBuilder().ToString();
			}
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
