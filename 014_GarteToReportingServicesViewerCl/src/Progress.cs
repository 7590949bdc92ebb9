namespace GarteTo.ReportingServices.Viewer.Client
{
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>Represents a control that indicates progress of an operation without information of time remaining</summary>
	[TemplateVisualState(Name = "Normal", GroupName = "CommonStates")]
	public class Progress : Control
	{
		/// <summary>
		/// Stays false until Loaded fires, so state changes requested before then are skipped.
		/// </summary>
		private bool isLoaded;

		/// <summary>Identifies the Text property.</summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(Progress), new PropertyMetadata(""));

		/// <summary>Gets or sets the current text.</summary>
		/// <value>The current text.</value>
		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>Initializes a new instance of the <see cref="Progress" /> class.</summary>
		public Progress()
		{
			DefaultStyleKey = typeof(Progress);
		    // If OnApplyTemplate ran before Loaded, its state call was skipped by the isLoaded
		    // check, so the state is applied here once loading completes.
		    Loaded += (param0, param1) => { isLoaded = true; UpdateVisualState (false); };
		}

		/// <summary>Updates visual state.</summary>
		/// <param name="useTransitions">Indicates whether update visual state using transitions or not</param>
		private void UpdateVisualState(bool useTransitions)
		{
			if (isLoaded)
			{
				VisualStateHelper.GoToState(
					this,
					useTransitions,
					VisualStateHelper.StateNormal);
			}
		}

		/// <summary>
		/// Builds the visual tree for the <see cref="Progress" /> control when a new template is applied.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// Reapplies the state after a template change. Before Loaded this call does nothing.
			UpdateVisualState(false);
		}
	}
}
