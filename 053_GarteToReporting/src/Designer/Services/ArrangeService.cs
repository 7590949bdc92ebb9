using System;
using System.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Framework.Drawing;
using System.Collections.Generic;

namespace GarteTo.Reporting.Designer.Services
{
    #region ArrangeService
    
    /// <summary>
    /// Сервис по расстановке/выравниванию отчетных объектов.
    /// </summary>
    internal class ArrangeService
    {
        #region Alignment enumeration

        /// <summary>
        /// Only declared here; no method in this class reads it, since alignment goes through
        /// AlignAction.
        /// </summary>
        private enum AlignmentType { AlignLeft, AlignCenter, AlignRight, AlignTop, AlignMiddle, AlignBottom }

        #endregion

        #region ApplyAlignment

        /// <summary>
        /// Aligns every control in the collection against the selection's group bounds and records
        /// one undoable property change per control. The collection order must match the order of
        /// the bounds array that is built here.
        /// </summary>
        public void ApplyAlignment(
            ReportControlCollection reportControlCollection, 
            AlignAction type, 
            Direction direction, 
            ReportDesigner designer)
        {
            // Opens a command group so the whole alignment is undone in one step. Every path must
            // reach EndCommand.
            designer.BeginCommand();

            VectorRectangle[] bounds = new VectorRectangle[reportControlCollection.Count];
            for (int i = 0; i < reportControlCollection.Count; i++)
                bounds[i] = reportControlCollection[i].PageBounds;

            // The group rectangle comes from the designer selection, not from the passed
            // collection, so the two should describe the same controls.
            VectorRectangle groupBounds = designer.Selection.SelectionBounds;

            VectorRectangle[] newBounds;
            // The same AlignAction feeds the horizontal or the vertical slot, and the other axis
            // gets AlignAction.None so it stays put.
            if (direction == Direction.Horizontal)
                newBounds = Aligner.Align(bounds, type, AlignAction.None, groupBounds); 
            else
                newBounds = Aligner.Align(bounds, AlignAction.None, type, groupBounds);
            
            for (int i = 0; i < newBounds.Length; i++)
            {
                // The undo command is built before the assignment, so the old value it captures is
                // still the pre-alignment bounds.
                designer.AddCommand(new ChangePropertyCommand(reportControlCollection[i], "PageBounds",
                    newBounds[i], reportControlCollection[i].PageBounds));
                reportControlCollection[i].PageBounds = newBounds[i];
            }

            designer.EndCommand();
        	designer.UpdateView();
        }
        #endregion

        #region ApplySizeToGrid

        /// <summary>
        /// Snaps the location and size of each selected control to the nearest multiple of the
        /// document grid step. Container controls keep their horizontal position and width, and
        /// only their top and height snap. With a grid step of zero the modulo gives NaN and the
        /// values become NaN.
        /// </summary>
        public void ApplySizeToGrid(ReportDesigner designer)
        {
            if (!designer.Selection.IsEmpty)
            {

                CompositeCommand compoundCommand = new CompositeCommand();
                double grid;
                double newLeft, newTop, newWidth, newHeight;
                Vector newSize, newLocation;
                foreach (GarteTo.Reporting.DOM.ReportControl control in designer.Selection.SelectedObjects)
                {
                    grid = designer.Document.GridStep;

                    newLeft = control.Location.X;
                    newTop = control.Location.Y;
                    newWidth = control.Size.Width;
                    newHeight = control.Size.Height;
                    //newTop
                    if (Math.Abs(newTop % grid) > grid / 2.0)
                    {
                        // Rounds up to the next grid line. For example, with grid 10 and top 27,
                        // the remainder 7 is more than 5, so 27 - (7 - 10) = 30.
                        newTop -= newTop % grid - grid;
                    }
                    else
                    {
                        // Rounds down. For example, with grid 10 and top 23, the result is 20.
                        // Exactly half a step (25) also rounds down to 20.
                        newTop -= newTop % grid;
                    }

                    //newHeight
                    if (Math.Abs(newHeight % grid) > grid / 2.0)
                    {
                        newHeight -= newHeight % grid - grid;

                    }
                    else
                    {
                        newHeight -= newHeight % grid;
                    }
                    // Containers skip horizontal snapping, and their Size is never reassigned, so
                    // their snapped height is computed but not applied.
                    if (!(control is GarteTo.Reporting.DOM.ContainerControl))
                    {
                        //newLeft
                        if (Math.Abs(newLeft % grid) > grid / 2.0)
                        {
                            newLeft -= newLeft % grid - grid;
                        }
                        else
                        {
                            newLeft -= newLeft % grid;

                        }
                        //newWidth
                        if (Math.Abs(newWidth % grid) > grid / 2.0)
                        {
                            newWidth -= newWidth % grid - grid;
                        }
                        else
                        {
                            newWidth -= newWidth % grid;
                        }
                        newSize = new Vector(newWidth, newHeight);
                        compoundCommand.Commands.Add(new ChangePropertyCommand(control, "Size"
                            , newSize, control.Size));
                        control.Size = newSize;
                    }
                    newLocation = new Vector(newLeft, newTop);
                    compoundCommand.Commands.Add(new ChangePropertyCommand(control, "Location"
                        , newLocation, control.Location));
                    control.Location = newLocation;
                }
                // Empty command groups are not pushed onto the undo stack.
                if ((compoundCommand.Commands.Count) > 0)
                {
                    designer.AddCommand(compoundCommand);
                }
                designer.UpdateView();
            }
        }
        #endregion

