namespace GarteTo.Reporting.WPF.Model
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;
    using System.Windows;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    class SearchResult : System.ComponentModel.INotifyPropertyChanged
    {
        private int _controlIndexField;
        
        private double _heightField;

        private int _pageIndexField;

        private bool _textFoundField;
        
        private double _widthField;
        
        private double _xField;
        
        private double _yField;

        /// <remarks/>
        public int ControlIndex
        {
            get
            {
                return this._controlIndexField;
            }
            set
            {
                if ((this._controlIndexField.Equals(value) != true))
                {
                    this._controlIndexField = value;
                    this.RaisePropertyChanged("ControlIndex");
                }
            }
        }
        
        /// <remarks/>
        public double Height
        {
            get
            {
                return this._heightField;
            }
            set
            {
                if ((this._heightField.Equals(value) != true))
                {
                    this._heightField = value;
                    this.RaisePropertyChanged("Height");
                }
            }
        }
        
        /// <remarks/>
        public int PageIndex
        {
            get
            {
                return this._pageIndexField;
            }
            set
            {
                if ((this._pageIndexField.Equals(value) != true))
                {
                    this._pageIndexField = value;
                    this.RaisePropertyChanged("PageIndex");
                }
            }
        }

        public bool TextFound
        {
            get
            {
                return this._textFoundField;
            }
            set
            {
                if ((this._textFoundField.Equals(value) != true))
                {
                    this._textFoundField = value;
                    this.RaisePropertyChanged("TextFound");
                }
            }
        }
        
        /// <remarks/>
        public double Width
        {
            get
            {
                return this._widthField;
            }
            set
            {
                if ((this._widthField.Equals(value) != true))
                {
                    this._widthField = value;
                    this.RaisePropertyChanged("Width");
                }
            }
        }
        
        /// <remarks/>
        public double X
        {
            get
            {
                return this._xField;
            }
            set
            {
                if ((this._xField.Equals(value) != true))
                {
                    this._xField = value;
                    this.RaisePropertyChanged("X");
                }
            }
        }
        
        /// <remarks/>
        public double Y
        {
            get
            {
                return this._yField;
            }
            set
            {
                if ((this._yField.Equals(value) != true))
                {
                    this._yField = value;
                    this.RaisePropertyChanged("Y");
                }
            }
        }

        public ReportRegion Region { get { return new ReportRegion(PageIndex + 1, new Rect(X, Y, Width, Height)); } }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
