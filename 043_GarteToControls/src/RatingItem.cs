namespace GarteTo.Controls
{
	using System;
	using Windows.UI.Xaml;
	using Windows.UI.Xaml.Controls;

	/// <summary>
	/// Represents an item in a rating item collection.
	/// </summary>
	[TemplateVisualState(GroupName = GroupHighlight, Name = StateHighlighted)]
	[TemplateVisualState(GroupName = GroupHighlight, Name = StateUnhighlighted)]
	public class RatingItem : Control
	{
		///  <summary>
		/// Value of <see cref="Value"/> <see cref="DependencyProperty"/>.
		/// </summary>
		public static readonly DependencyProperty ValueProperty =
			DependencyProperty.Register("Value", typeof(double), typeof(RatingItem), new PropertyMetadata(0.0));

		/// <summary>
		/// Name of the state group used for highlight.
		/// </summary>
		public const string GroupHighlight = "HighlightStates";

		/// <summary>
		/// Name of the 'Highlighted' state.
		/// </summary>
		public const string StateHighlighted = "Highlighted";

		/// <summary>
		/// Name of the 'Unhighlighted' state.
		/// </summary>
		public const string StateUnhighlighted = "Unhighlighted";

		/// <summary>
		/// Initializes a new instance of the <see cref="RatingItem"/> class.
		/// </summary>
		public RatingItem()
		{
			// The template is looked up under this type, so a subclass uses the RatingItem style
			// unless it sets its own key.
			DefaultStyleKey = typeof(RatingItem);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="RatingItem"/> class.
		/// </summary>
		/// <param name="rating">Rating which owns the item.</param>
		/// <param name="index">
		///  Index of the item in a <see cref="RatingItemCollection"/>.
		/// </param>
		public RatingItem(Rating rating, int index)
			: this()
		{
			// Rating and Index are set only here and have private setters, so an item built with
			// the parameterless constructor has a null Rating and an Index of 0.
			this.Rating = rating;
			this.Index = index;
		}

		/// <summary>
		/// Gets rating which owns the item.
		/// </summary>
		/// <value>Rating which the item belongs to.</value>
		public Rating Rating
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets index of the item in the rating item collection.
		/// </summary>
		/// <value>Index of the item in the collection.</value>
		public int Index
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets or sets item value.
		/// </summary>
		/// <value>Item value.</value>
		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
	}
}
