/*
 * Prints the current document through the WinRT print system. Print loads every page of the
 * manager's document, then builds one canvas per page by parsing the page XAML again and copying
 * its image sources, and measures each copy. These pages are kept in static lists and reused while
 * later calls pass a document with the same id. Register hooks the PrintManager and PrintDocument
 * events once. The pagination, preview and add-pages handlers then scale and serve those cached
 * pages, so Print must run before a print task is requested. Progress and completion are re-raised
 * as static events with a null sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Windows.Graphics.Printing;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using GarteTo.WinRT.Viewer.Controls;
using GarteTo.WinRT.Viewer.Extenders;
using GarteTo.WinRT.Viewer.Localization;
using GarteTo.WinRT.Viewer.Managing;
using GarteTo.WinRT.Viewer.Utils;
using Windows.UI;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Printing;
using Windows.Foundation;
using Windows.Foundation.Metadata;
using Windows.UI.Xaml.Navigation;
using GarteTo.WinRT.Viewer.Model;
using System.Threading.Tasks;

namespace GarteTo.WinRT.Viewer.Printing
{
  public static class PrintHelper
  {
    private static DocumentManagerBase _documentManager = null;
    private static PrintDocument _printDocument = null;
    private static IPrintDocumentSource _printDocumentSource = null;
    private static List<UIElement> _printPreviewPages = null;
    private static Dictionary<int, Size> _pageSizes = null;
    /// <summary>
    /// Opening tag that declares the XAML and extenders namespaces, so a page's XAML fragment can
    /// be parsed once it is wrapped with _closeGrid.
    /// </summary>
    private static string _headerGrid = "<Grid xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'  xmlns:local='using:GarteTo.WinRT.Viewer.Extenders' xmlns:extenders='using:GarteTo.WinRT.Viewer.Extenders'>";
    private static string _closeGrid = "</Grid>";
    /// <summary>
    /// True means the cached preview pages no longer match DocumentManager and must be rebuilt.
    /// </summary>
    private static bool _documentMangerUpdated = true;
    private static bool _registred = false;

    public static event EventHandler<PrintStatusEventArgs> PrintProgressChanged;
    public static event EventHandler<PrintTaskCompletedEventArgs> PrintTaskCompleted;

    /// <summary>
    /// True once the current document's pages are loaded, so the next Print skips loading and
    /// rebuilding.
    /// </summary>
    public static bool IsDocumentCashed
    {
      get { return !_documentMangerUpdated; }
    }

    private static DocumentManagerBase DocumentManager
    {
      get { return _documentManager; }
      set
      {
        // When the document id matches, the old manager is kept and the flag is left alone. For
        // example, a second manager for the same document reuses the cached pages.
        if (_documentManager == null || _documentManager.Document.Id != value.Document.Id)
        {
          _documentManager = value;
          _documentMangerUpdated = true;
        }
      }
    }

    public static async Task Print(DocumentManagerBase manager)
    {
      // Any exception from loading, preparing or showing the UI is caught and dropped, so callers
      // never see a failure.
      try
      {
        var dispatcher = Window.Current.Dispatcher;
        DocumentManager = manager;

        if (_documentMangerUpdated)
        {
          // Pages must be loaded first, because CopyPageContent throws InvalidOperationException
          // for a page that is not loaded.
          await _documentManager.LoadAllPages(e => OnProgressChanged(e));
          _documentMangerUpdated = false;
          await PrepareDocumentForPrinting();
        }

        if (!_registred)
          Register();

        await PrintManager.ShowPrintUIAsync();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Creates a new PrintDocument and keeps its DocumentSource, which PrintTaskRequested hands to
    /// the print system.
    /// </summary>
    private static void Register()
    {
      if (!_registred)
      {
        var printman = PrintManager.GetForCurrentView();

        printman.PrintTaskRequested += PrintTaskRequested;
        _printDocument = new PrintDocument();
        _printDocumentSource = _printDocument.DocumentSource;
        _printDocument.Paginate += CreatePrintPreviewPages;
        _printDocument.GetPreviewPage += GetPrintPreviewPage;
        _printDocument.AddPages += AddPrintPages;
        _registred = true;
      }
    }

    /// <summary>
    /// Detaches every handler and clears the flag, so a later Register creates a fresh
    /// PrintDocument.
    /// </summary>
    private static void Unregister()
    {
      if (_registred)
      {
        var printman = PrintManager.GetForCurrentView();
        printman.PrintTaskRequested -= PrintTaskRequested;
        _printDocument.Paginate -= CreatePrintPreviewPages;
        _printDocument.GetPreviewPage -= GetPrintPreviewPage;
        _printDocument.AddPages -= AddPrintPages;
        _registred = false;
      }
    }

    private static async Task PrepareDocumentForPrinting()
    {
      int pageCount = DocumentManager.Document.Pages.Count;

      // The lists are created on first use and cleared on each rebuild, so their indexes always
      // match page indexes.
      if (_printPreviewPages == null)
      {
        _printPreviewPages = new List<UIElement>();
        _pageSizes = new Dictionary<int, Size>();
      }
      else
      {
        _printPreviewPages.Clear();
        _pageSizes.Clear();
      }

      for (int i = 0; i < DocumentManager.Document.Pages.Count; i++)
      {
        var dispatcher = global::Windows.UI.Core.CoreWindow.GetForCurrentThread().Dispatcher;
        // Each page is built on the dispatcher at low priority. The call is awaited before the
        // loop advances, so the lambda sees the current i.
        await dispatcher.RunAsync(global::Windows.UI.Core.CoreDispatcherPriority.Low,
                                  () => AddPrintPreviewPage(i));
        PrintStatusEventArgs e = new PrintStatusEventArgs();
        e.PrintStatus = PrintStatus.Previewing;
        // Maps this stage to 50–100%. For example, with 4 pages and i = 2 the progress is
        // 2/8*100+50 = 75.
        e.Progress = ((double)i / (double)(pageCount * 2)) * 100 + 50;
        OnProgressChanged(e);
      }
    }

    private static void printTask_Completed(PrintTask sender, PrintTaskCompletedEventArgs args)
    {
      PrintTaskCompletion c = args.Completion;
      // Only a Submitted completion shows the notification, but every completion is forwarded to
      // PrintTaskCompleted.
      if (c == PrintTaskCompletion.Submitted)
      {
        NotificationUtils.Notify(LocalizationManager.GetLocalizedString("Print.PrintCompletedNotification",
                                                                        "Print completed."), 5);
      }
      var handler = PrintTaskCompleted;
      if (handler != null)
        handler(null, args);
    }

    private static void CreatePrintPreviewPages(object sender, PaginateEventArgs e)
    {
      var printInfo = e.PrintTaskOptions;
      // The first page description's paper size is used to scale all pages.
      var description = printInfo.GetPageDescription(0);
      Size pageSize = description.PageSize;

      int count = DocumentManager.Document.Pages.Count;
      // Reports 0–100% for this pass; it runs again each time the print UI paginates.
      for (int i = 0; i < count; i++)
      {
        ScalePageToPaper(i, pageSize);
        OnProgressChanged(new PrintStatusEventArgs() { PrintStatus = PrintStatus.Previewing, Progress = ((double)i / (double)count) * 100 });
      }

      PrintDocument printDoc = (PrintDocument)sender;
     
      // Reports the count as Intermediate, using the pages prepared by PrepareDocumentForPrinting.
      printDoc.SetPreviewPageCount(_printPreviewPages.Count, PreviewPageCountType.Intermediate);
    }

    private static void AddPrintPreviewPage(int numberOfPage)
    {
      Model.Page page = DocumentManager.Document.Pages[numberOfPage];
      var content = CopyPageContent(page);
      // Measured before the content goes into the canvas, because GetPageSize adds it to a
      // temporary grid and then removes it.
      _pageSizes[numberOfPage] = GetPageSize(content);
      var canvas = new Canvas();
      canvas.Children.Add(content);
      _printPreviewPages.Add(canvas);
    }

    /// <summary>
    /// Parses the page XAML into a new tree, then copies image sources from the live page by
    /// position. This relies on both trees giving the same brushes and images in the same order.
    /// </summary>
    private static OrphanGrid CopyPageContent(Model.Page page)
    {
      if (!page.IsLoaded)
        throw new InvalidOperationException();

      OrphanGrid sourceContent = new OrphanGrid();
      // The fragment is wrapped in _headerGrid and _closeGrid so that its namespaces resolve.
      sourceContent.Children.Add(
        XamlReader.Load(_headerGrid + page.XamlContent + _closeGrid) as Panel);

      sourceContent.Background = new SolidColorBrush(Colors.White);

      List<ImageBrush> sourceBrushes = PageTreeHelper.CollectImageBrushes(page.PageContent);
      List<ImageBrush> destinationBrushes = PageTreeHelper.CollectImageBrushes(sourceContent);
      int i = 0;
      for (i = 0; i < sourceBrushes.Count; i++)
      {
        destinationBrushes[i].ImageSource = sourceBrushes[i].ImageSource;
      }

      List<UIElement> sourceImages = PageTreeHelper.CollectImages(page.PageContent);
      List<UIElement> destinationImages = PageTreeHelper.CollectImages(sourceContent);
      for (int j = 0; j < sourceImages.Count; j++)
      {
        if (destinationImages[j] is Image)
        {
          ((Image)destinationImages[j]).Source = ((Image)sourceImages[j]).Source;
        }
        else if (destinationImages[j] is TileCanvas)
        {
          ((TileCanvas)destinationImages[j]).Source = ((TileCanvas)sourceImages[j]).Source;
        }
      }

      return sourceContent;
    }

    private static void ScalePageToPaper(int numberOfPage, Size paperSize)
    {
      UIElement pageContent = _printPreviewPages[numberOfPage];
      var pageSize = _pageSizes[numberOfPage];
      
      // Each axis is scaled on its own, so the aspect ratio is not kept. For example, paper
      // 816×1056 and page 600×800 give ScaleX 1.36 and ScaleY 1.32.
      Size pageScaleSize = new Size(paperSize.Width / pageSize.Width, paperSize.Height / pageSize.Height);

      // The origin is set to the top-left so the scaled page stays anchored at the paper corner.
      pageContent.RenderTransformOrigin = new Point(0, 0);
      pageContent.RenderTransform = new ScaleTransform() { CenterX = 0, CenterY = 0, ScaleX = pageScaleSize.Width, ScaleY = pageScaleSize.Height };
    }

    private static Size GetPageSize(UIElement content)
    {
      Size pageSize;

      var grid = new Grid();
      grid.Background = new SolidColorBrush(Colors.Transparent);
      grid.Children.Add(content);
      // Measuring with infinite space yields the content's natural size.
      grid.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
      grid.UpdateLayout();
      pageSize = new Size(
        grid.DesiredSize.Width,
        grid.DesiredSize.Height);

      // Detached so the element can be given its single parent, the canvas.
      grid.Children.Remove(content);
      return pageSize;
    }

    private static void GetPrintPreviewPage(object sender, GetPreviewPageEventArgs e)
    {
      PrintDocument printDoc = (PrintDocument)sender;

      // The print system numbers preview pages from 1, while the list is indexed from 0.
      printDoc.SetPreviewPage(e.PageNumber, _printPreviewPages[e.PageNumber - 1]);
    }

    private static void AddPrintPages(object sender, AddPagesEventArgs e)
    {
      // Every cached page is added in document order before AddPagesComplete is called.
      int count = _printPreviewPages.Count;
      for (int i = 0; i < count; i++)
      {
        _printDocument.AddPage(_printPreviewPages[i]);
      }

      PrintDocument printDoc = (PrintDocument)sender;
      printDoc.AddPagesComplete();
    }

    private static void PrintTaskRequested(PrintManager sender, PrintTaskRequestedEventArgs e)
    {
      PrintTask printTask = null;
      string documentName;

      var document = _documentManager.Document;
      // An empty or null title falls back to the name "PrintDocument".
      if (String.IsNullOrEmpty(document.Title))
        documentName = "PrintDocument";
      else
        documentName = document.Title;

      printTask = e.Request.CreatePrintTask(documentName, sourceRequested =>
      {
        // Limits the dialog to copies, orientation and media size, and defaults to Letter paper at
        // high quality.
        var displayedOptions = printTask.Options.DisplayedOptions;
        displayedOptions.Clear();
        displayedOptions.Add(StandardPrintTaskOptions.Copies);
        displayedOptions.Add(StandardPrintTaskOptions.Orientation);
        displayedOptions.Add(StandardPrintTaskOptions.MediaSize);
        printTask.Options.MediaSize = PrintMediaSize.NorthAmericaLetter;
        printTask.Options.PrintQuality = PrintQuality.High;
        sourceRequested.SetSource(_printDocumentSource);
      });
      printTask.Completed += printTask_Completed;
    }

    private static void OnProgressChanged(PrintStatusEventArgs e)
    {
      // Events are static, so they are raised with a null sender.
      var handler = PrintProgressChanged;
      if (handler != null)
        handler(null, e);
    }
  }
}
