/*
 * Extends ComboBox with a "select all" check box taken from its template, whose Checked and
 * Unchecked events are re-raised as this control's own, with the check box as sender. On template
 * apply the box is shown only if there are items, and it starts checked only when every item is
 * checked.
 */
using System;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using GarteTo.WinRT.Viewer.Controls.ReportParameterControls;

namespace GarteTo.WinRT.Viewer.Controls
{
	public class ComboBoxSelectAll:ComboBox
	{
		public event RoutedEventHandler Checked;
		public event RoutedEventHandler Unchecked;
		/// <summary>
		/// Set false by UnSelect just before it unchecks the box, so Unchecked handlers can tell
		/// that change from a user's click.
		/// </summary>
		public Boolean IsUserAction { get; set; }
		public ComboBoxSelectAll()
			: base()
		{
			this.DefaultStyleKey = typeof(ComboBoxSelectAll);
			IsUserAction = true;
		}
		private CheckBox _selectAll;
		protected override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			_selectAll = GetTemplateChild("SelectAllControl") as CheckBox;
			if (_selectAll != null)
			{
				_selectAll.Checked += selectAll_Checked;
				_selectAll.Unchecked += selectAll_Unchecked;
			}
			if (this.Items != null && this.Items.Count > 0)
			{
				if (_selectAll != null)
					_selectAll.Visibility = Visibility.Visible;
				bool _all = true;
				foreach (var item in this.Items)
				{
					// Every item must be a MultiValidValueParameterControl.Data; any other item
					// type gives null here.
					var i = item as MultiValidValueParameterControl.Data;
					if (!i.IsChecked)
						_all = false;
				}
				if (_selectAll != null)
					_selectAll.IsChecked = _all;
			}
			else
			{
				if (_selectAll != null)
					_selectAll.Visibility = Visibility.Collapsed;
			}
		}

		void selectAll_Unchecked(object sender, RoutedEventArgs e)
		{
			if (this.Unchecked != null)
				this.Unchecked(sender, e);
		}

		void selectAll_Checked(object sender, RoutedEventArgs e)
		{
			if (this.Checked != null)
				this.Checked(sender, e);
		}
		/// <summary>
		/// UnSelect and SelectAll use the check box directly, so they need the template applied
		/// first.
		/// </summary>
		public void UnSelect()
		{
			if (_selectAll.IsChecked != null && _selectAll.IsChecked.Value == true)
			{
				this.IsUserAction = false;
				_selectAll.IsChecked =  false;
			}
		}
		public void SelectAll()
		{
			_selectAll.IsChecked = true;
		}
	}
}
