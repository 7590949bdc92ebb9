/*
 * Lays out one report page as an RTF table. The constructor rounds the page size and traces the
 * page's controls with TableTracer into row and column boundaries, calling back the filter for
 * each control when a callback is given. RtfWrite later emits the paper size, the margins and one
 * table row per traced band.
 */
using System;
using System.IO;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.Export;
using GarteTo.Reporting.Export.Rtf.Adapters;
using GarteTo.Reporting.Export.Tracing;
using System.Text;

namespace GarteTo.Reporting.Export.Rtf
{
	internal class RtfPage
	{

		public RtfPage(RtfFile file, Page page, TableTracer.RenderControlCallback callback, float accuracy)
		{
			this.file = file;
			size = new Vector(RtfFile.Round(page.Size.X), RtfFile.Round(page.Size.Y));
			margins = new Margins();
			this.callback = callback;

			tracer.Accuracy = accuracy;
			tracer.ClearTable();
			// Adds a row boundary at the bottom of the content area, unless one already lies
			// within Accuracy of it, so the last band ends there.
			if (! tracer.Y.Contains(page.Size.Height - page.Margins.Bottom, tracer.Accuracy))
				tracer.Y.Add(page.Size.Height - page.Margins.Bottom);
            if (callback != null)
                tracer.Trace(page, callback);
            else
                tracer.Trace(page);
		}

		Vector size;
		Margins margins;
		RtfFile file;
		TableTracer.RenderControlCallback callback;
		TableTracer tracer = new TableTracer();
        
		/// <summary>
		/// Cell definitions go straight to writer, while cell contents collect in a builder that is
		/// returned. RTF needs all \cellx definitions of a row before the row's contents. A cell
		/// that ends no more than Round(Accuracy) past the last written edge is skipped, and its
		/// width joins the next cell: Accuracy 10 gives a threshold of 50.
		/// </summary>
		private string WriteCells(StreamWriter writer, int row)
		{
			var content = new StringBuilder();

			int x0 = 0;
			int count = tracer.CountXCells(row);
			for (int i = 0; i < count; i++)
			{
				Cell cell = tracer.GetCell(i, row);
				Vector span = tracer.GetCellSpan(i, row);
				int x = (int) (RtfFile.Round(cell.Bounds.Right) - margins.Left);
				if (x - x0 > RtfFile.Round(tracer.Accuracy))
				{
					content.Append("{");
					if (cell.Control != null)
					{
						RtfAdapter adapter = null;
						adapter = file.Filter.FindAdapter(cell.Control.GetType());
						if (adapter != null)
						{
							// A control that covers several cells writes its text only in the
							// first one. Later cells stay empty but still receive the control's
							// cell formatting.
							if (! cell.Rendered)
							{
								content.Append(adapter.CreateRtfString(cell.Control, file));
							}
							adapter.RtfWriteControl(writer, cell.Control, file);
						}
						cell.Rendered = true;
                        // If the row starts more than Accuracy below the control's top, this cell
                        // continues a vertical merge; otherwise a control spanning more than one
                        // row opens one.
                        if ((tracer.Y[row] - tracer.Accuracy) > cell.Bounds.Top)
                        {
                            writer.Write(@"\clvmrg");
                        }
                        else
                        if (span.Height > 1)
                        {
                            writer.Write(@"\clvmgf");
                        }
					}
					x0 = x;
					writer.Write(@"\cellx");
					writer.Write(x.ToString());
					content.Append(@"\cell }");
				}
			}    
			return content.ToString();
		}

		private void WriteRows(StreamWriter writer)
		{
			for (int i = 0; i < tracer.Y.Count - 1; i++)
			{
				var content = new StringBuilder();
				// Each band between consecutive boundaries becomes a row. The first band loses the
				// top margin, and bands no taller than Accuracy are dropped. A negative \trrh
				// value fixes the row at exactly that height.
				int height = (int) RtfFile.Round(tracer.Y[i + 1] - tracer.Y[i]);
				if (i == 0) height -= (int) margins.Top;
				if (height > tracer.Accuracy)
				{
					writer.Write(@"\trowd\trrh-");
					writer.Write(height.ToString());
					content.Append(@"\intbl");
					content.Append(WriteCells(writer, i));
                    writer.Write(content.ToString() + @"\row");
                }
			}
		}

		public void RtfWrite(StreamWriter writer)
		{
			writer.Write(@"\paperw" + ((int) size.Width).ToString());
			writer.Write(@"\paperh" + ((int) size.Height).ToString());
			writer.Write(@"\margl" + ((int) margins.Left).ToString());
			writer.Write(@"\margr" + ((int) margins.Right).ToString());
			writer.Write(@"\margt" + ((int) margins.Top).ToString());
			// The bottom margin is written as a fifth of its value, so 500 becomes 100.
			writer.Write(@"\margb" + ((int) margins.Bottom / 5).ToString());
			WriteRows(writer);
		}
	}
}
