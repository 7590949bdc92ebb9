/*
 * Document that holds pages and turns changes to the page list, and repaint requests from pages,
 * into one Invalidated event. The event carries the page's index and the kind of change.
 */
using System;
using System.Collections;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model.Implementation
{
  [ExcludeDocumentationAttribute]
  public sealed class Document : IDocument
  {
    /// <summary>
    /// The pages field initializer runs before this body, so the collection already exists when its
    /// events are hooked.
    /// </summary>
    public Document()
    {
      pages.PageAdded += new IPageCollection.CollectionChanged(pages_PageAdded);
      pages.PageRemoved += new IPageCollection.CollectionChanged(pages_PageRemoved);
    }

    IPageCollection pages = new IPageCollection();
    IPageCollection Pages
    {
      get { return pages; }
    }

    IList IDocument.Pages
    {
      get { return pages; }
    }

    #region Invalidate

    public event PageInvalidateEventHandler Invalidated;

    /// <summary>
    /// Reports a page size change. IndexOf gives -1 for a page that is not in this document.
    /// </summary>
    public void Invalidate(IPage page)
    {
      if (Invalidated != null)
        Invalidated(this, new PageInvalidateEventArgs(pages.IndexOf(page), PageInvalidationMode.PageSizeChanged));
    }

    public void Invalidate(IPage page, VectorRectangle region)
    {
      if (Invalidated != null)
        Invalidated(this, new PageInvalidateEventArgs(pages.IndexOf(page), region));
    }

    private void pages_PageAdded(int pageIndex)
    {
      if (Invalidated != null)
        Invalidated(this, new PageInvalidateEventArgs(pageIndex, PageInvalidationMode.PageAdded));
    }

    private void pages_PageRemoved(int pageIndex)
    {
      if (Invalidated != null)
        Invalidated(this, new PageInvalidateEventArgs(pageIndex, PageInvalidationMode.PageRemoved));
    }

    #endregion
  }
}
