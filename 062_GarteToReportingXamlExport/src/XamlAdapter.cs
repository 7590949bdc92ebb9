/*
 * Base class for per-control XAML adapters. ExportReportControl calls the subclass's
 * ExportControl, then appends a tail rectangle to the same page, and returns the element
 * ExportControl produced. AttachExportFilter must run before export, since subclasses and the tail
 * step read ExportFilter.
 */
using System;
using System.Drawing;
using System.Xml;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Xaml.Export
{
	public abstract class XamlAdapter
	{
		protected const double Accuracy = 0.01;
		private XamlExportFilter exportFilter;

		/// <summary>
		/// Создает элемент документа Xaml соответствующий элементу отчета.
		/// </summary>
		/// <param name="pageTag">Родительский элемент документа Xaml.</param>
		/// <param name="reportControl">Элемент отчета.</param>
		/// <param name="context">Контекст в котором происходит экспорт.</param>
		/// <returns>Созданный элемент документа Xml.</returns>
		protected abstract XmlElement ExportControl(XmlElement pageTag, ReportControl reportControl,
											IXamlContext context);

		/// <summary>
		/// This stores the filter that ExportFilter later returns. Until it is called, ExportFilter
		/// is null.
		/// </summary>
		internal void AttachExportFilter(XamlExportFilter exportFilter)
		{
			this.exportFilter = exportFilter;
		}

		/// <summary>
		/// Фильтр экспорта.
		/// </summary>
		public XamlExportFilter ExportFilter
		{
			get { return exportFilter; }
		}

		public XmlElement ExportReportControl(XmlElement pageTag, ReportControl reportControl,
											IXamlContext context)
		{
			XmlElement rectTag = ExportControl(pageTag, reportControl, context);

			// The tail element is appended after the control's own elements, so it comes later in
			// the canvas and renders on top of them.
			ExportTailElements(pageTag, reportControl, context);
			return rectTag;
		}

		protected virtual void ExportTailElements(XmlElement pageTag, ReportControl reportControl,
			IXamlContext context)
		{
			// A Rectangle is appended for every export type, but only Wpf gives it geometry and
			// metadata; other types leave it bare.
			XmlElement rect = XamlBuilder.CreateChildElement(pageTag, "Rectangle");

			if (context.ExportType == ExportType.Wpf)
			{
				double width = Unit.Convert(reportControl.Size.Width, Unit.InternalUnit, Unit.Pixel);
				double height = Unit.Convert(reportControl.Size.Height, Unit.InternalUnit, Unit.Pixel);
				rect.SetAttribute("Canvas.Top", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Location.Y));
				rect.SetAttribute("Canvas.Left", XamlBuilder.ConvertInternalUnitToPixel(reportControl.Location.X));
				rect.SetAttribute("Width", XamlBuilder.ToFormattedString(width));
				rect.SetAttribute("Height", XamlBuilder.ToFormattedString(height));
				// Transparent fill, unlike no fill, lets WPF hit-test the overlay, which carries
				// the control's name and marker as metadata.
				rect.SetAttribute("Fill", "Transparent");

				string name = reportControl.UniqueName;

				// Each metadata attribute is written only when its value is non-empty.
				if (!string.IsNullOrEmpty(name))
				{
					rect.SetAttribute("ReportMetaData.ElementName", 
                        XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType), name);
				}

				if (!string.IsNullOrEmpty(reportControl.Marker))
				{
					rect.SetAttribute("ReportMetaData.Marker", 
                        XamlBuilder.GetExtendersNamespace(ExportFilter.ExportType), reportControl.Marker);
				}
			}
		}
	}
}
