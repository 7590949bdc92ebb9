/*
 * Shows text through an inner TextBlock held as Content, shortening the text to fit when
 * TextTrimming is not None. Text reaches the inner block only during MeasureOverride, where
 * CRLF-separated lines become runs with line breaks. On overflow along the constrained axis, a
 * binary search over prefix lengths finds the longest prefix that fits with the chosen trimming
 * style applied. Changes to Text, TextWrapping, TextTrimming and TextDecorations invalidate
 * measure; wrapping and decorations are also copied to the inner block at once.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GarteTo.Reporting.Silverlight.Client.Localization;

namespace GarteTo.Reporting.Silverlight.Client.Extenders
{
	public class TextBlockEx : ContentControl
	{
		/// <summary>
		/// Changing Text only invalidates measure; the new text is copied into the inner TextBlock
		/// in MeasureOverride.
		/// </summary>
		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(TextBlockEx),
										new PropertyMetadata(null, OnTextChanged));

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextChanged(e);
		}

		protected virtual void OnTextChanged(DependencyPropertyChangedEventArgs e)
		{
			InvalidateMeasure();
		}

		public static readonly DependencyProperty TextWrappingProperty =
			DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextBlockEx),
										new PropertyMetadata(TextWrapping.NoWrap, OnTextWrappingChanged));

		public TextWrapping TextWrapping
		{
			get { return (TextWrapping)GetValue(TextWrappingProperty); }
			set { SetValue(TextWrappingProperty, value); }
		}

		private static void OnTextWrappingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextWrappingChanged(e);
		}

		protected virtual void OnTextWrappingChanged(DependencyPropertyChangedEventArgs e)
		{
			_textBlock.TextWrapping = (TextWrapping)e.NewValue;
			InvalidateMeasure();
		}

		/// <summary>
		/// The default Character cuts overflowing text to the longest fitting prefix without adding
		/// any marker.
		/// </summary>
		public static readonly DependencyProperty TextTrimmingProperty =
			DependencyProperty.Register("TextTrimming", typeof(StringTrimming), typeof(TextBlockEx),
										new PropertyMetadata(StringTrimming.Character, OnTextTrimmingChanged));

		public StringTrimming TextTrimming
		{
			get { return (StringTrimming)GetValue(TextTrimmingProperty); }
			set { SetValue(TextTrimmingProperty, value); }
		}

		private static void OnTextTrimmingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextTrimmingChanged(e);
		}

		protected virtual void OnTextTrimmingChanged(DependencyPropertyChangedEventArgs e)
		{
			InvalidateMeasure();
		}

		/// <summary>
		/// Forwarded directly to the inner TextBlock without triggering a new measure.
		/// </summary>
		public TextAlignment TextAlignment
		{
			get { return _textBlock.TextAlignment; }
			set { _textBlock.TextAlignment = value; }
		}

		public static readonly DependencyProperty TextDecorationsProperty =
			DependencyProperty.Register("TextDecorations", typeof(TextDecorationCollection), typeof(TextBlockEx),
										new PropertyMetadata(null, OnTextDecorationsChanged));

		public TextDecorationCollection TextDecorations
		{
			get { return (TextDecorationCollection)GetValue(TextDecorationsProperty); }
			set { SetValue(TextDecorationsProperty, value); }
		}

		private static void OnTextDecorationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextDecorationsChanged(e);
		}

		protected virtual void OnTextDecorationsChanged(DependencyPropertyChangedEventArgs e)
		{
			_textBlock.TextDecorations = (TextDecorationCollection)e.NewValue;
			InvalidateMeasure();
		}

		/// <summary>
		/// Stored only; this class never reads it, but AlignmentPanel reads it from its child to
		/// measure with unlimited height.
		/// </summary>
		public static readonly DependencyProperty ClipTextProperty =
			DependencyProperty.Register("ClipText", typeof(bool), typeof(TextBlockEx), null);

		public bool ClipText
		{
			get { return (bool)GetValue(ClipTextProperty); }
			set { SetValue(ClipTextProperty, value); }
		}

		private System.Windows.Controls.TextBlock _textBlock;

		public TextBlockEx()
		{
			_textBlock = new System.Windows.Controls.TextBlock();
			Content = _textBlock;
		}

		/// <summary>
		/// Only one axis is constrained: wrapping text gets the available width and unlimited
		/// height, non-wrapping text gets unlimited width, and overflow is tested on that axis.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			if (!string.IsNullOrEmpty(Text))
			{
				bool isWrapping = TextWrapping == TextWrapping.Wrap;
				Size size = isWrapping ? new Size(availableSize.Width, double.PositiveInfinity) : new Size(double.PositiveInfinity, availableSize.Height);
				string text = Text;
				SetFormatedText(_textBlock, text);
			
				Size measure = base.MeasureOverride(size);
				if (TextTrimming != StringTrimming.None)
				{
					if (isWrapping ? measure.Height > availableSize.Height : measure.Width > availableSize.Width)
					{
						// Binary search: delta halves with rounding up, index moves down after an
						// overflowing probe and up after a fitting one, clamped to 0..Text.Length.
						// For a 10-character text where 6 characters fit, the probes are 5, 8, 6
						// and 7, and 6 is kept.
						int delta = _textBlock.Text.Length;
						int index = _textBlock.Text.Length;
						int maxLen = 0;
						int maxIndex = index;
						while (delta > 1)
						{
							delta = delta / 2 + delta % 2;
							if (isWrapping ? measure.Height > availableSize.Height : measure.Width > availableSize.Width)
							{
								index -= delta;
								index = Math.Max(index, 0);
							}
							else
							{
								if (maxLen < _textBlock.Text.Length)
								{
									maxIndex = index;
									maxLen = _textBlock.Text.Length;
								}
								index += delta;
								index = Math.Min(index, Text.Length);
							}
							text = Text.Substring(0, index);
							SetTrimming(text);
							_textBlock.Measure(size);
							measure = _textBlock.DesiredSize;
						}
						// The final probe is measured inside the loop but not yet tested, so it is
						// recorded here if it fits and is longer.
						if (!(isWrapping ? measure.Height > availableSize.Height : measure.Width > availableSize.Width) && maxLen < _textBlock.Text.Length)
						{
							maxIndex = index;
							maxLen = _textBlock.Text.Length;
						}
						// If no probe ever fitted, maxIndex is still Text.Length and the full text
						// is used with the trimming style applied.
						SetTrimming(Text.Length > maxIndex ? Text.Substring(0, maxIndex) : Text);
					}
				}
				
			}
			else
			{
				SetFormatedText(_textBlock, Text);
			}
			// The final measure uses the real availableSize and returns the size of the content as
			// last set.
			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Probes in MeasureOverride also go through here, so every measurement includes the added
		/// suffix or removed word. EllipsisCharacter appends "...", EllipsisWord drops the last
		/// word and appends " ...".
		/// </summary>
		private void SetTrimming(string text)
		{
			switch (TextTrimming)
			{
				case StringTrimming.Character:
				case StringTrimming.EllipsisPath:
					SetFormatedText(_textBlock, text);
					break;
				case StringTrimming.None:
				case StringTrimming.Word:
					SetFormatedText(_textBlock, RemoveLastWord(text));
					break;
				case StringTrimming.EllipsisCharacter:
					SetFormatedText(_textBlock, text + "...");
					break;
				case StringTrimming.EllipsisWord:
					SetFormatedText(_textBlock, RemoveLastWord(text) + " ...");
					break;
			}
		}

		protected virtual string ReduceText(string text)
		{
			// Drops one character from the end; null or empty input gives an empty string.
			if (!string.IsNullOrEmpty(text))
				return text.Substring(0, text.Length - 1);
			return "";
		}

		/// <summary>
		/// Cuts at the last space, e.g. "Total amount" gives "Total"; text without a space is
		/// returned unchanged.
		/// </summary>
		protected virtual string RemoveLastWord(string text)
		{
			int endWordIndex = text.LastIndexOf(' ');
			if (endWordIndex >= 0)
			{
				return text.Substring(0, endWordIndex);
			}
			return text;
		}

		/// <summary>
		/// Inlines are cleared first, so null or empty text leaves the block empty. Text containing
		/// "\r\n" has every "\r" removed and is split on "\n", e.g. "a\r\nb" becomes Run "a",
		/// LineBreak, Run "b"; other text goes straight to Text.
		/// </summary>
		protected virtual void SetFormatedText(System.Windows.Controls.TextBlock textBlock, string text)
		{
			textBlock.Inlines.Clear();
			if (!string.IsNullOrEmpty(text))
			{
				if (text.Contains("\r\n"))
				{
					string[] lines = text.Replace("\r", "").Split('\n');
					for (int i = 0; i < lines.Length; i++)
					{
						if (i > 0)
							textBlock.Inlines.Add(CreateLineBreak());
						textBlock.Inlines.Add(CreateRun(lines[i]));
					}
				}
				else
				{
					textBlock.Text = text;
				}
			}
		}

		private Run CreateRun(string text)
		{
			return new Run { Text = text };
		}

		private LineBreak CreateLineBreak()
		{
			return new LineBreak();
		}
	}
}
