namespace GarteTo.Framework.Model.Runtime
{
	using System.Windows.Forms;
	using GarteTo.Framework.Drawing;
	using GarteTo.Framework.Model.Viewing;

	/// <summary>
	/// Интерфейс управления процессом выбора указателем.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public class PickTool : Tool
	{
		/// <summary>
		/// The active element under the pointer. It receives Down, Move and Up events, and Enter
		/// and Leave when it changes.
		/// </summary>
		private IActiveElement currentElement;
		private bool mousePressed;
		/// <summary>
		/// Written on every event but never read in this class.
		/// </summary>
		private MouseArguments lastArgs;

		/// <summary>
		/// Создает экземпляр класса <see cref="PickTool"/>.
		/// </summary>
		/// <param name="manager">Менеджер отображения.</param>
		public PickTool(ViewManager manager): base(manager)
		{
		}

		/// <summary>
		/// Re-creates the arguments with the current view attached, because elements expect
		/// arguments that carry the view they are shown in.
		/// </summary>
		private MouseArguments GetMouseArguments(MouseArguments args)
		{
			return new MouseArguments(args.X, args.Y, args.Button, args.Clicks,
				args.Delta, args.Ctrl, args.Alt, args.Shift,
				this.Manager.View);
		}

		private IActiveElement GetElement(MouseArguments args)
		{
			return this.Manager.View.GetElementAt(new Vector(args.X, args.Y)) as IActiveElement;
		}

		/// <summary>
		/// Задает соответствующие действия для события, происходящего при нажатии указателя мыши в области отображения.
		/// </summary>
		/// <param name="args">Содержит информацию о событии нажатия указателя мыши <see cref="GarteTo.Framework.Model.MouseArguments">MouseArguments</see>.</param>
		public override void MouseDown(MouseArguments args)
		{
			// This sets the pressed state only. The target element is not re-picked, so a press
			// goes to whatever element the last move entered.
			this.lastArgs = args;
			this.mousePressed = true;

			if(this.currentElement != null)
			{
				this.currentElement.DoMouseDown(this.GetMouseArguments(args));
			}
		}

		/// <summary>
		/// Задает соответствующие действия для события, происходящего при отпускании кнопки мыши в области отображения.
		/// </summary>
		/// <param name="args">Содержит информацию о событии отпускания кнопки мыши <see cref="GarteTo.Framework.Model.MouseArguments">MouseArguments</see>.</param>
		public override void MouseUp(MouseArguments args)
		{
			this.lastArgs = args;
			this.mousePressed = false;
			if(this.currentElement != null)
			{
				this.currentElement.DoMouseUp(this.GetMouseArguments(args));
			}

			// Hover tracking is frozen while the button is held. After release, the element under
			// the pointer is re-checked, so Leave and Enter fire only now.
			IActiveElement element = this.GetElement(args);
			if(!object.ReferenceEquals(element, this.currentElement))
			{
				if(this.currentElement != null)
				{
					this.currentElement.DoMouseLeave(this.GetMouseArguments(args));
				}
				if(element != null)
				{
					element.DoMouseEnter(this.GetMouseArguments(args));
					// The new element also gets a Move right after Enter, so it sees the pointer
					// position without waiting for the next real move.
					element.DoMouseMove(this.GetMouseArguments(args));
				}
				this.currentElement = element;
			}
		}

		/// <summary>
		/// Задает соответствующие действия для события, происходящего при перемещении указателя мыши в области отображения.
		/// </summary>
		/// <param name="args">Содержит информацию о событии перемещения указателя мыши <see cref="GarteTo.Framework.Model.MouseArguments">MouseArguments</see>.</param>
		public override void MouseMove(MouseArguments args)
		{
			this.lastArgs = args;
			// With no button pressed, the hovered element follows the pointer. Leave goes to the
			// old element before Enter goes to the new one.
			if(!this.mousePressed)
			{
				IActiveElement element = this.GetElement(args);
				if(!object.ReferenceEquals(this.currentElement, element))
				{
					if(this.currentElement != null)
					{
						this.currentElement.DoMouseLeave(this.GetMouseArguments(args));
					}
					this.currentElement = element;
					if(this.currentElement != null)
					{
						this.currentElement.DoMouseEnter(this.GetMouseArguments(args));
					}
				}
				if(this.currentElement != null)
				{
					this.currentElement.DoMouseMove(this.GetMouseArguments(args));
				}
			}
			else if(this.currentElement != null)
			{
				this.currentElement.DoMouseMove(this.GetMouseArguments(args));
			}
		}

		/// <summary>
		/// Отключает текущий инструмент.
		/// </summary>
		public override void Disable()
		{
			base.Disable();
			if(this.currentElement != null)
			{
				// A point one unit above and left of the element's top-left corner is used, so the
				// closing events report a position outside the element.
				Vector v = this.Manager.View.GetElementBounds(this.currentElement as IElement).Location;
				v = new Vector(v.X - 1, v.Y - 1);
				MouseArguments args = new MouseArguments(v.X, v.Y, MouseButtons.Left, 1, 0,
					Control.ModifierKeys == Keys.Control, Control.ModifierKeys == Keys.Alt,
					Control.ModifierKeys == Keys.Shift);
				// An unfinished press is closed with a MouseUp before the Leave, so the element is
				// not left in a pressed state.
				if(this.mousePressed == true)
				{
					this.currentElement.DoMouseUp(this.GetMouseArguments(args));
				}
				this.currentElement.DoMouseLeave(this.GetMouseArguments(args));
			}
		}
	}
}
