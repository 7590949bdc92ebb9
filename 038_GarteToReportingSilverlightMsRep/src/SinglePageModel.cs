using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Модель отображения документа по одной странице.
    /// </summary>
    public class SinglePageModel : DocumentViewModel
    {
        /// <summary>
        /// Принят ли прыжок. true - да; false - нет.
        /// </summary>
        private bool isJumpAccepted;

        /// <summary>
        /// Номер страницы.
        /// </summary>
        private int pageNumber = 1;

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="manager">Менеджер вида.</param>
        public SinglePageModel(ViewManager manager)
            : base(manager)
        {
            // The page is drawn at Margin from the top-left corner of the client area until
            // CalculateOrigin adjusts it.
            this.origin = new Point(this.Margin, this.Margin);
        }


        /// <summary>
        /// Свойство: номер текущей страницы.
        /// </summary>
        /// <remarks>
        /// Свойство задает номер страницы, которую нужно отобразить в окне предварительного просмотра. Здесь нумерация отсчитывается
        /// с единицы (а не с нуля, как для документов).
        /// </remarks>
        public override int PageNumber
        {
            get
            {
                return this.pageNumber;
            }

            set
            {
                // Setting the same number does nothing, so the scroll position on the current page
                // is kept.
                if (this.pageNumber != value)
                {
                    this.pageNumber = value;
                    // A new page always starts at its top-left corner.
                    this.origin = new Point(this.Margin, this.Margin);
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Возвращает размеры страницы, отмасштабированной в соответствии с текущим значением масштаба предварительного просмотра.
        /// </summary>
        protected override Size ScaledPageArea
        {
            get
            {
                // Pages are numbered from one here, but the document's collection is indexed from
                // zero, so page 1 is Pages[0].
                Page page = this.Document.Pages[this.pageNumber - 1];
                return new Size(page.Width * this._scale, page.Height * this._scale);
            }
        }

        /// <summary>
        /// Отображает содержимое <paramref name="region"/> из документа на страницу в соответствии с текущим масштабом
        /// предварительного просмотра и начальными координатами отображения.
        /// </summary>
        /// <param name="region">Область на странице, которую необходимо отобразить.</param>
        /// <returns>Прямоугольник, содержащий отображение области на страницу документа.</returns>
        protected override Rect RectToScreen(ReportRegion region)
        {
            // Only regions on the page being shown can be mapped, because one origin serves one
            // page.
            if (region.PageNumber != this.PageNumber)
            {
                throw new ArgumentException();
            }

            Rect rect = region.Rectangle;
            // For example, origin (10, 10), scale 2 and region X = 50 give a screen left of 10 +
            // 50 * 2 = 110.
            double left = this.origin.X + rect.X * this._scale;
            double top = this.origin.Y + rect.Y * this._scale;
            double width = rect.Width * this._scale;
            double height = rect.Height * this._scale;

            return new Rect(left, top, width, height);
        }

        /// <summary>
        /// Делает область <paramref name="region"/> документа видимой.
        /// </summary>
        /// <param name="region">Область документа, которая должна стать видимой.</param>
        /// <param name="alignTop">Параметр указывает на то, нужно ли выполнять выравнивание таким образом, чтобы верхняя граница
        /// <paramref name="region"/> была у верхней границы клиентской области или необходимо, чтобы нижняя граница
        /// <paramref name="region"/> была у нижней границы, если это возможно. Другими словами, выравнивание  книзу - перепрыгивать
        /// через страницы снизу вверх, выравнивание кверху - вниз.</param>
        /// <remarks>
        /// Метод позиционирует содержимое клиентской области так, чтобы указанная область документа оказалась в видимой части.
        /// </remarks>
        public override void EnsureVisible(ReportRegion region, bool alignTop)
        {
            // The field is written directly, so the setter does not reset the origin before
            // MakeVisible positions it.
            this.pageNumber = region.PageNumber;
            this.MakeVisible(region, alignTop);
            this.Invalidate();
        }

        /// <summary>
        /// Создаёт копию модели отображения.
        /// </summary>
        /// <returns>Копия модели отображения.</returns>
        /// <remarks>
        /// При создании модели отображения создаётся копия первоначального объекта.
        /// <para>Этот метод используется для того, чтобы сохранить изображение предыдущего состояния.</para>
        /// </remarks>
        public override ViewModel Clone()
        {
            // The view manager is shared, not copied; only the position, page, scale, mode and
            // search result are carried over.
            SinglePageModel clonedModel = new SinglePageModel(this.ViewManager) { origin = this.origin, pageNumber = this.pageNumber, _scale = this._scale, _mode = this._mode, _searchResult = this._searchResult };

            return clonedModel;
        }

        /// <summary>
        /// Возвращает количество точек между страницами.
        /// </summary>
        /// <param name="center">Центральная точка видимой области документа (точка, на которую была направлена "лупа").</param>
        /// <returns>Размеры разделителя между страницами.</returns>
        /// <remarks>
        /// Метод принимает центр лупы и вычисляет размер пробела, который следует оставить между видимыми страницами.
        /// В данном случае зазоры всегда равны нулю, так как отображается только одна страница.
        /// </remarks>
        protected override Size GetGap(Point center)
        {
            return new Size();
        }

        /// <summary>
        /// Обновляет область вывода документа.
        /// </summary>
        /// <param name="prevViewModel">Представление ПВ до обновления.</param>
        /// <param name="useAnimation">Определяет, использовать анимацию или нет.</param>
        protected internal override void UpdateContent(ViewModel prevViewModel, bool useAnimation)
        {
            // The previous model may be of another type, in which case prevModel is null.
            SinglePageModel prevModel = prevViewModel as SinglePageModel;

            if (useAnimation)
            {
                // Animation only runs within the same page of a single-page model; a page change
                // or a switch of model type redraws without it.
                useAnimation = this.PageNumber == prevViewModel.PageNumber && prevModel != null;
            }

            Storyboard storyBoard = this.CreateStoryboard(useAnimation);

            // Every page except the current one is removed from the view.
            this.DeleteUnusedPages(this.pageNumber, this.pageNumber);
            this.CalculateZoom();
            // The origin is computed after the zoom because it depends on the scaled page size.
            this.CalculateOrigin();
            // Without animation the start state is scale 1 at (0, 0); the storyboard is not run in
            // that case.
            this.SetupPage(this.pageNumber, this._scale, this.origin, useAnimation ? prevModel._scale : 1, useAnimation ? prevModel.origin : new Point(), storyBoard);

            this.StartAnimation(storyBoard);
        }

        /// <summary>
        /// Вычисляет новые координаты вывода документа.
        /// </summary>
        /// <remarks>
        /// Если область вывода документа не вмещается в видимую часть, необходимо вычислить новые координаты и прокручивать документ.
        /// </remarks>
        protected override void CalculateOrigin()
        {
            Size scaledSize = this.ScaledPageArea;
            Size clientSize = this.View.ClientSize;
            // A page that fits, margins included, is centred, so horizontal panning has no effect.
            if (scaledSize.Width + (this.Margin * 2) <= clientSize.Width)
            {
                this.origin.X = (clientSize.Width - scaledSize.Width) / 2;
            }
            else
            {
                // The origin is clamped so the page edge never moves more than Margin inside the
                // client area.
                if (this.origin.X > this.Margin)
                {
                    this.origin.X = this.Margin;
                }

                // For example, client width 800, page width 1000 and Margin 10 give a lower limit
                // of -10 - 1000 + 800 = -210.
                if (this.origin.X < -this.Margin - scaledSize.Width + clientSize.Width)
                {
                    this.origin.X = -this.Margin - scaledSize.Width + clientSize.Width;
                }
            }

            if (scaledSize.Height + (this.Margin * 2) <= clientSize.Height)
            {
                this.origin.Y = (clientSize.Height - scaledSize.Height) / 2;
            }
            else
            {
                // Scrolling past the top edge moves to the previous page only after a scroll has
                // come to rest at an edge. Otherwise the position is clamped to the edge.
                if (this.origin.Y > this.Margin)
                {
                    if (this.CanGoToPrevPage && this.isJumpAccepted)
                    {
                        this.GoToPrevPage();
                        scaledSize = this.ScaledPageArea;
                        // The previous page is shown with its bottom aligned to the client area,
                        // so scrolling up appears continuous.
                        this.origin.Y = -this.Margin - scaledSize.Height + clientSize.Height;
                    }
                    else
                    {
                        this.origin.Y = this.Margin;
                    }
                }

                // Scrolling past the bottom edge moves to the next page, under the same rule as
                // the top edge.
                if (this.origin.Y < -this.Margin - scaledSize.Height + clientSize.Height)
                {
                    if (this.CanGoToNextPage && this.isJumpAccepted)
                    {
                        this.GoToNextPage();
                        scaledSize = this.ScaledPageArea;
                        this.origin.Y = this.Margin;
                    }
                    else
                    {
                        this.origin.Y = -this.Margin - scaledSize.Height + clientSize.Height;
                    }
                }

                // While the page sits strictly between its two edges, jumps are disarmed.
                if (this.origin.Y > -this.Margin - scaledSize.Height + clientSize.Height && this.origin.Y < this.Margin)
                {
                    this.isJumpAccepted = false;
                }

                // Reaching either edge, within 0.001 to allow for floating-point error, arms the
                // jump. Reaching the end of a page therefore needs one scroll, and a further
                // scroll jumps.
                if (Math.Abs(this.origin.Y + this.Margin + scaledSize.Height - clientSize.Height) < 0.001 || Math.Abs(this.origin.Y - this.Margin) < 0.001)
                {
                    this.isJumpAccepted = true;
                }
            }
        }

        /// <summary>
        /// Переходит к началу документа.
        /// </summary>
        /// <remarks>
        /// Переводит к первой странице документа и показывает её начало.
        /// </remarks>
        public override void DocumentHome()
        {
            this.pageNumber = 1;
            this.origin = new Point(this.Margin, this.Margin);
            this.Invalidate();
        }

        /// <summary>
        /// Переходит к концу документа.
        /// </summary>
        /// <remarks>
        /// Переводит к последней странице документа и показывает её конец.
        /// </remarks>
        public override void DocumentEnd()
        {
            this.pageNumber = this.Document.Pages.Count;
            // The bottom of the last page is aligned with the bottom of the client area, leaving
            // Margin below it.
            this.origin = new Point(this.Margin, this.ClientSize.Height - this.ScaledPageArea.Height - this.Margin);
            this.Invalidate();
        }

        /// <summary>
        /// Переходит к началу страницы.
        /// </summary>
        /// <remarks>
        /// Перемещает документ таким образом, чтобы показать начало текущей страницы.
        /// </remarks>
        public override void PageHome()
        {
            this.origin = new Point(this.Margin, this.Margin);
            this.Invalidate();
        }

        /// <summary>
        /// Переходит к концу страницы.
        /// </summary>
        /// <remarks>
        /// Перемещает документ таким образом, чтобы показать конец текущей страницы.
        /// </remarks>
        public override void PageEnd()
        {
            this.origin = new Point(this.Margin, this.ClientSize.Height - this.ScaledPageArea.Height - this.Margin);
            this.Invalidate();
        }
    }
}
