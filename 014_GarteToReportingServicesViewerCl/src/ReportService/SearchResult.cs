namespace GarteTo.ReportingServices.Viewer.Client.ReportService
{
	/// <summary>
	/// Класс описывает  результат поиска текста в отчете
	/// </summary>
	[System.Runtime.Serialization.DataContractAttribute(Name = "SearchResult", Namespace = "http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Core")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
	public class SearchResult : object, System.ComponentModel.INotifyPropertyChanged
	{


		private System.Windows.Media.Transform _transformation;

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

		private System.Double XField;

		private double YField;

		public System.Windows.Media.Transform Transformation
		{
			get
			{
				return _transformation;
			}
			set
			{
				_transformation = value;
			}
		}
		public ReportRegion Region
		{
			get
			{
				if (Transformation != null)
					return new ReportRegion(PageIndex + 1, Transformation.TransformBounds(new System.Windows.Rect(X, Y, Width, Height)));
				return new ReportRegion(PageIndex + 1, new System.Windows.Rect(X, Y, Width, Height));
			}
		}

		public object ClientSideControl { get; set; }

		/// <summary>
		/// Порядковый номер контрола для поиска
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int ControlIndex
		{
			get
			{
				return ControlIndexField;
			}
			set
			{
				if ((ControlIndexField.Equals(value) != true))
				{
					ControlIndexField = value;
					RaisePropertyChanged("ControlIndex");
				}
			}
		}

		/// <summary>
		/// Направление поиска
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public SearchDirectionEnum Direction
		{
			get
			{
				return DirectionField;
			}
			set
			{
				if ((DirectionField.Equals(value) != true))
				{
					DirectionField = value;
					RaisePropertyChanged("Direction");
				}
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public int EndPageIndex
		{
			get
			{
				return EndPageIndexField;
			}
			set
			{
				if ((EndPageIndexField.Equals(value) != true))
				{
					EndPageIndexField = value;
					RaisePropertyChanged("EndPageIndex");
				}
			}
		}

		/// <summary>
		/// Текст, по которому осуществляется поиск
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public string FindText
		{
			get
			{
				return FindTextField;
			}
			set
			{
				if ((object.ReferenceEquals(FindTextField, value) != true))
				{
					FindTextField = value;
					RaisePropertyChanged("FindText");
				}
			}
		}

		/// <summary>
		/// Необходимо начать поиск с начала документа
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool FromBegining
		{
			get
			{
				return FromBeginingField;
			}
			set
			{
				if ((FromBeginingField.Equals(value) != true))
				{
					FromBeginingField = value;
					RaisePropertyChanged("FromBegining");
				}
			}
		}

		/// <summary>
		/// Высота выделяющего прямоугольника
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Height
		{
			get
			{
				return HeightField;
			}
			set
			{
				if ((HeightField.Equals(value) != true))
				{
					HeightField = value;
					RaisePropertyChanged("Height");
				}
			}
		}

		/// <summary>
		/// Индекс страницы результата поиска
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public int PageIndex
		{
			get
			{
				return PageIndexField;
			}
			set
			{
				if ((PageIndexField.Equals(value) != true))
				{
					PageIndexField = value;
					RaisePropertyChanged("PageIndex");
				}
			}
		}

		/// <summary>
		/// Тип поиска
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public SearchTypeEnum SearchType
		{
			get
			{
				return SearchTypeField;
			}
			set
			{
				if ((SearchTypeField.Equals(value) != true))
				{
					SearchTypeField = value;
					RaisePropertyChanged("SearchType");
				}
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public bool TextFound
		{
			get
			{
				return TextFoundField;
			}
			set
			{
				if ((TextFoundField.Equals(value) != true))
				{
					TextFoundField = value;
					RaisePropertyChanged("TextFound");
				}
			}
		}

		/// <summary>
		/// Ширина выделяющего прямоугольника
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Width
		{
			get
			{
				return WidthField;
			}
			set
			{
				if ((WidthField.Equals(value) != true))
				{
					WidthField = value;
					RaisePropertyChanged("Width");
				}
			}
		}

		/// <summary>
		/// Координаты выделяющего прямоугольника
		/// </summary>
		[System.Runtime.Serialization.DataMemberAttribute()]
		public System.Double X
		{
			get
			{
				return XField;
			}
			set
			{
				if ((XField.Equals(value) != true))
				{
					XField = value;
					RaisePropertyChanged("X");
				}
			}
		}

		[System.Runtime.Serialization.DataMemberAttribute()]
		public double Y
		{
			get
			{
				return YField;
			}
			set
			{
				if ((YField.Equals(value) != true))
				{
					YField = value;
					RaisePropertyChanged("Y");
				}
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		protected void RaisePropertyChanged(string propertyName)
		{
			System.ComponentModel.PropertyChangedEventHandler propertyChanged = PropertyChanged;
			if ((propertyChanged != null))
				propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
}
