// ToolBalloon.cs

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;

namespace GarteTo.ReportingServices.Viewer.Client
{
	/// <summary>
	/// A templated popup balloon showing Text that closes itself: setting IsBalloonOpen opens the
	/// template's Popup and starts a timer, and either the timer tick or the close button sets
	/// IsBalloonOpen back to false, which closes the popup and stops the timer.
	/// </summary>
	[TemplatePart(Name = CloseButtonElementName, Type = typeof(ButtonBase))]
	[TemplatePart(Name = PopupElementName, Type = typeof(Popup))]
	[TemplatePart(Name = TextBlockElementName, Type = typeof(TextBlock))]
	public class ToolBalloon : Control
	{
		public ToolBalloon()
		{
			DefaultStyleKey=typeof(ToolBalloon);
			_closeTimer.Tick+=_closeTimer_Tick;
		}

		private const string CloseButtonElementName="CloseButtonElement";
		private const string PopupElementName="PopupElement";
		private const string TextBlockElementName = "TextBlockElement";

		private ButtonBase _closeButtonElement;
		private Popup _popupElement;
		private TextBlock _textBlockElement;
		/// <summary>
		/// Starts at 3 seconds to match the 3000 ms CloseInterval default, because the change
		/// callback does not run for a default value.
		/// </summary>
		private readonly DispatcherTimer _closeTimer = new DispatcherTimer { Interval = new TimeSpan(0, 0, 3) };

		public static readonly DependencyProperty CloseIntervalProperty =
			DependencyProperty.Register("CloseInterval", typeof(int), typeof(ToolBalloon),
				new PropertyMetadata(3000, OnCloseIntervalChanged));

		public int CloseInterval
		{
			get { return (int)GetValue(CloseIntervalProperty); }
			set { SetValue(CloseIntervalProperty, value); }
		}

		private static void OnCloseIntervalChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target=d as ToolBalloon;
			var value = (int)e.NewValue;
			var oldValue = (int)e.OldValue;
			target.OnCloseIntervalChanged(oldValue, value);
		}

		/// <summary>
		/// Converts milliseconds to a TimeSpan, e.g. 1500 gives 1.5 seconds, and assigns it only
		/// when it differs from the current interval.
		/// </summary>
		private void OnCloseIntervalChanged(int oldValue, int newValue)
		{
			var interval = TimeSpan.FromMilliseconds(newValue);
			if (_closeTimer!=null && _closeTimer.Interval != interval)
			{
				_closeTimer.Interval = interval;
			}
		}


		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(ToolBalloon),
				new PropertyMetadata("", OnTextChanged));

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = d as ToolBalloon;
			var value = (string)e.NewValue;
			var oldValue = (string)e.OldValue;
			target.OnTextChanged(oldValue, value);
		}

		/// <summary>
		/// Before the template is applied there is no TextBlock; OnApplyTemplate copies Text into
		/// it then.
		/// </summary>
		private void OnTextChanged(string oldValue, string newValue)
		{
			if (_textBlockElement!=null && _textBlockElement.Text != newValue)
			{
				_textBlockElement.Text = newValue;
			}
		}


		public static readonly DependencyProperty IsBalloonOpenProperty =
			DependencyProperty.Register("IsBalloonOpen", typeof(bool), typeof(ToolBalloon),
				new PropertyMetadata(false, OnIsBalloonOpenChanged));

		public bool IsBalloonOpen
		{
			get { return (bool)GetValue(IsBalloonOpenProperty); }
			set { SetValue(IsBalloonOpenProperty, value); }
		}

		/// <summary>
		/// Does nothing until the template supplies the Popup, so opening before OnApplyTemplate
		/// leaves the popup closed and the timer idle; otherwise the popup follows the new value
		/// and the timer starts on true and stops on false.
		/// </summary>
		private static void OnIsBalloonOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var target = d as ToolBalloon;
			var value = (bool)e.NewValue;
			var oldValue = (bool)e.OldValue;

			if (target._popupElement != null)
			{
				if (value != oldValue)
				{
					target._popupElement.IsOpen = value;
				}
				if (value)
				{
					target._closeTimer.Start();
				}
				else
				{
					target._closeTimer.Stop();
				}
			}
		}


		/// <summary>
		/// Each of the three parts is optional. The popup is forced closed, so a balloon already
		/// marked open before the template stays closed until IsBalloonOpen changes again.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			_closeButtonElement = GetTemplateChild(CloseButtonElementName) as ButtonBase;
			if (_closeButtonElement != null)
			{
				_closeButtonElement.Click += _closeButtonElement_Click;
			}


			_popupElement = GetTemplateChild(PopupElementName) as Popup;
			if (_popupElement != null)
			{
				_popupElement.IsOpen = false;
			}

			_textBlockElement = GetTemplateChild(TextBlockElementName) as TextBlock;
			if (_textBlockElement != null)
			{
				_textBlockElement.Text=Text;
			}
		}

		/// <summary>
		/// Both close paths go through IsBalloonOpen so the popup and timer stay in step with the
		/// property.
		/// </summary>
		private void _closeButtonElement_Click(object sender, RoutedEventArgs e)
		{
			IsBalloonOpen = false;
		}

		private void _closeTimer_Tick(object sender, EventArgs e)
		{
			IsBalloonOpen = false;
		}
	}
}
