using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// Структура представляет прямоугольник с вещественными координатами и размерами.
	/// </summary>
	public struct VectorRectangle
	{
		private double x;
		private double y;
		private double width;
		private double height;

		/// <summary>
		/// Получает или устанавливает X-координату верхнего левого угла этого <see cref="VectorRectangle"/>.
		/// </summary>
		public double X 
		{
			get {return x;}
			set {x = value;}
		}

		/// <summary>
		/// Получает или устанавливает Y-координату верхнего левого угла этого <see cref="VectorRectangle"/>.
		/// </summary>
		public double Y 
		{
			get {return y;}
			set {y = value;}
		}

		/// <summary>
		/// Вычисляет ширину данной структуры.
		/// </summary>
		public double Width 
		{
			get {return width;}
			set {width = value;}
		}

		/// <summary>
		/// Вычисляет высоту данной структуры.
		/// </summary>
		public double Height 
		{
			get {return height;}
			set {height = value;}
		}

		/// <summary>
		/// Получает или устанавливает местоположение верхнего левого угла данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector Location 
		{
			get {return new Vector(x, y);}
			set {x = value.X; y = value.Y;}
		}

		/// <summary>
		/// Получает или устанавливает размер данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector Size 
		{
			get {return new Vector(width, height);}
			set {width = value.X; height = value.Y;}
		}

		/// <summary>
		/// Получает Y-координату верхней границы данного <see cref="VectorRectangle"/>.
		/// </summary>
		public double Top 
		{
			get {return y;}
		}
		
		/// <summary>
		/// Получает Y-координату нижней границы данного <see cref="VectorRectangle"/>.
		/// </summary>
		public double Bottom 
		{
			get {return y + height;}
		}

		/// <summary>
		/// Получает X-координату левой границы данного <see cref="VectorRectangle"/>.
		/// </summary>
		public double Left 
		{
			get {return x;}
		}

		/// <summary>
		/// Получает X-координату правой границы данного <see cref="VectorRectangle"/>.
		/// </summary>
		public double Right 
		{
			get {return x + width;}
		}

		/// <summary>
		/// Вычисляет координаты левого верхнего угла данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector TopLeft
		{
			get {return new Vector(Left, Top);}
		}

		/// <summary>
		/// Вычисляет координаты левого нижнего угла данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector BottomLeft
		{
			get {return new Vector(Left, Bottom);}
		}

		/// <summary>
		/// Вычисляет координаты правого верхнего угла данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector TopRight
		{
			get {return new Vector(Right, Top);}
		}

		/// <summary>
		/// Вычисляет координаты правого нижнего угла данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector BottomRight
		{
			get {return new Vector(Right, Bottom);}
		}

		/// <summary>
		/// Вычисляет X-координату центра данного <see cref="VectorRectangle"/>.
		/// </summary>
		public double CenterX
		{
			get {return x + width / 2.0;}
		}

		/// <summary>
		/// Вычисляет Y-координату центра данного <see cref="VectorRectangle"/>.
		/// </summary>
		public double CenterY
		{
			get {return y + height / 2.0;}
		}

		/// <summary>
		/// Вычисляет координаты центра верхней стороны данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector TopCenter
		{
			get {return new Vector(CenterX, Top);}
		}

		/// <summary>
		/// Вычисляет координаты центра нижней стороны данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector BottomCenter
		{
			get {return new Vector(CenterX, Bottom);}
		}

		/// <summary>
		/// Вычисляет координаты центра левой стороны данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector LeftCenter
		{
			get {return new Vector(Left, CenterY);}
		}

		/// <summary>
		/// Вычисляет координаты центра правой стороны данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector RightCenter
		{
			get {return new Vector(Right, CenterY);}
		}

		/// <summary>
		/// Вычисляет координаты центра данного <see cref="VectorRectangle"/>.
		/// </summary>
		public Vector Center
		{
			get {return new Vector(CenterX, CenterY);}
		}

		/// <summary>
		/// Представляет прямоугольник с позицией 0;0 и размерами 0;0.
		/// </summary>
		public static VectorRectangle Empty 
		{
			get {return new VectorRectangle(0, 0, 0, 0);}
		}

		/// <summary>
		/// Проверяет, равны ли нулю ширина и высота прямоугольника.
		/// </summary>
		public bool IsEmpty 
		{
			get {return ((width == 0) && (height == 0));}
		}

		/// <summary>
		/// Вычисляет площадь данного <see cref="VectorRectangle"/>.
		/// </summary>
		public double Area
		{
			get {return width * height;}
		}

		/// <summary>
		/// Создает экземпляр <see cref="VectorRectangle"/> с заданным значением координат и размеров.
		/// </summary>
		/// <param name="x">X-координата верхнего левого угла структуры.</param>
		/// <param name="y">Y-координата верхнего левого угла структуры.</param>
		/// <param name="width">Ширина структуры.</param>
		/// <param name="height">Высота структуры.</param>
		public VectorRectangle(double x, double y, double width, double height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
		
		/// <summary>
		/// Создает экземпляр <see cref="VectorRectangle"/> с заданными размерами и координатами.
		/// </summary>
		/// <param name="location">Координаты верхнего левого угла структуры.</param>
		/// <param name="size">Размер структуры.</param>
		public VectorRectangle(Vector location, Vector size) : this(location.X, location.Y, size.X, size.Y) {}

		/// <summary>
		/// Создает экземпляр <see cref="VectorRectangle"/> с координатами и размерами заданного прямоугольника.
		/// </summary>
		/// <param name="rect">Исходный прямоугольник.</param>
		public VectorRectangle(Rectangle rect) : this(rect.X, rect.Y, rect.Width, rect.Height) {}
		
		/// <summary>
		/// Создает экземпляр <see cref="VectorRectangle"/> с координатами и размерами заданного прямоугольника.
		/// </summary>
		/// <param name="rect">Исходный прямоугольник.</param>
		public VectorRectangle(RectangleF rect) : this((double)rect.X, (double)rect.Y, (double)rect.Width, (double)rect.Height) {}

		/// <summary>
		/// Предоставляет хэш-код для данного <see cref="T:GarteTo.Framework.Drawing.VectorRectangle"/>.
		/// </summary>
		/// <returns>32-битовое целое число со знаком, являющееся хэш-кодом.</returns>
		public override int GetHashCode() 
		{
			// Adding the four fields means rectangles with the same sum, such as (1,2,3,4) and
			// (4,3,2,1), share a hash code. Equal rectangles still always hash equally.
			return (x + y + width + height).GetHashCode();
		}

		/// <summary>
		///	Проверяет, равны ли два указанных значения <see cref="VectorRectangle"/>.
		/// </summary>
		/// <param name="obj">Объект для сравнения с текущим объектом.</param>
		/// <returns>true - если объекты равны; в противном случае - false.</returns>
		public override bool Equals(object obj) 
		{
			if (!(obj is VectorRectangle))
				return false;
			VectorRectangle comp = (VectorRectangle)obj;
			// Equality goes through operator ==, which compares Location and Size as Vector
			// values, so it is exact and has no tolerance.
			return (this == comp);
		}

		/// <summary>
		/// Получает новый размер, конвертированный из одних единиц измерения в другие.
		/// </summary>
		/// <param name="fromUnit">Дюймы, сантиметры и т.д.</param>
		/// <param name="toUnit">Дюймы, сантиметры и т.д.</param>
		/// <returns>Новый VectorRectangle.</returns>
		public VectorRectangle ConvertUnits(Unit fromUnit, Unit toUnit)
		{
			// K is taken as the size of one unit, so the ratio changes the scale. For example, if
			// fromUnit.K is 2.54 and toUnit.K is 1, the multiplier is 2.54. Position and size are
			// both scaled, about the origin.
			double multiplier = fromUnit.K / toUnit.K;
			return new VectorRectangle(x * multiplier, y * multiplier, width * multiplier, height * multiplier);
		}

		/// <summary>
		/// Возвращает ближайшее кратчайшее расстояние до точки p.
		/// Если p внутри прямоугольника, то возвращается 0. 
		/// </summary>
		public double GetDistance(Vector p)
		{
			if (Contains(p)) return 0.0;

			double dx = 0;
			double dy = 0;
			// A coordinate that lies within the span on one axis contributes nothing, so the
			// result is the plain gap on the other axis alone.
			if (p.X >= this.Left && p.X <= this.Right)
			{
				dx = 0;
			}
			else
			{
				// If the point is outside the span, the nearer edge gives the gap. For a span of
				// 0..10 and X = 13, dx is 3.
				dx = Math.Min(Math.Abs(p.X - this.Left), Math.Abs(p.X - this.Right));
			}

			if (p.Y >= this.Top && p.Y <= this.Bottom)
			{
				dy = 0;
			}
			else
			{
				dy = Math.Min(Math.Abs(p.Y - this.Top), Math.Abs(p.Y - this.Bottom));
			}
			// The point is off a corner when both dx and dy are nonzero. For dx = 3 and dy = 4 the
			// distance is 5.
			return Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// Проверяет, содержится ли внутри данного прямоугольника точка v.
		/// </summary>
		/// <param name="v">Проверяемая точка.</param>
		/// <returns>true - точка попадает внутрь прямоугольника или на его границу.</returns>
		public bool Contains(Vector v) 
		{
			// Both edges count as inside. With a negative width or height, Left exceeds Right and
			// nothing is inside, so call GetPositiveRectangle first.
			return (this.Left <= v.X && v.X <= this.Right && this.Top <= v.Y && v.Y <= this.Bottom);
		}

		/// <summary>
		/// Приводит размеры экземпляра <see cref="VectorRectangle"/> к виду Width >= 0, Height >= 0.
		/// </summary>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>, у которого размеры неотрицательны.</returns>
		public VectorRectangle GetPositiveRectangle() 
		{
			// A negative size is flipped so the same area is kept. For example, (10, 0, -4, 2)
			// becomes (6, 0, 4, 2).
			return new VectorRectangle(Math.Min(Left, Right), Math.Min(Top, Bottom), Math.Abs(Width), Math.Abs(Height));
		}

		/// <summary>
		/// Квантует положение и размер экземпляра <see cref="VectorRectangle"/> по указанным сетке по X и Y.
		/// </summary>
		/// <param name="xGrid">Сетка по X.</param>
		/// <param name="yGrid">Сетка по Y.</param>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>, у которого координаты и размеры кратны указанным сеткам.</returns>
		public VectorRectangle Quant(double xGrid, double yGrid)
		{
			Vector loc = Location;
			// Location and Size are quantized separately, so the far edge is the sum of two
			// rounded values rather than a rounded edge.
			return new VectorRectangle(loc.Quant(xGrid, yGrid), Size.Quant(xGrid, yGrid));		
		}

		/// <summary>
		/// Квантует положение и размер экземпляра <see cref="VectorRectangle"/> по указанной сетке по X.
		/// </summary>
		/// <param name="xGrid">Сетка по X.</param>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>, у которого координаты и размеры кратны указанным сеткам.</returns>
		public VectorRectangle QuantX(double xGrid)
		{
			// The Y grid is passed as 0. How Vector.Quant treats a zero grid decides whether Y is
			// left unchanged.
			return Quant(xGrid, 0);		
		}

		/// <summary>
		/// Квантует положение и размер экземпляра <see cref="VectorRectangle"/> по указанной сетке по Y.
		/// </summary> 
		/// <param name="yGrid">Сетка по Y.</param>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>, у которого координаты и размеры кратны указанным сеткам.</returns>
		public VectorRectangle QuantY(double yGrid)
		{
			return Quant(0, yGrid);		
		}

		/// <summary>
		/// Вычисляет пересечение двух прямоугольников.
		/// </summary>
		/// <param name="a">Первый <see cref="VectorRectangle"/>.</param>
		/// <param name="b">Второй <see cref="VectorRectangle"/>.</param>
		/// <returns>Структура <see cref="VectorRectangle"/>, представляющая пересечение двух прямоугольников.</returns>
		public static VectorRectangle Intersect(VectorRectangle a, VectorRectangle b)
		{
			return (a & b);		
		}

		/// <summary>
		/// Вычисляет пересечение двух прямоугольников.
		/// </summary>
		/// <param name="a">Первый <see cref="VectorRectangle"/>.</param>
		/// <param name="b">Второй <see cref="VectorRectangle"/>.</param>
		/// <returns>Структура <see cref="VectorRectangle"/>, представляющая пересечение двух прямоугольников.</returns>
		public static VectorRectangle operator & (VectorRectangle a, VectorRectangle b)
		{
			// Both operands are normalized first, so operands with a negative size intersect by
			// the area they cover.
			VectorRectangle aa = a.GetPositiveRectangle();
			VectorRectangle bb = b.GetPositiveRectangle();
			
			double x1 = Math.Max(aa.Left, bb.Left);
			double y1 = Math.Max(aa.Top, bb.Top);
			double x2 = Math.Min(aa.Right, bb.Right);
			double y2 = Math.Min(aa.Bottom, bb.Bottom);

			// A result of zero width or height counts as a touching edge and is kept as a
			// degenerate rectangle. Only a real gap gives Empty.
			return (x2 - x1 >= 0 && y2 - y1 >= 0) ? new VectorRectangle(x1, y1, x2 - x1, y2 - y1) : Empty;
		}

		/// <summary>
		/// Вычисляет объединение двух структур <see cref="VectorRectangle"/>.
		/// </summary>
		/// <param name="a">Первая структура, размер которой необходимо объединить со вторым.</param>
		/// <param name="b">Вторая структура, размер которой необходимо объединить с первой.</param>
		/// <returns>Результирующий объект <see cref="VectorRectangle"/>, полученный путем объединения.</returns>
		public static VectorRectangle Union(VectorRectangle a, VectorRectangle b)
		{
			return (a | b);				
		}

		/// <summary>
		/// Вычисляет объединение двух структур <see cref="VectorRectangle"/>.
		/// </summary>
		/// <param name="a">Первая структура, размер которой необходимо объединить со вторым.</param>
		/// <param name="b">Вторая структура, размер которой необходимо объединить с первой.</param>
		/// <returns>Результирующий объект <see cref="VectorRectangle"/>, полученный путем объединения.</returns>
		public static VectorRectangle operator | (VectorRectangle a, VectorRectangle b)
		{
			VectorRectangle aa = a.GetPositiveRectangle();
			VectorRectangle bb = b.GetPositiveRectangle();
			// Empty operands are not skipped. Empty adds the point (0,0) to the union, which
			// stretches the result to the origin.
			double x1 = Math.Min(aa.Left, bb.Left);
			double y1 = Math.Min(aa.Top, bb.Top);
			double width = Math.Max(aa.Right, bb.Right) - Math.Min(aa.Left, bb.Left);
			double height = Math.Max(aa.Bottom, bb.Bottom) - Math.Min(aa.Top, bb.Top);
			return new VectorRectangle(x1, y1, width, height);
		}
		/// <summary>
		/// Сравнивает два экземпляра <see cref="VectorRectangle"/>.
		/// </summary>
		/// <param name="v1">Первый экземпляр.</param>
		/// <param name="v2">Второй экземпляр.</param>
		/// <returns>true - если экземпляры равны.</returns>
		public static bool operator == (VectorRectangle v1, VectorRectangle v2)	
		{
			return ( (v1.Location == v2.Location) && (v1.Size == v2.Size) );
		}
    	
		/// <summary>
		/// Сравнивает два экземпляра <see cref="VectorRectangle"/>.
		/// </summary>
		/// <param name="v1">Первый экземпляр.</param>
		/// <param name="v2">Второй экземпляр.</param>
		/// <returns>true - если экземпляры не равны.</returns>
		public static bool operator != (VectorRectangle v1, VectorRectangle v2)	
		{
			return ( (v1.Location != v2.Location) || (v1.Size != v2.Size) );
		}

		/// <summary>
		/// Осуществляет умножение экземпляра <see cref="VectorRectangle"/> на заданное число.
		/// </summary>
		/// <param name="v">Экземпляр прямоугольника.</param>
		/// <param name="m">Коэффициент умножения.</param>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>.</returns>
		public static VectorRectangle operator *(VectorRectangle v, double m)
		{
			return new VectorRectangle(v.X * m, v.Y * m, v.Width * m, v.Height * m);
		}

		/// <summary>
		/// Умножает данный <see cref="VectorRectangle"/>на заданное число.
		/// </summary>
		/// <param name="m">Коэффициент умножения.</param>
		/// <returns>Новый <see cref="VectorRectangle"/>, равный исходному, умноженному на m.</returns>
		public VectorRectangle Multiply(double m)
		{
			return this * m;
		}

		/// <summary>
		/// Осуществляет деление экземпляра <see cref="VectorRectangle"/> на заданное число.
		/// </summary>
		/// <param name="v">Экземпляр прямоугольника.</param>
		/// <param name="m">Коэффициент деления.</param>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>.</returns>
		public static VectorRectangle operator /(VectorRectangle v, double m)
		{
			return new VectorRectangle(v.X / m, v.Y / m, v.Width / m, v.Height / m);
		}

		/// <summary>
		/// Делит данный <see cref="VectorRectangle"/> на заданное число.
		/// </summary>
		/// <param name="m">Коэффициент деления.</param>
		/// <returns>Новый <see cref="VectorRectangle"/>, равный исходному, деленному на m.</returns>
		public VectorRectangle Divide(double m)
		{
			return this / m;
		}

		/// <summary>
		/// Изменяет прямоугольник так, чтобы он включал внутрь себя отступы.
		/// </summary>
		/// <param name="v">Прямоугольник.</param>
		/// <param name="m">Значения отступов.</param>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>.</returns>
		public static VectorRectangle operator + (VectorRectangle v, Margins m)
		{
			// Each margin widens its own side. For a 10x10 rectangle at (5,5) with margins of 1 on
			// every side, the result is 12x12 at (4,4).
			return new VectorRectangle(v.X - m.Left, v.Y - m.Top, v.Width + m.Left + m.Right, v.Height + m.Top + m.Bottom);
		}

		/// <summary>
		/// Изменяет прямоугольник так, чтобы он включал внутрь себя отступы.
		/// </summary>
		/// <param name="m">Отступы.</param>
		/// <returns>Новый <see cref="VectorRectangle"/>, содержащий внутри себя отступы переданного прямоугольника.</returns>
		public VectorRectangle Expand(Margins m)
		{
			return this + m;
		}

		/// <summary>
		/// Изменяет прямоугольник так, чтобы не включать внутрь себя указанных отступов.
		/// </summary>
		/// <param name="v">Прямоугольник.</param>
		/// <param name="m">Значения отступов.</param>
		/// <returns>Новый экземпляр <see cref="VectorRectangle"/>, или Empty, если невозможно выполнить вычитание.</returns>
		public static VectorRectangle operator - (VectorRectangle v, Margins m)
		{
			// Margins that would leave zero or negative space give Empty. For example, a width of
			// 10 with left and right margins of 5 each returns Empty.
			if (m.Left + m.Right >= v.Width || m.Top + m.Bottom >= v.Height) return Empty;
			return new VectorRectangle(v.X + m.Left, v.Y + m.Top, v.Width - m.Left - m.Right, v.Height - m.Top - m.Bottom);
		}

		/// <summary>
		/// Изменяет прямоугольник так, чтобы он не включал внутрь себя отступы.
		/// </summary>
		/// <param name="m">Отступы.</param>
		/// <returns>Новый <see cref="VectorRectangle"/> без отступов, или <see cref="Empty"/>, если невозможно выполнить вычитание.</returns>
		public VectorRectangle Shrink(Margins m)
		{
			return this - m;
		}

		/// <summary>
		/// Выводит значения в формате: {Location; Size}
		/// </summary>
		public override string ToString()
		{
			return "{" + Location.ToString() + "; " +
				Size.ToString() + "}";
		}

		/// <summary>
		/// Неявно конвертирует <see cref="Rectangle"/> в <see cref="VectorRectangle"/>.
		/// </summary>
		/// <param name="rect">Прямоугольник, который нужно сконвертировать.</param>
		/// <returns>Новый <see cref="VectorRectangle"/>.</returns>
		public static implicit operator VectorRectangle(Rectangle rect)
		{
			return new VectorRectangle(rect);
		}
	
		/// <summary>
		/// Неявно конвертирует <see cref="RectangleF"/> в <see cref="VectorRectangle"/>.
		/// </summary>
		/// <param name="rect">Прямоугольник, который нужно сконвертировать.</param>
		/// <returns>Новый <see cref="VectorRectangle"/>.</returns>
		public static implicit operator VectorRectangle(RectangleF rect)
		{
			return new VectorRectangle(rect);
		}
	
		/// <summary>
		/// Неявно конвертирует VectorRectangle в RectangleF.
		/// </summary>
		public static implicit operator RectangleF(VectorRectangle rect)
		{
			// Narrowing double to float loses precision on large or very fine coordinates.
			return new RectangleF((float)rect.X, (float)rect.Y, (float)rect.Width, (float)rect.Height);
		}
		
		/// <summary>
		/// Явно конвертирует <see cref="VectorRectangle"/> в <see cref="Rectangle"/>.
		/// </summary>
		/// <param name="rect">Прямоугольник, который нужно конвертировать.</param>
		/// <returns>Новый <see cref="Rectangle"/> с отброшенной дробной частью координат и размеров.</returns>
		public static explicit operator Rectangle(VectorRectangle rect)
		{
			// The cast truncates toward zero, so -0.5 becomes 0 rather than -1, and 2.9 becomes 2.
			return new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
		}

		/// <summary>
		/// Возвращает <see cref="Rectangle"/> с отброшенной дробной частью координат и размеров.
		/// </summary>
		public Rectangle Truncate()
		{
			return new Rectangle((int)x, (int)y, (int)width, (int)height);
		}
	}
}
