using System;
using System.Collections.Generic;
using System.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;


namespace GarteTo.Reporting.View
{
  /// <summary>
  /// Base for report view controllers. Subclasses supply coordinate mapping, paging, zoom and
  /// scrolling, while this class batches repaint requests through BeginUpdate and EndUpdate.
  /// </summary>
  abstract internal class ViewController
  {
    /// <summary>
    /// Минимально возможное расстояние между краем клиентской области и краем страницы.
    /// </summary>
    public const int MinMargin = 4;

    /// <summary>
    /// Шаг колесика мыши.
    /// </summary>
    public const int WheelStep = 8;

    /// <summary>
    /// Максимальный Zoom
    /// </summary>
    public const float MaxZoom = 100;

    /// <summary>
    /// Минимальный Zoom
    /// </summary>
    public const float MinZoom = 0.1f;

    /// <summary>
    /// Fallback of 96 DPI, kept whenever the static constructor cannot read the real value.
    /// </summary>
    static double screenDPI = 96;

    /// <summary>
    /// Runs once per process, before the first use of the class, so every controller shares one DPI
    /// value.
    /// </summary>
    static ViewController()
    {
      // The error is logged rather than rethrown. A throwing static constructor would make the
      // whole type unusable, while here the fallback stays in place.
      try
      {
        // The handle IntPtr.Zero gives a Graphics for the desktop. The using block disposes it as
        // soon as the DPI has been read.
        using (Graphics g = Graphics.FromHwnd(IntPtr.Zero))
        {
          screenDPI = g.DpiX;
        }
      }
      catch (Exception ex)
      {
        Framework.Logging.Logger.WriteDebug("Error getting screen DPI " + ex.ToString());
      }
    }

    /// <summary>
    /// Размер клиентской области элемента отображения.
    /// </summary>
    public abstract Size ClientSize { get; set; }

    /// <summary>
    /// Номер отображаемой страницы.
    /// </summary>
    public abstract int PageNumber { get; set; }

    private Document document;

    public ViewController( Document document )
    {
      this.document = document;
    }

    /// <summary>
    /// Синхронизировать величину Zoom и положение по 
    /// сравнению с ранее используемым ViewController.
    /// </summary>
    /// <param name="prevController">ViewController для синхронизации.</param>
    public void Sync( ViewController prevController )
    {
      // Setting the three properties below can request a repaint each time. The update block
      // merges them into at most one NeedInvalidate.
      BeginUpdate();
      // The finally block keeps the update counter balanced even if a setter throws. Otherwise
      // later Invalidate calls would never raise the event.
      try
      {
        // Size and page are copied before Zoom, in that order.
        ClientSize = prevController.ClientSize;
        PageNumber = prevController.PageNumber;
        Zoom = prevController.Zoom;
      }
      finally
      {
        EndUpdate();
      }
    }

    public static double ScreenDPI
    {
      get { return screenDPI; }
    }

    public static double ScaleFactor
    {
      // Ratio of screen DPI to 300. At 96 DPI this gives 0.32, and at 144 DPI it gives 0.48.
      get { return screenDPI / 300; }
    }


    public Document Document
    {
      get { return document; }
    }

    public event EventHandler NeedInvalidate;

    /// <summary>
    /// Отрисовка отчета.
    /// </summary>
    /// <param name="g"> Контекст отрисовки. </param>
    abstract public void Paint( Graphics g );

    /// <summary>
    /// Преобразовать экранные координаты в координаты страницы.
    /// </summary>
    /// <param name="point">Точка, заданная координатами экрана.</param>
    /// <returns>Точка, заданная координатами страницы.</returns>
    virtual public Vector ScreenToPage( Vector point )
    {
      // The base version always returns the origin. Subclasses that support hit mapping must
      // override it.
      return new Vector( 0, 0 );
    }

    /// <summary>
    /// Преобразовать координаты всех краев прямоугольника, заданного
    /// в единицах времени конструирования, в экранные координаты.
    /// </summary>
    /// <param name="control">Объект, для которого вычисляется прямоугольник.</param>
    /// <returns>Координаты прямоугольника на экране.</returns>
    abstract public VectorRectangle ObjectBounds2Screen( ReportControl control );

