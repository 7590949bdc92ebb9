using System;
using System.Collections;
using System.Drawing;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using Xunit;

namespace GarteTo.Framework.Tests
{
	public class SheetShape
	{
		private string name;
		private double width;
		private Fill fill;
		private Margins margins;
		private FontDescriptor font;
		private SheetShape partner;

		[XSerializable]
		public string Name { get { return name; } set { name = value; } }

		[XSerializable]
		public double Width { get { return width; } set { width = value; } }

		[XSerializable]
		public Fill Fill { get { return fill; } set { fill = value; } }

		[XSerializable]
		public Margins Margins { get { return margins; } set { margins = value; } }

		[XSerializable]
		public FontDescriptor Font { get { return font; } set { font = value; } }

		/// <summary>
		/// Written as a reference, not a copy, so the first/second cycle reads back as two
		/// instances that point at each other.
		/// </summary>
		[XSerializable(ReferencePersistMode.Reference)]
		public SheetShape Partner { get { return partner; } set { partner = value; } }
	}

	public class Sheet
	{
		/// <summary>
		/// Shapes and Tags have no setter, so reading must fill the existing collections.
		/// </summary>
		private ArrayList shapes = new ArrayList();
		private Hashtable tags = new Hashtable();
		private byte[] data;

		[XSerializable]
		public ArrayList Shapes { get { return shapes; } }

		[XSerializable]
		public Hashtable Tags { get { return tags; } }

		[XSerializable]
		public byte[] Data { get { return data; } set { data = value; } }
	}

	public class SerializationTests
	{
		[Fact]
		public void WritesAndReadsAnObjectGraphWithReferences()
		{
			Sheet sheet = new Sheet();
			SheetShape first = new SheetShape();
			SheetShape second = new SheetShape();
			first.Name = "first";
			first.Width = 12.5;
			first.Fill = new SolidFill(Color.Red);
			first.Margins = new Margins(1, 2, 3, 4.5);
			// One of each of the three style modes, so a swap between them shows up in the
			// equality check.
			first.Font = new FontDescriptor("Arial", 9, FontStyleMode.On, FontStyleMode.Default, FontStyleMode.Off);
			MultiGradientFill gradient = new MultiGradientFill(45);
			gradient.Colors.Add(new GradientColor(Color.Blue, 0.25));
			second.Name = "second";
			second.Fill = gradient;
			// A reference ahead of the object it names, and one behind it.
			first.Partner = second;
			second.Partner = first;
			sheet.Shapes.Add(first);
			sheet.Shapes.Add(second);
			sheet.Tags["answer"] = 42;
			sheet.Data = new byte[] { 1, 2, 255 };

			StringWriter writer = new StringWriter();
			XSerializationManager.Write(sheet, writer);
			// Read is given no type: the root element's type attribute chooses it.
			Sheet copy = (Sheet)XSerializationManager.Read(new StringReader(writer.ToString()));

			Assert.Equal(2, copy.Shapes.Count);
			SheetShape a = (SheetShape)copy.Shapes[0];
			SheetShape b = (SheetShape)copy.Shapes[1];
			Assert.Equal("first", a.Name);
			Assert.Equal(12.5, a.Width);
			Assert.Equal(new SolidFill(Color.Red), a.Fill);
			Assert.Equal(new Margins(1, 2, 3, 4.5), a.Margins);
			Assert.Equal(first.Font, a.Font);
			Assert.Equal(gradient, b.Fill);
			// Same, not Equal: the partner must be the very instance held in Shapes, not a
			// separate copy.
			Assert.Same(b, a.Partner);
			Assert.Same(a, b.Partner);
			// Equal compares boxed values, so 42 must come back as an int, not as a string or
			// another number type.
			Assert.Equal(42, copy.Tags["answer"]);
			// 255 checks that the top of the byte range survives.
			Assert.Equal(new byte[] { 1, 2, 255 }, copy.Data);
		}

		[Fact]
		public void CloneMakesADeepCopy()
		{
			Sheet sheet = new Sheet();
			SheetShape shape = new SheetShape();
			shape.Name = "only";
			sheet.Shapes.Add(shape);
			Sheet copy = (Sheet)XSerializationManager.Clone(sheet);
			Assert.NotSame(shape, copy.Shapes[0]);
			Assert.Equal("only", ((SheetShape)copy.Shapes[0]).Name);
		}

		[Fact]
		public void ArraysKeepEmptySlotsAndEmptyArrays()
		{
			StringWriter writer = new StringWriter();
			XSerializationManager.Write(new string[] { "a", null, "b" }, writer);
			// The null slot must keep its index 1 and not be dropped.
			Assert.Equal(new string[] { "a", null, "b" }, (string[])XSerializationManager.Read(new StringReader(writer.ToString())));
			writer = new StringWriter();
			XSerializationManager.Write(new string[0], writer);
			// An empty array must read back with length zero, not as null.
			Assert.Equal(new string[0], (string[])XSerializationManager.Read(new StringReader(writer.ToString())));
		}

		[Fact]
		public void ReadingAnUnknownTypeFails()
		{
			string xml = "<XSerializer type=\"No.Such.Type\" id=\"1\" />";
			// An unresolvable type must throw, not yield null.
			Assert.Throws<SerializationException>(() => XSerializationManager.Read(new StringReader(xml)));
		}
	}
}
