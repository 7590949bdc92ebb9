/*
 * Holds the settings of a text search together with its outcome and the bounding box of the match,
 * as a bindable object. Most setters raise PropertyChanged only when the value actually changes,
 * but OtherResultsOnCurrentPage raises on every assignment. Region converts the zero-based
 * PageIndex and the box into a one-based ReportRegion, passing the box through Transformation when
 * one is set. Transformation, Region and ClientSideControl never notify, so bindings must read
 * them again to see changes.
 */
using System.ComponentModel;
using Windows.UI.Xaml.Media;

namespace GarteTo.WinRT.Viewer.Model
{
    public class SearchResult : INotifyPropertyChanged
    {
        /// <summary>
        /// These are the backing fields for the notifying properties below; each setter compares
        /// against its field before assigning.
        /// </summary>
        private int ControlIndexField;
        private SearchDirectionEnum DirectionField;
        private int EndPageIndexField;
        private string FindTextField;
        private bool FromBeginingField;
        private double HeightField;
        private int PageIndexField;
        private SearchTypeEnum SearchTypeField;
        private bool TextFoundField;
        private double WidthField;
        /// <summary>
        /// X, Y, Width and Height together form the match box that Region places on the page.
        /// </summary>
        private double XField;
        private double YField;
        public bool OtherResultsOnCurrentPage
        {
            get { return otherResultsOnCurrentPage; }
            // There is no equality check here, so assigning the same value again still raises
            // OtherResultsOnCurrentPage.
            set
            {
                otherResultsOnCurrentPage = value;
                RaisePropertyChanged("OtherResultsOnCurrentPage");
            }
        }
        public int ControlIndex
        {
            get
            {
                return this.ControlIndexField;
            }
            set
            {
                if ((this.ControlIndexField.Equals(value) != true))
                {
                    this.ControlIndexField = value;
                    this.RaisePropertyChanged("ControlIndex");
                }
            }
        }

        public SearchDirectionEnum Direction
        {
            get
            {
                return this.DirectionField;
            }
            set
            {
                if ((this.DirectionField.Equals(value) != true))
                {
                    this.DirectionField = value;
                    this.RaisePropertyChanged("Direction");
                }
            }
        }

        public int EndPageIndex
        {
            get
            {
                return this.EndPageIndexField;
            }
            set
            {
                if ((this.EndPageIndexField.Equals(value) != true))
                {
                    this.EndPageIndexField = value;
                    this.RaisePropertyChanged("EndPageIndex");
                }
            }
        }

        public string FindText
        {
            get
            {
                return this.FindTextField;
            }
            set
            {
                // This is a reference comparison, so an equal string held in a different instance
                // still raises FindText.
                if ((object.ReferenceEquals(this.FindTextField, value) != true))
                {
                    this.FindTextField = value;
                    this.RaisePropertyChanged("FindText");
                }
            }
        }

        public bool FromBegining
        {
            get
            {
                return this.FromBeginingField;
            }
            set
            {
                if ((this.FromBeginingField.Equals(value) != true))
                {
                    this.FromBeginingField = value;
                    this.RaisePropertyChanged("FromBegining");
                }
            }
        }

        public double Height
        {
            get
            {
                return this.HeightField;
            }
            set
            {
                // double.Equals treats NaN as equal to NaN, so assigning NaN repeatedly raises
                // Height only the first time.
                if ((this.HeightField.Equals(value) != true))
                {
                    this.HeightField = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }

        public int PageIndex
        {
            get
            {
                return this.PageIndexField;
            }
            set
            {
                // PageIndex is zero-based here; Region adds one when it builds the page number.
                if ((this.PageIndexField.Equals(value) != true))
                {
                    this.PageIndexField = value;
                    this.RaisePropertyChanged("PageIndex");
                }
            }
        }

        public SearchTypeEnum SearchType
        {
            get
            {
                return this.SearchTypeField;
            }
            set
            {
                if ((this.SearchTypeField.Equals(value) != true))
                {
                    this.SearchTypeField = value;
                    this.RaisePropertyChanged("SearchType");
                }
            }
        }

        public bool TextFound
        {
            get
            {
                return this.TextFoundField;
            }
            set
            {
                if ((this.TextFoundField.Equals(value) != true))
                {
                    this.TextFoundField = value;
                    this.RaisePropertyChanged("TextFound");
                }
            }
        }

        public double Width
        {
            get
            {
                return this.WidthField;
            }
            set
            {
                if ((this.WidthField.Equals(value) != true))
                {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }

        public double X
        {
            get
            {
                return this.XField;
            }
            set
            {
                if ((this.XField.Equals(value) != true))
                {
                    this.XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }

        public double Y
        {
            get
            {
                return this.YField;
            }
            set
            {
                if ((this.YField.Equals(value) != true))
                {
                    this.YField = value;
                    this.RaisePropertyChanged("Y");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // Copying to a local guards against the last handler being removed between the check
            // and the invocation.
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

	    private Transform _transformation;
	    /// <summary>
	    /// This is the backing field for OtherResultsOnCurrentPage, declared apart from the other
	    /// fields.
	    /// </summary>
	    private bool otherResultsOnCurrentPage;
		/// <summary>
		/// Setting this raises no PropertyChanged, and Region reads it on every get.
		/// </summary>
		public Transform Transformation
		{
			get { return _transformation; }
			set { _transformation = value; }
		}

		/// <summary>
		/// Region is computed afresh on each read and never notified. The result is a struct copy,
		/// so setting its Rectangle does not change this object.
		/// </summary>
		public ReportRegion Region
		{
			get
			{
				// TransformBounds maps the box and returns the axis-aligned bounds of the result.
				// For example, a ScaleTransform of 2 turns box (10, 20, 30, 40) on PageIndex 0
				// into page 1 with (20, 40, 60, 80).
				if (this.Transformation != null)
					return new ReportRegion(this.PageIndex + 1, this.Transformation.TransformBounds(new Windows.Foundation.Rect(this.X, this.Y, this.Width, this.Height)));
				else
					return new ReportRegion(this.PageIndex + 1, new Windows.Foundation.Rect(this.X, this.Y, this.Width, this.Height));
			}
		}

		/// <summary>
		/// Typed as object and not notified; it holds whatever the caller attaches.
		/// </summary>
		public object ClientSideControl { get; set; }
	}
}
