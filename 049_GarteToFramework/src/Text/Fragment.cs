/*
 * A run of text with one style, a break rule and a cached metric. The metric is reset to
 * EmptyTextMetric whenever the text changes. GetSubFragment splits off the tail and marks the head
 * for merging; Merge appends text and takes the other fragment's flag. Example: "hello" split at 2
 * leaves "he" with shouldBeMerged true and returns "llo" carrying the old flag, and merging "llo"
 * back restores "hello" with that flag.
 */
using System.Collections.Generic;
using GarteTo.Framework.Drawing;

namespace GarteTo.Framework.Text
{
	internal class Fragment
	{
		private TextMetric textMetric;
		private TextStyle style;
		private string text;
		private FragmentType fragmentType;
		private bool shouldBeMerged;

		public Fragment(string text, TextStyle style) : this(text, style, FragmentType.CanBreak)
		{ }
		
		public Fragment(string text, TextStyle style, FragmentType type)
		{
			this.text = text;
			this.style = style;
			this.fragmentType = type;
			this.textMetric = TextMetric.EmptyTextMetric;
			this.shouldBeMerged = false;
		}

		public Fragment(FragmentType type) : 
			this(string.Empty, new TextStyle(new FontDescriptor()), type) { }

		public Fragment GetSubFragment(int startIndex)
		{
			Fragment fragment;
			// Splitting at the end of the text returns null and leaves this fragment untouched.
			if (startIndex != text.Length)
			{
				fragment = new Fragment(this.text.Substring(startIndex), this.Style, this.FragmentType);
				text = text.Remove(startIndex, fragment.Text.Length);
				fragment.TextMetric = TextMetric.EmptyTextMetric;
				fragment.shouldBeMerged = this.shouldBeMerged;
				this.TextMetric = TextMetric.EmptyTextMetric;
				shouldBeMerged = true;
			}
			else
				fragment = null;
			return fragment;
		}

		public void Merge(Fragment fragment)
		{
			this.text += fragment.Text;
			this.TextMetric = TextMetric.EmptyTextMetric;
			this.shouldBeMerged = fragment.ShouldBeMerged;
		}

		public TextMetric TextMetric
		{
			get { return textMetric; }
			set { textMetric = value; }
		}

		public TextStyle Style
		{
			get { return style; }
		}

		public string Text
		{
			get { return text; }
		}

		public FragmentType FragmentType
		{
			get { return fragmentType; }
		}

		public bool ShouldBeMerged
		{
			get { return shouldBeMerged; }
		}

		public override string ToString()
		{
			return this.Text;
		}
	}
}
