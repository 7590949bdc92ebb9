/*
 * Toggle button for the tool panel that adds two dependency properties for its template, content
 * for the disabled look and tooltip text, neither with a change callback.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace GarteTo.Reporting.WPF.Controls
{
    /// <summary>
	/// Код для кнопки-переключателя
	/// </summary>
	public class ToggleToolButton : ToggleButton
	{
		public ToggleToolButton()
		{
		}

		public static readonly DependencyProperty DisabledContentProperty = DependencyProperty.Register("DisabledContent", typeof(Object), typeof(ToggleToolButton), null);
		/// <summary>
		/// Defaults to an empty string rather than null, so a template binding to it shows no
		/// tooltip text until one is set.
		/// </summary>
		public static readonly DependencyProperty TooltipTextProperty = DependencyProperty.Register("TooltipText", typeof(String), typeof(ToggleToolButton), new PropertyMetadata(String.Empty));

		public Object DisabledContent
		{
			get { return (Object)GetValue(DisabledContentProperty); }
			set { SetValue(DisabledContentProperty, value); }
		}

		public String TooltipText
		{
			get { return (String)GetValue(TooltipTextProperty);  }
			set { SetValue(TooltipTextProperty, value); }
		}
	}
}
