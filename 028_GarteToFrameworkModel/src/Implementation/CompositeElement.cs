/*
 * Element that owns a list of child elements and keeps each child's Parent in step. The
 * constructor hooks the list's events so that an added child gets this composite as Parent and a
 * removed one gets null.
 */
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model.Implementation
{
  [ExcludeDocumentationAttribute]
  public class CompositeElement : Element, ICompositeElement
	{
		private IElementCollection elements;

    public CompositeElement()
    {
      elements = new IElementCollection();
      elements.ElementAdded  += new IElementCollection.CollectionChanged(elements_ElementAdded);
      elements.ElementRemoved += new IElementCollection.CollectionChanged(elements_ElementRemoved);
    }

    public IElementCollection Elements
		{
			get { return elements;	}
		}

    IElementList ICompositeElement.Elements
    {
      get { return elements; }
    }

		#region elements

		/// <summary>
		/// Runs after insertion, so the Parent setter finds the child in this list. If the child is
		/// still listed in another composite, the setter throws and the insertion is undone.
		/// </summary>
		private void elements_ElementAdded(IElement element)
		{
			element.Parent = this;
		}

		private void elements_ElementRemoved(IElement element)
		{
			element.Parent = null;
		}

		#endregion
	}
}
