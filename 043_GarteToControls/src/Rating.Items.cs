namespace GarteTo.Controls
{
    using Windows.UI.Xaml.Input;

    public partial class Rating
    {
        /// <summary>
        /// Makes the star at the given 1-based position. Pointing at it highlights it and the stars
        /// before it; a tap sets Value to its position.
        /// </summary>
        private RatingItem CreateItem(int index)
        {
            var item = new RatingItem(this, index);
            if (ItemTemplate != null)
                item.Template = ItemTemplate;
            item.PointerEntered += OnItemPointerEntered;
            item.PointerExited += OnItemPointerExited;
            item.Tapped += OnItemTapped;
            return item;
        }

        private void OnItemPointerEntered(object sender, PointerRoutedEventArgs e)
        {
            ResetHighlight(items.Children.Count);
            SetHigtlight(((RatingItem)sender).Index);
        }

        private void OnItemPointerExited(object sender, PointerRoutedEventArgs e)
        {
            ResetHighlight(items.Children.Count);
        }

        private void OnItemTapped(object sender, TappedRoutedEventArgs e)
        {
            Value = ((RatingItem)sender).Index;
        }
    }
}
