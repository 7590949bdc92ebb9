using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GarteTo.Reporting.View.V6.Controls
{
	/// <summary>
	/// Элемент управления для изменения масштаба просмотра.
	/// </summary>
	internal partial class ZoomSlider : UserControl
	{
		/// <summary>
		/// Инициализация и подготовка к использованию.
		/// </summary>
		public ZoomSlider()
		{
			InitializeComponent();
			InitializeControls();
		}

		private void InitializeControls()
		{
			// Slider range -200 to 200, with 0 standing for 100%; negative values cover zoom below
			// 100 and positive values cover zoom above it.
			_zoomTrackBar.Min = -200;
			_zoomTrackBar.Max = 200;
		}

		private int _minZoom = 10;
		/// <summary>
		/// Минимальный масштаб в процентах
		/// </summary>
		[DefaultValue(10)]
		public int MinimumZoomValue
		{
			get
			{

				return _minZoom;
			}
			set
			{
				
				_minZoom = value;
			}
		}
		private int _maxZoom = 500;
		/// <summary>
		/// Максимальный масштаб в процентах
		/// </summary>
		[DefaultValue(500)]
		private int MaximumZoomValue
		{
			get
			{
				return _maxZoom;
			}
			set
			{
			
				_maxZoom = value;
			}
		}

		private int _zoom;
		/// <summary>
		/// Масштаб текущего просмотра.
		/// </summary>
		[DefaultValue(100)]
		public int Zoom
		{
			get
			{
				return _zoom;
			}
			set
			{
				// The value is stored before clamping; UpdateControl then clamps it and raises
				// ZoomChanged only if a clamp happened.
				_zoom = value;
				UpdateControl();
			}
		}
		/// <summary>
		/// Синхронизация.
		/// </summary>
		protected void UpdateControl()
		{
			//1. Если значение масштаба превысило 500, то
			//   устанавливаем масштаб в 500 и вызываем событие об изменении масштаба
			//2. Если значение масштаба меньше 10, то
			//   устанавливаем масштаб в 10 и вызываем событие об изменении масштаба
			//3. Отключаем событие TrackBar_ValueChanged
			//    TrackBar.Value = Текущее значение масштаба
			//    Включаем событие TrackBar_ValueChanged
			if (_zoom > 500)
			{
				_zoom = 500;
				OnZoomChanged();
			}
			if (_zoom < 10)
			{
				_zoom = 10;
				OnZoomChanged();
			}
			// The handler is detached so that moving the slider does not feed back into SetZoom.
			_zoomTrackBar.ValueChanged -= OnZoomTrackBarValueChanged;
			_zoomTrackBar.Value = ZoomToSlider(_zoom);
			_zoomTrackBar.ValueChanged += OnZoomTrackBarValueChanged;

		}
		/// <summary>
		/// Трансформация значения трэкбара в масштаб.
		/// </summary>
		/// <param name="sliderValue"></param>
		/// <returns>Масштаб</returns>
		private int SliderToZoom(int sliderValue)
		{
			//0. Если значение по модулю не больше 2, то масштаб 100
			//1. Если трэкбар отрицательный по методу Math.Round((100f - minZoom) * sliderValue / this.zoomTrackBar.Min;
			//   Иначе по методу Math.Round((maxZoom - 100f) * sliderValue / this.zoomTrackBar.Max);
			if (sliderValue < -2)
			{
				// The lower half maps linearly: slider -200 gives 100 - 90 = 10%, and -100 gives
				// 55%.
				return  100 - (int)Math.Round((100f - _minZoom) * sliderValue / _zoomTrackBar.Min);
			}
			else
				if (sliderValue > 2)
				{
					// The upper half maps linearly: slider 200 gives 500%, and 100 gives 300%.
					return 100 + (int)Math.Round((_maxZoom - 100f) * sliderValue / _zoomTrackBar.Max);
				}
				else					
					return 100;

		}
		/// <summary>
		/// Трансформация масштаба в значение трэкбара.
		/// </summary>
		/// <param name="zoomValue"></param>
		/// <returns></returns>
		private int ZoomToSlider(int zoomValue)
		{
			//1. Если масштаб меньше 100, то по методу Math.Round(this.zoomTrackBar.Min * (100f - zoomValue) / (100f - this.minZoom))
			//2. Если масштаб превышает 100, то по методу Math.Round(this.zoomTrackBar.Max * (zoomValue - 100f) / (this.maxZoom - 100f))
			//3. Если масштаб равен 100, то возвращаем 0
			if (zoomValue < 100)
			{
				// This is the inverse of the lower mapping: 55% gives -200 * 45 / 90 = -100.
				return (int)Math.Round(_zoomTrackBar.Min * (100.0f - zoomValue) / (100.0f - _minZoom));
			}
			else
				if (zoomValue > 100)
				{
					// 300% gives 200 * 200 / 400 = 100; the result can leave the slider range if
					// zoom is above the maximum.
					return (int)Math.Round(_zoomTrackBar.Max * (zoomValue - 100f) / (_maxZoom - 100.0f));
				}
				else
					return 0;
		}
		/// <summary>
		/// Обработка изменения значения TrackBar'a. 
		/// TrackBar служит для изменения масштабирования.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnZoomTrackBarValueChanged(object sender, EventArgs e)
		{
			// Passing false keeps the slider where the user put it instead of snapping it to the
			// rounded zoom.
			SetZoom(SliderToZoom(_zoomTrackBar.Value), false);
		}
		/// <summary>
		/// Обработка события нажатия Zoom--
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnZoomOutClick(object sender, EventArgs e)
		{
			//1. Получение округленного значения масштабирования
			//2. Если масштабирование больше 10, то
			//3. Уменьшить до кратного 10 значения (на 10, если масштаб уже кратен 10)
			//4. Изменить масштаб 
			int actualValue = _zoom - _zoom % 10; 
			// For example, 47 becomes 40 and 40 becomes 30; at 10 or below nothing happens.
			if (_zoom > 10)
				SetZoom(actualValue - (_zoom % 10 > 0 ? 0 : 10), true);
		}
		/// <summary>
		/// Обработка события нажатия Zoom++
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnZoomInClick(object sender, EventArgs e)
		{
			//1. Получение округленного значения масштабирования
			//2. Если масштабирование меньше 500, то
			// Изменить масштаб
			int actualValue = _zoom - _zoom % 10; 
			// For example, 47 becomes 50 and 500 stays unchanged; 495 becomes 500.
			if (_zoom < 500)
				SetZoom(actualValue + 10, true);
		}
		private void SetZoom(int zoom, bool updateTrackBar)
		{
			// No clamping happens here; the callers keep the value between 10 and 500.
			_zoom = zoom;
			if (updateTrackBar)
			{
				_zoomTrackBar.ValueChanged -= OnZoomTrackBarValueChanged;
				_zoomTrackBar.Value = ZoomToSlider(_zoom);
				_zoomTrackBar.ValueChanged += OnZoomTrackBarValueChanged;
			}
			// This event is raised on every call, even when the zoom did not change.
			OnZoomChanged();
		}
		#region Zoom changed
		public event EventHandler ZoomChanged;
		/// <summary>
		/// Действия в результате изменения масштаба.
		/// </summary>
		protected virtual void OnZoomChanged()
		{
			//1. Если имеются подписчики, то уведомить их об изменении зуума
			if (ZoomChanged != null)
				ZoomChanged(this, new EventArgs());
		}
		#endregion

		/// <summary>
		/// Height is forced to 20 on every resize, so the designer height of 17 is overridden.
		/// </summary>
		private void ZoomSlider_Resize(object sender, EventArgs e)
		{
			//1. Следим, чтобы высота была равна 20
			if (Height != 20)
				Height = 20;
		}
	}
}
