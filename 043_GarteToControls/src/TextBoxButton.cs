/*
 * A Button with its own default style key and a Text dependency property. Each Text change raises
 * TextChanged, with the old and new string carried in the generic change arguments.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

namespace GarteTo.Controls
{
	public class TextBoxButton : Button
	{
		#region Constructors

		public TextBoxButton()
		{
			DefaultStyleKey = typeof(TextBoxButton);
		}

		#endregion Constructors

		#region TextProperty

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
			"Text",
			typeof(string),
			typeof(TextBoxButton),
			new PropertyMetadata(null, new PropertyChangedCallback(OnTextPropertyChanged)));

		/// <summary>
		/// The values arrive as object, so the object overload casts them back to string; null
		/// passes through because string is a reference type.
		/// </summary>
		private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBoxButton)d).OnTextChanged(new PropertyChangedEventArgs<string>(e.OldValue, e.NewValue));
		}

		public event EventHandler<PropertyChangedEventArgs<string>> TextChanged;

		private void OnTextChanged(PropertyChangedEventArgs<string> e)
		{
			EventHandler<PropertyChangedEventArgs<string>> handler = this.TextChanged;
			if (handler != null)
				handler(this, e);
		}

		#endregion TextProperty
	}
}
