namespace GarteTo.Framework.Model.Design
{
	using System;
	using System.Drawing;
	using GarteTo.Framework.Drawing;
	using GarteTo.Framework.Model.Viewing;

	/// <summary>
	/// Инструмент создания элемента: пользователь обводит прямоугольник, и служба
	/// <see cref="IElementDesignerHost"/> создает в нем элемент заданного типа.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public class NewElementTool : Tool
	{
		private Type elementType;
		private bool pressed;
		/// <summary>
		/// The corners of the rectangle being drawn, in view coordinates (pixels).
		/// </summary>
		private Vector start;
		private Vector current;

		/// <summary>
		/// Создает инструмент создания элементов типа <paramref name="elementType"/>.
		/// </summary>
		public NewElementTool(ViewManager manager, Type elementType): base(manager)
		{
			this.elementType = elementType;
		}

		public override void MouseDown(MouseArguments args)
		{
			this.pressed = true;
			this.start = this.current = new Vector(args.X, args.Y);
		}

		public override void MouseMove(MouseArguments args)
		{
			if(this.pressed)
			{
				this.current = new Vector(args.X, args.Y);
				this.Manager.Invalidate();
			}
		}

		/// <summary>
		/// The rectangle is handed to the host in the element's coordinates; a click without a
		/// drag gives an empty rectangle at the point, and the host chooses the size.
		/// </summary>
		public override void MouseUp(MouseArguments args)
		{
			if(!this.pressed)
			{
				return;
			}
			this.pressed = false;
			this.current = new Vector(args.X, args.Y);
			IElementDesignerHost host = (IElementDesignerHost)this.Manager.GetService(typeof(IElementDesignerHost));
			if(host != null)
			{
				Vector location = this.Manager.View.ToElement(null, this.start);
				VectorRectangle bounds = new VectorRectangle(location, this.Manager.View.ToElement(null, this.current) - location);
				host.CreateElement(this.elementType, bounds.GetPositiveRectangle());
			}
			this.Manager.Invalidate();
		}

		/// <summary>
		/// Draws the rectangle being drawn; the tool paints in document units, the view's pixels
		/// times DocumentDPI / ScreenDPI.
		/// </summary>
		public override void Paint(PaintArguments args)
		{
			if(this.pressed)
			{
				View view = this.Manager.View;
				VectorRectangle bounds = new VectorRectangle(this.start, this.current - this.start).GetPositiveRectangle();
				args.Stream.DrawRectangle(new SimpleStroke(LineStyle.Dash, Color.Black, 1), bounds * (view.DocumentDPI / view.ScreenDPI));
			}
		}

		public override void Disable()
		{
			this.pressed = false;
		}
	}
}
