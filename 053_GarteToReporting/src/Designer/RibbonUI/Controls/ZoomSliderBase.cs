/*
 * Provides a zoom control made of a percent button, zoom-out and zoom-in buttons and a track bar,
 * holding a percentage between 10 and 500. The track bar runs from -200 to 200 with 0 meaning
 * 100%, and SliderToZoom and ZoomToSlider map its two halves linearly onto 10 to 100 and 100 to
 * 500. Changes from the buttons, the track bar or the zoom dialog go through SetZoom, which clamps
 * and raises OnZoomChanged, while the Zoom setter mostly just redraws.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarteTo.Reporting.Designer.RibbonUI.Forms;
using GarteTo.Reporting.View;
using GarteTo.Reporting.Windows.Forms;

namespace GarteTo.Reporting.Designer.RibbonUI.Controls
{
	[ToolboxItem(false)]
    public partial class ZoomSliderBase : System.Windows.Forms.UserControl
    {
        #region Public properties

        /// <summary>
        /// Lower limit used by SetZoom and by the slider mapping.
        /// </summary>
        [DefaultValue(10)]
        public int MinimumZoomValue
        {
            get { return _minZoom; }
            set { _minZoom = value; }
        }

        [DefaultValue(500)]
        private int MaximumZoomValue
        {
            get { return _maxZoom; }
            set { _maxZoom = value; }
        }

        #endregion
        public ZoomSliderBase()
        {
            InitializeComponent();
            _minZoom = 10;
            _maxZoom = 500;
            // Replaces the -180 to 180 range set in InitializeComponent.
            _zoomTrackBar.Minimum = -200;
            _zoomTrackBar.Maximum = 200;
        }

        [DefaultValue(100)]
        public int Zoom
        {
            get { return _zoom; }
            set
            {
                _zoom = value;
                UpdateControl();
            }
        }

        protected void UpdateControl()
        {
            // Setting Zoom raises OnZoomChanged only when the value had to be clamped here.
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
            _zoomButton.Text = string.Format("{0}%", _zoom);
            // The handler is detached while the thumb moves because the mapping does not always
            // round-trip: 101% maps to slider 0, which would feed back as 100% and raise a change.
            _zoomTrackBar.ValueChanged -= OnZoomTrackBarValueChanged;
            _zoomTrackBar.Value = ZoomToSlider(_zoom);
            _zoomTrackBar.ValueChanged += OnZoomTrackBarValueChanged;
        }

        private int SliderToZoom(int sliderValue)
        {
            // Slider -100 gives 100 - round(90 * -100 / -200) = 55 and slider 100 gives 100 +
            // round(400 * 100 / 200) = 300; values from -2 to 2 snap to 100.
            if (sliderValue < -2)
            {
                return 100 - (int)Math.Round((100f - _minZoom) * sliderValue / _zoomTrackBar.Minimum);
            }
            if (sliderValue > 2)
            {
                return 100 + (int)Math.Round((_maxZoom - 100f) * sliderValue / _zoomTrackBar.Maximum);
            }
            return 100;
        }

        private int ZoomToSlider(int zoomValue)
        {
            if (zoomValue < 100)
            {
                // Inverse of SliderToZoom: 55 gives round(-200 * 45 / 90) = -100.
                return (int)Math.Round(_zoomTrackBar.Minimum * (100f - zoomValue) / (100f - _minZoom));
            }
            if (zoomValue > 100)
            {
                return (int)Math.Round(_zoomTrackBar.Maximum * (zoomValue - 100f) / (_maxZoom - 100f));
            }
            return 0;
        }

        private void OnZoomTrackBarValueChanged(object sender, EventArgs e)
        {
            int value = SliderToZoom(_zoomTrackBar.Value);
            SetZoom(value, false);
        }

        private void OnZoomOutClick(object sender, EventArgs e)
        {
            // 57 steps down to 50 and 60 to 50: a value off the tens drops to the ten below, one
            // on the tens drops a further ten.
            int roundedZoom = _zoom - _zoom % 10;
            if (_zoom > 10)
            {
                SetZoom(roundedZoom - (_zoom % 10 > 0 ? 0 : 10), true);
            }
        }

        private void OnZoomInClick(object sender, EventArgs e)
        {
            // 57 steps up to 60 and 60 to 70; SetZoom caps the result at the maximum.
            int roundedZoom = _zoom - _zoom % 10;
            if (_zoom < 500)
            {
                SetZoom(roundedZoom + 10, true);
            }
        }

        /// <summary>
        /// Clamps the value to the configured zoom range before applying it.
        /// </summary>
        private void SetZoom(int zoom, bool updateTrackBar)
        {
            _zoom = Math.Max(_minZoom, Math.Min(_maxZoom, zoom));
            _zoomButton.Text = string.Format("{0}%", _zoom);
            // Track bar moves pass false, since the thumb is already where the value came from.
            if (updateTrackBar)
            {
                _zoomTrackBar.ValueChanged -= OnZoomTrackBarValueChanged;
                _zoomTrackBar.Value = ZoomToSlider(_zoom);
                _zoomTrackBar.ValueChanged += OnZoomTrackBarValueChanged;
            }
            OnZoomChanged();
        }

        #region ZoomChanged, OnZoomChanged()
        public event EventHandler ZoomChanged;

        /// <summary>
        /// An override that does not call base, as in ZoomSlider, stops ZoomChanged from being
        /// raised.
        /// </summary>
        protected virtual void OnZoomChanged()
        {
            ZoomChanged?.Invoke(this, new EventArgs());

        }
        #endregion

        private void OnZoomButtonClick(object sender, EventArgs e)
        {
            IZoomForm form = ReportingFormFactory.Factory.CreateZoomForm();
            form.Zoom = new Zoom(_zoom / 100f);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The scale is truncated, so 1.257 becomes 125.
                SetZoom((int)(form.Zoom.Scale * 100), true);
            }
        }
        #region Private members

        private int _minZoom;
        private int _maxZoom;
        private int _zoom;

        #endregion

    }
}
