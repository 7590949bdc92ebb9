namespace GarteTo.Controls
{
    public partial class PlainCollection
    {
        /// <summary>
        /// An item in the level opens its submenu through OnItemClick and remembers focus for the
        /// way back.
        /// </summary>
        private void SubscribeItem(PlainItem item)
        {
            item.Click += OnItemClick;
            item.GotFocus += OnGotFocus;
        }

        private void DescribeItem(PlainItem item)
        {
            item.Click -= OnItemClick;
            item.GotFocus -= OnGotFocus;
            if (focusCurrentItem == item)
                focusCurrentItem = null;
        }
    }
}
