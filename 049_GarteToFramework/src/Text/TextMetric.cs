namespace GarteTo.Framework.Text
{
	/// <summary>
	/// Stores a text metric for one string.
	/// </summary>
	public struct TextMetric
	{
		/// <summary>
		/// A default-constructed metric has isCalculated false, which marks it as not yet measured.
		/// The constructors always set it to true, even for a zero size.
		/// </summary>
		private bool isCalculated;
		private double width;	
		private double height;
		private double ascent;
        private bool isBreak;
		private static TextMetric emptyTextMetric = new TextMetric();

        /// <summary>
        /// Gets a boolean value. If the parameter equals true, the TextMetric structure is calculated.
        /// </summary>
        public bool IsCalculated
        {
            get {return isCalculated;}
        }


        /// <summary>
        /// Gets a TextMetric object with the zero size.
        /// </summary>
		public static TextMetric EmptyTextMetric
		{
			get 
			{
				// The struct is returned by value, so callers get a copy of the shared instance.
				emptyTextMetric.isCalculated = false;
				return emptyTextMetric;
			}
		}

        /// <summary>
        /// Initializes a new instance of the TextMetric structure with the specified width, height, and ascent.
        /// </summary>
        /// <param name="width">Width of String object.</param>
        /// <param name="height">Height of String object.</param>
        /// <param name="ascent">Ascent height of String object.</param>
		public TextMetric(double width, double height, double ascent)
            :this(width, height, ascent, false)
		{
		}

        /// <summary>
        /// Initializes a new instance of the TextMetric structure with the specified width, height, and ascent.
        /// </summary>
        /// <param name="width">Width of String object.</param>
        /// <param name="height">Height of String object.</param>
        /// <param name="ascent">Ascent height of String object.</param>
        /// <param name="isBreak">Defines whether String object is a break.</param>
        public TextMetric(double width, double height, double ascent, bool isBreak)
		{
			isCalculated = true;
			this.width = width;
			this.height = height;
			this.ascent = ascent;
            this.isBreak = isBreak;
		}

        /// <summary>
        /// Gets a Width property of String object.
        /// </summary>
		public double Width
		{
			get { return width; }
		}

        /// <summary>
        /// Gets a Height property of String object.
        /// </summary>
		public double Height
		{
			get { return height; }
		}

        /// <summary>
        /// Gets a Ascent property of String object.
        /// </summary>
		public double Ascent
		{
			get { return ascent; }
		}

        /// <summary>
        /// Gets a Descent property of String object.
        /// </summary>
		public double Descent
		{
			// This is the part of the height below the baseline: height 12 and ascent 9 give a
			// descent of 3.
			get { return height - ascent; }
		}

        /// <summary>
        /// Gets a value indicating whether String object is a break.
        /// </summary>
        public bool IsBreak
        {
            get { return isBreak; }
        }
	}
}
