/*
 * Composite element for one page of a Document. It is sized in internal units and reports repaints
 * and size changes to that document rather than to a parent. Children are painted in list order
 * and hit-tested in reverse order, so the last child, which is drawn on top, is found first.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model.Implementation
{
  [ExcludeDocumentationAttribute]
  public class Page : CompositeElement, IPage
  {
    private Document document;
    private Vector pageSize;
    
    public Page(Document document)
    {
      this.document = document;
      // Starts at 210 by 297 millimetres, converted to internal units.
      pageSize = new Vector(210, 297).ConvertUnits(Unit.Millimeter, Unit.InternalUnit);
    }

    public Vector PageSize
    {
      get {return pageSize;}
      set 
      {
        // Only a real change notifies the document, as a size-change invalidation.
        if(pageSize != value)
        {          
          pageSize = value;
          document.Invalidate(this);
        }
      }
    }

    PageOrientation orientation;
    public PageOrientation Orientation
    {
      get { return orientation; }
      set { orientation = value; }
    }

    public override IElement GetElementAt(Vector point)
    {
      for(int i=Elements.Count - 1; i>=0 ; i--)
      {
        IElement tmp = Elements[i].GetElementAt(point);
        if(tmp != null)
          return tmp;
      }

      return null;
    }

    public override void Invalidate()
    {
      document.Invalidate(this, new VectorRectangle(0, 0, PageSize.Width, PageSize.Height));
    }

    public override void Invalidate(VectorRectangle rectangle)
    {
      document.Invalidate(this, rectangle);
    }

    public override VectorRectangle GetBoundedBox()
    {
      return new VectorRectangle(0, 0, PageSize.Width, PageSize.Height);
    }

    public override void Paint(PaintArguments args)
    {
      foreach(Element element in Elements)
        element.Paint(args);
    }
  }
}
