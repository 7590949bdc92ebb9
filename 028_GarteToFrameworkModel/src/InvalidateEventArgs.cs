/*
 * Event data carrying the rectangle that needs repainting, fixed at construction.
 */
using System;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Model
{
  [ExcludeDocumentationAttribute]
  public class InvalidateEventArgs : EventArgs
  {
    public InvalidateEventArgs(VectorRectangle rectangle)
    {
      this.rectangle = rectangle;
    }

    VectorRectangle rectangle;
    public VectorRectangle Rectangle
    {
      get { return rectangle; }
    }
  }
}
