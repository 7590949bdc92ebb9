/*
 * One document map node with title, page number, id, parent link and children keyed by position.
 */
using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
	public class DocumentMapNodeEx
	{
		private SerializeableDictionary<int, DocumentMapNodeEx> childrens = new SerializeableDictionary<int, DocumentMapNodeEx>();

		/// <summary>
		/// Copies the fields and parent link but not the children; the copy starts empty.
		/// </summary>
		public DocumentMapNodeEx(DocumentMapNodeEx sourceNode)
		{
			this.Title = sourceNode.Title;
			this.PageNumber = sourceNode.PageNumber;
			this.Id = sourceNode.Id;
			this.Parent = sourceNode.Parent;
		}

		public DocumentMapNodeEx()
		{
		}

		public string Title { get; set; }
		public int PageNumber { get; set; }
		public string Id { get; set; }
		/// <summary>
		/// Not written to XML, so a deserialized node has a null Parent.
		/// </summary>
		[XmlIgnore]
		public DocumentMapNodeEx Parent { get; set; }

		public SerializeableDictionary<int, DocumentMapNodeEx> Childrens
		{
			get
			{
				return childrens;
			}
			set
			{
				if (value != null)
				{
					childrens.Items = value.Items;
				}
			}
		}
	}
}
