namespace GarteTo.Framework.Model.Viewing
{
	using System;
	using System.Windows.Forms;
	using System.Collections;
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Представление документа.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public abstract class View
	{
		/// <summary>
		/// Несползаемая область в пикселях.
		/// </summary>
		public double minMargin = 0;
		/// <summary>
		/// Zoom scale limits applied by ReCalculateZoom. For example, a request of 250 becomes 100
		/// and a request of 0.05 becomes 0.1.
		/// </summary>
		protected double maxZoom = 100;
		protected double minZoom = 0.1;
 
		private ViewManager manager;
		protected Vector origin = Vector.Empty;
		protected Zoom zoom = new Zoom(1f);
		/// <summary>
		/// Fixed document resolution. DocumentView divides it by the screen DPI to size minMargin.
		/// </summary>
		private double documentDPI = 300;
		private static double screenDPI = 0;

		/// <summary>
		/// Создает представление.
		/// </summary>
		/// <exclude/>    
		protected View(ViewManager manager)
		{
			this.manager = manager;
   
			// The screen DPI is static and is overwritten each time any view is constructed, so
			// all views share the last value read.
			screenDPI = new Control().CreateGraphics().DpiX;
		}

		/// <summary>
		/// Возвращает имя представления.
		/// </summary>
		/// <value>Имя представления</value>
		public virtual String Title
		{
			get{return "Title";}
		}
		/// <summary>
		/// Возвращает или устанавливает горизонтальное смещение области видимости документа относительно начала вьюпорта.
		/// </summary>
		/// <value>Горизонтальное смещение области видимости документа</value>
		public Vector Origin
		{
			// Both the getter and the setter clamp through ReCalculateOrigin, so a stored origin
			// is never exposed outside the allowed range.
			get{return this.ReCalculateOrigin(this.origin);}
			set
			{
				value = this.ReCalculateOrigin(value);
				if(this.origin != value)
				{
					this.origin = value;
					// A redraw is triggered only when the clamped value actually differs, so
					// setting the same origin again does not repaint.
					this.Manager.UpdateView();
					this.Manager.Invalidate();
				}
			}
		}

		/// <summary>
		/// Возвращает или устанавливает коэффициент масштабирования.
		/// </summary>
		/// <value>Коэффициент масштабирования документа.</value>
		public Zoom Zoom
		{
			get{return this.zoom;}
			set
			{
				// A scale change alone counts only in Relative mode. In other modes, only a change
				// of mode starts a recalculation.
				if((zoom.Scale != value.Scale && zoom.Mode == ZoomMode.Relative) || zoom.Mode != value.Mode)
				{
					Zoom newZoom = this.ReCalculateZoom(value);

					if(!zoom.Equals(newZoom))
					{
						this.zoom = newZoom;
						this.Manager.UpdateView();
						this.Manager.Invalidate();
						// ZoomChanged is raised after UpdateView and Invalidate, so handlers
						// already see the new layout.
						this.OnZoomChanged(PropertyEventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// Разрешение документа в dpi
		/// </summary>
		public double DocumentDPI
		{
			get{return this.documentDPI;}
		}

		/// <summary>
		/// Разрешение экрана в dpi
		/// </summary>
		public double ScreenDPI
		{
			get{return View.screenDPI;}
		}

		/// <summary>
		/// Возвращает менеджер представления.
		/// </summary>
		/// <value><see cref="ViewManager"/></value>
		public ViewManager Manager
		{
			get {return this.manager;}
		}

		protected abstract Vector LocationToScreen{get;}

		protected abstract Vector VisibleAreaSizeToScreen{get;}

		/// <summary>
		/// Определяет видимость указанного элемента.
		/// </summary>
		/// <param name="e">Элемент документа.</param>
		/// <returns>True - если элемент виден в текущем представлении, иначе - False.</returns>
		public virtual bool IsVisible(IElement e)
		{
			return false;
		}

		/// <summary>
		/// Возвращает границы элемента.
		/// </summary>
		/// <param name="element">Элемент, о котором необходимо получить информацию.</param>
		/// <returns>Прямоугольник элемента в координатах представления.</returns>
		public virtual VectorRectangle GetElementBounds(IElement element)
		{
			VectorRectangle bounds = element.GetBoundedBox();
			Vector location = this.ToView(element, bounds.TopLeft);
			// Converts both corners separately, so the size is in view units even when the
			// element's own transform scales it.
			return new VectorRectangle(location, this.ToView(element, bounds.BottomRight) - location);
		}

		private bool Compare(VectorRectangle vr1, VectorRectangle vr2, double accuracy)
		{
			// Every edge must match within the given accuracy, using a strict less-than test.
			return Math.Abs(vr1.Location.X - vr2.Location.X) < accuracy &&
				Math.Abs(vr1.Location.Y - vr2.Location.Y) < accuracy &&
				Math.Abs(vr1.Size.X - vr2.Size.X) < accuracy &&
				Math.Abs(vr1.Size.Y - vr2.Size.Y) < accuracy;
		}

		/// <summary>
		/// Определяет элементы составного элемента element, прямоугольники которых 
		/// содержатся в прямоугольнике bounds.
		/// </summary>
		/// <param name="elements">Коллекция, в которую добавляются найденные элементы.</param>
		/// <param name="bounds">Прямоугольник, которому должны принадлежать элементы.</param>
		/// <param name="element">Элемент документа, в котором производится поиск.</param>
		protected void FindIntersectingElements(IElementCollection elements, VectorRectangle bounds, IElement element)
		{
			ICompositeElement composite = element as ICompositeElement;
			if(composite != null)
			{
				// Converts the rectangle into this composite's coordinate space before its
				// children's boxes are compared with it.
				Vector topLeft = ToElement(element, bounds.Location);
				Vector bottomRight = ToElement(element, bounds.BottomRight);

				VectorRectangle newBounds = new VectorRectangle(topLeft, bottomRight - topLeft);
			
				foreach(IElement ie in composite.Elements)
				{
					VectorRectangle ieBounds = ie.GetBoundedBox();
					if(ieBounds != VectorRectangle.Empty)
					{
						VectorRectangle intersect = newBounds & ieBounds;
						// A child counts only when its box lies fully inside. If the intersection
						// equals the box within 0.01, the child is contained; a partial overlap is
						// skipped.
						if(Compare(ieBounds, intersect, 0.01))
						{
							elements.Add(ie);
						}
					}
					if(ie is ICompositeElement)
					{
						// The recursion passes the original view rectangle, not newBounds, because
						// each level does its own conversion.
						this.FindIntersectingElements(elements, bounds, ie);
					}
				}
			}
		}

		/// <summary>
		/// Возвращает элементы документа, содержащиеся в указанном прямоугольнике.
		/// </summary>
		/// <param name="bounds">Прямоугольник в координатах представления.</param>
		/// <returns>Коллекция найденных элементов.</returns>
		public abstract IElementCollection GetIncludingElements(VectorRectangle bounds);

		/// <summary>
		/// Отображает представление на экране.
		/// </summary>
		/// <param name="args">Аргументы отображения.</param>
		public abstract void Paint(PaintArguments args);


		/// <summary>
		/// Возвращает элемент документа, который находится под указанной точкой.
		/// </summary>
		/// <param name="point">Координаты точки.</param>
		/// <returns>Элемент, находящийся под заданной точкой или null.</returns>
		public abstract IElement GetElementAt(Vector point);

		/// <summary>
		/// Гарантирует, что прямоугольник элемента element документа будет отображен на экран.
		/// </summary>
		/// <param name="element">Элемент документа.</param>
		public abstract void EnsureVisible(IElement element);

		/// <summary>
		/// Преобразует координаты точки элемента в координаты.
		/// </summary>
		/// <param name="element">Элемент документа, в координатах контекста.</param>
		/// <param name="point">Координаты точки, в координатах контекста.</param>
		/// <returns>Вектор <see cref="Vector"/>, содержащий координаты документа.</returns>
		public abstract Vector ToElement(IElement element, Vector point);


		/// <summary>
		/// Преобразует координаты точки элемента в координаты.
		/// </summary>
		/// <param name="element">Элемент документа, в координатах контекста.</param>
		/// <param name="point">Координаты точки, в координатах контекста.</param>
		/// <returns>Вектор <see cref="Vector"/>, содержащий координаты представления.</returns>
		public abstract Vector ToView(IElement element, Vector point);

		/// <summary>
		/// Переопределяет метод, приводящий значения Origin к предельно допустимым значениям.
		/// </summary>
		/// <param name="value">Origin.</param>
		/// <returns><see cref="Vector"/></returns>
		protected abstract Vector ReCalculateOrigin(Vector value);

		/// <summary>
		/// Обрабатывает изменение размеров клиентской области.
		/// </summary>
		public void ChangeClientSize()
		{
			this.Manager.Invalidate();
		}

		protected virtual Zoom ReCalculateZoom(Zoom value)
		{
			// Only the scale is limited. The mode of the request is kept.
			Zoom result = value;
			if(value.Scale > maxZoom)
			{
				result = new Zoom(value.Mode, maxZoom);
			}
			if(value.Scale < minZoom)
			{
				result = new Zoom(value.Mode, minZoom);
			}
			return result;
		}

		protected virtual double GapsHeight(Vector center)
		{
			return 0;
		}

		/// <summary>
		/// Изменяет коэффициент масштаба.
		/// </summary>
		/// <param name="center">Координаты абсолютной точки, в которой будет поддерживаться это соотношение.</param>
		/// <param name="scale">Коэффициент масштабирования.</param>
		public virtual void ChangeZoom(Vector center, double scale)
		{
			double prevScale = this.Zoom.Scale;
			Vector prevOrigin = this.Origin;
			// Space between pages above the center point. It is added before scaling and removed
			// after, so the gaps do not grow with zoom.
			double dH = this.GapsHeight(center);
			
			this.Zoom = new Zoom(scale);//подогнать зум по тому, что доступно;
			// The limited scale is re-read after the setter, so the origin math uses the scale
			// that was actually applied.
			scale = this.Zoom.Scale;

			prevOrigin.Y += dH;
			// Keeps the center point fixed on screen. For example, with center 100, origin 0 and
			// scale doubling from 1 to 2, the origin becomes 100 - (100 - 0) * 2 = -100.
			prevOrigin = center - ((center - prevOrigin ) * (scale / prevScale));
			prevOrigin.Y -= dH;

			this.Origin = prevOrigin;
		}

		/// <summary>
		/// Изменяет коэффициент масштаба и начало координат таким образом, чтобы
		/// видимый прямоугольник содержал в себе указанный прямоугольник.
		/// </summary>
		/// <param name="rect">Прямоугольник в координатах документа.</param>
		public virtual void ZoomRegion(VectorRectangle rect)
		{
			double dH = GapsHeight(rect.Center);
			Vector t_origin = Origin;

			// The larger ratio wins so that the whole rectangle fits. For example, a 200x100
			// rectangle in a 400x400 client gives max(0.5, 0.25) = 0.5.
			double scale = Math.Max(rect.Width / Manager.ClientSize.Width,
				rect.Height / Manager.ClientSize.Height);
			// Caps the factor so the resulting zoom, current scale divided by the factor, cannot
			// go above maxZoom.
			if(Zoom.Scale / scale > maxZoom)
			{
				scale = Zoom.Scale / maxZoom;
			}

			t_origin.Y += dH;
			t_origin = ((t_origin - rect.Location) / scale) + (Manager.ClientSize / 2) - (rect.Size / 2 / scale);
			t_origin.Y -= dH;
			this.Zoom = new Zoom(this.Zoom.Scale/scale);
			this.Origin = t_origin;
		}

		/// <summary>
		/// Определяет, активна ли горизонтальная полоса прокрутки.
		/// </summary>
		public virtual bool HScrollBarActive
		{
			// The bar is active only when the content plus a margin on each side is wider than the
			// client area, and the client area is not empty.
			get{return !(this.Manager.ClientSize.Width - 2 * this.minMargin >= this.VisibleAreaSizeToScreen.Width) &&
				this.Manager.ClientSize.Width > 0;}
		}
		
		/// <summary>
		/// Получает значение, определяющее максимально допустимое положение ползунка полосы прокрутки.
		/// </summary>
		/// <value>Значение, определяющее максимально допустимое положение ползунка полосы прокрутки в пикселах.</value>
		public virtual double HScrollBarMaximum
		{
			get
			{
				if(this.HScrollBarActive)
				{
					double val = this.VisibleAreaSizeToScreen.Width + 2 * minMargin - Manager.ClientSize.Width;
					// The range is divided down so it fits a scroll bar's int range. Position and
					// Large use the same divisor.
					return val / this.GetDevisor(val);
				}
				else
				{
					return 0;
				}
			}
		}
		
		/// <summary>
		/// Получает величину, определяющую размер изменения ползунка полосы прокрутки, 
		/// которая возникает, когда пользователь щелкает полосу прокрутки.
		/// </summary>
		/// <value>Размер изменения ползунка полосы прокрутки.</value>
		public virtual double HScrollBarLarge
		{
			get
			{
				Vector screenSize = this.Manager.ClientSize;
				double val = this.VisibleAreaSizeToScreen.Width + 2 * minMargin - Manager.ClientSize.Width;
				return screenSize.Width / this.GetDevisor(val);
			}
		}
		
		/// <summary>
		/// Получает величину, определяющую размер изменения ползунка полосы прокрутки, 
		/// которая возникает, когда пользователь наводит указатель на полосу прокрутки и щелкает один из снарядов полосы прокрутки.
		/// </summary>
		/// <value>Размер изменения ползунка полосы прокрутки в мировых единицах.</value>
		public  virtual double HScrollBarSmall
		{
			get
			{
				return 1;
			}
		}
		
		/// <summary>
		/// Получает или устанавливает текущее положение ползунка полосы прокрутки.
		/// </summary>
		/// <value>Текущее положение ползунка полосы прокрутки в мировых единицах.</value>
		public virtual double HScrollBarPosition
		{
			get
			{
				if(this.HScrollBarActive)
				{
					double val = this.VisibleAreaSizeToScreen.Width + 2 * minMargin - Manager.ClientSize.Width;
					Vector or = this.Origin + this.LocationToScreen;
					or.X -= minMargin;
					return (-or.X * this.HScrollBarMaximum)/ val;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if(!this.HScrollBarActive)
				{
					return;
				}

				if(value < 0)
				{
					value = 0;
				}

				if(value > this.HScrollBarMaximum)
				{
					value = this.HScrollBarMaximum;
				}

				double val = this.VisibleAreaSizeToScreen.Width + 2 * this.minMargin - Manager.ClientSize.Width;

				// Reverses the getter: it multiplies back by the divisor and shifts by the margin
				// and the screen offset.
				Origin = new Vector(minMargin - value * this.GetDevisor(val) - this.LocationToScreen.X, Origin.Y);
			}
		}

		/// <summary>
		/// Находит делитель для слишком больших значений. В противном случае возвращает коэффициент 1.
		/// </summary>
		/// <param name="val">Значение системного аригметичекского "переполнения".</param>
		/// <returns></returns>
		protected double GetDevisor(double val)
		{
			// For values beyond int.MaxValue this returns the ceiling of val / int.MaxValue. For
			// example, 2.5 times int.MaxValue gives 3, and an exact 2 times gives 2. Otherwise it
			// returns 1.
			if(val > int.MaxValue)
			{
				double den = val / int.MaxValue;
				if(Math.Round(den) < den)
				{
					return Math.Round(den) + 1;
				}
				else
				{
					return Math.Round(den);
				}
			}
			return 1;
		}

		/// <summary>
		/// Определяет, активна ли вертикальная полоса прокрутки.
		/// </summary>
		public virtual bool VScrollBarActive
		{
			// Same test as the horizontal bar, using VisibleAreaSizeToScreen.Y, which is the
			// height.
			get{return !(this.Manager.ClientSize.Height - 2 * this.minMargin >= this.VisibleAreaSizeToScreen.Y) &&
				this.Manager.ClientSize.Height > 0;}
		}

		/// <summary>
		/// Получает значение, определяющее максимально допустимое положение ползунка полосы прокрутки.
		/// </summary>
		/// <value>Значение, определяющее максимально допустимое положение ползунка полосы прокрутки.</value>
		public virtual double VScrollBarMaximum
		{
			get
			{
				if(this.VScrollBarActive)
				{
					double val = this.VisibleAreaSizeToScreen.Height + 2 * minMargin - Manager.ClientSize.Height;
					return val / this.GetDevisor(val);
				}
				else
				{
					return 0;
				}
			}
		}

		/// <summary>
		/// Получает величину, определяющую размер изменения ползунка полосы прокрутки, 
		/// которая возникает, когда пользователь щелкает полосу прокрутки.
		/// </summary>
		/// <value>Размер изменения ползунка полосы прокрутки.</value>
		public virtual double VScrollBarLarge
		{
			get
			{
				Vector screenSize = this.Manager.ClientSize;
				double val = this.VisibleAreaSizeToScreen.Height + 2 * minMargin - Manager.ClientSize.Height;
				return screenSize.Height / this.GetDevisor(val);
			}
		}

		/// <summary>
		/// Получает величину, определяющую размер изменения ползунка полосы прокрутки, 
		/// когда пользователь наводит указатель на полосу прокрутки и щелкает один из снарядов полосы прокрутки.
		/// </summary>
		/// <value>Размер изменения ползунка полосы прокрутки в мировых единицах.</value>
		public  virtual double VScrollBarSmall
		{
			get
			{
				return 1;
			}
		}

		/// <summary>
		/// Получает или устанавливает текущее положение ползунка полосы прокрутки.
		/// </summary>
		/// <value>Текущее положение ползунка полосы прокрутки.</value>
		public virtual double VScrollBarPosition
		{
			get
			{
				if(this.VScrollBarActive)
				{
					double val = this.VisibleAreaSizeToScreen.Height + 2 * minMargin - Manager.ClientSize.Height;
					Vector or = this.Origin + this.LocationToScreen;
					or.Y -= minMargin;
					return (-or.Y * this.VScrollBarMaximum)/ val;
				}
				else
				{
					return 0;
				}
			}
			set
			{
				if(!this.VScrollBarActive)
				{
					return;
				}

				if(value < 0)
				{
					value = 0;
				}

				if(value > this.VScrollBarMaximum)
				{
					value = this.VScrollBarMaximum;
				}

				double val = this.VisibleAreaSizeToScreen.Height + 2 * this.minMargin - Manager.ClientSize.Height;

				Origin = new Vector(Origin.X, minMargin - value * this.GetDevisor(val) - this.LocationToScreen.Y);
			}
		}

		/// <summary>
		/// Получает или устанавливает положение верхней границы окна просмотра горизонтальной линейки (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Положение верхней границы окна просмотра линейки</value>
		public virtual double HRulerViewLocation
		{
			get{return 0;}
		}

		/// <summary>
		/// Получает или устанавливает размер окна просмотра горизонтальной линейки (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Размер окна просмотра</value>
		public virtual double HRulerViewSize
		{
			get{return 0;}
		}

		/// <summary>
		/// Получает или устанавливает размер left поля (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Размер поля</value>
		public virtual double HRulerNearMargin
		{
			get{return 0;}
		}

		/// <summary>
		/// Получает или устанавливает размер right поля (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Размер поля</value>
		public virtual double HRulerFarMargin
		{
			get{return 0;}
		}

		/// <summary>
		/// Получает или устанавливает положение левой границы окна просмотра вертикальной линейки (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Положение левой границы окна просмотра линейки</value>
		public virtual double VRulerViewLocation
		{
			get{return 0;}
		}

		/// <summary>
		/// Получает или устанавливает размер окна просмотра вертикальной линейки (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Размер окна просмотра</value>
		public virtual double VRulerViewSize
		{
			get{return 0;}
		}

		/// <summary>
		/// Получает или устанавливает размер top поля (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Размер поля</value>
		public virtual double VRulerNearMargin
		{
			get{return 0;}
		}

		/// <summary>
		/// Получает или устанавливает размер right поля (в неотмасштабированных единицах!)
		/// </summary>
		/// <value>Размер поля</value>
		public virtual double VRulerFarMargin
		{
			get{return 0;}
		}

		protected double ScaleFromScreen(double value)
		{
			return value / this.Zoom.Scale;
		}
		protected Vector ScaleFromScreen(Vector value)
		{
			return new Vector(this.ScaleFromScreen(value.X), this.ScaleFromScreen(value.Y));
		}
		protected VectorRectangle ScaleFromScreen(VectorRectangle value)
		{
			return new VectorRectangle(this.ScaleFromScreen(value.Location), this.ScaleFromScreen(value.Size));
		}

		protected double ScaleToScreen(double value)
		{
			return value * this.Zoom.Scale;
		}
		protected Vector ScaleToScreen(Vector value)
		{
			return new Vector(this.ScaleToScreen(value.X), this.ScaleToScreen(value.Y));
		}
		protected VectorRectangle ScaleToScreen(VectorRectangle value)
		{
			return new VectorRectangle(this.ScaleToScreen(value.Location), this.ScaleToScreen(value.Size));
		}

		/// <summary>
		/// Перемещает видимую область документа.
		/// </summary>
		/// <param name="dv">Вектор перемещения области видимости документа.</param>
		public virtual void PanView(Vector dv)
		{
			this.Origin += dv;
		}

		/// <summary>
		/// заполняет список всеми оглавлениями документа
		/// </summary>
		/// <param name="composite"></param>
		/// <param name="list"></param>
		protected void FillContentsList(ICompositeElement composite, ArrayList list)
		{
			foreach(IElement element in composite.Elements)
			{
				IDocumentElement d = element as IDocumentElement;
				ICompositeElement c = element as ICompositeElement;
				if(d != null)
				{
					// A bare "#" is ignored. Only names with "#" followed by at least one more
					// character count as contents entries.
					if(d.Bookmark.Length > 1 && d.Bookmark.StartsWith("#"))
					{
						list.Add(d);
					}
				}
				if(c != null)
				{
					// The search recurses into every composite, even one that was itself added, so
					// nested entries also appear in document order.
					this.FillContentsList(c, list);
				}
			}
		}

		/// <summary>
		/// ищет элемент документа
		/// </summary>
		/// <param name="bookmark"></param>
		/// <param name="composite"></param>
		/// <returns></returns>
		protected IDocumentElement FindBookmark(String bookmark, ICompositeElement composite)
		{
			foreach(IElement element in composite.Elements)
			{
				IDocumentElement d = element as IDocumentElement;
				ICompositeElement c = element as ICompositeElement;
				// The first match in depth-first order wins. A parent is checked before its
				// children.
				if(d != null && d.Bookmark == bookmark)
				{
					return d;
				}
				if(c != null)
				{
					IDocumentElement found = this.FindBookmark(bookmark, c);
					if(found != null)
					{
						return found;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// ищет документом элемент с указанной закладкой
		/// </summary>
		/// <param name="bookmark"></param>
		/// <returns>IDocumentElement element</returns>
		public virtual IDocumentElement FindBookmark(String bookmark)
		{
			return null;
		}

		/// <summary>
		/// получает все оглавления
		/// </summary>
		/// <returns></returns>
		public virtual ArrayList GetContents()
		{
			return new ArrayList();
		}

		/// <summary>
		/// Переход на одну страницу назад.
		/// </summary>
		public virtual void PageUp()
		{
			// One page moves by one client height in scroll-bar units. The setter clamps the
			// result to the range 0..Maximum.
			this.VScrollBarPosition -= this.VScrollBarLarge;
		}

		/// <summary>
		/// Переход на одну страницу вперед.
		/// </summary>
		public virtual void PageDown()
		{
			this.VScrollBarPosition += this.VScrollBarLarge;
		}

		/// <summary>
		/// Определяет событие, вызываемое при изменении масштаба документа.
		/// </summary>
		/// <exclude/>
		public event PropertyEventHandler ZoomChanged;

		/// <summary>
		/// Вызывает событие <see cref="View.ZoomChanged"/>
		/// </summary>
		/// <param name="args"></param>
		/// <exclude/>
		public void OnZoomChanged(PropertyEventArgs args)
		{
			// The delegate is read twice. A handler removed on another thread between the check
			// and the call can cause a null call.
			if(this.ZoomChanged != null)
			{
				this.ZoomChanged(this, args);
			}
		}
	}
}
