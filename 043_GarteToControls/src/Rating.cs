/*
 * A templated rating control that fills a template StackPanel with ItemCount children from
 * CreateItem and gives each RatingItem among them a fill from 0 to 1 based on Value. Changes to
 * ItemCount or Value, and applying the template, run UpdateView, which grows or trims the panel
 * and then refreshes the fills. The constructor sets the default style key and validates a
 * license, and in trial mode the template root is passed to TrialHelper.SetTrialMode. SetHigtlight
 * and ResetHighlight move a leading run of children between the Highlighted and Unhighlighted
 * visual states.
 */
namespace GarteTo.Controls
{
    using System;
    using System.Linq;
    using GarteTo.Controls.Licensing;
    using GarteTo.WinRT.Framework.Licensing;
    using Windows.UI.Input;
    using Windows.UI.Xaml;
    using Windows.UI.Xaml.Controls;
    using Windows.UI.Xaml.Media;

    [TemplatePart(Name = LayoutRootName, Type = typeof(Grid))]
    [TemplatePart(Name = ItemsName, Type = typeof(StackPanel))]
    [LicenseOption("Win8UIControls")]
    public partial class Rating : Control
    {
        #region Constants and Fields

        public static readonly DependencyProperty HighlightProperty =
            DependencyProperty.Register("Highlight", typeof(Brush), typeof(Rating), new PropertyMetadata(null));

        /// <summary>
        /// A count of zero or less removes every child from the panel.
        /// </summary>
        public static readonly DependencyProperty ItemCountProperty =
            DependencyProperty.Register("ItemCount", typeof(int), typeof(Rating), new PropertyMetadata(0, OnItemCountPropertyChanged));

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(Rating), new PropertyMetadata(0.0, OnValuePropertyChanged));

        /// <summary>
        /// Stored only; nothing here reacts when it changes.
        /// </summary>
        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof(ControlTemplate), typeof(Rating), new PropertyMetadata(null));

        private static object licenseSyncObject = new Object();
        private static GarteToLicenseInfo licenseInfo;

        private const string LayoutRootName = "LayoutRoot";
        private const string ItemsName = "Items";

        private Grid layoutRoot;
        private StackPanel items;

        #endregion

        public Rating()
        {
            DefaultStyleKey = typeof(Rating);
            TrialHelper.ValidateLicense(typeof(Rating), licenseSyncObject, ref licenseInfo);
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            layoutRoot = GetTemplateChild(LayoutRootName) as Grid;
            items = GetTemplateChild(ItemsName) as StackPanel;

            UpdateView();

            if (licenseInfo.IsTrial)
            {
                TrialHelper.SetTrialMode(this, layoutRoot);
            }
        }

        /// <summary>
        /// Returns early until the template supplies the Items panel. Items are added numbered from
        /// 1 at the end and removed from the end, so existing items keep their positions.
        /// </summary>
        private void UpdateView()
        {
            if (items == null)
                return;

            while (items.Children.Count < ItemCount)
                items.Children.Add(CreateItem(items.Children.Count + 1));

            while (items.Children.Count > ItemCount)
                items.Children.RemoveAt(items.Children.Count - 1);

            var index = 0;
            foreach (var child in items.Children.OfType<RatingItem>())
            {
                // The RatingItem at position i gets Value - i clamped to 0 to 1: Value 2.5 over
                // five items gives 1, 1, 0.5, 0, 0. Only RatingItem children advance the position.
                child.Value = Math.Max(0.0, Math.Min(Value - index, 1.0));
                index++;
            }
        }

        #region Highlight

        /// <summary>
        /// Puts the first index children into Highlighted; index must not exceed the child count,
        /// or Children[i] throws.
        /// </summary>
        private void SetHigtlight(int index)
        {
            for (int i = 0; i < index; i++)
            {
                VisualStateManager.GoToState(items.Children[i] as Control, "Highlighted", true);
            }
        }

        /// <summary>
        /// Returns the first index children to Unhighlighted, under the same limit on index.
        /// </summary>
        private void ResetHighlight(int index)
        {
            for (int i = 0; i < index; i++)
            {
                VisualStateManager.GoToState(items.Children[i] as Control, "Unhighlighted", true);
            }
        }

        #endregion

        #region Properties

        public Brush Highlight
        {
            get { return (Brush)GetValue(HighlightProperty); }
            set { SetValue(HighlightProperty, value); }
        }

        public int ItemCount
        {
            get { return (int)GetValue(ItemCountProperty); }
            set { SetValue(ItemCountProperty, value); }
        }

        /// <summary>
        /// ItemCount and Value both rebuild through UpdateView, which does nothing before the
        /// template is applied.
        /// </summary>
        private static void OnItemCountPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as Rating).UpdateView();
        }

        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as Rating).UpdateView();
        }


        public ControlTemplate ItemTemplate
        {
            get { return (ControlTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

	    #endregion
	}
}
