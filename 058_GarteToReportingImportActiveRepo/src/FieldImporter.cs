/*
 * Imports a text field. The attribute handlers registered in Prepare store the data field, output
 * format and summary settings in fields, and Process reads them once base.Process has run. A plain
 * field becomes a Value binding to its field. A summary field also adds an Aggregate to the band
 * named "dataBand1" and binds Value to a call of the chosen function on that band. Group summaries
 * take their group expression from the GroupHeader named by SummaryGroup.
 */
using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Text;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class FieldImporter : LabelImporter
	{
		private TextBox textBox;

		private string summaryGroup;
		private bool summaryRunning;
		private string summaryType;
		private string fieldName;
		/// <summary>
		/// This is the default when no SummaryFunc attribute is seen; an unrecognized code sets it
		/// to null, which sends Process to a plain binding instead.
		/// </summary>
		private string functionName = "Sum";

		public FieldImporter(ContainerControl container, Importer importer) : base(container, importer) {}

		public override void Prepare()
		{
			base.Prepare ();
			textBox = GetControl () as TextBox;
			
			attributeHandlers.Add ("OutputFormat", new AttributeHandler (OutputFormatHandler));
			attributeHandlers.Add ("DataField", new AttributeHandler (DataFieldHandler));
			attributeHandlers.Add ("Text", new AttributeHandler (StringPropertySetter));
			attributeHandlers.Add ("CanGrow", new AttributeHandler (BooleanPropertySetter));
			attributeHandlers.Add ("CanShrink", new AttributeHandler (BooleanPropertySetter));
			attributeHandlers.Add ("SummaryType", new AttributeHandler (SummaryTypeHandler));
			attributeHandlers.Add ("SummaryGroup", new AttributeHandler (SummaryGroupHandler));
			attributeHandlers.Add ("SummaryFunc", new AttributeHandler (SummaryFuncHandler));
			attributeHandlers.Add ("SummaryRunning", new AttributeHandler (SummaryRunningHandler));
			
			// ignore multiline
			attributeHandlers.Add ("Multiline", new AttributeHandler (IgnoreField));
		}

		public override void Process(XmlElement element)
		{
			base.Process (element);
			// With no DataField nothing is bound, even if summary attributes were given.
			if (fieldName != null) 
			{
				if (summaryType != null && summaryGroup != null && functionName != null) 
				{
					// If no control named "dataBand1" exists, a summary field gets no aggregate
					// and no binding at all.
					DataBand dataBand = textBox.Document.ControlByName ("dataBand1") as DataBand;
					GroupHeader groupHeader = textBox.Document.ControlByName (summaryGroup) as GroupHeader;
					if (dataBand != null) 
					{
						string param = null;
						Aggregate aggregate = new Aggregate();
						
						AggregateGroup aggregateGroup;
						// Type "3" groups by the header's Group expression; a type other than "1",
						// "2" or "3" leaves param null and adds no group.
						if (summaryType == "3") 
						{ 
							// group
							aggregateGroup = new AggregateGroup();
							if (groupHeader != null && groupHeader.DataBindings.FindBinding ("Group") != null)
							{
								aggregateGroup.Expression = groupHeader.DataBindings ["Group"].Expression;
							}
							aggregate.Groups.Add (aggregateGroup);
							// If the header had no Group binding, param is whatever Expression
							// holds by default, and a null param leads to the one-argument call
							// below.
							param = aggregateGroup.Expression;
						} 
						else if (summaryType == "1") 
						{ 
							// whole report summary
							param = null;
						} 
						else if (summaryType == "2") 
						{ 
							// page summary
							aggregateGroup = new AggregateGroup();
							if (groupHeader != null && groupHeader.DataBindings.FindBinding ("Group") != null)
							{
								aggregateGroup.Expression = "PageNumber";
							}
							aggregate.Groups.Add (aggregateGroup);
							param = "PageNumber";
						}

						// Example: DataField "Amount" gives dataBand1["Amount"]; the aggregate is
						// named after the text box so the binding below can refer to it.
						aggregate.Expression = "dataBand1[\"" + fieldName + "\"]";
						aggregate.Name = textBox.Name;
						aggregate.Running = summaryRunning;

						dataBand.Aggregates.Add (aggregate);
						
						if (param != null) 
						{ 
							// Example: function Sum, text box "Field1" and param "PageNumber" give
							// dataBand1.Sum("Field1", PageNumber).
							textBox.DataBindings.Add (new ReportDataBinding ("Value", "dataBand1." + functionName + "(\"" + textBox.Name + "\", " + param + ")"));
						} 
						else 
						{
							textBox.DataBindings.Add (new ReportDataBinding ("Value", "dataBand1." + functionName + "(\"" + textBox.Name + "\")"));
						}
					}
				} 
				else {
					textBox.DataBindings.Add (CreateDataBinding ("Value", fieldName));
				}
			}
		}

		private void SummaryRunningHandler(string name, string value, ReportComponent component)
		{
			// Only "1" turns running totals on; any other value turns them off.
			summaryRunning = value == "1";
		}

		private void SummaryFuncHandler(string name, string value, ReportComponent component)
		{
			switch (value) 
			{
				case "0": 
					functionName = "Sum";
					break;
				case "1": 
					functionName = "Avg";
					break;
				case "3": 
					functionName = "Min";
					break;
				case "4": 
					functionName = "Max";
					break;
				case "2": 
					functionName = "Count";
					break;
				default: 
					functionName = null;
					break;
			}
		}

		private void DataFieldHandler(string name, string value, ReportComponent component)
		{
			fieldName = value;
		}

		private void SummaryTypeHandler(string name, string value, ReportComponent component)
		{
			summaryType = value;
		}

		private void SummaryGroupHandler(string name, string value, ReportComponent component)
		{
			summaryGroup = value;
		}

		private void OutputFormatHandler(string name, string value, ReportComponent component)
		{
			// Each OutputFormat replaces the text box's format with a new custom one whose mask is
			// the raw attribute value.
			textBox.TextFormat = new TextFormat();
			textBox.TextFormat.FormatStyle = TextFormatStyle.Custom;
			textBox.TextFormat.FormatMask = value;
		}
	}
}
