using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Vector = GarteTo.Framework.Drawing.Vector;

namespace GarteTo.Reporting.Windows.Forms.FrameworkForms
{
	/// <summary>
	/// Реализация заголовка с возможностью привязки к элементу управления
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class ModernAdvancedLabel : KryptonLabel
	{
		private int oldWidth = -1;
		private bool inResize;
		private Control linkControl;

		protected override void Dispose(bool disposing)
		{
			// Clearing the link unsubscribes from the control's Disposed event.
			if (disposing)
				LinkControl = null;

			base.Dispose(disposing);
		}

		/// <summary>
		/// Элемент управления, с которым связан заголовок.
		/// </summary>
		public Control LinkControl
		{
			get { return linkControl; }
			set
			{
				// Assigning the same control again would otherwise subscribe to Disposed twice.
				if (!ReferenceEquals(linkControl, value))
				{
					if (linkControl != null)
						RemoveEvents();

					linkControl = value;

					if (linkControl != null)
						AddEvents();
				}
			}
		}

		private int controlMinWidth;

		/// <summary>
		/// Gets and sets the minimal width that should be leaved for 
		/// the assosiated control
		/// </summary>
		public int ControlMinWidth
		{
			get { return controlMinWidth; }
			set { controlMinWidth = value; }
		}

		private void AddEvents()
		{
			LinkControl.Disposed += LinkControl_Disposed;
		}

		private void RemoveEvents()
		{
			LinkControl.Disposed -= LinkControl_Disposed;
		}

		/// <summary>
		/// Если возможно изменяет размер элемента, связанного с заголовком, или 
		/// заголовка в зависимости от текущих размеров и доступного пространства.
		/// </summary>
		private void ChangeBounds()
		{
			if (LinkControl != null && !inResize)
			{
				// On the first call oldWidth becomes the current width, so the first resize moves
				// nothing.
				if (oldWidth == -1)
					oldWidth = Width;

				// Setting Location and Size below can lead back here. This flag makes those nested
				// calls do nothing.
				inResize = true;

				if (RightToLeft == RightToLeft.No)
				{
					if ((LinkControl.Anchor & AnchorStyles.Right) != 0)
					{
						int dw = Width - oldWidth;
						
						// корректировка изменения размера контрола,
						//  чтобы не ниже минимального значения:
						if (LinkControl.Width - dw < ControlMinWidth)
							dw = LinkControl.Width - ControlMinWidth;
						
						// Example: the label grows from 100 to 130, so dw is 30. The linked
						// control is 80 wide with a minimum of 60. 80 - 30 = 50 is below 60, so dw
						// becomes 20. The control moves right 20 and ends 60 wide. A shrinking
						// label gives a negative dw, and the control grows by that amount.
						LinkControl.Location = (Point)(new Vector(LinkControl.Location) + new Vector(dw, 0));
						LinkControl.Size = (Size)(new Vector(LinkControl.Size) + new Vector(-dw, 0));
					}
					else if ((LinkControl.Anchor & AnchorStyles.Right) == 0)
					{
						// A control not anchored right keeps its size and sits right after the
						// label's right edge.
						LinkControl.Location = (Point)new Vector(Left + Width, LinkControl.Top);
					}
				}
				
				// This also runs for right-to-left layout, which never moves the control. The next
				// delta is measured from here.
				oldWidth = Width;
				inResize = false;
			}
		}

		/// <summary>
		/// Вызывает событие Resize
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ChangeBounds();
		}

		private void LinkControl_Disposed(object sender, EventArgs e)
		{
			LinkControl = null;
		}
	}
}
