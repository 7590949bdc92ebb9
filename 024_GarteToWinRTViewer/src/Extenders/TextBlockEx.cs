/*
 * Wraps a private TextBlock in a ContentControl and rebuilds its inlines from the Text,
 * TextDecorations, TextWrapping and TextTrimming dependency properties. Property change callbacks
 * invalidate measure, and MeasureOverride then regenerates the runs through SetFormatedText, so
 * the inner TextBlock follows the current Text at layout time. When trimming is on and the text
 * overflows the available size, MeasureOverride binary-searches a prefix length by remeasuring the
 * inner TextBlock. SetTrimming decides how that prefix is cut or decorated with an ellipsis.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Text=Windows.UI.Xaml.Documents;
using Windows.Foundation;

namespace GarteTo.WinRT.Viewer.Extenders
{
	public class TextBlockEx : ContentControl
	{
		/// <summary>
		/// Created in the constructor and set as Content; the property callbacks and the measuring
		/// code write to it directly.
		/// </summary>
		TextBlock _textBlock;

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public static readonly DependencyProperty TextProperty =
			DependencyProperty.Register("Text", typeof(string), typeof(TextBlockEx), new PropertyMetadata(null, OnTextChanged));

		private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextChanged(e);
		}

		/// <summary>
		/// Only remeasures; the new text reaches the inner TextBlock when MeasureOverride rebuilds
		/// its inlines.
		/// </summary>
		protected virtual void OnTextChanged(DependencyPropertyChangedEventArgs e)
		{
			InvalidateMeasure();
		}

		public TextWrapping TextWrapping
		{
			get { return (TextWrapping)GetValue(TextWrappingProperty); }
			set { SetValue(TextWrappingProperty, value); }
		}

		public static readonly DependencyProperty TextWrappingProperty =
			DependencyProperty.Register("TextWrapping", typeof(TextWrapping), typeof(TextBlockEx), new PropertyMetadata(TextWrapping.NoWrap, OnTextWrappingChanged));

		private static void OnTextWrappingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextWrappingChanged(e);
		}

		/// <summary>
		/// Wrap switches the overflow test in MeasureOverride from width to height, so a remeasure
		/// is needed besides copying the value.
		/// </summary>
		protected virtual void OnTextWrappingChanged(DependencyPropertyChangedEventArgs e)
		{
			_textBlock.TextWrapping = (TextWrapping)e.NewValue;
			InvalidateMeasure();
		}

		public StringTrimming TextTrimming
		{
			get { return (StringTrimming)GetValue(TextTrimmingProperty); }
			set { SetValue(TextTrimmingProperty, value); }
		}

		/// <summary>
		/// Defaults to Character, so trimming is on unless set to None; the default cuts the text
		/// at the found prefix with no ellipsis.
		/// </summary>
		public static readonly DependencyProperty TextTrimmingProperty =
			DependencyProperty.Register("TextTrimming", typeof(StringTrimming), typeof(TextBlockEx), new PropertyMetadata(StringTrimming.Character, OnTextTrimmingChanged));

		private static void OnTextTrimmingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextTrimmingChanged(e);
		}

		protected virtual void OnTextTrimmingChanged(DependencyPropertyChangedEventArgs e)
		{
			InvalidateMeasure();
		}

		/// <summary>
		/// Not a dependency property: the value lives only on the inner TextBlock and has no change
		/// callback.
		/// </summary>
		public TextAlignment TextAlignment
		{
			get { return _textBlock.TextAlignment; }
			set { _textBlock.TextAlignment = value; }
		}

		public string TextDecorations
		{
			get { return (string)GetValue(TextDecorationsProperty); }
			set { SetValue(TextDecorationsProperty, value); }
		}

		public static readonly DependencyProperty TextDecorationsProperty =
			DependencyProperty.Register("TextDecorations", typeof(string), typeof(TextBlockEx), new PropertyMetadata(null, OnTextDecorationsChanged));

		private static void OnTextDecorationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx)d).OnTextDecorationsChanged(e);
		}

		protected virtual void OnTextDecorationsChanged(DependencyPropertyChangedEventArgs e)
		{
			// Wraps the current inlines in one Underline unless the block already holds exactly
			// one Underline inline; only the exact string "Underline" is recognized.
			if ((string)e.NewValue == "Underline" && !(_textBlock.Inlines.Count == 1 && (_textBlock.Inlines[0] is Text.Underline)))
			{
				Text.Underline underline = new Text.Underline();
				// The inlines are copied to an array and the collection cleared before they are
				// re-added under the Underline.
				Text.Inline[] inlines = new Text.Inline[_textBlock.Inlines.Count];
				_textBlock.Inlines.CopyTo(inlines, 0);
				_textBlock.Inlines.Clear();
				foreach (Text.Inline inline in inlines)
				{
					underline.Inlines.Add(inline);
				}
				_textBlock.Inlines.Add(underline);
			}
			else
			{
				// Otherwise a lone Underline is unwrapped: its children are copied out and its own
				// collection cleared before they are added back directly to the text block.
				if (_textBlock.Inlines.Count == 1 && (_textBlock.Inlines[0] is Text.Underline))
				{
					Text.Underline underline = _textBlock.Inlines[0] as Text.Underline;
					_textBlock.Inlines.Clear();
					Text.Inline[] inlines = new Text.Inline[underline.Inlines.Count];
					underline.Inlines.CopyTo(inlines, 0);
					underline.Inlines.Clear();
					
					foreach (Text.Inline i in inlines)
					{
						_textBlock.Inlines.Add(i);
					}
				}
			}
			InvalidateMeasure();
		}

		public bool ClipText
		{
			get { return (bool)GetValue(ClipTextProperty); }
			set { SetValue(ClipTextProperty, value); }
		}

		/// <summary>
		/// Registered with no metadata, so changing it triggers no callback or remeasure.
		/// </summary>
		public static readonly DependencyProperty ClipTextProperty =
			DependencyProperty.Register("ClipText", typeof(bool), typeof(TextBlockEx), null);

		public TextBlockEx()
			: base()
		{
			// Lets the control pick up the implicit style keyed to this type.
			DefaultStyleKey = typeof(TextBlockEx);

			_textBlock = new TextBlock();
			Content = _textBlock;
		}


		/// <summary>
		/// Refreshes the inner inlines from Text before measuring; with non-empty Text and trimming
		/// on, it may replace them with a shorter prefix. The final base.MeasureOverride then
		/// measures the content against the real available size.
		/// </summary>
		protected override Size MeasureOverride(Size availableSize)
		{
			if (!String.IsNullOrEmpty(Text))
			{
				// With wrapping, width stays fixed and height is unbounded, so overflow shows as
				// extra height; without it, width is unbounded and overflow shows as extra width.
				bool IsVerticalTrimming = TextWrapping == TextWrapping.Wrap;
				Size size = IsVerticalTrimming ? new Size(availableSize.Width, Double.PositiveInfinity) : new Size(Double.PositiveInfinity, availableSize.Height);
				string drawText = Text;
				SetFormatedText(_textBlock, drawText);
				
				Size desiredSize = base.MeasureOverride(size);
				if (TextTrimming != StringTrimming.None)
				{
					if ((IsVerticalTrimming && (desiredSize.Height > availableSize.Height)) ||
						(!IsVerticalTrimming && (desiredSize.Width > availableSize.Width)))
					{
						// Binary search over prefix lengths: step halves, rounding up, on each
						// pass, and finishIndex moves down while the measured text overflows and
						// up while it fits, clamped to 0..Text.Length. For 10 characters the steps
						// are 5, 3, 2, 1; finishIndex first becomes 5 because the full text
						// overflowed, and if 5 fits it becomes 8.
						int step = _textBlock.Text.Length;
						int finishIndex = _textBlock.Text.Length;
						// failCount works as a flag: once it is set to the text length,
						// lastSuccessIndex stops being updated, so it keeps the first prefix
						// length found to fit.
						int failCount = 0;
						// Starts at the full length, so if no tried prefix fits, the final
						// SetTrimming call uses the whole Text.
						int lastSuccessIndex = finishIndex;
						while (step > 1)
						{
							step = (int)step / 2 + (step % 2);
							if ((IsVerticalTrimming && (desiredSize.Height > availableSize.Height)) ||
								(!IsVerticalTrimming && (desiredSize.Width > availableSize.Width)))
							{
								finishIndex -= step;
								finishIndex = Math.Max(finishIndex, 0);
							}
							else
							{
								if (failCount < _textBlock.Text.Length)
								{
									lastSuccessIndex = finishIndex;
									failCount = _textBlock.Text.Length;
								}
								finishIndex += step;
								finishIndex = Math.Min(finishIndex, Text.Length);
							}
							drawText = Text.Substring(0, finishIndex);
							// Each candidate goes through SetTrimming, so the measured text
							// includes the same word cut or ellipsis that will be shown.
							SetTrimming(drawText);
							// Measures the inner TextBlock directly with the one-side-unbounded
							// size rather than calling base.MeasureOverride.
							_textBlock.Measure(size);
							desiredSize = _textBlock.DesiredSize;
						}
						// Tests the last measured candidate, which the loop itself does not check
						// after its final measurement.
						if (!((IsVerticalTrimming && (desiredSize.Height > availableSize.Height)) ||
							(!IsVerticalTrimming && (desiredSize.Width > availableSize.Width))) && (failCount < _textBlock.Text.Length))
						{
							lastSuccessIndex = finishIndex;
							failCount = _textBlock.Text.Length;
						}
						// Sets the chosen prefix, with any ellipsis or word cut, as the final
						// inlines.
						SetTrimming((Text.Length > lastSuccessIndex) ? Text.Substring(0, lastSuccessIndex) : Text);
					}
				}
			}
			else
				SetFormatedText(_textBlock, Text);
			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Character and EllipsisPath show the prefix unchanged; Word drops its last word;
		/// EllipsisCharacter appends "..."; EllipsisWord drops the last word and appends " ...".
		/// With EllipsisWord, "one two thr" becomes "one two ...".
		/// </summary>
		void SetTrimming(string text)
		{
			switch(TextTrimming){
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

		/// <summary>
		/// Drops the final character and returns an empty string for null or empty input; "abc"
		/// becomes "ab".
		/// </summary>
		protected virtual string ReduceText(string text)
		{
			if (!String.IsNullOrEmpty(text))
				return text.Substring(0, text.Length - 1);
			else return "";
		}

		/// <summary>
		/// Cuts at the last space, so "Hello big world" becomes "Hello big"; text without a space
		/// is returned unchanged.
		/// </summary>
		protected virtual string RemoveLastWord(string text)
		{
			int splitterPosition = text.LastIndexOf(' ');
			if (splitterPosition >= 0)
			{
				return text.Substring(0, splitterPosition);
			}
			else
				return text;
		}

		/// <summary>
		/// Rebuilds all inlines from scratch; when TextDecorations is "Underline", the runs go
		/// inside a new Underline, which stays in place even for empty text.
		/// </summary>
		protected virtual void SetFormatedText(TextBlock textBlock, String text)
		{
			textBlock.Inlines.Clear();

			Text.InlineCollection collection = textBlock.Inlines;
			if (TextDecorations == "Underline")
			{
				Text.Underline underline = new Text.Underline();
				collection = underline.Inlines;
				textBlock.Inlines.Add(underline);
			}

			if (string.IsNullOrEmpty(text)) return;

			// Splitting happens only when the text contains CRLF; every CR is then removed and
			// each LF becomes a LineBreak, so "a\r\nb" yields Run "a", LineBreak, Run "b". Text
			// with only LF stays in one Run.
			if (text.Contains("\r\n"))
			{
				string[] lines = text.Replace("\r", "").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					if (i > 0) collection.Add(CreateLineBreak());
					collection.Add(CreateRun(lines[i]));
				}
			}
			else
				collection.Add(CreateRun(text));
		}

		
		private Text.Run CreateRun(string text)
		{
			Text.Run r = new Text.Run();
			r.Text = text;
			return r;
		}

		private Text.LineBreak CreateLineBreak()
		{
			return new Text.LineBreak();
		}

		
	}
}
