namespace GarteTo.Reporting
{
	/// <summary>
	/// Represent rendering base options
	/// </summary>
	public class GlobalRenderingSettings
	{
		/// <summary>
		/// Scheme of render overlaying
		/// </summary>
		public static OverlayRenderMode OverlayRenderMode
		{
			get { return _overlayRenderMode; }
			set { _overlayRenderMode = value; }
		}

		/// <summary>
		/// If this property is true datatband will start a new page before render if NewPageBefore
		/// property is true and after if NewPageAfter property is true. 
		/// Overwise datatband will start a new page after render ity self if NewPageBefore property is true
		/// and before if NewPageAfter property is true.
		/// </summary>
		public static bool UseDataBandNewPageBeforeAfterCompatibilityMode
		{
			get { return _useDataBandNewPageBeforeAfterCompatibilityMode; }
			set { _useDataBandNewPageBeforeAfterCompatibilityMode = value; }
		}

		/// <summary>
		/// Max control location.
		/// </summary>
		public static double MaxControlLocation
		{
			// No check ties the maximum to the minimum, so setting it below MinControlLocation
			// leaves an empty range.
			get { return _maxControlLocation; }
			set { _maxControlLocation = value; }
		}

		/// <summary>
		/// Min control location.
		/// </summary>
		public static double MinControlLocation
		{
			get { return _minControlLocation; }
			set { _minControlLocation = value; }
		}

		public static bool DisableFootersGenerateScriptCallBeforeDataBandRendering
		{
			get { return _disableFootersGenerateScriptCallBeforeDataBandRendering; }
			set { _disableFootersGenerateScriptCallBeforeDataBandRendering = value; }
		}

		public static bool UseDefaultHtmlExportAccuracy
		{
			get { return _useDefaultHtmlExportAccuracy; }
			set { _useDefaultHtmlExportAccuracy = value; }
		}

		/// <summary>
		/// Use raw value for text render element rendering
		/// </summary>
		public static bool UseRawValue
		{
			get { return _useRawValue; }
			set { _useRawValue = value; }
		}

		/// <summary>
		/// These are process-wide statics, so every report rendered in the process shares them and
		/// a change affects all of them from then on.
		/// </summary>
		private static OverlayRenderMode _overlayRenderMode = OverlayRenderMode.Default;
		private static bool _useDataBandNewPageBeforeAfterCompatibilityMode = false;
		private static double _maxControlLocation = 236220.472440945;
		/// <summary>
		/// The minimum is the negated maximum, so the allowed range is symmetric about zero. It is
		/// read once at type initialization, so a later change to the maximum does not move it.
		/// </summary>
		private static double _minControlLocation = -_maxControlLocation;
		private static bool _disableFootersGenerateScriptCallBeforeDataBandRendering = false;
		private static bool _useDefaultHtmlExportAccuracy = false;
		/// <summary>
		/// Raw values are used for text elements unless this is turned off.
		/// </summary>
		private static bool _useRawValue = true;
	}
}
