namespace GarteTo.Framework.Model.Viewing
{
	using System;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Менеджер отображения: показывает представление в элементе управления, передает
	/// действия мыши текущему инструменту и ведет полосы прокрутки.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public class ViewManager : IServiceProvider
	{
		private Control control;
		private ScrollBar hScrollBar;
		private ScrollBar vScrollBar;
		private IServiceProvider serviceProvider;
		private View view;
		private Tool tool;
		/// <summary>
		/// Depth of BeginUpdate calls; while above zero, Invalidate only records that a repaint is
		/// due and the last EndUpdate performs it.
		/// </summary>
		private int updateCount;
		private bool invalidatePending;

		/// <summary>
		/// Создает менеджер отображения для элемента управления без полос прокрутки.
		/// </summary>
		public ViewManager(Control control): this(control, null, null, null)
		{
		}

		/// <summary>
		/// Создает менеджер отображения.
		/// </summary>
		/// <param name="control">Элемент управления, в котором отображается представление.</param>
		/// <param name="hScrollBar">Горизонтальная полоса прокрутки или null.</param>
		/// <param name="vScrollBar">Вертикальная полоса прокрутки или null.</param>
		/// <param name="serviceProvider">Поставщик служб для инструментов или null.</param>
		public ViewManager(Control control, ScrollBar hScrollBar, ScrollBar vScrollBar, IServiceProvider serviceProvider)
		{
			if(control == null)
				throw ExceptionBuilder.ArgumentNull("control");

			this.control = control;
			this.hScrollBar = hScrollBar;
			this.vScrollBar = vScrollBar;
			this.serviceProvider = serviceProvider;

			control.Paint += new PaintEventHandler(control_Paint);
			control.MouseDown += new MouseEventHandler(control_MouseDown);
			control.MouseUp += new MouseEventHandler(control_MouseUp);
			control.MouseMove += new MouseEventHandler(control_MouseMove);
			control.Resize += new EventHandler(control_Resize);
			if(hScrollBar != null)
				hScrollBar.Scroll += new ScrollEventHandler(hScrollBar_Scroll);
			if(vScrollBar != null)
				vScrollBar.Scroll += new ScrollEventHandler(vScrollBar_Scroll);
		}

		/// <summary>
		/// Элемент управления, в котором отображается представление.
		/// </summary>
		public Control Control
		{
			get{return this.control;}
		}

		/// <summary>
		/// Текущее представление.
		/// </summary>
		public View View
		{
			get{return this.view;}
			set
			{
				this.view = value;
				this.UpdateView();
				this.Invalidate();
			}
		}

		/// <summary>
		/// Текущий инструмент; прежний инструмент отключается.
		/// </summary>
		public Tool Tool
		{
			get{return this.tool;}
			set
			{
				if(this.tool != null)
				{
					this.tool.Disable();
				}
				this.tool = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Размер клиентской области в пикселах.
		/// </summary>
		public Vector ClientSize
		{
			get{return new Vector(this.control.ClientSize.Width, this.control.ClientSize.Height);}
		}

		/// <summary>
		/// Откладывает перерисовку до парного вызова <see cref="EndUpdate"/>.
		/// </summary>
		public void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>
		/// Завершает обновление и выполняет отложенную перерисовку.
		/// </summary>
		public void EndUpdate()
		{
			if(this.updateCount > 0)
			{
				this.updateCount--;
			}
			if(this.updateCount == 0 && this.invalidatePending)
			{
				this.invalidatePending = false;
				this.control.Invalidate();
			}
		}

		/// <summary>
		/// Требует перерисовки элемента управления.
		/// </summary>
		public void Invalidate()
		{
			if(this.updateCount > 0)
			{
				this.invalidatePending = true;
			}
			else
			{
				this.control.Invalidate();
			}
		}

		/// <summary>
		/// Приводит полосы прокрутки в соответствие с представлением.
		/// </summary>
		public void UpdateView()
		{
			if(this.view == null)
			{
				return;
			}
			if(this.hScrollBar != null)
			{
				UpdateScrollBar(this.hScrollBar, this.view.HScrollBarActive, this.view.HScrollBarMaximum,
					this.view.HScrollBarLarge, this.view.HScrollBarSmall, this.view.HScrollBarPosition);
			}
			if(this.vScrollBar != null)
			{
				UpdateScrollBar(this.vScrollBar, this.view.VScrollBarActive, this.view.VScrollBarMaximum,
					this.view.VScrollBarLarge, this.view.VScrollBarSmall, this.view.VScrollBarPosition);
			}
		}

		/// <summary>
		/// A WinForms scroll bar reaches Maximum - LargeChange + 1 at most, so the view's maximum is
		/// widened by the large change to let the position reach the view's whole range.
		/// </summary>
		private static void UpdateScrollBar(ScrollBar bar, bool active, double maximum, double large, double small, double position)
		{
			bar.Enabled = active;
			if(!active)
			{
				bar.Value = 0;
				return;
			}
			int largeChange = Math.Max(1, (int)large);
			bar.Minimum = 0;
			bar.Maximum = (int)maximum + largeChange - 1;
			bar.LargeChange = largeChange;
			bar.SmallChange = Math.Max(1, (int)small);
			bar.Value = Math.Max(0, Math.Min((int)Math.Round(position), (int)maximum));
		}

		/// <summary>
		/// Возвращает службу поставщика служб менеджера или null.
		/// </summary>
		public object GetService(Type serviceType)
		{
			if(this.serviceProvider == null)
			{
				return null;
			}
			return this.serviceProvider.GetService(serviceType);
		}

		private MouseArguments GetMouseArguments(MouseEventArgs e)
		{
			return new MouseArguments(e.X, e.Y, e.Button, e.Clicks, e.Delta,
				(Control.ModifierKeys & Keys.Control) == Keys.Control,
				(Control.ModifierKeys & Keys.Alt) == Keys.Alt,
				(Control.ModifierKeys & Keys.Shift) == Keys.Shift, this.view);
		}

		/// <summary>
		/// The view paints in its own transform; the tool paints afterwards on the untransformed
		/// graphics, in the same document units.
		/// </summary>
		private void control_Paint(object sender, PaintEventArgs e)
		{
			VectorRectangle clip = new VectorRectangle(e.ClipRectangle.X, e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height);
			// The streams switch the page unit to Document; Mono's GDI+ keeps the clip's numbers
			// through that switch, shrinking it by the unit ratio, so the clip is lifted first.
			e.Graphics.ResetClip();
			if(this.view != null)
			{
				GraphicsState state = e.Graphics.Save();
				try
				{
					this.view.Paint(new PaintArguments(new GDIPlusStream(e.Graphics), clip));
				}
				finally
				{
					e.Graphics.Restore(state);
				}
			}
			if(this.tool != null)
			{
				this.tool.Paint(new PaintArguments(new GDIPlusStream(e.Graphics), clip));
			}
		}

		private void control_MouseDown(object sender, MouseEventArgs e)
		{
			if(this.tool != null && this.view != null)
			{
				this.tool.MouseDown(this.GetMouseArguments(e));
			}
		}

		private void control_MouseUp(object sender, MouseEventArgs e)
		{
			if(this.tool != null && this.view != null)
			{
				this.tool.MouseUp(this.GetMouseArguments(e));
			}
		}

		private void control_MouseMove(object sender, MouseEventArgs e)
		{
			if(this.tool != null && this.view != null)
			{
				this.tool.MouseMove(this.GetMouseArguments(e));
			}
		}

		private void control_Resize(object sender, EventArgs e)
		{
			if(this.view != null)
			{
				this.view.ChangeClientSize();
				this.UpdateView();
			}
		}

		private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			if(this.view != null)
			{
				this.view.HScrollBarPosition = e.NewValue;
			}
		}

		private void vScrollBar_Scroll(object sender, ScrollEventArgs e)
		{
			if(this.view != null)
			{
				this.view.VScrollBarPosition = e.NewValue;
			}
		}
	}
}
