/*
 * Keeps an ordered list of elements as a typed CollectionBase and rejects values that are not
 * elements, as well as duplicates. Add, Insert, Remove and RemoveAt raise ElementAdded or
 * ElementRemoved after the list has changed. A composite uses these events to keep each child's
 * Parent in step.
 */
using System;
using System.Collections;

namespace GarteTo.Framework.Model
{
  public class IElementCollection : CollectionBase, IElementList 
  {
    #region properties

    public IElement this[int index]
    {
      get { return this.List[index] as IElement; }
      set { List[index] = value; }
    }

    #endregion

    #region methods

    public IElement Add(IElement value)
    {
      List.Add(value);
      return value;
    }

    public void AddRange(IElement[] values)
    {
      foreach (IElement value in values)
        Add(value);
    }

    public void Remove(IElement value)
    {
      List.Remove(value);
    }

    public void Insert(int index, IElement value)
    {
      List.Insert(index, value);
    }

    public bool Contains(IElement value)
    {
      return List.Contains(value);
    }

    public int IndexOf(IElement value)
    {
      return List.IndexOf(value);
    }

    #endregion

    #region CollectionBase overriding

    /// <summary>
    /// Duplicates are found with List.Contains, so by Equals. OnValidate has already run at this
    /// point, so value is an element.
    /// </summary>
    protected override void OnInsert(int index, object value)
    {
      if(Contains(value as IElement))
        throw ExceptionBuilder.AddElementTwice();

      base.OnInsert (index, value);
    }

    /// <summary>
    /// The element is already in the list when the event fires. If a handler throws, CollectionBase
    /// undoes the insertion.
    /// </summary>
    protected override void OnInsertComplete(int index, object value)
    {
      if(ElementAdded != null)
        ElementAdded(value as IElement);
      base.OnInsertComplete(index, value);
    }

    protected override void OnRemoveComplete(int index, object value)
    {
      if(ElementRemoved != null)
        ElementRemoved(value as IElement);
      base.OnRemoveComplete(index, value);
    }

    /// <summary>
    /// A null value also fails the is test, so it gets this exception rather than the base class's
    /// null check.
    /// </summary>
    protected override void OnValidate(object value)
    {
      if(!(value is IElement))
        throw ExceptionBuilder.InvalidTypeObjectPlaceInCollection(typeof(IElement));
      base.OnValidate(value);
    }

    #endregion

    #region events

    public delegate void CollectionChanged(IElement element);
    public event CollectionChanged ElementAdded;
    public event CollectionChanged ElementRemoved;

    #endregion
  }
}
