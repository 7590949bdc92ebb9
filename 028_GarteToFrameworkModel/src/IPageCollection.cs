/*
 * Keeps an ordered list of pages and reports each change by index only. PageAdded follows an
 * insertion and PageRemoved follows a removal. Replacing a slot raises both, and clearing raises
 * one PageRemoved for each former slot. No type or duplicate check is made beyond the base class's
 * null check.
 */
using System;
using System.Collections;

namespace GarteTo.Framework.Model
{
  [ExcludeDocumentationAttribute]
  public class IPageCollection : CollectionBase
  {
    public IPage Add(IPage value)
    {
      List.Add(value);
      return value;
    }

    public void Remove(IPage value)
    {
      List.Remove(value);
    }

    public void Insert(int index, IPage value)
    {
      List.Insert(index, value);
    }

    public IPage this[int index]
    {
      get { return this.List[index] as IPage; }
      set { List[index] = value; }
    }

    public int IndexOf(IPage page)
    {
      return List.IndexOf(page);
    }

    #region CollectionBase overriding

    protected override void OnInsertComplete(int index, object value)
    {
      if(PageAdded != null)
        PageAdded(index);
      base.OnInsertComplete(index, value);
    }

    protected override void OnRemoveComplete(int index, object value)
    {
      if(PageRemoved != null)
        PageRemoved(index);

      base.OnRemoveComplete(index, value);
    }

    /// <summary>
    /// Count taken by OnClear, because the list is already empty when OnClearComplete runs.
    /// </summary>
    private int clearedCount;

    protected override void OnClear()
    {
      clearedCount = Count;
      base.OnClear();
    }

    /// <summary>
    /// Reports each former slot, from the last down to the first.
    /// </summary>
    protected override void OnClearComplete()
    {
      for(int i = clearedCount - 1; i >= 0; i--)
      {
        if(PageRemoved != null)
          PageRemoved(i);
      }
      clearedCount = 0;
      base.OnClearComplete();
    }

    /// <summary>
    /// A replaced slot is reported as a removal followed by an addition at the same index. Setting
    /// index 2 raises PageRemoved(2) and then PageAdded(2).
    /// </summary>
    protected override void OnSetComplete(int index, object oldValue, object newValue)
    {
      if(PageRemoved != null)
        PageRemoved(index);
      if(PageAdded != null)
        PageAdded(index);
      base.OnSetComplete(index, oldValue, newValue);
    }

    #endregion

    #region events

    [ExcludeDocumentationAttribute]
    public delegate void CollectionChanged(int index);

    public event CollectionChanged PageAdded;
    public event CollectionChanged PageRemoved;

    #endregion
  }
}
