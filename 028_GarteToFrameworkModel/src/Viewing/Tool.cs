namespace GarteTo.Framework.Model.Viewing
{
	/// <summary>
	/// Инструмент, которому менеджер отображения передает действия мыши и отрисовку.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public abstract class Tool
	{
		private ViewManager manager;

		/// <summary>
		/// Создает инструмент.
		/// </summary>
		/// <param name="manager">Менеджер отображения.</param>
		protected Tool(ViewManager manager)
		{
			this.manager = manager;
		}

		/// <summary>
		/// Менеджер отображения.
		/// </summary>
		public ViewManager Manager
		{
			get{return this.manager;}
		}

		public virtual void MouseDown(MouseArguments args)
		{
		}

		public virtual void MouseUp(MouseArguments args)
		{
		}

		public virtual void MouseMove(MouseArguments args)
		{
		}

		/// <summary>
		/// Рисует поверх представления.
		/// </summary>
		public virtual void Paint(PaintArguments args)
		{
		}

		/// <summary>
		/// Отключает инструмент; вызывается менеджером при смене инструмента.
		/// </summary>
		public virtual void Disable()
		{
		}
	}
}
