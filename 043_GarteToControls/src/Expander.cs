using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace GarteTo.Controls
{
	/// <summary>
	/// Shows a header and, while expanded, its content. A click on the header button toggles it.
	/// </summary>
	[TemplatePart(Name = HeaderButtonName, Type = typeof(ToggleButton))]
	[TemplateVisualState(GroupName = GroupExpansion, Name = StateExpanded)]
	[TemplateVisualState(GroupName = GroupExpansion, Name = StateCollapsed)]
	public class Expander : ContentControl
	{
		private const string HeaderButtonName = "HeaderButton";
		private const string GroupExpansion = "ExpansionStates";
		private const string StateExpanded = "Expanded";
		private const string StateCollapsed = "Collapsed";

		/// <summary>
		/// Identifies the <see cref="Header"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderProperty =
			DependencyProperty.Register("Header", typeof(object), typeof(Expander), new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="HeaderTemplate"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty HeaderTemplateProperty =
			DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(Expander), new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="IsExpanded"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsExpandedProperty =
			DependencyProperty.Register("IsExpanded", typeof(bool), typeof(Expander), new PropertyMetadata(false, OnIsExpandedPropertyChanged));

		private ToggleButton headerButton;
		private bool isReverting;

		/// <summary>
		/// Initializes a new instance of the <see cref="Expander"/> class.
		/// </summary>
		public Expander()
		{
			DefaultStyleKey = typeof(Expander);
		}

		/// <summary>
		/// Gets or sets the header.
		/// </summary>
		public object Header
		{
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the template of the header.
		/// </summary>
		public DataTemplate HeaderTemplate
		{
			get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
			set { SetValue(HeaderTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether the content is shown.
		/// </summary>
		public bool IsExpanded
		{
			get { return (bool)GetValue(IsExpandedProperty); }
			set { SetValue(IsExpandedProperty, value); }
		}

		/// <summary>
		/// Occurs when <see cref="IsExpanded"/> has changed.
		/// </summary>
		public event EventHandler IsExpandedChanged;

		/// <summary>
		/// Tells whether <see cref="IsExpanded"/> may take the new value; a refused change is undone.
		/// </summary>
		protected virtual bool CanChangeIsExpanded(bool newValue)
		{
			return true;
		}

		protected override void OnApplyTemplate()
		{
			if (headerButton != null)
				headerButton.Click -= OnHeaderButtonClick;
			base.OnApplyTemplate();
			headerButton = GetTemplateChild(HeaderButtonName) as ToggleButton;
			if (headerButton != null)
				headerButton.Click += OnHeaderButtonClick;
			UpdateVisualState(false);
		}

		private void OnHeaderButtonClick(object sender, RoutedEventArgs e)
		{
			IsExpanded = !IsExpanded;
			// The button shows the state that stands, also when the change was refused.
			headerButton.IsChecked = IsExpanded;
		}

		private static void OnIsExpandedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var expander = (Expander)d;
			if (expander.isReverting)
				return;
			if (!expander.CanChangeIsExpanded((bool)e.NewValue))
			{
				expander.isReverting = true;
				expander.IsExpanded = (bool)e.OldValue;
				expander.isReverting = false;
				return;
			}
			expander.UpdateVisualState(true);
			var handler = expander.IsExpandedChanged;
			if (handler != null)
				handler(expander, EventArgs.Empty);
		}

		private void UpdateVisualState(bool useTransitions)
		{
			VisualStateManager.GoToState(this, IsExpanded ? StateExpanded : StateCollapsed, useTransitions);
		}
	}
}
