/*
 * Keeps the report designer's current selection: an ordered list of report controls whose last
 * element is the "main" control, plus a plain object that is selected only when no control is.
 * Mutators such as Add, Remove, Select, Clear and the Main setter edit the list and then call
 * RaiseSelectedChanged, which fires Changed and then tells subscribed listeners to refresh.
 * Read-only members build views from the same list: the single control, the main control's
 * siblings, combined page bounds and a flat object array. The Move helpers shift controls by the
 * main control's offset, and IsControllerPoint hit-tests the resize handles of selected controls.
 */
using System;

using GarteTo.Reporting.DOM;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Designer.Listeners;
using System.Windows.Forms;

namespace GarteTo.Reporting.Designer
{
    public class SelectionGroup : Publisher
    {
        /// <summary>
        /// Non-control object that counts as selected only while the control list is empty. Add,
        /// Clear and the SelectedObject setter reset or replace it.
        /// </summary>
        private object selectedObject = null;
        /// <summary>
        /// Order matters: the last element is the main control, and Main, Next, Prev and
        /// SelectedObjects all rely on that order.
        /// </summary>
        private GarteTo.Reporting.DOM.ReportControlCollection selectedObjects = new GarteTo.Reporting.DOM.ReportControlCollection();
      
        public SelectionGroup()
        {

        }

        /// <summary>
        /// Выделенные контролы
        /// </summary>
        public ReportControlCollection Selection
        {
            get { return selectedObjects; }
        }

        /// <summary>
        /// Выделенные контролы пусты
        /// </summary>
        public bool IsEmpty
        {
            get { return selectedObjects.Count == 0; }
        }

        /// <summary>
        /// Выделен только один контрол
        /// </summary>
        public bool IsSingle
        {
            get { return selectedObjects.Count == 1; }
        }

        /// <summary>
        /// Метод с помощью которого можно сообщить подписчикам об изменени выделенных объектов
        /// </summary>
        public override void NotifyListeners()
        {
            // Calls UpdateElements on every subscriber in the inherited listeners collection.
            // RaiseSelectedChanged calls this after Changed fires.
            foreach (IListener listener in listeners)
                listener.UpdateElements();
        }

        /// <summary>
        /// Единственый объект
        /// </summary>
        public ReportControl Single
        {
            get
            {
                // Returns a control only when exactly one is selected. With none or several
                // selected it returns null.
                if (selectedObjects.Count == 1)
                    return selectedObjects[0] as ReportControl;
                return null;
            }
        }

        /// <summary>
        /// Главный объект - последний объект выбранный пользователем
        /// </summary>
        public ReportControl Main
        {
            get
            {
                if (selectedObjects.Count > 0)
                    return selectedObjects[selectedObjects.Count - 1] as ReportControl;
                return null;
            }
            set
            {
                // Setting a control that is already selected moves it to the end so it becomes
                // main. For example, [A, B, C] with Main = A gives [B, C, A]. A control that is
                // not yet selected is appended through Add.
                if (selectedObjects.Contains(value))
                {
                    selectedObjects.Remove(value);
                    selectedObjects.Add(value);
                }
                else Add(value);

                RaiseSelectedChanged();
            }
        }

        /// <summary>
        /// Выделенные объекты, являющиеся соседями главного объекта
        /// </summary>
        public ReportControlCollection MainSelection
        {
            get
            {
                ReportControlCollection result = new ReportControlCollection();

                ReportControl main = Main;
                if (main != null)
                {
                    // The result includes Main itself, because it shares its own parent. Controls
                    // under other parents are left out, so Move only shifts Main's siblings.
                    foreach (ReportControl control in selectedObjects)
                        if (main.Parent == control.Parent)
                            result.Add(control);
                }
                return result;
            }
        }