    /// <summary>
    /// Преобразовать точку, заданную в единицах времени
    /// конструирования, в точку на экране.
    /// </summary>
    /// <param name="point"> Точка для преобразования. </param>
    /// <returns> Преобразованная Vector. </returns>
    abstract public Vector PointToScreen( Vector point );

    /// <summary>
    /// Получить объект, находящийся в указанной точке.
    /// </summary>
    /// <param name="point"> Точка на экране. </param>
    /// <returns> Объект в указанной точке. </returns>
    abstract public ReportControl GetObjectAt( Point point );

    /// <summary>
    /// Получить все объекты, находящиеся в указанной точке.
    /// </summary>
    /// <param name="point"> Точка на экране. </param>
    /// <returns> Объекты в указанной точке. </returns>
    virtual public List<ReportControl> GetObjectsAt( Point point )
    {
      // The base version returns null rather than an empty list, so callers must handle null
      // unless the method is overridden.
      return null;
    }

    /// <summary>
    /// Начать обновление изображения.
    /// </summary>
    /// <remarks>
    /// В этом блоке оператор обновления изображения может
    /// быть вызван несколько раз - изображение будет 
    /// обновлено, как только закончится блок обновлений.
    /// </remarks>
    public void BeginUpdate()
    {
      // Calls nest. Each BeginUpdate must be matched by exactly one EndUpdate, or the counter
      // never returns to zero and repaints stay suppressed.
      updateCount++;
    }

    /// <summary>
    /// Закончить обновление изображения.
    /// </summary>
    public void EndUpdate()
    {
      updateCount--;

      // Only the outermost EndUpdate can raise the event, and only if Invalidate was called inside
      // the block. An empty block causes no repaint.
      if ( updateCount == 0 && needInvalidate )
      {
        // The flag is cleared before the event is raised, so a handler that calls Invalidate again
        // is handled as a new request.
        needInvalidate = false;
        OnNeedInvalidate();
      }
    }

    /// <summary>
    /// Инвалидировать изображение.
    /// </summary>
    public void Invalidate()
    {
      // Inside an update block the request is only recorded. The matching outermost EndUpdate
      // delivers it.
      needInvalidate = true;
      if ( updateCount == 0 )
      {
        needInvalidate = false;
        OnNeedInvalidate();
      }
    }

    /// <summary>
    /// Raised at most once per outermost update block, or immediately when no block is open.
    /// </summary>
    protected virtual void OnNeedInvalidate()
    {
      // With no subscribers the request is silently dropped.
      if ( NeedInvalidate != null )
        NeedInvalidate( this, EventArgs.Empty );
    }

    /// <summary>
    /// Depth of nested BeginUpdate calls. Zero means no update block is open.
    /// </summary>
    private int updateCount = 0;
    /// <summary>
    /// Set when Invalidate was called while updates were suspended.
    /// </summary>
    private bool needInvalidate = false;

    /// <summary>
    /// Передвинуть изображение так,
    /// чтобы был виден заданный объект.
    /// </summary>
    /// <param name="control"> Объект, который необходимо показать. </param>
    public void EnsureVisible( ReportControl control )
    {
      EnsureVisible( control, false );
    }

    /// <summary>
    /// Свойства горизонтальной прокрутки.
    /// </summary>
    public abstract bool HScrollBarActive { get; }

    /// <summary>
    /// Свойства горизонтальной прокрутки.
    /// </summary>
    public abstract double HScrollBarMaximum { get; }

    /// <summary>
    /// Свойства горизонтальной прокрутки.
    /// </summary>
    public abstract double HScrollBarLarge { get; }

    /// <summary>
    /// Свойства горизонтальной прокрутки.
    /// </summary>
    public abstract double HScrollBarSmall { get; }

    /// <summary>
    /// Свойства горизонтальной прокрутки.
    /// </summary>
    public abstract double HScrollBarPosition { get; set; }

