using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using welsania.param;
using Xunit;

namespace welsania.param.Tests
{
	public class ParamTests
	{
		/// <summary>
		/// The written XML is compared to this exact string, so the writer must reproduce the
		/// element order, the self-closing empty element, and the number and date text as they
		/// appear here.
		/// </summary>
		private const string Tree =
			"<PARAM type=\"struct\">" +
				"<name type=\"string\">Bob</name>" +
				"<empty type=\"string\" />" +
				"<amount type=\"number\">12.5</amount>" +
				"<born type=\"date\">2001-02-03T04:05:06</born>" +
				"<addr type=\"struct\"><city type=\"string\">Riga</city><zip type=\"number\">1010</zip></addr>" +
				"<rows type=\"array\">" +
					"<row type=\"struct\"><n type=\"number\">1</n></row>" +
					"<row type=\"struct\"><n type=\"number\">2</n></row>" +
				"</rows>" +
			"</PARAM>";

		private static XmlReader Reader(string xml)
		{
			return XmlReader.Create(new StringReader(xml));
		}

		private static string Write(Parameter param)
		{
			StringBuilder sb = new StringBuilder();
			XmlWriterSettings settings = new XmlWriterSettings();
			// Without the declaration, the output can equal Tree character for character.
			settings.OmitXmlDeclaration = true;
			using (XmlWriter writer = XmlWriter.Create(sb, settings))
				param.Write(writer);
			return sb.ToString();
		}

		private static StructParam ReadTree(string xml)
		{
			StructParam root = new StructParam("PARAM");
			root.Read(Reader(xml));
			return root;
		}

		[Fact]
		public void ATreeReadsWithTypedValuesAndWritesBackTheSame()
		{
			StructParam root = ReadTree(Tree);

			Assert.Equal("Bob", root.GetParam("name").Value);
			// An empty string element reads as null, not as an empty string.
			Assert.Null(root.GetParam("empty").Value);
			Assert.Equal(new RefNumber(12.5m), root.GetParam("amount").Value);
			Assert.Equal(new DateTime(2001, 2, 3, 4, 5, 6), root.GetParam("born").Value);
			// A dotted path reaches a child of a nested struct.
			Assert.Equal(new RefNumber(1010), root.GetParam("addr.zip").Value);
			ArrayParam rows = (ArrayParam)root.GetParam("rows");
			Assert.Equal(2, rows.Items.Count);
			Assert.Equal(new RefNumber(2), rows.Items[1].GetParam("n").Value);

			Assert.Equal(Tree, Write(root));
		}

		[Fact]
		public void DataIsReadIntoTheStructureAndArrayItemsAreClonedFromIt()
		{
			StructParam root = ReadTree(Tree);
			// Data elements match children by name regardless of case. Unknown elements are
			// skipped, and an empty element sets the value to null. Only the row elements become
			// array items, each cloned from the row structure; an empty row gives an item whose n
			// is null.
			root.ReadData(Reader(
				"<param>" +
					"<NAME>Ann</NAME><unknown>x</unknown><born />" +
					"<rows><row><n>7</n></row><other><n>8</n></other><row><n>9</n></row><row /></rows>" +
				"</param>"));

			Assert.Equal("Ann", root.GetParam("name").Value);
			Assert.Null(root.GetParam("born").Value);
			Assert.Null(root.GetParam("unknown"));
			// values absent from the data stay as they were
			Assert.Equal("Riga", root.GetParam("addr.city").Value);
			DataParamCollection items = ((ArrayParam)root.GetParam("rows")).Items;
			Assert.Equal(3, items.Count);
			Assert.Equal(new RefNumber(7), items[0].GetParam("n").Value);
			Assert.Equal(new RefNumber(9), items[1].GetParam("n").Value);
			Assert.Null(items[2].GetParam("n").Value);
		}