        #region ApplySelectionSameResize

        public enum ResizeMode
        {
            SameWidth,
            SameHeight,
            SameSize
        }

        /// <summary>
        /// Makes every non-container selected control match the width, height or size of a
        /// reference control. This needs at least two selected controls and an open document.
        /// </summary>
        public void ApplySelectionSameResize(ResizeMode mode, ReportDesigner designer)
        {
            if (designer.Document != null && !designer.Selection.IsEmpty && !designer.Selection.IsSingle)
            {
                ReportControl firstControl = null;
                // A container cannot be the reference. Instead, the first non-container with a
                // non-empty size is used, and if none exists nothing changes.
                if (designer.Selection.Main is GarteTo.Reporting.DOM.ContainerControl)
                {
                    foreach (ReportControl control in designer.Selection.SelectedObjects)
                    {
                        if (!(control is GarteTo.Reporting.DOM.ContainerControl))
                        {
                            if (!control.Size.IsEmpty)
                            {
                                firstControl = control;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    firstControl = designer.Selection.Main;
                }

                if (firstControl != null)
                {
                    var newSize = firstControl.Size;
                    switch (mode)
                    {
                        case ResizeMode.SameWidth:
                            CompositeCommand compoundCommand = new CompositeCommand();
                            foreach (ReportControl control in designer.Selection.SelectedObjects)
                            {
                                if (!(control is GarteTo.Reporting.DOM.ContainerControl))
                                {
                                    Vector toApply = new Vector(newSize.Width, control.Size.Height);
                                    ChangePropertyCommand applyCommand = new ChangePropertyCommand(control, "Size"
                                        , toApply, control.Size);
                                    compoundCommand.Commands.Add(applyCommand);
                                    control.Size = toApply;
                                }
                            }
                            if (compoundCommand.Commands.Count > 0)
                            {
                                designer.AddCommand(compoundCommand);
                            }
                            break;
                        case ResizeMode.SameHeight:
                            CompositeCommand anotherCommand = new CompositeCommand();
                            foreach (ReportControl control in designer.Selection.SelectedObjects)
                            {
                                if (!(control is GarteTo.Reporting.DOM.ContainerControl))
                                {
                                    Vector toApply = new Vector(control.Size.Width, newSize.Height);
                                    ChangePropertyCommand applyCommand = new ChangePropertyCommand(control, "Size"
                                        , toApply, control.Size);
                                    anotherCommand.Commands.Add(applyCommand);
                                    control.Size = toApply;
                                }
                            }
                            if (anotherCommand.Commands.Count > 0)
                            {
                                designer.AddCommand(anotherCommand);
                            }
                            break;
                        case ResizeMode.SameSize:
                            // SameSize goes through the designer's selection setter, which applies
                            // to the whole selection, containers included, unlike the two branches
                            // above.
                            designer.SetSelectionPropertyValue("Size", typeof(Vector), newSize);
                            break;
                        default:
                            break;
                    }

                    designer.UpdateView();
                }
            }
        }

        #endregion

        #region DistributeDistances

        /// <summary>
        /// Smallest leading edge (X or Y) among the controls. This returns double.MaxValue for an
        /// empty collection.
        /// </summary>
        private double MinReportControlBorder(ReportControlCollection rcCollection, Direction direction)
        {
            double minBorder = double.MaxValue;
            foreach (GarteTo.Reporting.DOM.ReportControl rc in rcCollection)
            {
                if (direction == Direction.Horizontal)
                {
                    if (minBorder > rc.Location.X)
                        minBorder = rc.Location.X;
                }
                else
                {
                    if (minBorder > rc.Location.Y)
                        minBorder = rc.Location.Y;
                }
            }
            return minBorder;
        }

        /// <summary>
        /// Largest trailing edge (location plus size). This returns double.MinValue for an empty
        /// collection.
        /// </summary>
        private double MaxReportControlBorder(ReportControlCollection rcCollection, Direction direction)
        {
            double maxBorder = double.MinValue;
            foreach (GarteTo.Reporting.DOM.ReportControl rc in rcCollection)
            {
                if (direction == Direction.Horizontal)
                {
                    if (maxBorder < rc.Location.X + rc.Size.X)
                        maxBorder = rc.Location.X + rc.Size.X;
                }
                else
                {
                    if (maxBorder < rc.Location.Y + rc.Size.Y)
                        maxBorder = rc.Location.Y + rc.Size.Y;
                }
            }
            return maxBorder;
        }

        /// <summary>
        /// Span from the first leading edge to the last trailing edge. For example, edges at 10 and
        /// 110 give 100.
        /// </summary>
        private double ReportControlAvailableSpace(ReportControlCollection rcCollection, Direction direction)
        {
            return (MaxReportControlBorder(rcCollection, direction) -
                    MinReportControlBorder(rcCollection, direction));
        }

        private double ReportControlLength(ReportControlCollection rcCollection, Direction direction)
        {
            double resultLength = 0;
            foreach (GarteTo.Reporting.DOM.ReportControl rc in rcCollection)
            {
                if (direction == Direction.Horizontal)
                    resultLength += rc.Size.X;
                else
                    resultLength += rc.Size.Y;
            }
            return resultLength;
        }

        /// <summary>
        /// Equal gap between neighbours. For example, a span of 100 with sizes 20, 30 and 20 gives
        /// (100 - 70) / 2 = 15. With one control the divisor is zero and the result is infinite or
        /// NaN. A negative value means overlap.
        /// </summary>
        private double CalculateNewDistance(ReportControlCollection rcCollection, Direction direction)
        {
            return (ReportControlAvailableSpace(rcCollection, direction) -
                    ReportControlLength(rcCollection, direction)) / (rcCollection.Count - 1);
        }

        private int XLocationComparer(GarteTo.Reporting.DOM.ReportControl a, GarteTo.Reporting.DOM.ReportControl b)
        {
            if (a.Location.X > b.Location.X)
                return 1;
            else if (a.Location.X < b.Location.X)
                return -1;
            else
                return 0;
        }

        private int YLocationComparer(GarteTo.Reporting.DOM.ReportControl a, GarteTo.Reporting.DOM.ReportControl b)
        {
            if (a.Location.Y > b.Location.Y)
                return 1;
            else if (a.Location.Y < b.Location.Y)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// Spaces the selected controls so the gaps between them are equal. The first control after
        /// sorting by position stays fixed, and each later one is placed after the previous
        /// trailing edge. This needs at least one selected control, because the first element is
        /// read directly.
        /// </summary>
        public void ApplyDistributeDistance(Direction direction, ReportDesigner designer)
        {
            CompositeCommand compoundCommand = new CompositeCommand();
            ReportControlCollection rcCollection = designer.Selection.Selection;
            List<ReportControl> rcList = new List<GarteTo.Reporting.DOM.ReportControl>();
            foreach (GarteTo.Reporting.DOM.ReportControl rc in rcCollection)
            {
                rcList.Add(rc);
            }
            double newDistance = CalculateNewDistance(rcCollection, direction);
            double previousEndBorder;
            Vector newLocation;
            if (direction == Direction.Horizontal)
            {
                // Sorting by leading edge keeps the visual order. Controls with equal positions
                // keep no guaranteed relative order, because List.Sort is unstable.
                rcList.Sort(XLocationComparer);
                previousEndBorder = rcList[0].Location.X + rcList[0].Size.X;
                for (int i = 1; i < rcList.Count; i++)
                {
                    newLocation = new Vector(previousEndBorder + newDistance, rcList[i].Location.Y);
                    compoundCommand.Commands.Add(new ChangePropertyCommand(rcList[i], "Location",
                        newLocation, rcList[i].Location));
                    rcList[i].Location = newLocation;
                    // The trailing edge is read back after moving, so each gap is measured from
                    // the control's new position.
                    previousEndBorder = rcList[i].Location.X + rcList[i].Size.X;
                }
            }
            else
            {
                rcList.Sort(YLocationComparer);
                previousEndBorder = rcList[0].Location.Y + rcList[0].Size.Y;
                for (int i = 1; i < rcList.Count; i++)
                {
                    newLocation = new Vector(rcList[i].Location.X, previousEndBorder + newDistance);
                    compoundCommand.Commands.Add(new ChangePropertyCommand(rcList[i], "Location",
                        newLocation, rcList[i].Location));
                    rcList[i].Location = new Vector(rcList[i].Location.X, previousEndBorder + newDistance);
                    previousEndBorder = rcList[i].Location.Y + rcList[i].Size.Y;
                }
            }
            designer.AddCommand(compoundCommand);
            designer.UpdateView();
        }

        #endregion
    }
    #endregion //ArrangeService
}
