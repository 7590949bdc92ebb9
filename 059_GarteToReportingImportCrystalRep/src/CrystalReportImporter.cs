/*
 * Converts a Crystal Reports file into a GarteTo report document and writes it to a second file.
 * Import loads the report and builds a document with one page and a root data band. ImportDataBand
 * then walks the report's sections, creating a matching band for each and passing it to
 * ImportSection, which turns the section's objects into text boxes, shapes and pictures.
 * Subreports recurse into ImportDataBand with a new nested data band. The instance keeps the
 * used-name table, the collected table names and links, and the running vertical offset across all
 * of these calls, nested subreports included.
 */
using System;
using System.Drawing;
using System.Collections;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Import;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Text;
using CrystalDecisions.Shared; 
using CrystalDecisions.CrystalReports.Engine;
using Section = GarteTo.Reporting.DOM.BandBase;
using Border = GarteTo.Framework.Drawing.Border;
using LineStyle = GarteTo.Framework.Drawing.LineStyle;
using TextFormat = GarteTo.Framework.Text.TextFormat;

namespace GarteTo.Reporting.Import.CrystalReports
{
	public class CrystalReportImporter
	{
		/// <summary>
		/// Scale applied to every size and position read from the report; for example, a Crystal
		/// width of 1440 becomes 1440 * mm = 300.
		/// </summary>
		const double mm = 0.20833333333333334;

		private string fileNameCrystalReport;
		private string fileNameReportSharpShooter;
		/// <summary>
		/// Table names and Link values gathered from the main report and every subreport, each
		/// stored once; they are exposed through TableNames and Relations after Import.
		/// </summary>
		private ArrayList tableNames = new ArrayList();
		private ArrayList relations= new ArrayList();
		/// <summary>
		/// Vertical position for the next imported section band; it only grows and is never reset,
		/// so bands from subreports or from a second Import call are placed below earlier ones.
		/// </summary>
		private double yy=59.05511811023622;
		/// <summary>
		/// Every name handed out by CheckName across the document, page, bands and controls, so
		/// names stay unique within one importer instance.
		/// </summary>
		Hashtable names=new Hashtable();


		public CrystalReportImporter(string FileNameCrystalReport,string FileNameReportSharpShooter)
		{
			fileNameCrystalReport=FileNameCrystalReport;
			fileNameReportSharpShooter=FileNameReportSharpShooter;
		}
		public string FileNameCrystalReport
		{
			get{return fileNameCrystalReport;}
		}
		public string FileNameReportSharpShooter
		{
			get{return fileNameReportSharpShooter;}
		}
		public ArrayList TableNames
		{
			get{return tableNames;}
		}
		public ArrayList Relations
		{
			get{return relations;}
		}

		/// <summary>
		/// Maps a Crystal section kind to a new, empty band of the matching type; any other kind
		/// yields null, and the caller skips that section and its objects.
		/// </summary>
		private Section TypeSection(CrystalDecisions.CrystalReports.Engine.Section s)
		{
			switch(s.Kind)
			{
				case AreaSectionKind.ReportHeader: return new Header(); 
				case AreaSectionKind.PageHeader: return new PageHeader();
				case AreaSectionKind.Detail : return new Detail();
				case AreaSectionKind.PageFooter:return new PageFooter(); 
        case AreaSectionKind.ReportFooter: return new GarteTo.Reporting.DOM.Footer(); 
  		  case AreaSectionKind.GroupHeader : return new GroupHeader();
			  case AreaSectionKind.GroupFooter : return new GroupFooter();
				default: return null;
			}
		}