		[Fact]
		public void MappingCopiesOnlyTheListedPaths()
		{
			StructParam src = ReadTree(Tree);
			// The clone copies the structure without values.
			StructParam dst = (StructParam)src.CloneStruct();
			Assert.Null(dst.GetParam("name").Value);

			// Paths match regardless of case, and a path naming nothing is ignored. The array is
			// not listed, so it stays empty.
			DataParam result = src.MapData(dst, new string[] { "amount", "ADDR.city", "addrx" });

			Assert.Same(dst, result);
			Assert.Equal(new RefNumber(12.5m), dst.GetParam("amount").Value);
			Assert.Equal("Riga", dst.GetParam("addr.city").Value);
			Assert.Null(dst.GetParam("addr.zip").Value);
			Assert.Null(dst.GetParam("name").Value);
			Assert.Empty(((ArrayParam)dst.GetParam("rows")).Items);

			// A null destination with null paths yields a full copy that writes back exactly as
			// the source.
			StructParam all = (StructParam)src.MapData(null, null);
			Assert.Equal(Tree, Write(all));
		}

		[Fact]
		public void MapExistsFillsOnlyChildrenTheDestinationHas()
		{
			StructParam src = ReadTree(Tree);
			StructParam dst = new StructParam("PARAM");
			dst.Add(new StringParam("name"));

			// Only children already present in the destination are filled; none are added.
			src.MapExists(dst);

			Assert.Equal("Bob", dst.GetParam("name").Value);
			Assert.Null(dst.GetParam("amount"));
		}

		[Fact]
		public void MalformedElementsAreRejected()
		{
			// Elements without a type or with an unknown type are dropped. Number and date text
			// that does not parse keeps the element but leaves its value null, so 2 children
			// remain.
			StructParam root = ReadTree(
				"<PARAM type=\"struct\">" +
					"<notype>1</notype><bad type=\"blob\">2</bad>" +
					"<amount type=\"number\">12,x</amount><born type=\"date\">yesterday</born>" +
				"</PARAM>");

			Assert.Null(root.GetParam("notype"));
			Assert.Null(root.GetParam("bad"));
			Assert.Null(root.GetParam("amount").Value);
			Assert.Null(root.GetParam("born").Value);
			Assert.Equal(2, root.ChildParams.Count);
			// Mapping onto a parameter of a different type throws InvalidCastException.
			Assert.Throws<InvalidCastException>(() => new StringParam("x").MapData(new NumberParam("x"), null));
		}

		[Fact]
		public void StructureChildrenAreBindableProperties()
		{
			StructParam root = ReadTree(Tree);
			// Each child is exposed as a property typed by its value. A struct child's value is
			// the child parameter itself.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(root);

			Assert.Equal(typeof(RefNumber), props["amount"].PropertyType);
			Assert.Equal("Bob", props["name"].GetValue(root));
			Assert.Same(root.GetParam("addr"), props["addr"].GetValue(root));
		}

		[Fact]
		public void StructureChildrenAreListedUnderAnAttributeFilter()
		{
			StructParam root = ReadTree(Tree);
			// An attribute filter must not hide the children.
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(root, new Attribute[] { BrowsableAttribute.Yes });

			Assert.Equal("Bob", props["name"].GetValue(root));
		}

		[Fact]
		public void AnEnvelopeCarriesSessionDataAndException()
		{
			SessionParam session = new SessionParam("user", "pw");
			session.Ticket = "T-1";
			StringParam doc = new StringParam("reportdocument");
			doc.Value = "<pdf/>";
			Envelope envelope = new Envelope();
			envelope.Add(session);
			envelope.Add(doc);
			envelope.Add(new ExceptionParam(1, "failed", "at x"));
			string xml = Write(envelope);

			Assert.Contains("<exception><code>1</code><message>failed</message><stacktrace>at x</stacktrace></exception>", xml);

			// The receiving envelope holds children with the same names, and Read fills them from
			// the XML by name.
			SessionParam session2 = new SessionParam();
			StringParam doc2 = new StringParam("reportdocument");
			Envelope envelope2 = new Envelope();
			envelope2.Add(session2);
			envelope2.Add(doc2);
			envelope2.Read(Reader(xml));

			Assert.Equal("T-1", session2.Ticket);
			Assert.Equal("<pdf/>", doc2.Value);
		}
	}
}
