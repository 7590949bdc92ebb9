using System;
using System.Collections.Generic;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Data.Groupping;
using GarteTo.Reporting.Data.Olap;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Wizards;

namespace GarteTo.Reporting.Designer.Wizard
{
	/// <summary>
	/// Builds the data band the table wizard asked for. This builder lays the fields out as a
	/// list: a header with the titles, one detail row with the values side by side and a footer
	/// with the totals; <see cref="CardTableBuilder"/> puts every field on a row of its own.
	/// </summary>
	public class BaseTableBuilder
	{
		/// <summary>
		/// The height of a row, in internal units (a quarter of an inch).
		/// </summary>
		protected double _lineHeight = 75;

		/// <summary>
		/// The space above a section in the band.
		/// </summary>
		protected double _topIndent = 10;

		/// <summary>
		/// Creates the builder of the layout.
		/// </summary>
		public static BaseTableBuilder CreateTableBuilder(DataLayoutType layoutType)
		{
			if (layoutType == DataLayoutType.Card)
				return new CardTableBuilder();
			return new BaseTableBuilder();
		}

		/// <summary>
		/// Builds the data band of the wizard's data source, sorted as asked, with its sections.
		/// The callback may refuse each control before it is added; a refused band gives null.
		/// </summary>
		public DataBand BuildTable(TableWizardData wizardData, IReportDesignerService designer, ElementAddingCallBack callBack)
		{
			DataBand dataBand = new DataBand();
			dataBand.Name = CreateElementName(typeof(DataBand), wizardData.DataSource, null);
			dataBand.DataSource = wizardData.DataSource;
			dataBand.Size = new Vector(wizardData.PageWidth, 0);
			if (!CheckElementAdding(dataBand, callBack))
				return null;
			foreach (SortingInfo info in wizardData.SortingInfoList)
			{
				DataBandSort sort = new DataBandSort();
				sort.Expression = string.Format("GetData(\"{0}.{1}\")", wizardData.DataSource, info.DataMember);
				sort.Order = info.SortDirection == System.ComponentModel.ListSortDirection.Ascending ? Data.Groupping.SortOrder.Ascending : Data.Groupping.SortOrder.Descending;
				dataBand.Sort.Add(sort);
			}
			AddHeaderSection(dataBand, wizardData, callBack);
			AddDetailSection(dataBand, wizardData, callBack);
			AddFooterSection(dataBand, wizardData, callBack);
			dataBand.Size = new Vector(dataBand.Size.Width, dataBand.Size.Height + _topIndent);
			return dataBand;
		}

		/// <summary>
		/// Adds the controls held in the band, at any depth, to the list.
		/// </summary>
		public static void GetNestedControlsList(ContainerControl container, List<ReportControl> controls)
		{
			if (container == null)
				return;
			foreach (ReportControl control in container.Controls)
			{
				controls.Add(control);
				GetNestedControlsList(control as ContainerControl, controls);
			}
		}

		/// <summary>
		/// Adds a header with the field titles.
		/// </summary>
		protected virtual void AddHeaderSection(DataBand dataBand, TableWizardData wizardData, ElementAddingCallBack callBack)
		{
			Header header = new Header();
			header.Name = CreateElementName(typeof(Header), wizardData.DataSource, null);
			header.Size = new Vector(0, _lineHeight);
			if (!CheckElementAdding(header, callBack))
				return;
			Vector location = new Vector(wizardData.LeftIndent, 0);
			foreach (FieldLayoutInfo info in wizardData.DataLayoutInfo.FieldsLayout)
			{
				TextBox textbox = CreateTextbox(wizardData, ref location, info, info.Width, info.Title);
				textbox.Font = new FontDescriptor(textbox.Font) { Bold = FontStyleMode.On };
				if (CheckElementAdding(textbox, callBack))
					header.Controls.Add(textbox);
			}
			AddSection(dataBand, header);
		}

		/// <summary>
		/// Adds a detail row with the field values.
		/// </summary>
		protected virtual void AddDetailSection(DataBand dataBand, TableWizardData wizardData, ElementAddingCallBack callBack)
		{
			Detail detail = new Detail();
			detail.Name = CreateElementName(typeof(Detail), wizardData.DataSource, null);
			detail.Size = new Vector(0, _lineHeight);
			detail.CanGrow = true;
			detail.CanShrink = true;
			if (!CheckElementAdding(detail, callBack))
				return;
			Vector location = new Vector(wizardData.LeftIndent, 0);
			foreach (FieldLayoutInfo info in wizardData.DataLayoutInfo.FieldsLayout)
			{
				ReportDataBinding binding = new ReportDataBinding("Value",
					string.Format("GetData(\"{0}.{1}\")", wizardData.DataSource, info.DataMember));
				TextBox textbox = CreateTextbox(wizardData, ref location, info, binding);
				if (CheckElementAdding(textbox, callBack))
					detail.Controls.Add(textbox);
			}
			AddSection(dataBand, detail);
		}