		/// <summary>
		/// Converts one Crystal border side into a BorderLine; a double line becomes a solid line
		/// of width 2, and NoLine or any unlisted style becomes LineStyle.None with width 1.
		/// </summary>
		private BorderLine GetLineStyle(CrystalDecisions.Shared.LineStyle line,Color color)
		{
			switch(line)
			{
				case CrystalDecisions.Shared.LineStyle.SingleLine: return new BorderLine(LineStyle.Solid,color,1);
				case CrystalDecisions.Shared.LineStyle.DoubleLine: return new BorderLine(LineStyle.Solid,color,2);
				case CrystalDecisions.Shared.LineStyle.DotLine: return new BorderLine(LineStyle.Dot,color,1);
				case CrystalDecisions.Shared.LineStyle.DashLine : return new BorderLine(LineStyle.Dash,color,1);
				case CrystalDecisions.Shared.LineStyle.NoLine : 				
				default : return new BorderLine(LineStyle.None,color,1);
			}
		}
		/// <summary>
		/// Always appends a number, starting at 1, and takes the first one not yet used: the first
		/// "Detail" becomes "Detail1", the next becomes "Detail2".
		/// </summary>
		private string CheckName(string name)
		{
			int index=1;
			while(names.Contains(name+index.ToString()))
			{
				index+=1;
			}
			names.Add(name+index.ToString(),name+index.ToString());
			return name+index.ToString();
		}
		private void AddTableName(string tableName)
		{
			if (!tableNames.Contains(tableName)) 
			{
				tableNames.Add(tableName);				
			}
		}
		/// <summary>
		/// ArrayList.Contains uses Link.Equals, so a link with the same parent and child names as a
		/// stored one is not added again.
		/// </summary>
		private void AddLink(string sourceTableName,string destinationTableName)
		{
			Link link=new Link(sourceTableName,destinationTableName);
			if(!relations.Contains(link)) 
			{
				relations.Add(link);				
			}
		}
		/// <summary>
		/// Imports the tables, links and sections of one report into the given band; it is used for
		/// the main report and, recursively, for each subreport.
		/// </summary>
		private void ImportDataBand(DataBand control,ReportDocument r)
		{
			for(int index=0;index<((CrystalDecisions.CrystalReports.Engine.SCRCollection)r.Database.Tables).Count;index++)
			{
				AddTableName(r.Database.Tables[index].Name);
			}
			for(int index=0;index<((CrystalDecisions.CrystalReports.Engine.SCRCollection)r.Database.Links).Count;index++)
			{
				AddLink(r.Database.Links[index].SourceTable.Name,r.Database.Links[index].DestinationTable.Name);
			}
			// The band is bound to the source table of the first link when one exists, otherwise
			// to the first table; with no tables, DataSource is left as it was.
			if (r.Database.Links.Count > 0 && r.Database.Links != null)
			{
				control.DataSource = r.Database.Links[0].SourceTable.Name;
			}
			else if (r.Database.Tables.Count > 0)
			{
				control.DataSource = r.Database.Tables[0].Name;
			}
			
			foreach(CrystalDecisions.CrystalReports.Engine.Section s in r.ReportDefinition.Sections)
			{
                Section section=TypeSection(s);				

				if(section!=null) 
				{
					section.Name=CheckName(s.Name);
					
					// Page header and footer bands go to the band's parent container (the page,
					// for the root band) rather than into the data band, so the band must already
					// be attached to a parent.
					if((section.GetType()!=typeof(PageHeader))&&(section.GetType()!=typeof(PageFooter)))
						control.Controls.Add(section);
					else
						((ContainerControl)control.Parent).Controls.Add(section);
					
					section.Location=new Vector(0,yy);
					// Width follows the data band; height is the Crystal section height scaled, so
					// 1440 gives 300.
					section.Size=new Vector(control.Size.Width,s.Height*mm);
					// The next band starts below this one plus a fixed gap: a first band at about
					// 59.06 with height 300 moves yy to about 418.11.
					yy+=section.Size.Height+59.05511899715512;
					ImportSection(section, s);
				}
			}

		}
		/// <summary>
		/// Builds a text box for a database, formula or special field; the binding expression,
		/// chosen from the data source name, decides what the box shows.
		/// </summary>
		private ReportControl ImportFieldObject(ReportObject o)
		{
			TextBox text = new TextBox();			
			FieldObject field=o as FieldObject;
			
			text.Border=new Border(GetLineStyle(field.Border.TopLineStyle,field.Border.BorderColor),GetLineStyle(field.Border.BottomLineStyle,field.Border.BorderColor),
				GetLineStyle(field.Border.LeftLineStyle,field.Border.BorderColor),GetLineStyle(field.Border.RightLineStyle,field.Border.BorderColor));
			// The default text is the source name; it remains for special fields that get no
			// binding, such as RecordNumber or FileName.
			text.Text=field.DataSource.Name;
			
            ReportDataBinding dataBinding = new ReportDataBinding();
            dataBinding.PropertyName = "Value";
            // Every print, modification and data date or time field is mapped to the current time.
            if (field.DataSource.Name == "PrintDate" || field.DataSource.Name == "PrintTime"
            || field.DataSource.Name == "ModificationDate" || field.DataSource.Name == "ModificationTime"
            || field.DataSource.Name == "DataDate" || field.DataSource.Name == "DataTime")
            {
                text.Text = "";
                dataBinding.Expression = "Now";
            }
            else
            if (field.DataSource.Name != "RecordNumber" && field.DataSource.Name != "GroupNumber"
                && field.DataSource.Name != "GroupSelection" && field.DataSource.Name != "RecordSelection"
                && field.DataSource.Name != "FileName" && field.DataSource.Name != "FileAutor"
                && field.DataSource.Name != "FileCreationDate")
            {
                if (field.DataSource.Name == "PageNumber" || field.DataSource.Name == "PageNofM")
                {
                    text.Text = "";
                    dataBinding.Expression = "PageNumber";
                }
                else
                if (field.DataSource.Name == "TotalPageCount")
                {
                    text.Text = "";
                    dataBinding.Expression = "PageCount";
                }
                else
                if (field.DataSource.Name == "ReportTitle")
                {
                    text.Text = "";
                    dataBinding.Expression = "Document.Title";
                }
                else
                if (field.DataSource.Name == "ReportComments")
                {
                    text.Text = "";
                    dataBinding.Expression = "Document.Description";
                }
                else
                {
                    // Any other field reads its value by formula name with the braces removed, so
                    // {Orders.Amount} gives GetData("Orders.Amount").
                    dataBinding.Expression = "GetData(\"" + field.DataSource.FormulaName.Replace("{", "").Replace("}", "") + "\")";
                }
            }
           // The excluded special fields leave Expression unset, so no binding is attached for
           // them.
           if ((dataBinding.Expression != null) && (dataBinding.Expression.Length != 0))
                        text.DataBindings.Add(dataBinding);
			text.TextFormat = new TextFormat();
			text.TextFormat.FormatMask=field.FieldFormat.ToString();
			// Only RGB is compared, so a fill is set only for a non-white background; alpha is
			// ignored.
			if ((field.Border.BackgroundColor.R !=Color.White.R)
				||(field.Border.BackgroundColor.G !=Color.White.G)
				||(field.Border.BackgroundColor.B !=Color.White.B))
				text.Fill=new SolidFill(field.Border.BackgroundColor);
			text.TextFill=new SolidFill(field.Color);
			text.Font=new FontDescriptor(field.Font);
			text.CanGrow=field.ObjectFormat.EnableCanGrow;
		
			// Alignments other than left, right and center leave the text box's default TextAlign
			// unchanged.
			switch(field.ObjectFormat.HorizontalAlignment)
			{
				case Alignment.LeftAlign: 	text.TextAlign=ContentAlignment.MiddleLeft;
					break;

				case Alignment.RightAlign: 	text.TextAlign=ContentAlignment.MiddleRight;
					break;

				case Alignment.HorizontalCenterAlign: 	text.TextAlign=ContentAlignment.MiddleCenter;
					break;

			}
			return text;
		}

