/*
 * Builds the document map tree through a cursor: Current receives new children, ChildCount is how
 * many it has, and the stack saves the parent's count on each descent. Each AddChildSetCurrent
 * must be matched by one UpLevel; IsMock turns all three methods into no-ops.
 */
using System;
using System.Collections.Generic;

namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
    public class DocumentMapEx
    {
        System.Collections.Generic.Stack<int> stack = new System.Collections.Generic.Stack<int>();

        public DocumentMapEx(string documentTitle)
        {
            RootNode = new DocumentMapNodeEx();
            RootNode.PageNumber = 0;
            RootNode.Parent= null;
            RootNode.Id = "";
            RootNode.Title = documentTitle;
            ChildCount = 0;
            Current = RootNode;
        }

        public bool IsMock { get; set; }

        private DocumentMapEx() { }


        public DocumentMapNodeEx RootNode { get; set; }
        public int ChildCount { get; set; }
        public DocumentMapNodeEx Current { get; set; }

        public void AddChildSetCurrent(string documentMapLabel,string idItem, int pageNumber)
        {
            if (IsMock)
                return;

            DocumentMapNodeEx lastChild = null;
            // Children are keyed 0 to ChildCount-1, so this reads the newest child; if ChildCount
            // does not match the real child count the lookup throws.
            if (ChildCount > 0)
                lastChild = Current.Childrens[ChildCount-1];

            // A repeated label on the same or a later page reuses the last child. Example: add A
            // on page 1, one child under it, UpLevel, then A on page 2: it descends into the
            // existing A with ChildCount 1.
            if ((lastChild != null) && (String.Equals(lastChild.Title, documentMapLabel)) && lastChild.PageNumber <= pageNumber)
            {
                stack.Push(ChildCount);
                ChildCount = lastChild.Childrens.Count;
                Current = lastChild;
                return;
            }

            DocumentMapNodeEx node = new DocumentMapNodeEx();
            node.PageNumber = pageNumber;
            node.Parent = Current;
            node.Title = documentMapLabel;
            node.Id = idItem;
            Current.Childrens.Add(ChildCount,node);
            ChildCount++;
            // The incremented count is saved so UpLevel restores the right value here.
            stack.Push(ChildCount);
            ChildCount = 0;

            Current = node;
        }
        public void AddChild(string documentMapLabel, string idItem, int pageNumber)
        {
            if (IsMock)
                return;

            DocumentMapNodeEx lastChild = null;
            if (ChildCount > 0)
                lastChild = Current.Childrens[ChildCount-1];

            if ((lastChild != null) && (String.Equals(lastChild.Title, documentMapLabel)) && lastChild.PageNumber <= pageNumber)
                return;

            DocumentMapNodeEx node = new DocumentMapNodeEx();
            node.PageNumber = pageNumber;
            node.Parent = Current;
            node.Title = documentMapLabel;
            node.Id = idItem;
            Current.Childrens.Add(ChildCount, node);
            ChildCount++;
        }

        public void UpLevel()
        {
            if (IsMock)
                return;

            // At the root nothing happens and the stack is not popped.
            if (Current.Parent != null)
            {
                Current = Current.Parent;
                ChildCount = stack.Pop();
            }
        }

    }
}