        /// <summary>
        /// Границы выделенных объектов
        /// </summary>
        public GarteTo.Framework.Drawing.VectorRectangle SelectionBounds
        {
            get
            {
                if (Selection.Count > 0)
                {
                    // Starts from Main's bounds and merges in every selected control with the |
                    // operator, so the result covers all of them. An empty selection gives a zero
                    // rectangle at the origin.
                    GarteTo.Framework.Drawing.VectorRectangle vr = Main.PageBounds;
                    foreach (ReportControl control in Selection)
                        vr |= control.PageBounds;
                    return vr;
                }
                return new GarteTo.Framework.Drawing.VectorRectangle(0, 0, 0, 0);
            }
        }

        public object SelectedObject
        {
            get
            {
                // A selected control always takes precedence over the stored plain object.
                if (Main != null)
                    return Main;
                return selectedObject;
            }
            set
            {
                // A control goes through Select and becomes the only selected control. Any other
                // value clears the controls and is stored as the plain object. The event is
                // skipped only when the list is already empty and the same object is set again.
                if (value is GarteTo.Reporting.DOM.ReportControl)
                {
                    this.Select(value as GarteTo.Reporting.DOM.ReportControl);
                }
                else if (!IsEmpty || selectedObject != value)
                {
                    selectedObjects.Clear();
                    selectedObject = value;
                    RaiseSelectedChanged();
                }
            }
        }

        public object[] SelectedObjects
        {
            get
            {
                // Copies the controls in selection order, so the main control comes last. With no
                // controls it falls back to SelectedObject, and it returns an empty array when
                // that is null too.
                if (Selection.Count > 0)
                {
                    object[] result = new object[Selection.Count];
                    int i = 0;
                    foreach (object obj in Selection)
                        result[i++] = obj;
                    return result;
                }
                else if (SelectedObject != null)
                    return new object[] { SelectedObject };
                return new object[0];
            }
        }

        public event EventHandler Changed;
        protected void RaiseSelectedChanged()
        {
            // Listeners are notified only when Changed has at least one handler, because
            // NotifyListeners runs inside this check.
            if (Changed != null)
            {
                Changed(this, new EventArgs());
                NotifyListeners();
            }

        }

        public void Add(ReportControl control)
        {
            // A duplicate is ignored and raises nothing. Adding a control drops any plain selected
            // object. While AddRange is running, the per-item event is suppressed.
            if (selectedObjects.Contains(control) == false)
            {
                selectedObjects.Add(control);
                selectedObject = null;
                if (!addRange)
                    RaiseSelectedChanged();
            }
        }

        private bool addRange = false;
        public void AddRange(ReportControl[] controls)
        {
            // The addRange flag makes each Add skip its own event, so the batch raises Changed
            // once at the end. This happens even when the array is empty or contained only
            // duplicates.
            addRange = true;
            foreach (ReportControl control in controls)
                Add(control);
            addRange = false;
            RaiseSelectedChanged();
        }

        public void Remove(ReportControl control)
        {
            if (selectedObjects.Contains(control))
            {
                selectedObjects.Remove(control);
                RaiseSelectedChanged();
            }
        }

        /// <summary>
        /// Sends the first control to the end through the Main setter, cycling forward: [A, B, C]
        /// becomes [B, C, A] and A becomes main.
        /// </summary>
        internal void Next()
        {
            if (Selection.Count > 0)
            {
                Main = Selection[0];
            }
        }

        /// <summary>
        /// Moves the current main control from the end to the front, which reverses Next: [A, B, C]
        /// becomes [C, A, B] and B becomes main.
        /// </summary>
        internal void Prev()
        {
            if (Selection.Count > 0)
            {
                ReportControl control = Main;
                selectedObjects.RemoveAt(Selection.Count - 1);
                selectedObjects.Insert(0, control);
                RaiseSelectedChanged();
            }
        }

        public void Clear()
        {
            if (!IsEmpty)
            {
                selectedObjects.Clear();
                selectedObject = null;
                RaiseSelectedChanged();
            }
        }

        public void Select(ReportControl control)
        {
            // Replaces the selection with just this control. Nothing happens if it is already the
            // only selected control. When the replacement does run, a null control leaves the list
            // empty.
            if (Single != control)
            {
                selectedObjects.Clear();
                if (control != null)
                    selectedObjects.Add(control);
                RaiseSelectedChanged();
            }
        }

