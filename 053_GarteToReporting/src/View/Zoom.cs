namespace GarteTo.Reporting.View
{
	/// <summary>
	/// Масштаб просмотра отчета: режим и коэффициент (1 - 100%).
	/// </summary>
	public sealed class Zoom
	{
		private ZoomMode mode;
		private double scale;

		/// <summary>
		/// Создает масштаб с коэффициентом <paramref name="scale"/> в режиме <see cref="ZoomMode.Scale"/>.
		/// </summary>
		public Zoom(double scale) : this(ZoomMode.Scale, scale)
		{
		}

		/// <summary>
		/// Создает масштаб в режиме <paramref name="mode"/> с коэффициентом 1.
		/// </summary>
		public Zoom(ZoomMode mode) : this(mode, 1)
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
			get { return mode; }
		}

		/// <summary>
		/// Коэффициент масштабирования.
		/// </summary>
		public double Scale
		{
			get { return scale; }
		}

		public override bool Equals(object obj)
		{
			Zoom zoom = obj as Zoom;
			return zoom != null && zoom.mode == mode && zoom.scale == scale;
		}

		public override int GetHashCode()
		{
			return mode.GetHashCode() ^ scale.GetHashCode();
		}
	}
}
