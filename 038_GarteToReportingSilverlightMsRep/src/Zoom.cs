namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
	/// <summary>
	/// Defines zoom mode and scale value for the report viewer.
	/// </summary>
	public struct Zoom
	{
		private readonly double _scale;
		private readonly ZoomMode _mode;
		
		/// <summary>
		/// Initializes a new instance of the Zoom class.
		/// </summary>
		/// <param name="scale"></param>
		public Zoom(double scale)
		{
			_scale = scale;
			_mode = ZoomMode.Scale;
		}

		/// <summary>
		/// Initializes a new instance of the Zoom class.
		/// </summary>
		/// <param name="mode"></param>
		public Zoom(ZoomMode mode)
		{
			// Non-scale modes use a scale of 1. For example, Zoom(ZoomMode.Scale) equals
			// Zoom(1.0).
			_scale = 1;
			_mode = mode;
		}

		/// <summary>
		/// Initializes a new instance of the Zoom class.
		/// </summary>
		/// <param name="mode"></param>
		/// <param name="scale"></param>
		public Zoom(ZoomMode mode, double scale)
		{
			_scale = scale;
			_mode = mode;
		}

		/// <summary>
		/// Gets the scale value.
		/// </summary>
		public double Scale
		{
			get
			{
				return _scale;
			}
		}

		/// <summary>
		/// Gets the zoom mode.
		/// </summary>
		public ZoomMode Mode
		{
			get
			{
				return _mode;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj is Zoom)
			{
				Zoom zoom = (Zoom)obj;
				// Two zooms are equal only when both the scale and the mode match.
				return Scale == zoom.Scale && Mode == zoom.Mode ;
			}
			return false;
		}

		public override int GetHashCode()
		{
			// A constant hash code keeps equal zooms hashing alike.
			return 0;
		}	
	}
}
