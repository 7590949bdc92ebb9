/*
 * Lets the designer place a new report control with the mouse. A constructor prepares the control
 * before any click, MouseDown drops it into the container found under the pointer on the current
 * page, and MouseUp settles its size and switches the designer back to select mode. While no
 * button is held, MouseMove carries the unplaced control with the pointer and shows a pen or a
 * "no" cursor depending on whether that spot would accept it. After a successful drop, the
 * inherited resize drag of SelectMouseMode sizes the control from its bottom-right corner.
 */
using System;
using System.Text;
using System.Windows.Forms;

using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Model.CommandsModel;
using GarteTo.Reporting.Components;
using GarteTo.Reporting.View;
using IContainerControl = GarteTo.Reporting.DOM.IContainerControl;
using TextBox = GarteTo.Reporting.DOM.TextBox;

namespace GarteTo.Reporting.Designer
{
	class AddMouseMode : SelectMouseMode
	{
		private Type controlType;
		/// <summary>
		/// The control being placed; it exists before the first click, so hover checks can test it
		/// against containers.
		/// </summary>
		internal ReportControl newObject;
		Vector oldSize;

		public AddMouseMode(Type controlType) 
		{
			this.cursor = ReportCursors.Pen;
			this.controlType = controlType;

			this.newObject = (ReportControl)Activator.CreateInstance(controlType);		
			this.newObject.InitNew();
		}

		public AddMouseMode(ReportControl newObject)
		{
			this.cursor = ReportCursors.Pen;
			this.newObject = newObject; 
			this.controlType = newObject.GetType();
		}
		
		public AddMouseMode(Type controlType, ShapeBase shape)
		{
			this.cursor = ReportCursors.Pen;
			this.controlType = controlType;

			this.newObject = (ReportControl)Activator.CreateInstance(controlType);
			this.newObject.InitNew();
			// The shape argument is applied only when the created control is a Shape; otherwise it
			// is ignored.
			if (this.newObject is Shape)
			{
				((Shape)this.newObject).ShapeStyle = shape;
			}
		}

		public AddOperationResult OperationResult
		{
			get;
            set;
		}

		public override void MouseDown(MouseModeArgs e)
		{
			// Paired with EndCommand in MouseUp, so the AddCommand and any later size change are
			// recorded between the two calls.
			Designer.BeginCommand();

			if (e.Button == MouseButtons.Left)
			{
				Vector p = this.ViewController.ScreenToPage((Vector)new System.Drawing.Point(e.X, e.Y));

				newObject.PageLocation = p;
				IContainerControl container = this.Designer.Document.Pages[this.Designer.PageNumber].FindParent(newObject);
				container = this.Designer.ContainerAutoInsert(container, newObject);

				// On success the control is added; if a container exists but rejects it, an
				// exception is thrown; if none is found, only Fail is recorded.
				if ((container != null) && container.IsValidChild(newObject) && newObject.IsValidParent(container as ReportControl))
				{
					container.Controls.Add(newObject);					

					OperationResult = AddOperationResult.Success;

					string name = Framework.Localization.Language.CurrentLanguage.GetString("Reporting.Controls", controlType.Name, controlType.Name);

					// Turns the localized type name into a camel-case base name: "Data Band"
					// becomes "DataBand", then "dataBand" below; empty pieces from doubled
					// separators are skipped.
					string[] words = name.Split(new char[] { ' ', '-' });
					name = string.Empty;

					foreach (string word in words)
					{
						if (!string.IsNullOrEmpty(word))
						{
							name += word.Substring(0, 1).ToUpper() + word.Substring(1);
						}
					}

					newObject.Name = this.Designer.GetNewName(name.Substring(0, 1).ToLower() + name.Substring(1));
					
					if (Designer.GridEnabled)
					{
						newObject.PageLocation = p.Quant(Designer.GridStep, Designer.GridStep);
					}
					else
					{
						newObject.PageLocation = p;
					}

					// Baseline for MouseUp, which records a size change only if the final size
					// differs from this.
					oldSize = newObject.Size;

                    // Count - 1 is the last index of the collection after the Add above.
                    Designer.AddCommand(new AddCommand(newObject, container.Controls, container.Controls.Count - 1));
					
					drag = true;

					// Hands off to the inherited resize logic, which stretches the new control
					// from its bottom-right corner as the mouse moves.
					dragMode = DragMode.ReSizeBR;

					Selection.Select(newObject);
					_resizeManager.ResizeRect = newObject.Bounds;

					dragStartX = e.X;
					dragStartY = e.Y;
				}
				else
				{
					OperationResult = AddOperationResult.Fail;

					if (container != null)
					{
						throw ReportingExceptionBuilder.InvalidContainerException(newObject.GetType(), container.GetType());
					}
				}
			}
		}

		public override void MouseMove(MouseModeArgs e)
		{
			if (e.Button== MouseButtons.Left)
			{
				base.MouseMove(e);
				return;
			}
			
			newObject.Location = ViewController.ScreenToPage((Vector)new System.Drawing.Point(e.X, e.Y));
			IContainerControl container = Designer.Document.Pages[Designer.PageNumber].FindParent(newObject);

			// By operator precedence the second line is an alternative: a TextBox over a DataBand
			// or GroupBand shows the pen even when the validity checks fail.
			if ((container != null) && container.IsValidChild(newObject) && newObject.IsValidParent(container as ReportControl) ||
				(container is DataBand || container is GroupBand) && newObject is TextBox)
			{
				cursor = ReportCursors.Pen;
			}
			else
			{
				cursor = System.Windows.Forms.Cursors.No;
			}
		}

		public override void MouseUp(MouseModeArgs e)
		{
			base.MouseUp(e);

			Designer.MouseMode = DesignerMouseMode.Select;

			// A click without dragging can leave a zero width or height.
			if (newObject.Size.Width == 0 || newObject.Size.Height == 0)
			{
				// ставим размер по умолчанию
				newObject.Size = new Vector(2, 1).ConvertUnits(Unit.Centimeter, Unit.InternalUnit);
			}

			if (Designer.GridEnabled)
			{
				newObject.Size = newObject.Size.Quant(Designer.GridStep, Designer.GridStep);
			}

			// A zero-size control that just got the default size also counts as changed here.
			if (oldSize != newObject.Size)
			{
				Designer.AddCommand(new ChangePropertyCommand(newObject, "Size", newObject.Size, oldSize));
			}
            
            Designer.LayoutBands();
			Designer.EndCommand();
            Designer.UpdateView();
		}

		public override DesignerMouseMode Clone()
		{
			AddMouseMode mouseMode;

			// The clone reuses the same control instance instead of creating a new one.
			if (newObject != null)
			{
				mouseMode = new AddMouseMode(newObject);
			}
			else
			{
				mouseMode = new AddMouseMode(this.controlType);
			}

			mouseMode.Designer = Designer;
			
			return mouseMode;
		}

	}
}
