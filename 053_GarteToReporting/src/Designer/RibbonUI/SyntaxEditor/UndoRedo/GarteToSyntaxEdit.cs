/*
 * Editor base that gives each instance a new GarteToInnerTextSource as its Source when
 * constructed.
 */
using System.ComponentModel;


namespace GarteTo.Reporting.Designer.RibbonUI.SyntaxEditor.UndoRedo
{
  internal class GarteToSyntaxEdit : VelneNo.Editor.SyntaxEdit
  {
    public GarteToSyntaxEdit(IContainer container)
      : this()
    {
      container.Add(this);
    }

    public GarteToSyntaxEdit()
    {
			Source = new GarteToInnerTextSource();
    }
  }
}
