namespace GarteTo.Framework.Model.Viewing
{
	/// <summary>
	/// Масштаб представления: режим и коэффициент.
	/// </summary>
	[ExcludeDocumentation]
	public sealed class Zoom
	{
		private ZoomMode mode;
		private double scale;

		/// <summary>
		/// Создает масштаб с коэффициентом <paramref name="scale"/> в режиме <see cref="ZoomMode.Relative"/>.
		/// </summary>
		public Zoom(double scale): this(ZoomMode.Relative, scale)
		{
		}

		/// <summary>
		/// Создает масштаб.
		/// </summary>
		public Zoom(ZoomMode mode, double scale)
		{
			this.mode = mode;
			this.scale = scale;
		}

		/// <summary>
		/// Режим масштабирования.
		/// </summary>
		public ZoomMode Mode
		{
			get{return this.mode;}
		}

		/// <summary>
		/// Коэффициент масштабирования.
		/// </summary>
		public double Scale
		{
			get{return this.scale;}
		}

		public override bool Equals(object obj)
		{
			Zoom zoom = obj as Zoom;
			return zoom != null && zoom.mode == this.mode && zoom.scale == this.scale;
		}

		public override int GetHashCode()
		{
			return this.mode.GetHashCode() ^ this.scale.GetHashCode();
		}
	}
}
