using System;
using System.Collections.ObjectModel;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;

namespace GarteTo.Controls
{
	/// <summary>
	/// A text box whose text must fit a mask and an optional rule. In the mask 0 is a digit, 9 an
	/// optional digit, L a letter, ? an optional letter, A a letter or digit, a an optional letter or
	/// digit; any other character stands for itself. With AutoErrorCorrection an edit that breaks the
	/// mask is undone. Items are extra elements shown left or right of the text, always or only while
	/// highlighted, as their attached Placement and IsHighlight say.
	/// </summary>
	[TemplatePart(Name = DeleteButtonName, Type = typeof(ButtonBase))]
	public class MaskedTextBox : TextBox
	{
		private const string DeleteButtonName = "DeleteButton";

		public static readonly DependencyProperty MaskProperty =
			DependencyProperty.Register("Mask", typeof(string), typeof(MaskedTextBox), new PropertyMetadata(null, OnRulePropertyChanged));

		public static readonly DependencyProperty ValidationRuleProperty =
			DependencyProperty.Register("ValidationRule", typeof(Predicate<string>), typeof(MaskedTextBox), new PropertyMetadata(null, OnRulePropertyChanged));

		public static readonly DependencyProperty AutoErrorCorrectionProperty =
			DependencyProperty.Register("AutoErrorCorrection", typeof(bool), typeof(MaskedTextBox), new PropertyMetadata(false));

		public static readonly DependencyProperty IsValidProperty =
			DependencyProperty.Register("IsValid", typeof(bool), typeof(MaskedTextBox), new PropertyMetadata(true));

		public static readonly DependencyProperty ShowDeleteButtonProperty =
			DependencyProperty.Register("ShowDeleteButton", typeof(bool), typeof(MaskedTextBox), new PropertyMetadata(false));

		public static readonly DependencyProperty ItemsProperty =
			DependencyProperty.Register("Items", typeof(Collection<FrameworkElement>), typeof(MaskedTextBox), new PropertyMetadata(null));

		public static readonly DependencyProperty PlacementProperty =
			DependencyProperty.RegisterAttached("Placement", typeof(TextBoxPlacement), typeof(MaskedTextBox), new PropertyMetadata(TextBoxPlacement.Left));

		public static readonly DependencyProperty IsHighlightProperty =
			DependencyProperty.RegisterAttached("IsHighlight", typeof(bool), typeof(MaskedTextBox), new PropertyMetadata(false));

		private ButtonBase deleteButton;
		private string lastValidText = string.Empty;

		public MaskedTextBox()
		{
			DefaultStyleKey = typeof(MaskedTextBox);
			Items = new Collection<FrameworkElement>();
			TextChanged += OnTextChanged;
		}

		public string Mask
		{
			get { return (string)GetValue(MaskProperty); }
			set { SetValue(MaskProperty, value); }
		}

		/// <summary>
		/// A further test the text must pass.
		/// </summary>
		public Predicate<string> ValidationRule
		{
			get { return (Predicate<string>)GetValue(ValidationRuleProperty); }
			set { SetValue(ValidationRuleProperty, value); }
		}

		public bool AutoErrorCorrection
		{
			get { return (bool)GetValue(AutoErrorCorrectionProperty); }
			set { SetValue(AutoErrorCorrectionProperty, value); }
		}

		/// <summary>
		/// Whether the text fits the mask and the rule.
		/// </summary>
		public bool IsValid
		{
			get { return (bool)GetValue(IsValidProperty); }
			private set { SetValue(IsValidProperty, value); }
		}

		/// <summary>
		/// Whether the template shows the button that clears the text.
		/// </summary>
		public bool ShowDeleteButton
		{
			get { return (bool)GetValue(ShowDeleteButtonProperty); }
			set { SetValue(ShowDeleteButtonProperty, value); }
		}

		public Collection<FrameworkElement> Items
		{
			get { return (Collection<FrameworkElement>)GetValue(ItemsProperty); }
			set { SetValue(ItemsProperty, value); }
		}

		public static TextBoxPlacement GetPlacement(FrameworkElement element)
		{
			return (TextBoxPlacement)element.GetValue(PlacementProperty);
		}

		public static void SetPlacement(FrameworkElement element, TextBoxPlacement value)
		{
			element.SetValue(PlacementProperty, value);
		}

		public static bool GetIsHighlight(FrameworkElement element)
		{
			return (bool)element.GetValue(IsHighlightProperty);
		}

		public static void SetIsHighlight(FrameworkElement element, bool value)
		{
			element.SetValue(IsHighlightProperty, value);
		}

		protected override void OnApplyTemplate()
		{
			if (deleteButton != null)
				deleteButton.Click -= OnDeleteButtonClick;
			base.OnApplyTemplate();
			deleteButton = GetTemplateChild(DeleteButtonName) as ButtonBase;
			if (deleteButton != null)
				deleteButton.Click += OnDeleteButtonClick;
		}

		private void OnDeleteButtonClick(object sender, RoutedEventArgs e)
		{
			Text = string.Empty;
		}

		private static void OnRulePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var textBox = (MaskedTextBox)d;
			textBox.IsValid = textBox.Check(textBox.Text);
		}

		private void OnTextChanged(object sender, TextChangedEventArgs e)
		{
			var text = Text ?? string.Empty;
			if (Check(text))
			{
				lastValidText = text;
				IsValid = true;
			}
			else if (AutoErrorCorrection && IsPrefixOfMask(text) == false)
			{
				var caret = Math.Max(0, SelectionStart - 1);
				Text = lastValidText;
				SelectionStart = Math.Min(caret, lastValidText.Length);
			}
			else
			{
				IsValid = false;
			}
		}

		/// <summary>
		/// True while the text can still be completed to fit the mask.
		/// </summary>
		private bool IsPrefixOfMask(string text)
		{
			var mask = Mask;
			if (string.IsNullOrEmpty(mask))
				return false;
			for (int i = 0; i < text.Length; i++)
			{
				if (i >= mask.Length || !Fits(mask[i], text[i]))
					return false;
			}
			return true;
		}

		private bool Check(string text)
		{
			text = text ?? string.Empty;
			if (!string.IsNullOrEmpty(Mask) && !FitsMask(Mask, 0, text, 0))
				return false;
			var rule = ValidationRule;
			return rule == null || rule(text);
		}

		/// <summary>
		/// Matches text against the mask from the given positions; optional places may be left out.
		/// </summary>
		private static bool FitsMask(string mask, int m, string text, int t)
		{
			if (m == mask.Length)
				return t == text.Length;
			var c = mask[m];
			bool optional = c == '9' || c == '?' || c == 'a';
			if (t < text.Length && Fits(c, text[t]) && FitsMask(mask, m + 1, text, t + 1))
				return true;
			return optional && FitsMask(mask, m + 1, text, t);
		}

		private static bool Fits(char maskChar, char c)
		{
			switch (maskChar)
			{
				case '0':
				case '9':
					return char.IsDigit(c);
				case 'L':
				case '?':
					return char.IsLetter(c);
				case 'A':
				case 'a':
					return char.IsLetterOrDigit(c);
				default:
					return c == maskChar;
			}
		}
	}
}
