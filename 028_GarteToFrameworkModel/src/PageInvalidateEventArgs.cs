/*
 * Event data naming a page by index and the kind of change. The region constructor always sets
 * RegionInvalidation, and the mode constructor refuses that mode. So a region invalidation always
 * carries a region, and the other modes carry an empty one.
 */
using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model
{
  [ExcludeDocumentationAttribute]
  public class PageInvalidateEventArgs : EventArgs
  {
    int pageIndex;
    PageInvalidationMode mode;
    VectorRectangle region;

    public PageInvalidateEventArgs(int pageIndex, VectorRectangle region)
    {
      this.pageIndex = pageIndex;
      this.mode = PageInvalidationMode.RegionInvalidation;
      this.region = region;
    }

    public PageInvalidateEventArgs(int pageIndex, PageInvalidationMode mode)
    {
      if(mode == PageInvalidationMode.RegionInvalidation)
        throw ExceptionBuilder.ArgumentEqual("mode", PageInvalidationMode.RegionInvalidation);

      this.pageIndex = pageIndex;
      this.mode = mode;
      this.region = VectorRectangle.Empty;
    }

    public int PageIndex
    {
      get { return pageIndex; }
    }

    public PageInvalidationMode Mode
    {
      get { return mode; }
    }

    public VectorRectangle Region
    {
      get { return region; }
    }
  }
}
