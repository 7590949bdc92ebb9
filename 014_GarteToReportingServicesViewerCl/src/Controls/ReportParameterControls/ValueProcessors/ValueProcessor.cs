/*
 * Wraps a report parameter value so that a TextBox can edit it through two-way binding. The
 * abstract base exposes an untyped Value that derived classes map onto their own storage.
 * ValueProcessor<T> keeps a typed RealValue, casts incoming objects to T, and raises
 * PropertyChanged for "RealValue" when the value arrives through Value. BindTextBox binds the
 * box's text to RealValue through ValueConverter<T>. Writes from the binding go straight to the
 * RealValue setter, which raises no notification.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.Client.Controls.ReportParameterControls.ValueProcessors
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using System.ComponentModel;
    using System.Windows.Data;

    public abstract class ValueProcessor : INotifyPropertyChanged
    {
        abstract protected void SetValue(object value);
        abstract protected object GetValue();
        public abstract void BindTextBox(TextBox control);
        public object Value
        {
            get
            {
                return GetValue();
            }
            set
            {
                SetValue(value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    public class ValueProcessor<T> : ValueProcessor
    {
        private T _realValue;
        public T RealValue
        {
            get
            {
                return _realValue;
            }
            set
            {
                _realValue = value;
                
            }
        }

        protected override void SetValue(object value)
        {
            // Null becomes default(T), so for example an int processor holds 0. A non-null value
            // must be a T, otherwise the cast throws; for instance, a boxed long passed to a
            // ValueProcessor<int> throws InvalidCastException.
            RealValue = value != null ? (T)value : default(T);
            OnPropertyChanged("RealValue");
        }

        protected override object GetValue()
        {
            return RealValue;
            
        }

        /// <summary>
        /// The binding names this object as its Source, so it does not depend on the DataContext
        /// set on the line below. That line also exposes the processor to any other bindings inside
        /// the box.
        /// </summary>
        public override void BindTextBox(TextBox control)
        {
            control.DataContext = this;
            Binding binding = new Binding();
            binding.Source = this;
            binding.Path = new PropertyPath("RealValue");
            binding.Mode = BindingMode.TwoWay;
            // Together these flags turn failures while writing text into RealValue, such as "abc"
            // for an int, into validation errors on the box, and make the box raise its validation
            // error event instead of the exception escaping.
            binding.ValidatesOnExceptions = true;
            binding.ValidatesOnDataErrors = true;
            binding.ValidatesOnNotifyDataErrors = true;
            binding.NotifyOnValidationError = true;
            binding.Converter = new ValueConverter<T>();
            control.SetBinding(TextBox.TextProperty, binding);
        }
    }                                                                             
}
