using System;

namespace GarteTo.Reporting.Designer.RibbonUI.Localization
{
	/// <summary>
	/// A value shown in a list by its localized text: the list shows <see cref="Text"/>, the
	/// code reads <see cref="AssociatedObject"/>.
	/// </summary>
	internal class LocalizationWrap
	{
		private object associatedObject;
		private string text;

		public LocalizationWrap()
		{
		}

		public LocalizationWrap(object associatedObject)
		{
			this.associatedObject = associatedObject;
		}

		public object AssociatedObject
		{
			get { return associatedObject; }
		}

		/// <summary>
		/// Gets or sets the text shown; a change raises <see cref="TextChanged"/>.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				if (text == value)
					return;
				text = value;
				if (TextChanged != null)
					TextChanged(this, EventArgs.Empty);
			}
		}

		public event EventHandler TextChanged;

		public override string ToString()
		{
			return text ?? string.Empty;
		}
	}
}
