/*
 * Prints every page of a document, one sheet per page. OnBeginPrint calls Reset to fix the
 * zero-based page range. Before each sheet, OnQueryPageSettings reads the current page's
 * orientation; OnPrintPage then paints that page and advances the counter, so both handlers see
 * the same page. Pages are painted in document units, with no scaling and an empty rectangle.
 */
using System;
using System.Drawing.Printing;
using System.ComponentModel;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model
{
  [ToolboxItem(false), 
  ExcludeDocumentationAttribute]
  public class PagesPrintDocument : PrintDocument
  {
    private IDocument document = null ;
    [Browsable(false)]
    public IDocument Document
    {
      get { return document; }
      set { document = value; }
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

    public IPage PrintedPage 
    {
      // Reads the page at the current counter. Pages is an untyped list, so an entry that is not a
      // page gives null.
      get { return Document.Pages[PrintedPageNumber] as IPage; }
    }
    
    protected override void OnBeginPrint(PrintEventArgs e)
    {
      Reset();
      base.OnBeginPrint (e);
    }

    public void Reset()
    {
      if(Document == null || Document.Pages.Count == 0)
        throw ModelExceptionBuilder.DocumentIsEmpty();

      PrintController = new StandardPrintController();

      switch(PrinterSettings.PrintRange)
      {

      default:
      case PrintRange.AllPages:
        printedPageNumber = 0;
        lastPageNumber = Document.Pages.Count - 1;
        break;

      // One-based printer pages become zero-based indexes, capped at the last page. With 4 pages,
      // pages 2 to 9 print indexes 1 to 3.
      case PrintRange.SomePages:
        printedPageNumber = Math.Min(Document.Pages.Count - 1, PrinterSettings.FromPage - 1);
        lastPageNumber = Math.Min(Document.Pages.Count - 1, PrinterSettings.ToPage - 1);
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
      IPage page = PrintedPage;
      
      e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Document;
      page.Paint(new PaintArguments(new GDIPlusStream(e.Graphics), VectorRectangle.Empty));
      
      //print engine settings
      e.HasMorePages = HasMorePages();
      // Because the counter advances only after HasMorePages has been read, the page at
      // lastPageNumber is the final sheet.
      GoNextPage();
      base.OnPrintPage (e);
    }

    protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
    {
      e.PageSettings.Landscape = PrintedPage.Orientation == PageOrientation.Landscape;
      base.OnQueryPageSettings(e);
    }

  }
}