		/// <summary>
		/// Adds a footer with a total under every field that has an aggregate.
		/// </summary>
		protected virtual void AddFooterSection(DataBand dataBand, TableWizardData wizardData, ElementAddingCallBack callBack)
		{
			Footer footer = new Footer();
			footer.Name = CreateElementName(typeof(Footer), wizardData.DataSource, null);
			footer.Size = new Vector(0, _lineHeight);
			Vector location = new Vector(wizardData.LeftIndent, 0);
			bool hasTotals = false;
			foreach (FieldLayoutInfo info in wizardData.DataLayoutInfo.FieldsLayout)
			{
				if (info.AggregateFunction == null)
				{
					location += new Vector(info.Width, 0);
					continue;
				}
				DataBandTotal total = new DataBandTotal();
				total.Name = string.Format("{0}Total", info.DataMember);
				total.AggregateFunction = info.AggregateFunction;
				total.Expression = info.AggregateFunction is AggregateFunctionFactory.Count ?
					"1" : string.Format("GetData(\"{0}.{1}\")", wizardData.DataSource, info.DataMember);
				dataBand.Totals.Add(total);
				TextBox textbox = CreateTextbox(wizardData, ref location, info,
					new ReportDataBinding("Value", string.Format("GetTotal(\"{0}\")", total.Name)));
				if (CheckElementAdding(textbox, callBack))
				{
					footer.Controls.Add(textbox);
					hasTotals = true;
				}
			}
			if (hasTotals && CheckElementAdding(footer, callBack))
				AddSection(dataBand, footer);
		}

		/// <summary>
		/// Puts the section under the band's other sections and makes the band higher by it.
		/// </summary>
		private void AddSection(DataBand dataBand, BandBase section)
		{
			section.Location = GetSectionInsertLocation(dataBand, section.GetType()) + new Vector(0, _topIndent);
			dataBand.Controls.Add(section);
			dataBand.Size = new Vector(dataBand.Size.Width, dataBand.Size.Height + section.Size.Height + _topIndent);
		}

		/// <summary>
		/// Gets a name for a control of the type made for the data member of the data source,
		/// from letters and digits only, such as "detailOrdersAmount".
		/// </summary>
		protected string CreateElementName(Type controlType, string dataSource, string dataMember)
		{
			return controlType.Name.Substring(0, 1).ToLower() + controlType.Name.Substring(1) +
				Identifier(dataSource) + Identifier(dataMember);
		}

		private static string Identifier(string text)
		{
			if (string.IsNullOrEmpty(text))
				return string.Empty;
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			bool upper = true;
			foreach (char c in text)
			{
				if (char.IsLetterOrDigit(c))
				{
					builder.Append(upper ? char.ToUpper(c) : c);
					upper = false;
				}
				else
				{
					upper = true;
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Asks the callback whether the control may be added; without a callback it may.
		/// </summary>
		protected bool CheckElementAdding(ReportControl control, ElementAddingCallBack callBack)
		{
			return callBack == null || callBack(control);
		}

		/// <summary>
		/// Creates a text box showing the text, as wide as given, at the location, and moves the
		/// location past it.
		/// </summary>
		protected TextBox CreateTextbox(TableWizardData wizardData, ref Vector location, FieldLayoutInfo info, double width, string text)
		{
			TextBox textbox = NewTextbox(wizardData, ref location, info, width);
			textbox.Text = text;
			return textbox;
		}

		/// <summary>
		/// Creates a text box showing the bound value, as wide as the field, at the location, and
		/// moves the location past it.
		/// </summary>
		protected TextBox CreateTextbox(TableWizardData wizardData, ref Vector location, FieldLayoutInfo info, ReportDataBinding binding)
		{
			TextBox textbox = NewTextbox(wizardData, ref location, info, info.Width);
			textbox.DataBindings.Add(binding);
			return textbox;
		}

		private TextBox NewTextbox(TableWizardData wizardData, ref Vector location, FieldLayoutInfo info, double width)
		{
			TextBox textbox = new TextBox();
			textbox.Name = CreateElementName(typeof(TextBox), wizardData.DataSource, info.DataMember);
			textbox.Location = location;
			textbox.Size = new Vector(width, _lineHeight);
			textbox.TextAlign = info.Alignment;
			textbox.Text = string.Empty;
			location += new Vector(width, 0);
			return textbox;
		}

		/// <summary>
		/// Gets the place under the lowest section of the band.
		/// </summary>
		protected Vector GetSectionInsertLocation(DataBand dataBand, Type sectionType)
		{
			double bottom = 0;
			foreach (ReportControl control in dataBand.Controls)
				bottom = Math.Max(bottom, control.Location.Y + control.Size.Height);
			return new Vector(0, bottom);
		}
	}
}
