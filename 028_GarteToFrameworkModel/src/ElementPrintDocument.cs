/*
 * Prints one element as a print document, tiled across as many sheets as it needs. OnBeginPrint
 * calls Reset, which fixes the zero-based range of tiles from the printer's page range. Each
 * OnPrintPage then maps the current tile number to a row and column, paints the part of the
 * element under that tile and advances the counter. When both HorizontalPagesCount and
 * VerticalPagesCount are non-zero, the element is fitted to that grid of tiles; otherwise it is
 * drawn at Scale and the grid grows to cover it. PagePrintedArea, in document units, is the
 * printable rectangle on each sheet.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.ComponentModel;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model
{
  [ToolboxItem(false), 
  ExcludeDocumentationAttribute]
  public class ElementPrintDocument : PrintDocument
  {
    private IElement element = null ;
    [Browsable(false)]
    public IElement Element
    {
      get { return element; }
      set { element = value; }
    }

    double scale;
    public double Scale
    {
      get { return scale; }
      set { scale = value; }
    }

    int verticalPagesCount = 0;
    public int VerticalPagesCount
    {
      get { return verticalPagesCount; }
      set { verticalPagesCount = value; }
    }

    int horizontalPagesCount = 0;
    public int HorizontalPagesCount
    {
      get { return horizontalPagesCount; }
      set { horizontalPagesCount = value; }
    }

    int printedPageNumber;
    public int PrintedPageNumber 
    {
      get { return printedPageNumber ; }
    }
    
    int lastPageNumber;
    public int LastPageNumber
    {
      get { return lastPageNumber; }
    }

    private PageOrientation pageOrientation = PageOrientation.Portrait;
    public PageOrientation PageOrientation
    {
      get { return pageOrientation; }
      set { pageOrientation = value; }
    }

    /// <summary>
    /// Rounds up to a whole tile count: 2.3 rounds to 2, which is below the value, so 3 is
    /// returned; 2.7 rounds to 3 and stays; 2.0 stays 2. Math.Round rounds halves to even, so 2.5
    /// first gives 2 and then 3.
    /// </summary>
    private int RoundUp(double value)
    {
      if (Math.Round(value) < value)
        return (int)Math.Round(value) + 1;

      return (int)Math.Round(value);
    }

    /// <summary>
    /// Total number of tiles. In grid mode it is columns times rows. Otherwise the scaled bounds
    /// are divided by the printed area: a scaled 500 by 300 over a 200 by 200 area gives
    /// RoundUp(2.5) = 3 columns and RoundUp(1.5) = 2 rows, so 6 tiles.
    /// </summary>
    private int PageCount
    {
      get
      {
        if(VerticalPagesCount != 0 && HorizontalPagesCount != 0)
          return VerticalPagesCount * HorizontalPagesCount;

        VectorRectangle boundsBox = Element.GetBoundedBox();
        boundsBox = new VectorRectangle(boundsBox.Location * Scale, boundsBox.Size * Scale);
        return
          RoundUp(boundsBox.Size.Width/PagePrintedArea.Size.Width) * 
          RoundUp(boundsBox.Size.Height/PagePrintedArea.Size.Height);
      }
    }

    VectorRectangle pagePrintedArea = VectorRectangle.Empty;
    public VectorRectangle PagePrintedArea 
    {
      get { return pagePrintedArea; }
      set { pagePrintedArea = value; }
    }

    protected override void OnBeginPrint(PrintEventArgs e)
    {
      Reset();
      base.OnBeginPrint (e);
    }

    public void Reset()
    {
      // Element is required here because PageCount reads its bounds.
      if (Element == null)
        throw ModelExceptionBuilder.ElementIsEmpty();

      // StandardPrintController prints without the default status dialog.
      PrintController = new StandardPrintController();

     switch(PrinterSettings.PrintRange)
      {

      default:
      case PrintRange.AllPages:
        printedPageNumber = 0;
        lastPageNumber = PageCount - 1;
        break;

      // FromPage and ToPage are one-based; they become zero-based tile numbers, capped at the last
      // tile. With 6 tiles, pages 2 to 10 give tiles 1 to 5.
      case PrintRange.SomePages:
        printedPageNumber = Math.Min(PageCount - 1, PrinterSettings.FromPage - 1);
        lastPageNumber = Math.Min(PageCount - 1, PrinterSettings.ToPage - 1);
        break;
      }  
    }

    public void GoNextPage()
    {
      printedPageNumber++;
    }

    public bool HasMorePages()
    {
      return printedPageNumber < lastPageNumber;
    }

    protected override void OnPrintPage(PrintPageEventArgs e)
    {
      VectorRectangle boundsBox = element.GetBoundedBox();
      int x, y;
      double scale;
      
      // In grid mode the scale is the smaller of the two that fit the bounds into the columns and
      // rows of printed areas. A 100 by 100 area with 2 columns, 3 rows and 400 by 300 bounds
      // gives min(0.5, 1) = 0.5. Tiles run row by row, so tile 3 is row 1, column 1.
      if(VerticalPagesCount != 0 && HorizontalPagesCount != 0)
      {
        Vector pagePrintedAreaSize = PagePrintedArea.Size;
        scale = Math.Min((pagePrintedAreaSize.Width * HorizontalPagesCount) / boundsBox.Width,    (PagePrintedArea.Size.Height * VerticalPagesCount)  / boundsBox.Height);
        y     = PrintedPageNumber / HorizontalPagesCount;
        x     = PrintedPageNumber % HorizontalPagesCount;
      }
      else
      {
        // Columns per row are worked out from the scaled width just as PageCount does, so tile
        // numbers match its count.
        scale = Scale;
        y = PrintedPageNumber / RoundUp(boundsBox.Size.Width * scale / PagePrintedArea.Size.Width);
        x = PrintedPageNumber % RoundUp(boundsBox.Size.Width * scale / PagePrintedArea.Size.Width);
      }
      
      // The element-space rectangle this tile shows: one printed area divided by the scale, offset
      // from the bounds origin by the tile's column and row.
      VectorRectangle pageArea = new VectorRectangle(x * PagePrintedArea.Width / scale + boundsBox.X,
                                y * PagePrintedArea.Height / scale + boundsBox.Y,
                                PagePrintedArea.Width / scale, PagePrintedArea.Height / scale);
      
      // Each sheet is drawn in document units, clipped to the printed area, with the origin moved
      // to the area's top-left corner.
      e.Graphics.PageUnit = GraphicsUnit.Document;
      e.Graphics.Clip = new Region((RectangleF)PagePrintedArea);
      e.Graphics.TranslateTransform((float)PagePrintedArea.X, (float)PagePrintedArea.Y);

      //painting part
      PaintArguments args = new PaintArguments(new GDIPlusStream(e.Graphics), pageArea);
      
      // Matrix operations prepend by default, so points are first shifted by minus the tile origin
      // and then scaled. This puts the tile's corner at the printed area's origin.
      Matrix scaleMatrix = new Matrix();
      try
      {
        scaleMatrix.Scale((float)scale, (float)scale);
        scaleMatrix.Translate((float)-pageArea.X, (float)-pageArea.Y);
        args.Stream.Transform(scaleMatrix);

        Element.Paint(args);
      }
      finally
      {
        if(scaleMatrix != null)
          scaleMatrix.Dispose();
      }
      
      //print engine settings
      e.HasMorePages = HasMorePages();
      // The counter moves only after HasMorePages has been read, so the sheet for the tile equal
      // to lastPageNumber reports that it is the last.
      GoNextPage();
      base.OnPrintPage (e);
    }

    /// <summary>
    /// Gives every sheet the same orientation, taken from PageOrientation.
    /// </summary>
    protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
    {
      e.PageSettings.Landscape = this.PageOrientation == PageOrientation.Landscape;
      base.OnQueryPageSettings(e);
    }
  }
}
