/*
 * Turns an ActiveReports XML layout file into a report Document, then positions its bands. Import
 * reads the file with external resolution switched off. It passes the root element to
 * ControlImporter.Import together with a DocumentImporter that holds this Importer. LayoutPage
 * then works on the first page: it sorts the bands with GetSortedBands and stacks them top to
 * bottom. Data, side-by-side and container bands are laid out recursively by LayoutDataBand; other
 * bands only grow to fit their controls in LayoutBand.
 */
using System;
using System.Xml;
using System.IO;
using System.Collections;
using GarteTo.Reporting.Import.ActiveReports.DOMImporter;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports
{
	public class Importer
	{
		public GarteTo.Reporting.DOM.Document Import(string arFilename)
		{
			// The group stack is emptied first, so nothing from an earlier Import carries over
			// into this one.
			groupStack.Clear();

			using(System.IO.FileStream fs = new FileStream(arFilename,FileMode.Open,FileAccess.Read))
			{
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				XmlTextReader xmlReader = new XmlTextReader(fs);
				// With no resolver, DTDs and external entities named in the file are not fetched
				// while loading.
				xmlReader.XmlResolver = null;
				xmlDoc.Load(xmlReader);

				DocumentImporter importer = new DocumentImporter(this);			
				ControlImporter.Import(importer,xmlDoc.DocumentElement);
				Document doc = (Document)importer.GetControl();
				// Only the first page is laid out; a document with no pages makes this indexing
				// throw.
				Page p = doc.Pages[0];
				LayoutPage(p);

				if (p.Controls.Count > 0)
				{
					// This is the last control in the list, not necessarily the lowest one. If its
					// bottom is below the page height, the template grows to that bottom plus the
					// top and bottom margins.
					ReportControl ctrl=p.Controls[p.Controls.Count-1];
					double nBottom=ctrl.Bounds.Bottom;
					if (nBottom > p.Size.Height) p.TemplateSize = new Vector(p.TemplateSize.Width,nBottom+p.Margins.Top+p.Margins.Bottom);
				}
				return doc;
			}
		}

		/// <summary>
		/// For debugging purposes
		/// </summary>
		internal void WriteLog(string message)
		{		
		}

		internal Stack groupStack = new Stack();
		/// <summary>
		/// Позиционируем бандлы на странице в соответствии с тем, что в них лежит.
		/// </summary>
		private void LayoutPage(Page p)
		{	
			// Any exception during layout is swallowed, so Import still returns the document with
			// whatever bands were already placed.
			try
			{
				if (p != null)
				{
					double curBottom=p.Margins.Top ;

					BandBase[] bands=GetSortedBands(p);
					
					foreach( BandBase band in bands)
					{
						if ( band is DataBand || band is SideBySide || band is GarteTo.Reporting.DOM.BandContainer)
						{
							LayoutDataBand( (GarteTo.Reporting.DOM.RegularBandBase)band );
						}
						else
						{
							LayoutBand(band);
						}

						// Each band is placed half a grid step below the running bottom, and the
						// position is snapped to the document grid by Quant.
						Vector loc=new Vector(0,curBottom+p.Document.GridStep/2).Quant(p.Document.GridStep,p.Document.GridStep);
						
						band.Location=loc;
						
						
						// The next band starts at this band's bottom plus a gap of 45 and half a
						// grid step, snapped vertically.
						curBottom = band.Bounds.Bottom + new Vector(0,45+p.Document.GridStep/2).QuantY(p.Document.GridStep).Y;
					}
				}
			}
			catch{}			
		}


		/// <summary>
		/// Only grows the band so that its lowest control fits; it never shrinks it. An empty band
		/// keeps its height because maxBottom stays 0.
		/// </summary>
		private void LayoutBand(BandBase band)
		{
			double maxBottom = 0;								
			foreach(ReportControl ctrl in band.Controls)
			{
				double	bottom=ctrl.Bounds.Bottom;
				maxBottom = Math.Max(bottom,maxBottom);
			}

			if(maxBottom>band.Size.Height)
			{
				Vector v1=new Vector(band.Size.X,maxBottom);
				band.Size=v1;
			}

		}




		/// <summary>
		/// Stacks the child bands inside the band with the same gap rule as the page, starting one
		/// gap down. The band's height is then set to the final running bottom, so it can shrink as
		/// well as grow.
		/// </summary>
		private void LayoutDataBand( RegularBandBase band )
		{
			 
			double curBottom = 45+band.Document.GridStep/2;

			BandBase[] bands = GetSortedBands(band);
					
			foreach( BandBase b in bands)
			{
				if ( b is DataBand || b is SideBySide || b is GarteTo.Reporting.DOM.BandContainer)
				{
					LayoutDataBand( (GarteTo.Reporting.DOM.RegularBandBase)b );
				}
				else
				{
					LayoutBand(b);
				}

				Vector loc=new Vector(0,curBottom).Quant(band.Document.GridStep,band.Document.GridStep);			
				b.Location=loc;							
				curBottom = b.Bounds.Bottom + new Vector(0,45+band.Document.GridStep/2).QuantY(band.Document.GridStep).Y;
			}

			Vector v = new Vector(band.Size.X,curBottom);			
			band.Size = v;
						
		}


		
		/// <summary>
		/// Отсортировывает бандлы на странице вверх-вниз
		/// </summary>
		private BandBase[] GetSortedBands( IContainerControl cont )
		{
			ArrayList list = new ArrayList();
			foreach(ReportControl ctrl in cont.Controls)
			{
				if (ctrl is BandBase) list.Add(ctrl);
			}

			BandBase[] array = (BandBase[])list.ToArray(typeof(BandBase));

			for (int i = 0; i < array.Length; i++)
			{
				for (int j = i + 1; j < array.Length; j++)
				{
					if(array[i].SortPriority > array[j].SortPriority || ( array[i].SortPriority == array[j].SortPriority && array[i].Location.Y > array[j].Location.Y))
					{
						BandBase bt = array[i];
						array[i] = array[j];
						array[j] = bt;
					}
				}
			}
			return array;			
		}
	}
}