        /// <summary>
        /// Выделение отдельного контрола или группы контролов
        /// </summary>
        /// <param name="control"></param>
        /// <param name="xormode">Если xormode == true, то действует выделение как в XOR графике; если false, то действует как метод void Select(ReportControl control)</param>
        public void Select(ReportControl control, bool xormode)
        {
            // Without xormode this behaves like the single-control Select. With xormode a selected
            // control is removed, and an unselected one is appended and becomes main. A null
            // control is ignored.
            if(!xormode)
            {
                Select(control);
                return;
            }
            if (control == null)
                return;

            if (selectedObjects.Contains(control))
                selectedObjects.Remove(control);
            else
                selectedObjects.Add(control);

            RaiseSelectedChanged();
        }

        public void Select(ReportControl[] controls)
        {
            // Replaces the list with the array in its given order, so the array's last element
            // becomes main. Changed is raised even if the contents did not change.
            selectedObjects.Clear();
            selectedObjects.AddRange(controls);
            RaiseSelectedChanged();
        }

        public void Move(GarteTo.Framework.Drawing.Vector mainPosition)
        {
            // delta is how far Main must travel to reach mainPosition. For example, Main at (10,
            // 20) and mainPosition (15, 18) give (5, -2). Each sibling gets the same delta, so
            // their relative layout is kept.
            GarteTo.Framework.Drawing.Vector delta = mainPosition - Main.Location;
            foreach (ReportControl control in MainSelection)
                    control.Location += delta;
        }//end Move

        public void MoveAllSelection(GarteTo.Framework.Drawing.Vector mainPosition)
        {
            // Same delta as Move, but applied to every selected control whatever its parent.
            GarteTo.Framework.Drawing.Vector delta = mainPosition - Main.Location;
            foreach (ReportControl control in Selection)
                control.Location += delta;
        }

        private bool TestControllerPoint(GarteTo.Framework.Drawing.Vector v1,
                                                GarteTo.Framework.Drawing.Vector v2,
                                                double rad)                           
        {
            // Uses a square tolerance: both axis distances must be strictly below rad. With rad 3
            // and a handle at (100, 50), (102, 48) hits and (103, 50) misses.
            return (Math.Abs(v1.X - v2.X) < rad && Math.Abs(v1.Y - v2.Y) < rad);
        }

        internal bool IsControllerPoint(GarteTo.Framework.Drawing.Vector dest,
            out ReportControl c, out DragMode t,double rad)                           
        {
            // For each control that is not a Page, checks eight handles in a fixed order:
            // bottom-right, bottom, bottom-left, right, left, top-right, top, top-left. It returns
            // the first hit, so where handles overlap, earlier controls and earlier handles win.
            foreach (ReportControl control in selectedObjects)
            {
                if (!(control is GarteTo.Reporting.DOM.Page))
                {
                    GarteTo.Framework.Drawing.VectorRectangle vr = control.PageBounds;
                    GarteTo.Framework.Drawing.Vector d;

                    d = vr.BottomRight;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeBR;
                        return true;
                    }

                    d = vr.BottomCenter;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeB;
                        return true;
                    }

                    d = vr.BottomLeft;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeBL;
                        return true;
                    }

                    d = vr.RightCenter;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeR;
                        return true;
                    }

                    d = vr.LeftCenter;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeL;
                        return true;
                    }

                    d = vr.TopRight;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeTR;
                        return true;
                    }

                    d = vr.TopCenter;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeT;
                        return true;
                    }

                    d = vr.TopLeft;
                    if (TestControllerPoint(d, dest, rad))
                    {
                        c = control;
                        t = DragMode.ReSizeTL;
                        return true;
                    }
                }//end if
            }
            // When no handle is within reach, both out values are set to none and null, as out
            // parameters require before returning.
            t = DragMode.None;
            c = null;
            return false;
        }//end IsControllerPoint

    }//end class SelectionGroup
}
