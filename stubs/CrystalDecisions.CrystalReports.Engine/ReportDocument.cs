// Stand-in for CrystalDecisions.CrystalReports.Engine.ReportDocument and the parts of a report it
// holds (not served by any registry; the Crystal engine itself is not rebuilt). Load reads a plain
// XML report definition instead of an .rpt file:
//   <Report Name="..." Title="..." Comments="...">
//     <Table Name="Orders" />  <Link Source="Customers" Destination="Orders" />
//     <Section Kind="Detail" Name="Details" Height="300"> objects... </Section>
//   </Report>
// Each object element is named after its ReportObjectKind (TextObject, FieldObject, BoxObject,
// LineObject, OleObject, SubreportObject, CrossTabObject); its attributes are named after the
// properties they set, positions and sizes in twips. A SubreportObject holds its Report element.
using System;
using System.IO;
using System.Xml;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	/// <summary>
	/// A report: its tables and links, its sections and their objects.
	/// </summary>
	public class ReportDocument
	{
		private string name = string.Empty;
		private SummaryInfo summaryInfo = new SummaryInfo();
		private Database database = new Database();
		private ReportDefinition reportDefinition = new ReportDefinition();

		public string Name
		{
			get { return name; }
		}

		public SummaryInfo SummaryInfo
		{
			get { return summaryInfo; }
		}

		public Database Database
		{
			get { return database; }
		}

		public ReportDefinition ReportDefinition
		{
			get { return reportDefinition; }
		}

		/// <summary>
		/// Loads the report definition from a file; a file that is not one throws XmlException.
		/// </summary>
		public void Load(string filename)
		{
			XmlDocument xml = new XmlDocument();
			xml.XmlResolver = null;
			xml.Load(filename);
			if (xml.DocumentElement.Name != "Report")
				throw new XmlException(filename + " is not a report definition.");
			Read(xml.DocumentElement, Path.GetFileNameWithoutExtension(filename));
		}

		internal void Read(XmlElement report, string defaultName)
		{
			name = report.HasAttribute("Name") ? report.GetAttribute("Name") : defaultName;
			summaryInfo.ReportTitle = report.GetAttribute("Title");
			summaryInfo.ReportComments = report.GetAttribute("Comments");
			foreach (XmlNode node in report.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
					continue;
				switch (element.Name)
				{
					case "Table":
						database.Tables.Add(new Table(element.GetAttribute("Name")));
						break;
					case "Link":
						database.Links.Add(new TableLink(database.Tables.Find(element.GetAttribute("Source")), database.Tables.Find(element.GetAttribute("Destination"))));
						break;
					case "Section":
						reportDefinition.Sections.Add(new Section(element));
						break;
					default:
						throw new XmlException("Unknown report element " + element.Name + ".");
				}
			}
		}
	}

	/// <summary>
	/// The summary of a report.
	/// </summary>
	public class SummaryInfo
	{
		private string reportTitle = string.Empty;
		private string reportComments = string.Empty;

		public string ReportTitle
		{
			get { return reportTitle; }
			set { reportTitle = value; }
		}

		public string ReportComments
		{
			get { return reportComments; }
			set { reportComments = value; }
		}
	}

	/// <summary>
	/// The tables of a report and the links between them.
	/// </summary>
	public class Database
	{
		private Tables tables = new Tables();
		private TableLinks links = new TableLinks();

		public Tables Tables
		{
			get { return tables; }
		}

		public TableLinks Links
		{
			get { return links; }
		}
	}

	/// <summary>
	/// A table the report reads.
	/// </summary>
	public class Table
	{
		private string name;

		internal Table(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}

	/// <summary>
	/// A link from a source table to a destination table.
	/// </summary>
	public class TableLink
	{
		private Table sourceTable;
		private Table destinationTable;

		internal TableLink(Table sourceTable, Table destinationTable)
		{
			this.sourceTable = sourceTable;
			this.destinationTable = destinationTable;
		}

		public Table SourceTable
		{
			get { return sourceTable; }
		}

		public Table DestinationTable
		{
			get { return destinationTable; }
		}
	}

	/// <summary>
	/// The layout of a report: its sections in order.
	/// </summary>
	public class ReportDefinition
	{
		private Sections sections = new Sections();

		public Sections Sections
		{
			get { return sections; }
		}
	}

	/// <summary>
	/// A section of the report and the objects placed in it.
	/// </summary>
	public class Section
	{
		private AreaSectionKind kind;
		private string name;
		private int height;
		private ReportObjects reportObjects = new ReportObjects();

		internal Section(XmlElement element)
		{
			kind = (AreaSectionKind)Enum.Parse(typeof(AreaSectionKind), element.GetAttribute("Kind"));
			name = element.GetAttribute("Name");
			height = ReportObject.ReadInt(element, "Height", 0);
			foreach (XmlNode node in element.ChildNodes)
				if (node is XmlElement)
					reportObjects.Add(ReportObject.Create((XmlElement)node));
		}

		public AreaSectionKind Kind
		{
			get { return kind; }
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// Gets the height in twips.
		/// </summary>
		public int Height
		{
			get { return height; }
		}

		public ReportObjects ReportObjects
		{
			get { return reportObjects; }
		}
	}
}
