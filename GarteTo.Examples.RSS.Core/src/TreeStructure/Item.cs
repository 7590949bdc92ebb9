using System;

namespace GarteTo.Examples.RSS.Core.TreeStructure
{
	/// <summary>
	/// A sample of the catalogue: its title and description, the control that shows it and the
	/// pages with its code and its description.
	/// </summary>
	public class Item : TreeNode
	{
		private string description;
		private Type controlType;
		private string codePage;
		private string descriptionPage;

		public Item(string title, string description, Type controlType, string codePage, string descriptionPage)
			: base(title)
		{
			this.description = description;
			this.controlType = controlType;
			this.codePage = codePage;
			this.descriptionPage = descriptionPage;
		}

		public string Description
		{
			get { return description; }
		}

		/// <summary>
		/// Gets the type of the control showing the sample.
		/// </summary>
		public Type ControlType
		{
			get { return controlType; }
		}

		/// <summary>
		/// Gets the name of the page showing the sample's code.
		/// </summary>
		public string CodePage
		{
			get { return codePage; }
		}

		/// <summary>
		/// Gets the name of the page describing the sample.
		/// </summary>
		public string DescriptionPage
		{
			get { return descriptionPage; }
		}
	}
}
