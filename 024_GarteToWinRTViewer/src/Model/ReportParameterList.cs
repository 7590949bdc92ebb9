using System.Collections.Generic;
using System.ComponentModel;
#if !WPF
using System.ServiceModel;
#endif

namespace GarteTo.WinRT.Viewer.Model
{
    public class ReportParameterList : List<ReportParameter>
    {
        public ReportParameter this[string name]
        {
            get
            {
                return GetParameterByName(name);
            }
        }

        private ReportParameter GetParameterByName(string name)
        {
            foreach (ReportParameter p in this)
            {
                if (p.Name == name)
                    return p;
            }
            return null;
        }

        public static ReportParameterList CreateFromList(List<ReportParameter> source)
        {
            var list = new ReportParameterList();
            foreach (var x in source)
                list.Add(x);
            return list;
        }
    }

    public class ValidValue: INotifyPropertyChanged
    {
        private string _labelField;

        private string _valueField;
        public string Label
        {
            get
            {
                return this._labelField;
            }
            set
            {
                if ((object.ReferenceEquals(this._labelField, value) != true))
                {
                    this._labelField = value;
                    this.RaisePropertyChanged("Label");
                }
            }
        }
        public string Value
        {
            get
            {
                return this._valueField;
            }
            set
            {
                if ((object.ReferenceEquals(this._valueField, value) != true))
                {
                    this._valueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class ReportParameterValue : ValidValue
    {
        public string Name { get; set; }
    }
}