    /// <summary>
    /// Свойства вертикальной прокрутки.
    /// </summary>
    public abstract bool VScrollBarActive { get; }

    /// <summary>
    /// Свойства вертикальной прокрутки.
    /// </summary>
    public abstract double VScrollBarMaximum { get; }

    /// <summary>
    /// Свойства вертикальной прокрутки.
    /// </summary>
    public abstract double VScrollBarLarge { get; }

    /// <summary>
    /// Свойства вертикальной прокрутки.
    /// </summary>
    public abstract double VScrollBarSmall { get; }

    /// <summary>
    /// Свойства вертикальной прокрутки.
    /// </summary>
    public abstract double VScrollBarPosition { get; set; }

    /// <summary>
    /// Передвинуть изображение так,
    /// чтобы был виден заданный объект.
    /// </summary>
    /// <param name="control"> Объект, который необходимо показать. </param>
    /// <param name="alignTop"> Делать верх объекта видимым. </param>
    abstract public void EnsureVisible( ReportControl control, bool alignTop );

    /// <summary>
    /// Изменить Zoom и центр изображения.
    /// </summary>
    /// <param name="center">Экранные координаты для центра.</param>
    /// <param name="scale">Новое значение Zoom.</param>
    abstract public void ChangeZoom( Point center, double scale );

    /// <summary>
    /// Масштабировать изображение так, чтобы указанный
    /// прямоугольник занимал всю клиентскую область.
    /// </summary>
    /// <param name="rect">Прямоугольник в экранных координатах.</param>
    abstract public void ZoomWindow( Rectangle rect );

    /// <summary>
    /// Увеличить масштаб.
    /// </summary>
    abstract public void ZoomIn( Point center );

    /// <summary>
    /// Увеличить масштаб.
    /// </summary>
    public void ZoomIn()
    {
      // The center is found with integer division, so a 801×600 client area zooms about (400,
      // 300).
      ZoomIn( new Point( ClientSize.Width / 2, ClientSize.Height / 2 ) );
    }

    /// <summary>
    /// Уменьшить масштаб.
    /// </summary>
    abstract public void ZoomOut( Point center );

    /// <summary>
    /// Уменьшить масштаб.
    /// </summary>
    public void ZoomOut()
    {
      // Same center rule as ZoomIn. A 801×600 client area gives (400, 300).
      ZoomOut( new Point( ClientSize.Width / 2, ClientSize.Height / 2 ) );
    }

    /// <summary>
    /// Сменить масштаб изображения.
    /// </summary>
    abstract public Zoom Zoom { get; set; }

    /// <summary>
    /// Перейти к следующей странице документа.
    /// </summary>
    abstract public void PageDown();

    /// <summary>
    /// Перейти к предыдущей странице документа.
    /// </summary>
    abstract public void PageUp();

    /// <summary>
    /// Перейти к первой странице документа.
    /// </summary>
    abstract public void PageHome();

    /// <summary>
    /// Перейти к последней странице документа.
    /// </summary>
    abstract public void PageEnd();

    /// <summary>
    /// Передвинуть изображение по вертикали на шаг колесика мыши.
    /// </summary>
    /// <param name="upDownFlag">Направление прокрутки.</param>
    abstract public void MouseWheel( bool upDownFlag );

    /// <summary>
    /// Передвинуть изображение страницы.
    /// </summary>
    /// <param name="dx">Физическая величина (в единицах измерения страницы), 
    /// на которую двигается страница по горизонтали направление зависит 
    /// от знака).</param>
    /// <param name="dy">Физическая величина (в единицах измерения страницы), 
    /// на которую двигается страница по вертикали направление зависит 
    /// от знака).</param>
    abstract public void PanView( double dx, double dy );

    /// <summary>
    /// Копировать контроллер.
    /// </summary>
    /// <returns>Новый контроллер.</returns>
    abstract public ViewController Clone();

    /// <summary>
    /// Проверить, является ли объект видимым.
    /// </summary>
    abstract public bool IsVisible( ReportControl control );
  }
}
