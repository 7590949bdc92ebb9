using System.IO;
using System.Xml.Serialization;
using GarteTo.ReportingServices.Viewer.ExtensionLink;
using Xunit;

namespace GarteTo.ReportingServices.Viewer.ExtensionLink.Tests
{
	public class DocumentExTests
	{
		[Fact]
		public void DocumentWithPagesAndItemsRoundTripsThroughXmlSerializer()
		{
			DocumentEx document = new DocumentEx("Sales", 816f, 1056f);
			document.Pages[1] = new PageInfoEx { DocumentId = document.DocumentId, PageNumber = 1, XamlPage = new byte[] { 1, 2, 3 } };
			document.Pages[2] = new PageInfoEx { DocumentId = document.DocumentId, PageNumber = 2, XamlPage = new byte[] { 4 } };
			document.AddResource(new ResourceEx("img1", "image/png", new byte[] { 9, 8 }));
			// A second resource under an id already held leaves the first in place: the copy still
			// has the PNG one.
			document.AddResource(new ResourceEx("img1", "image/gif", new byte[] { 7 }));
			document.DocumentMap.AddChildSetCurrent("North", "n1", 1);
			document.DocumentMap.AddChild("Seattle", "s1", 1);
			// UpLevel returns to the root, so South becomes a sibling of North rather than of
			// Seattle.
			document.DocumentMap.UpLevel();
			document.DocumentMap.AddChild("South", "s2", 2);
			document.BookmarkDictionary["top"] = 1;

			XmlSerializer serializer = new XmlSerializer(typeof(DocumentEx));
			StringWriter writer = new StringWriter();
			serializer.Serialize(writer, document);
			DocumentEx copy = (DocumentEx)serializer.Deserialize(new StringReader(writer.ToString()));

			Assert.Equal(document.DocumentId, copy.DocumentId);
			Assert.Equal(2, copy.Pages.Count);
			Assert.Equal(new byte[] { 4 }, copy.Pages[2].XamlPage);
			Assert.Equal("image/png", copy.Resources["img1"].MimeType);
			// The document info holds one page size per page, each the 816 x 1056 given to the
			// constructor.
			Assert.Equal(2, copy.DocumentInfo.PagesSizes.Length);
			Assert.Equal(1056.0, copy.DocumentInfo.PagesSizes[1].Height);
			Assert.Equal("Sales", copy.DocumentInfo.Title);
			DocumentMapNodeEx north = copy.DocumentMap.RootNode.Childrens[0];
			Assert.Equal("North", north.Title);
			Assert.Equal("Seattle", north.Childrens[0].Title);
			Assert.Equal("South", copy.DocumentMap.RootNode.Childrens[1].Title);
			Assert.Equal(1, copy.BookmarkDictionary["top"]);
		}
	}
}
