using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.ReportingServices.OnDemandReportRendering;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel;
using GarteTo.ReportingServices.XamlRendering.ThumbnailModel.Text;
using GarteTo.ReportingServices.XamlRendering.Utilities;

namespace GarteTo.ReportingServices.XamlRendering.ModelWriting
{
	/// <summary>
	/// Builds the page models that the thumbnails are drawn from, beside the XAML of the pages. Positions
	/// are pixels on the page model.
	/// </summary>
	public class ModelWriter
	{
		private readonly ITextBoxMesureTool _textBoxMesureTool;
		private readonly ImageMesureTool _imageMesureTool;
		private bool _isMock;

		public ModelWriter(ITextBoxMesureTool textBoxMesureTool, ImageMesureTool imageMesureTool)
		{
			_textBoxMesureTool = textBoxMesureTool;
			_imageMesureTool = imageMesureTool;
			Pages = new List<PageModel>();
		}

		public List<PageModel> Pages { get; private set; }

		/// <summary>
		/// While the renderer only counts the pages, nothing is recorded.
		/// </summary>
		public void EnterMockMode()
		{
			_isMock = true;
		}

		public void LeaveMockMode()
		{
			_isMock = false;
		}

		public void Reset()
		{
			Pages.Clear();
		}

		public void NewPage(ReportSize width, ReportSize height, string backgroundColor)
		{
			if (!_isMock)
			{
				Pages.Add(new PageModel(XamlWriter.ToPixels(width), XamlWriter.ToPixels(height), backgroundColor));
			}
		}

		private void Add(ReportPageItem item)
		{
			if (!_isMock)
			{
				Pages[Pages.Count - 1].Items.Add(item);
			}
		}

		public void AddBackgroundImage(double x, double y, double width, double height, string resourceId, BackgroundRepeatTypes repeatType)
		{
			Add(new BackgroundImageReportPageItem(x, y, width, height, resourceId, repeatType));
		}

		/// <summary>
		/// An image item: fitted, fitted keeping its proportions, or at its own size clipped by the item.
		/// </summary>
		public void AddImage(double x, double y, double width, double height, string resourceId, Sizings sizing)
		{
			if (_isMock)
			{
				return;
			}
			if (sizing == Sizings.Fit)
			{
				AddBackgroundImage(x, y, width, height, resourceId, BackgroundRepeatTypes.Fit);
				return;
			}
			SizeF size = _imageMesureTool.Mesure(resourceId);
			if (size.IsEmpty)
			{
				return;
			}
			if (sizing == Sizings.FitProportional)
			{
				double scale = Math.Min(width / size.Width, height / size.Height);
				AddBackgroundImage(x + (width - size.Width * scale) / 2, y + (height - size.Height * scale) / 2, size.Width * scale, size.Height * scale, resourceId, BackgroundRepeatTypes.Fit);
				return;
			}
			AddBackgroundImage(x, y, Math.Min(width, size.Width), Math.Min(height, size.Height), resourceId, BackgroundRepeatTypes.Clip);
		}

		/// <summary>
		/// A text box; one that grows takes the height its text needs when that is more than its own.
		/// </summary>
		public void AddTextBox(double x, double y, double width, double height, List<ThumbnailModel.Text.Paragraph> paragraphs, TextVerticalAlignment verticalAlignment, bool canGrow)
		{
			if (_isMock)
			{
				return;
			}
			TextBoxReportPageItem item = new TextBoxReportPageItem(x, y, width, height, paragraphs, verticalAlignment);
			if (canGrow)
			{
				item.Height = Math.Max(height, _textBoxMesureTool.Mesure(item));
			}
			Add(item);
		}
	}
}