		/// <summary>
		/// Uses the same mapping as ImportFieldObject for border, background, color, font, growth
		/// and alignment, but copies the static text and creates no data binding.
		/// </summary>
		private ReportControl ImportTextObject(ReportObject o)
		{
			TextBox text = new TextBox();			
			TextObject textObj=o as TextObject;
			text.Border=new Border(GetLineStyle(textObj.Border.TopLineStyle,textObj.Border.BorderColor),GetLineStyle(textObj.Border.BottomLineStyle,textObj.Border.BorderColor),
				GetLineStyle(textObj.Border.LeftLineStyle,textObj.Border.BorderColor),GetLineStyle(textObj.Border.RightLineStyle,textObj.Border.BorderColor));
            text.Text = textObj.Text;
			if ((textObj.Border.BackgroundColor.R !=Color.White.R)
				||(textObj.Border.BackgroundColor.G !=Color.White.G)
				||(textObj.Border.BackgroundColor.B !=Color.White.B))
				text.Fill=new SolidFill(textObj.Border.BackgroundColor);			
			text.TextFill=new SolidFill(textObj.Color);
			text.Font=new FontDescriptor(textObj.Font);
			text.CanGrow=textObj.ObjectFormat.EnableCanGrow;

			switch(textObj.ObjectFormat.HorizontalAlignment)
			{
				case Alignment.LeftAlign: 	text.TextAlign=ContentAlignment.MiddleLeft;
					break;

				case Alignment.RightAlign: 	text.TextAlign=ContentAlignment.MiddleRight;
					break;

				case Alignment.HorizontalCenterAlign: 	text.TextAlign=ContentAlignment.MiddleCenter;
					break;

			}

	        return text;
        }
		/// <summary>
		/// A box becomes a rectangle shape filled with the box's fill color.
		/// </summary>
		private ReportControl ImportBoxObject(ReportObject o)
		{
			Shape shape=new Shape();
			BoxObject box=o as BoxObject;			
			shape.ShapeStyle = new RectangleShape();
			shape.Fill=new SolidFill(box.FillColor);
			return shape;
        }
		/// <summary>
		/// A line becomes a rectangle shape whose outline carries the line's color; a thickness of
		/// 0 gives width 1, and any other thickness is scaled by mm.
		/// </summary>
		private ReportControl ImportLineObject(ReportObject o)
		{
		
			Shape shape=new Shape();
			LineObject line=o as LineObject;			
			shape.ShapeStyle = new RectangleShape();
			shape.Line=new BorderLine(LineStyle.Solid,line!=null?line.LineColor:Color.Black,line.LineThickness==0?1:line.LineThickness*mm);			
			return shape;
		}
		/// <summary>
		/// OLE objects become an empty picture with a white fill; the image content is not carried
		/// over.
		/// </summary>
		private ReportControl ImportPictureObject(ReportObject o)
		{
			Picture picture=new Picture();
			picture.Image=null;
			picture.Fill=new SolidFill(Color.White);
			return picture;
		}
		/// <summary>
		/// Adds the subreport as a new data band next to the current band and imports its contents
		/// recursively; it returns null so ImportSection adds nothing more to the section.
		/// </summary>
		private ReportControl ImportSubReport(ReportObject o,ContainerControl control)
		{
			DataBand data= new DataBand();			
			data.Name=CheckName(((SubreportObject)o).SubreportName);
			
			// When called with a section band, the section's parent is used, so the nested band
			// sits beside the section in the data band or page.
			if(control.GetType()!=typeof(DataBand)) control = (ContainerControl)control.Parent;
            
            control.Controls.Add(data);
			data.Location=new Vector(0,177.16536f);
			data.Size=new Vector(control.Size.Width,control.Size.Height);
			// The nested import shares yy, the names table and the table lists, so its sections
			// stack below the ones already placed.
			ImportDataBand(data,((SubreportObject)o).OpenSubreport(((SubreportObject)o).SubreportName));

			return null;            
		}
		private void ImportSection(ContainerControl section,CrystalDecisions.CrystalReports.Engine.Section se)
		{
			
			// Each object is converted by kind; cross tabs and unlisted kinds give null and are
			// dropped.
			foreach(ReportObject o in se.ReportObjects)
			{
				ReportControl reportControl=null;
				switch(o.Kind)
				{
					case ReportObjectKind.BoxObject:
						reportControl = ImportBoxObject(o);
						break;
					
					case ReportObjectKind.FieldObject : 					
						reportControl = ImportFieldObject(o);	
						break;
							
					case ReportObjectKind.LineObject : 										
						reportControl = ImportLineObject(o);
						break;
                                
					case ReportObjectKind.CrossTabObject : 										
						reportControl=null;
						break;
					case ReportObjectKind.OleObject : 										
						reportControl = ImportPictureObject(o);
						break;
					case ReportObjectKind.SubreportObject : 								
						reportControl = ImportSubReport(o,section);
						break;
					case ReportObjectKind.TextObject : 										
						reportControl = ImportTextObject(o);
						break;
					default: 										
						reportControl=null;
						break;
				}

				if(reportControl!=null) 
				{
					// Position and size are in the section's coordinates and are scaled the same
					// way as the bands.
					reportControl.Location=new Vector(o.Left*mm,o.Top*mm);
					reportControl.Size=new Vector(o.Width*mm,o.Height*mm);

					reportControl.Name=CheckName(o.Name);
					// A control placed directly in a data band is first wrapped in its own Header
					// band, then moved one step back in z-order.
					if(section.GetType()==typeof(DataBand)) 
					{
						Header head = new Header();						
						head.Name=CheckName("Header");						
						head.Controls.Add(reportControl); 	
						head.BringToFront();
						reportControl = head;
					}
					section.Controls.Add(reportControl); 
					if(section.GetType()==typeof(DataBand)) reportControl.MoveBackward();
					
				}
			}
		}

