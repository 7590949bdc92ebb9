/*
 * Title and margins of a document, plus page sizes read through the owning document.
 */
namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
	public class DocumentInfoEx
	{
		public SizeFEx[] PagesSizes
		{
			get
			{
				// Computed on every read; without a parent document it is an empty array.
				if (ParentDocument == null)
				{
					return new SizeFEx[0];
				}
				else
				{
					return ParentDocument.GetPageSizesArray();
				}
			}
		}

		public string Title { get; set; }

		internal DocumentEx ParentDocument { get; set; }

		public double MarginTop { get; set; }
		public double MarginBottom { get; set; }
		public double MarginLeft { get; set; }
		public double MarginRight { get; set; }
	}
}
