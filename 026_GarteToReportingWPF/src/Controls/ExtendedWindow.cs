using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using GarteTo.Reporting.WPF.Utils;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
    /// Dialog window whose content comes from the WindowContentTemplate set by its style. When the
    /// template changes, WindowContentTemplateChanged runs after the new content is built, so
    /// derived dialogs pick up their named parts there with LoadElement.
    /// </summary>
    public class ExtendedWindow : Window
    {
        public static readonly DependencyProperty WindowContentTemplateProperty = DependencyProperty.Register(
            "WindowContentTemplate", typeof(ControlTemplate), typeof(ExtendedWindow),
            new PropertyMetadata(null, OnWindowContentTemplateChanged));

        public static readonly DependencyProperty CloseButtonVisibleProperty = DependencyProperty.Register(
            "CloseButtonVisible", typeof(bool), typeof(ExtendedWindow), new PropertyMetadata(true));

        private readonly Control _contentHost = new Control();

        public ExtendedWindow()
        {
            Content = _contentHost;
        }

        /// <summary>
        /// The template of the window's content.
        /// </summary>
        public ControlTemplate WindowContentTemplate
        {
            get { return (ControlTemplate)GetValue(WindowContentTemplateProperty); }
            set { SetValue(WindowContentTemplateProperty, value); }
        }

        /// <summary>
        /// Whether the window shows its close button.
        /// </summary>
        public bool CloseButtonVisible
        {
            get { return (bool)GetValue(CloseButtonVisibleProperty); }
            set { SetValue(CloseButtonVisibleProperty, value); }
        }

        private static void OnWindowContentTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ExtendedWindow window = (ExtendedWindow)d;
            window._contentHost.Template = (ControlTemplate)e.NewValue;
            window._contentHost.ApplyTemplate();
            window.WindowContentTemplateChanged((ControlTemplate)e.OldValue, (ControlTemplate)e.NewValue);
        }

        /// <summary>
        /// Called when the content template has changed and the new content is built.
        /// </summary>
        protected virtual void WindowContentTemplateChanged(ControlTemplate oldValue, ControlTemplate newValue)
        {
        }

        /// <summary>
        /// Finds the content part named after the field: "_okButton" is the part "OkButton". A
        /// missing part gives a new element, so the dialog still works without it.
        /// </summary>
        protected T LoadElement<T>(Expression<Func<T>> field) where T : DependencyObject, new()
        {
            string elementName = field.GetPropertyName();
            if (!elementName.StartsWith("_") || elementName.Length < 2)
                throw new ArgumentException("Element name does not start with '_' or is incorrect", elementName);
            string templateName = elementName[1].ToString().ToUpper() + elementName.Remove(0, 2);

            T result = null;
            if (_contentHost.Template != null)
                result = _contentHost.Template.FindName(templateName, _contentHost) as T;
            if (result == null)
                result = new T();
            return result;
        }

        /// <summary>
        /// Runs the action once the closing in progress has been handled.
        /// </summary>
        protected void CallActionAfterClose(Action action)
        {
            Dispatcher.BeginInvoke(action, DispatcherPriority.Normal);
        }
    }
}
