using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Runtime.Serialization;

namespace GarteTo.ReportingServices.Viewer.Client.ReportService
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "SearchResult", Namespace = "http://schemas.datacontract.org/2004/07/GarteTo.ReportingServices.Viewer.Server")]
    public class SearchResult : INotifyPropertyChanged
    {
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
        private double XField;
        private double YField;

        public ReportRegion Region
        {
            get { return new ReportRegion(PageIndex + 1, new Rect(X, Y, Width, Height)); }
        }
        public object ClientSideControl { get; set; }

        [DataMember]
        public int ControlIndex
        {
            get { return ControlIndexField; }
            set
            {
                if (!ControlIndexField.Equals(value))
                {
                    ControlIndexField = value;
                    RaisePropertyChanged("ControlIndex");
                }
            }
        }

        [DataMember]
        public SearchDirectionEnum Direction
        {
            get { return DirectionField; }
            set
            {
                if (!DirectionField.Equals(value))
                {
                    DirectionField = value;
                    RaisePropertyChanged("Direction");
                }
            }
        }

        [DataMember]
        public int EndPageIndex
        {
            get { return EndPageIndexField; }
            set
            {
                if (!EndPageIndexField.Equals(value))
                {
                    EndPageIndexField = value;
                    RaisePropertyChanged("EndPageIndex");
                }
            }
        }

        [DataMember]
        public string FindText
        {
            get { return FindTextField; }
            set
            {
                if (!ReferenceEquals(FindTextField, value))
                {
                    FindTextField = value;
                    RaisePropertyChanged("FindText");
                }
            }
        }

        [DataMember]
        public bool FromBegining
        {
            get { return FromBeginingField; }
            set
            {
                if (!FromBeginingField.Equals(value))
                {
                    FromBeginingField = value;
                    RaisePropertyChanged("FromBegining");
                }
            }
        }

        [DataMember]
        public double Height
        {
            get { return HeightField; }
            set
            {
                if (!HeightField.Equals(value))
                {
                    HeightField = value;
                    RaisePropertyChanged("Height");
                }
            }
        }

        [DataMember]
        public int PageIndex
        {
            get { return PageIndexField; }
            set
            {
                if (!PageIndexField.Equals(value))
                {
                    PageIndexField = value;
                    RaisePropertyChanged("PageIndex");
                }
            }
        }

        [DataMember]
        public SearchTypeEnum SearchType
        {
            get { return SearchTypeField; }
            set
            {
                if (!SearchTypeField.Equals(value))
                {
                    SearchTypeField = value;
                    RaisePropertyChanged("SearchType");
                }
            }
        }

        [DataMember]
        public bool TextFound
        {
            get { return TextFoundField; }
            set
            {
                if (!TextFoundField.Equals(value))
                {
                    TextFoundField = value;
                    RaisePropertyChanged("TextFound");
                }
            }
        }

        [DataMember]
        public double Width
        {
            get { return WidthField; }
            set
            {
                if (!WidthField.Equals(value))
                {
                    WidthField = value;
                    RaisePropertyChanged("Width");
                }
            }
        }

        [DataMember]
        public double X
        {
            get { return XField; }
            set
            {
                if (!XField.Equals(value))
                {
                    XField = value;
                    RaisePropertyChanged("X");
                }
            }
        }

        [DataMember]
        public double Y
        {
            get { return YField; }
            set
            {
                if (!YField.Equals(value))
                {
                    YField = value;
                    RaisePropertyChanged("Y");
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
