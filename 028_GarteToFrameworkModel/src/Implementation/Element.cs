/*
 * Base element with no drawing, empty bounds and no hit result; invalidation is passed up to the
 * parent. Parent may only be set to a composite that already lists this element, and the
 * composite's collection events make sure of that.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model.Implementation
{
  [ExcludeDocumentationAttribute]
	public class Element : IElement
	{
		private ICompositeElement parent = null;
    public ICompositeElement Parent
		{
			get { return parent; }
			// Membership is checked by reference. A new parent must list this element, and the
			// element must have left the old parent's list unless the new parent is the same one.
			// Null is accepted only after removal. The loops cast each child to Element, so
			// children must derive from it.
			set 
      {
        bool alreadyIncludedParent = false;

        if (parent != null)
          foreach(Element element in parent.Elements)
            if(object.ReferenceEquals(element, this))
            {
              alreadyIncludedParent = true;
              break;
            }

        if (value != null)
        {
          foreach(Element element in value.Elements)
            if(object.ReferenceEquals(element, this))
            {
              if(alreadyIncludedParent && !object.ReferenceEquals(value, parent))
                throw ModelExceptionBuilder.InvalidParentElementIncludedOtherParent();

              parent = value;
              return;
            }

          throw ModelExceptionBuilder.InvalidParentElementIsNoIncludedThisParent();
        }
        else
        {
          if (alreadyIncludedParent)
            throw ModelExceptionBuilder.InvalidParentElementIncludedOtherParent();

          parent = value;
        }
      }
		}

    #region methods

    public virtual void Paint(PaintArguments args)
		{
		}

    public virtual VectorRectangle GetBoundedBox()
    {
      return VectorRectangle.Empty;
    }

    public virtual IElement GetElementAt(Vector point)
    {
      return null;
    }

    public virtual void Invalidate()
    {
      Invalidate(VectorRectangle.Empty);
    }

    public virtual void Invalidate(VectorRectangle rectangle)
    {
      if(Parent != null)
        Parent.Invalidate(rectangle);
    }

    #endregion
	}
}
