namespace GarteTo.Framework.Model
{
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Содержит аргументы отрисовки.
	/// </summary>
	public class PaintArguments
	{
		private VectorRectangle clipRectangle;
		private GraphicStream stream;
		/// <summary>
		/// Optional drawing context. It stays null when the two-argument constructor is used.
		/// </summary>
		private object context;

		/// <summary>
		/// Создает объект типа <see>PaintArguments</see>.
		/// </summary>
		/// <param name="stream">Объект, представляющий графическое устройство.</param>
		/// <param name="clipRectangle">Отсекающий прямоугольник.</param>
		public PaintArguments(GraphicStream stream, VectorRectangle clipRectangle)
		{
			// Neither argument is checked. A null stream or clip rectangle is stored as is and
			// only shows up when the painter reads it.
			this.stream = stream;
			this.clipRectangle = clipRectangle;
		}

		/// <summary>
		/// Создает объект типа <see>PaintArguments</see>.
		/// </summary>
		/// <param name="stream">Объект, представляющий графическое устройство.</param>
		/// <param name="clipRectangle">Отсекающий прямоугольник.</param>
		/// <param name="context">Контекст, в котором производится рисование.</param>
		public PaintArguments(GraphicStream stream, VectorRectangle clipRectangle, object context): this(stream, clipRectangle)
		{
			this.context = context;
		}

		/// <summary>
		/// Отсекающий прямоугольник в мировых координатах.
		/// </summary>
		public VectorRectangle ClipRectangle
		{
			// The clip rectangle is in world coordinates, not screen pixels, so callers must
			// convert before comparing it with control bounds.
			get{return this.clipRectangle;}
		}

		/// <summary>
		/// Возвращает объект, представляющий графическое устройство.
		/// </summary>
		/// <value>Объект, представляющий графическое устройство.</value>
		public GraphicStream Stream
		{
			get{return this.stream;}
		}

		/// <summary>
		/// Возвращает контекст, в котором производится рисование.
		/// </summary>
		public object Context
		{
			get{return this.context;}
		}
	}
}
