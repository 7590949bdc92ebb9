using System.Windows;
using System.Windows.Controls;

namespace GarteTo.ReportingServices.Viewer.WPF
{
	/// <summary>
	/// Represents ComboBox controls with select all checkBox in his item container. 
	/// </summary>
	/// <seealso cref="T:System.Windows.Controls.ComboBox" />
	public class ComboBoxSelectAll : ComboBox
	{
		private CheckBox selectAll;
        
        /// <summary>
        /// Gets or sets a value indicating whether is only user action.
        /// </summary>
        /// <value>
        ///   <c>true</c> if is user action; otherwise, <c>false</c>.
        /// </value>
        public bool IsUserAction { get; set; }

        #region Events

        public event RoutedEventHandler Checked;
        public event RoutedEventHandler Unchecked;


        #endregion Events

        /// <summary>
        /// Initializes a new instance of the <see cref="ComboBoxSelectAll" /> class.
        /// </summary>
		public ComboBoxSelectAll()
		{
			// Points the control at its own default style, which must contain the
			// "SelectAllControl" part.
			this.DefaultStyleKey = typeof(ComboBoxSelectAll);
            IsUserAction = true;
		}

        /// <summary>
        /// Invoked whenever application code or internal processes call System.Windows.FrameworkElement.ApplyTemplate().
        /// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// The check box is optional; every use below this point except UnSelect and SelectAll
			// tolerates its absence.
			this.selectAll = this.GetTemplateChild("SelectAllControl") as CheckBox;

			if (this.selectAll != null)
			{
				this.selectAll.Checked += this.SelectAll_Checked;
				this.selectAll.Unchecked += this.SelectAll_Unchecked;
			}

			if (this.Items != null && this.Items.Count > 0)
			{
				if (this.selectAll != null)
				{
					this.selectAll.Visibility = Visibility.Visible;
				}

				// Starts checked and drops to unchecked if any item is not checked; with no items
				// this branch is never reached and the box is hidden.
				bool selectAllIsChecked = true;
				foreach (object item in this.Items)
				{
					// Every item is expected to be MultiValidValueParameterControl.Data; any other
					// type gives null here and then throws on IsChecked.
					MultiValidValueParameterControl.Data data = item as MultiValidValueParameterControl.Data;
					if (!data.IsChecked)
					{
						selectAllIsChecked = false;
					}
				}

				if (this.selectAll != null)
				{
					this.selectAll.IsChecked = selectAllIsChecked;
				}
			}
			else
			{
				if (this.selectAll != null)
				{
					this.selectAll.Visibility = Visibility.Hidden;
				}
			}
		}

		private void SelectAll_Unchecked(object sender, RoutedEventArgs e)
		{
			if (this.Unchecked != null)
				this.Unchecked(sender, e);
		}

		private void SelectAll_Checked(object sender, RoutedEventArgs e)
		{
			if (this.Checked != null)
				this.Checked(sender, e);
		}

        /// <summary>
        /// Unselect all checkBox.
        /// </summary>
		public void UnSelect()
		{
			// IsChecked is a nullable bool; the indeterminate (null) state is left unchanged.
			if (this.selectAll.IsChecked != null)
			{
				if (this.selectAll.IsChecked.Value)
				{
                    // Cleared before the uncheck so handlers of the Unchecked event can tell that
                    // a programmatic change caused it.
                    this.IsUserAction = false;
					this.selectAll.IsChecked = false;
				}
			}
		}

        /// <summary>
        /// Select all checkBox.
        /// </summary>
		public void SelectAll()
		{
            // Setting IsChecked raises Checked only if it was not already true.
            this.selectAll.IsChecked = true;
		}
	}
}
