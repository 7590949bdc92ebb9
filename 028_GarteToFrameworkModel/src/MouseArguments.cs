/*
 * Carries a mouse event in double coordinates, together with the button, click count, wheel delta
 * and modifier keys, and optionally the View it came from. GetPosition uses that view to turn the
 * point into an element's coordinates. With no view it returns the point as given.
 */
using System.Windows.Forms;
using GarteTo.Framework.Model.Viewing;
using GarteTo.Framework.Drawing;
using View = GarteTo.Framework.Model.Viewing.View;

namespace GarteTo.Framework.Model
{
  public class MouseArguments
  {
    #region Constructors

    /// <summary>
    /// The parameters run ctrl, alt, shift, unlike KeyboardArguments. This overload sets no view.
    /// </summary>
    public MouseArguments(double x, double y, MouseButtons button, int clicks, int delta,
                          bool ctrl, bool alt, bool shift)
      : this(x, y, button, clicks, delta, ctrl, alt, shift, null)
    {      
    }

    public MouseArguments(double x, double y, MouseButtons button, int clicks, int delta,
                          bool ctrl, bool alt, bool shift, View view)
    {
      this.x = x;
      this.y = y;

      this.button = button;
      this.clicks = clicks;
      this.delta = delta;
      this.ctrl = ctrl;
      this.alt = alt;
      this.shift = shift;
      this.view = view;
    }

    #endregion

    #region property

    public bool Shift
    {
      get { return shift; }
    }

    public bool Alt
    {
      get { return alt; }
    }

    public bool Ctrl
    {
      get { return ctrl; }
    }

    public int Delta
    {
      get { return delta; }
    }

    public MouseButtons Button
    {
      get { return button; }
    }

    public int Clicks
    {
      get { return clicks; }
    }

    public double X
    {
      get { return x; }
    }

    public double Y
    {
      get { return y; }
    }
    #endregion

    #region private

    View view;
    bool shift;
    bool alt;
    bool ctrl;
    int delta;
    MouseButtons button;
    int clicks;
    double x;
    double y;
    #endregion

    #region GetPosition
    /// <summary>
    /// Without a view the stored point is returned unchanged, whatever element is passed.
    /// </summary>
    public Vector GetPosition(IElement element)
    {
      if(view == null)
        return new Vector(X, Y);

      return view.ToElement(element, new Vector(X, Y));
    }

    #endregion
  }
}
