/*
 * Shows a string in a WPF content control that hosts one inner TextBlock and does its own trimming
 * instead of relying on TextBlock trimming. Property setters either push a value straight into the
 * inner block or just invalidate measure. MeasureOverride then rebuilds the block's content,
 * binary-searches the longest prefix that fits the available size, and applies the chosen trimming
 * style to it. Line breaks written as CR LF become separate runs joined by LineBreak elements.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace GarteTo.Reporting.WPF.Extenders
{
	// since the FindText and TextFlow methods encounter problems with TextTrimming property, this class is used
	public class TextBlockEx : ContentControl
	{
		/// <summary>
		/// Format pattern that appends a single ellipsis character after the kept prefix.
		/// </summary>
		private const string ellipsis = "{0}…";

        #region Public Properties

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(TextBlockEx),
            new PropertyMetadata(null, OnTextChanged));

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

		private static void OnTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx) d).OnTextChanged(e);
		}

		protected virtual void OnTextChanged(DependencyPropertyChangedEventArgs e)
		{
			// The new text only reaches the inner block on the next MeasureOverride, so
			// invalidating measure is all this needs to do.
			InvalidateMeasure();
		}



        public static readonly DependencyProperty TextWrappingProperty = DependencyProperty.Register(
            "TextWrapping",
            typeof(TextWrapping),
            typeof(TextBlockEx),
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
			// Wrapping is copied to the inner block because MeasureOverride relies on it to decide
			// which dimension is left unbounded.
			_textBlock.TextWrapping = (TextWrapping) e.NewValue;
			InvalidateMeasure();
		}



        public static readonly DependencyProperty TextTrimmingProperty = DependencyProperty.Register(
            "TextTrimming",
            typeof(StringTrimming),
            typeof(TextBlockEx),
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
			// Trimming is applied only during measure, so nothing is copied here.
			InvalidateMeasure();
		}



		/// <summary>
		/// Plain CLR property that forwards to the inner block; its value is stored there rather
		/// than in a dependency property on this control.
		/// </summary>
		public TextAlignment TextAlignment
		{
			get { return _textBlock.TextAlignment; }
			set { _textBlock.TextAlignment = value; }
		}

        public static readonly DependencyProperty TextDecorationsProperty = DependencyProperty.Register(
            "TextDecorations",
            typeof (TextDecorationCollection),
            typeof (TextBlockEx),
            new PropertyMetadata(null, OnTextDecorationsChanged));

        public TextDecorationCollection TextDecorations
		{
			get { return (TextDecorationCollection)GetValue(TextDecorationsProperty); }
			set { SetValue(TextDecorationsProperty, value); }
		}

		private static void OnTextDecorationsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((TextBlockEx) d).OnTextDecorationsChanged(e);
		}

		protected virtual void OnTextDecorationsChanged(DependencyPropertyChangedEventArgs e)
		{
			// Decorations are copied to the inner block; a null value is passed through unchanged.
			_textBlock.TextDecorations = (TextDecorationCollection) e.NewValue;
			InvalidateMeasure();
		}

        public static readonly DependencyProperty ClipTextProperty = DependencyProperty.Register(
            "ClipText",
            typeof(bool),
            typeof(TextBlockEx));

        public bool ClipText
        {
            get { return (bool)GetValue(ClipTextProperty); }
            set { SetValue(ClipTextProperty, value); }
        }

        #endregion

		public TextBlockEx()
		{
			// The inner block is created before any property callback can run, because the
			// callbacks write to it.
			_textBlock = new TextBlock();
			Content = _textBlock;
		}

		private TextBlock _textBlock;

        protected override Size MeasureOverride(Size availableSize)
		{
            if (!String.IsNullOrEmpty(Text))
            {
                // With wrapping, width is fixed and height grows; without it, height is fixed and
                // width grows. The bounded dimension is the one compared against availableSize.
                bool isHeightMeasured = TextWrapping == TextWrapping.Wrap;

                Size maxSize = isHeightMeasured ? new Size(availableSize.Width, double.PositiveInfinity) :
                                                  new Size(double.PositiveInfinity, availableSize.Height);

                string text = Text;
                SetFormatedText(_textBlock,text);

                _textBlock.Measure(maxSize);
                Size size = _textBlock.DesiredSize;

                if (TextTrimming != StringTrimming.None)
                {
                    // If the full text already fits, it stays as set above and no search is done.
                    if ((isHeightMeasured && size.Height <= availableSize.Height) ||
                        (!isHeightMeasured && size.Width <= availableSize.Width))
                        return base.MeasureOverride(availableSize);

                    // maxLength is the binary-search step, mid is the current prefix length, and
                    // minToTrim is the best fitting prefix so far. If nothing fits, minToTrim
                    // keeps the full length.
                    int maxLength = _textBlock.Text.Length;

                    int mid = _textBlock.Text.Length;
                    int maxMeasured = 0;
                    int minToTrim = mid;

                    while (maxLength > 1)
                    {
                        // The step is halved and rounded up. For a length of 10 the steps are 5,
                        // 3, 2, 1, so the loop runs four times.
                        maxLength = maxLength / 2 + maxLength % 2;

                        // On the first pass, size belongs to the full text, which is known to be
                        // too large, so the prefix always shrinks first.
                        if (isHeightMeasured ? size.Height > availableSize.Height :
                                               size.Width > availableSize.Width)
                        {
                            mid -= maxLength;
                            mid = Math.Max(mid, 0);
                        }
                        else
                        {
                            // A fitting measurement is kept only if its displayed text is longer
                            // than the best one so far. That length can include the ellipsis or be
                            // shortened by word removal.
                            if (maxMeasured < _textBlock.Text.Length)
                            {
                                minToTrim = mid;
                                maxMeasured = _textBlock.Text.Length;
                            }
                            
                            mid += maxLength;
                            mid = Math.Min(mid, Text.Length);
                        }

                        // Each candidate prefix is rendered with the real trimming style before it
                        // is measured, so word removal and the ellipsis are counted in its size.
                        text = Text.Substring(0, mid);
                        SetTrimming(text);

                        _textBlock.Measure(maxSize);
                        size = _textBlock.DesiredSize;
                    }

                    // The last candidate from the loop has not yet been checked, so it is recorded
                    // here if it fits.
                    if (!isHeightMeasured ? size.Width <= availableSize.Width :
                                            size.Height <= availableSize.Height)
                    {
                        if (maxMeasured < _textBlock.Text.Length)
                        {
                            minToTrim = mid;
                            maxMeasured = _textBlock.Text.Length;
                        }
                    }

                    // If a shorter prefix fit, it is shown trimmed; otherwise the full text is
                    // restored.
                    if (Text.Length > minToTrim)
                    {
                        SetTrimming(Text.Substring(0, minToTrim));
                    }
                    else
                    {
                        SetFormatedText(_textBlock, Text);
                    }
                }
            }
            else
            {
                SetFormatedText(_textBlock, Text);
            }

		    return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Character and EllipsisPath keep the prefix as it is. Word and None cut it at the last
		/// space. EllipsisCharacter appends the ellipsis, and EllipsisWord cuts first, then
		/// appends.
		/// </summary>
		private void SetTrimming(string text)
		{
		    string result = string.Empty;

			switch (TextTrimming)
			{
				case StringTrimming.Character:
			    case StringTrimming.EllipsisPath:
					result = text;
					break;
				case StringTrimming.None:
				case StringTrimming.Word:
					result = RemoveLastWord(text);
					break;
				case StringTrimming.EllipsisCharacter:
					result = string.Format(ellipsis, text);
					break;
				case StringTrimming.EllipsisWord:
					result = string.Format(ellipsis, RemoveLastWord(text));
					break;
			}

		    SetFormatedText(_textBlock, result);
		}

        /// <summary>
        /// Returns the text without its last character, or an empty string for null or empty input.
        /// </summary>
        protected virtual string ReduceText(string text)
        {
            if (!String.IsNullOrEmpty(text))
                return text.Substring(0, text.Length - 1);

            return "";
        }

        /// <summary>
        /// Cuts at the last space, so "hello big world" becomes "hello big". Text with no space
        /// comes back unchanged.
        /// </summary>
        protected virtual string RemoveLastWord(string text)
        {
            int spacePosition = text.LastIndexOf(' ');
            if (spacePosition >= 0)
                return text.Substring(0, spacePosition);
            else
                return text;
        }

        protected virtual void SetFormatedText(TextBlock textBlock, string text)
        {
            // The block is cleared first so content from an earlier measure pass never stays
            // behind; null or empty text leaves it empty.
            textBlock.Inlines.Clear();
            if(!String.IsNullOrEmpty(text))
            {
                // Only CR LF triggers splitting. All CR characters are then removed and the text
                // is split on LF, so a lone LF in such text also starts a new line. Text without
                // CR LF is assigned directly.
                if (text.Contains("\r\n"))
                {
                    // split text into paragraphs
                    var paragraphs = text.Replace("\r", "").Split('\n');

                    for (int i = 0; i < paragraphs.Length; i++)
                    {
                        // A LineBreak goes between consecutive runs, so "a\r\nb" becomes Run a,
                        // LineBreak, Run b.
                        if (i > 0)
                            textBlock.Inlines.Add(CreateLineBreak());
                        textBlock.Inlines.Add(CreateRun(paragraphs[i]));
                    }
                }
                else
                    textBlock.Text = text;
            }
        }

        private Run CreateRun(string text)
        {
            var result = new Run
                             {
                                 Text = text,
                             };

            return result;
        }

        private LineBreak CreateLineBreak()
        {
            return new LineBreak();
        }
    }

}