		/// <summary>
		/// Runs the whole conversion and writes the result to FileNameReportSharpShooter; the
		/// shared state is not cleared between calls.
		/// </summary>
		public void Import()
		{
			ReportDocument r = new ReportDocument();
			r.Load(FileNameCrystalReport);
			Document doc = new Document();
			doc.ScriptLanguage=ScriptLanguage.CSharp;
			doc.Name=CheckName("Document_"+r.Name);	
			doc.IsTemplate = true;
			doc.Description = r.SummaryInfo.ReportComments;
			doc.Title = r.SummaryInfo.ReportTitle;
			doc.SnapToGrid=true;
			// Ensures there is a page to hold the root data band.
			if(doc.Pages.Count == 0) doc.Pages.Add(new Page());
				Page page = doc.Pages[0];
			page.Name=CheckName("Page_"+r.Name);
			DataBand data = new DataBand();			
			data.Name=CheckName("DataBand");
			// The band is added to the page before ImportDataBand runs, so that page header and
			// footer sections can be attached to its parent.
			page.Controls.Add(data);
			data.Location=new Vector(0,177.16536f);
			data.Size=new Vector (page.Size.Width,page.Size.Height);

			for(int index=0;index<r.Database.Tables.Count;index++)
			{
				AddTableName(r.Database.Tables[index].Name);
			}
			for(int index=0;index<r.Database.Links.Count;index++)
			{
				AddLink(r.Database.Links[index].SourceTable.Name,r.Database.Links[index].DestinationTable.Name);
			}
			// Same data-source choice as ImportDataBand, which repeats it for the same report;
			// AddTableName and AddLink keep the lists free of repeats.
			if (r.Database.Links.Count > 0 && r.Database.Links != null)
			{
				data.DataSource = r.Database.Links[0].SourceTable.Name;
			}
			else if (r.Database.Tables.Count > 0)
			{
				data.DataSource = r.Database.Tables[0].Name;
			}
			ImportDataBand(data,r);
			// Serializes the finished document to the output path.
			XSerializationManager.Write(doc,FileNameReportSharpShooter);
		}
	}
}
