/*
 * Snapshot of a key press: the Alt, Ctrl and Shift states and the key code. They are taken from a
 * Windows Forms KeyEventArgs or passed in directly.
 */
using System.Windows.Forms;

namespace GarteTo.Framework.Model
{
  [ExcludeDocumentationAttribute]
  public class KeyboardArguments
  {
    #region Constructors

    public KeyboardArguments(KeyEventArgs e)
    {
      alt = e.Alt;
      ctrl = e.Control;
      shift = e.Shift;

      // KeyCode holds the key without modifier flags; those are kept in the separate booleans.
      key = e.KeyCode;
    }

    public KeyboardArguments(bool alt, bool ctrl, bool shift, Keys key)
    {
      this.alt = alt;
      this.ctrl = ctrl;
      this.shift = shift;

      this.key = key;
    }

    #endregion

    #region property

    bool alt;
    public bool Alt
    {
      get { return alt; }
    }

    bool ctrl;
    public bool Ctrl
    {
      get { return ctrl; }
    }

    bool shift;
    public bool Shift
    {
      get { return shift; }
    }

    Keys key;
    public Keys Key
    {
      get { return key; }
    }

    #endregion
  }
}
