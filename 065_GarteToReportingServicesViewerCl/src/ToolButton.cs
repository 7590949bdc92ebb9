using System.Windows;
using System.Windows.Controls;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Drawing.Design;

namespace GarteTo.ReportingServices.Viewer.Client
{
    /// <summary>
    /// Кнопка в панели инструментов.
    /// </summary>
    public class ToolButton : Button
    {
        /// <summary>
        /// Идентификатор свойства <see cref="DisabledContent"/>.
        /// </summary>
        public static readonly DependencyProperty DisabledContentProperty =
            DependencyProperty.Register("DisabledContent", typeof(object), typeof(ToolButton), null);

        /// <summary>
        /// Возвращает и задает контент для вывода в кнопке в неактивном состоянии.
        /// </summary>
        public object DisabledContent
        {
            // Content the template is expected to show while the button is disabled; null by
            // default.
            get { return GetValue(DisabledContentProperty); }
            set { SetValue(DisabledContentProperty, value); }
        }

        /// <summary>
        /// Идентификатор свойства <see cref="TooltipText"/>.
        /// </summary>
        public static readonly DependencyProperty TooltipTextProperty =
            DependencyProperty.Register("TooltipText", typeof(string), typeof(ToolButton), new PropertyMetadata(""));

        /// <summary>
        /// Возвращает и задает текст всплывающей подсказки.
        /// </summary>
        public string TooltipText
        {
            // Tooltip text defaults to an empty string rather than null.
            get { return (string)GetValue(TooltipTextProperty); }
            set { SetValue(TooltipTextProperty, value); }
        }

        /// <summary>
        /// Lets code raise the Click event as if the button had been pressed.
        /// </summary>
        public void PerformClick()
        {
            OnClick();
        }
    }
}
