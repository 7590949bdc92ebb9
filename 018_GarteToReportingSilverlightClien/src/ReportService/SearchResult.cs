namespace GarteTo.Reporting.Silverlight.Client.ReportService {
    using System.Runtime.Serialization;
    using System;
    
    
    /// <summary>
    /// Describes the result of searching.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="SearchResult", Namespace="http://schemas.datacontract.org/2004/07/GarteTo.Reporting.Silverlight.Serv" +
        "er")]
    public class SearchResult : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int ControlIndexField;
        
        private double HeightField;
        
        private bool OtherResultsOnCurrentPageField;
        
        private int PageIndexField;
        
        private bool TextFoundField;
        
        private double WidthField;
        
        private double XField;
        
        private double YField;

		/// <summary>
		/// Gets a Region object which describes where search results are placed on the report.
		/// </summary>
		public ReportRegion Region
		{
			get { return new ReportRegion(this.PageIndex + 1,
					new System.Windows.Rect(this.X, this.Y, this.Width, this.Height)); }
		}

        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ControlIndex {
            get {
                return this.ControlIndexField;
            }
            set {
                if ((this.ControlIndexField.Equals(value) != true)) {
                    this.ControlIndexField = value;
                    this.RaisePropertyChanged("ControlIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Height {
            get {
                return this.HeightField;
            }
            set {
                if ((this.HeightField.Equals(value) != true)) {
                    this.HeightField = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool OtherResultsOnCurrentPage {
            get {
                return this.OtherResultsOnCurrentPageField;
            }
            set {
                if ((this.OtherResultsOnCurrentPageField.Equals(value) != true)) {
                    this.OtherResultsOnCurrentPageField = value;
                    this.RaisePropertyChanged("OtherResultsOnCurrentPage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex {
            get {
                return this.PageIndexField;
            }
            set {
                if ((this.PageIndexField.Equals(value) != true)) {
                    this.PageIndexField = value;
                    this.RaisePropertyChanged("PageIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool TextFound {
            get {
                return this.TextFoundField;
            }
            set {
                if ((this.TextFoundField.Equals(value) != true)) {
                    this.TextFoundField = value;
                    this.RaisePropertyChanged("TextFound");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Width {
            get {
                return this.WidthField;
            }
            set {
                if ((this.WidthField.Equals(value) != true)) {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double X {
            get {
                return this.XField;
            }
            set {
                if ((this.XField.Equals(value) != true)) {
                    this.XField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double Y {
            get {
                return this.YField;
            }
            set {
                if ((this.YField.Equals(value) != true)) {
                    this.YField = value;
                    this.RaisePropertyChanged("Y");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
