/*
 * Draws one wedge of a radial color picker. Its place among SectorCount sectors comes from the
 * base class Index, and it builds sector and arrow geometries for six template paths. Geometry is
 * rebuilt when the template is applied, when Index changes and when the parent menu changes. Each
 * of these goes through RefreshLayout, which does nothing until LayoutRoot exists and there are at
 * least two sectors. The visual state follows whether ColorItems holds any nested items, both when
 * the collection is replaced and when its contents change.
 */
namespace GarteTo.Controls
{
  using System.Collections.ObjectModel;
  using System.Collections.Specialized;
  using Windows.UI.Xaml;
  using System.Runtime.CompilerServices;
  using System;
  using Windows.UI.Xaml.Media;
  using Windows.Foundation;
  using System.ComponentModel;
  using Windows.UI.Xaml.Controls.Primitives;
  using Windows.UI.Xaml.Shapes;
  using Windows.UI.Xaml.Markup;
  using Windows.UI.Xaml.Controls;

		/// <summary>
		/// Child elements written inside this element in markup are added to ColorItems.
		/// </summary>
		[ContentProperty (Name = "ColorItems")]
  [TemplatePart (Name = BodyPathName, Type = typeof (Path))]
  [TemplatePart (Name = BodyHoverPathName, Type = typeof (Path))]
  [TemplatePart (Name = ArcPathName, Type = typeof (Path))]
  [TemplatePart (Name = RingPathName, Type = typeof (Path))]
  [TemplatePart (Name = RingHoverPathName, Type = typeof (Path))]
  [TemplatePart (Name = ArrowPathName, Type = typeof (Path))]
  [TemplateVisualState (Name = StateNormal, GroupName = GroupCommon)]
  [TemplateVisualState (Name = StateHover, GroupName = GroupCommon)]
  [TemplateVisualState (Name = StateOnlyBody, GroupName = "ModeStates")]
  public class RadialColorPickerItem : RadialItemBase
  {
    private const string BodyPathName = "BodyPath";
    private const string BodyHoverPathName = "BodyHoverPath";
    private const string ArcPathName = "ArcPath";
    private const string RingPathName = "RingPath";
    private const string RingHoverPathName = "RingHoverPath";
    private const string ArrowPathName = "ArrowPath";
    public const string GroupCommon = "CommonStates";
    public const string StateNormal = "Normal";
    public const string StateHover = "Hover";
    public const string StateOnlyBody = "OnlyBody";
    /// <summary>
    /// The default is null, so the constructor gives each instance its own collection. The change
    /// callback moves the CollectionChanged subscription from the old collection to the new one.
    /// </summary>
    public static readonly DependencyProperty ColorItemsProperty = DependencyProperty.Register("ColorItems", typeof (ObservableCollection<RadialColorPickerItem>), typeof (RadialColorPickerItem), new PropertyMetadata(null, new PropertyChangedCallback(OnColorItemsChanged)));
    private Path bodyPath;
    private Path bodyHoverPath;
    private Path arcPath;
    private Path ringPath;
    private Path ringHoverPath;
    private Path arrowPath;

    public System.Collections.ObjectModel.ObservableCollection<GarteTo.Controls.RadialColorPickerItem> ColorItems
    {
      get
      {
        return (System.Collections.ObjectModel.ObservableCollection<GarteTo.Controls.RadialColorPickerItem>) this.GetValue(RadialColorPickerItem.ColorItemsProperty);
      }
      set
      {
        this.SetValue(RadialColorPickerItem.ColorItemsProperty, value);
      }
    }
    public RadialColorPickerItem()
    {
      this.DefaultStyleKey = typeof (RadialColorPickerItem);
      // This assignment runs OnColorItemsChanged, which subscribes to the new collection and sets
      // the initial visual state.
      this.ColorItems = new ObservableCollection<RadialColorPickerItem>();
      // Any change of position within the menu rotates the wedge, so its geometry is rebuilt.
      this.IndexChanged += (sender, args) => this.RefreshLayout();
      this.UpdateVisualState(false);
    }
    protected override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // A part missing from the template comes back as null and is passed to UpdateData as it is.
      this.bodyPath = this.GetTemplateChild(RadialColorPickerItem.BodyPathName) as Path;
      this.bodyHoverPath = this.GetTemplateChild(RadialColorPickerItem.BodyHoverPathName) as Path;
      this.arcPath = this.GetTemplateChild(RadialColorPickerItem.ArcPathName) as Path;
      this.ringPath = this.GetTemplateChild(RadialColorPickerItem.RingPathName) as Path;
      this.ringHoverPath = this.GetTemplateChild(RadialColorPickerItem.RingHoverPathName) as Path;
      this.arrowPath = this.GetTemplateChild(RadialColorPickerItem.ArrowPathName) as Path;
      // Runs after all parts are fetched, so the geometry can be written into them.
      this.RefreshLayout();
    }

    private void RefreshLayout()
    {
	  // With zero or one sector there is no wedge to draw, and the guard also keeps a zero count
	  // away from the division below.
	  if (this.LayoutRoot == null || this.SectorCount <= 1)
      {
        return;
      }
      double sectorAngle = 6.2831853071795862 / this.SectorCount;
      // Each wedge is centred on an angle of -π/2 plus Index sectors. With SectorCount 4 the
      // sector is π/2, so Index 0 spans -3π/4 to -π/4 and Index 1 spans -π/4 to π/4.
      double startAngle = -1.5707963267948966 - sectorAngle / 2 + this.Index * sectorAngle;
      double endAngle = startAngle + sectorAngle;
      // The hover body is a zero-width band 0.02 inside the ring radius. Its angles are trimmed by
      // 0.02 radians at each end so it stops short of the neighbouring wedges.
      double bodyHoverFactor = this.RingRadiusFactor - 0.02;
      double bodyHoverStartAngle = startAngle + 0.02;
      double bodyHoverEndAngle = endAngle - 0.02;
      System.Func<PathGeometry> bodyGeometry = () => this.GetSectorGeometry(this.CenterRadiusFactor, this.RingRadiusFactor, startAngle, endAngle);
      System.Func<PathGeometry> bodyHoverGeometry = () => this.GetSectorGeometry(bodyHoverFactor, bodyHoverFactor, bodyHoverStartAngle, bodyHoverEndAngle);
      // The arc is a zero-width band along the ring radius, while the ring fills the band from the
      // ring radius out to factor 1.
      System.Func<PathGeometry> arcGeometry = () => this.GetSectorGeometry(this.RingRadiusFactor, this.RingRadiusFactor, startAngle, endAngle);
      System.Func<PathGeometry> ringGeometry = () => this.GetSectorGeometry(this.RingRadiusFactor, 1, startAngle, endAngle);
      this.UpdateData(this.bodyPath, bodyGeometry());
      this.UpdateData(this.bodyHoverPath, bodyHoverGeometry());
      this.UpdateData(this.arcPath, arcGeometry());
      this.UpdateData(this.ringPath, ringGeometry());
      this.UpdateData(this.ringHoverPath, ringGeometry());
      // The arrow sits halfway across the ring band at the wedge's middle angle. For example, a
      // RingRadiusFactor of 0.8 places it at factor 0.9.
      this.UpdateData(this.arrowPath, this.GetArrowGeometry((this.RingRadiusFactor + 1) / 2, (startAngle + endAngle) / 2));
    }

    public override void UpdateVisualState(bool useTransition)
    {
      // Only a collection that holds at least one color selects the submenu state; an empty or
      // null collection shows the plain state.
      VisualStateManager.GoToState(this, (this.ColorItems != null && this.ColorItems.Count > 0) ? RadialItemBase.StateSubmenu : RadialItemBase.StateNone, useTransition);
    }
    private static void OnColorItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
	  // Unhooking the old collection and hooking the new one means only the current collection
	  // drives the visual state.
	  var item = d as RadialColorPickerItem;
      var oldItems = e.OldValue as ObservableCollection<RadialColorPickerItem>;
      if (oldItems != null)
      {
        oldItems.CollectionChanged -= item.OnColorItemsCollectionChanged;
      }
      var newItems = e.NewValue as ObservableCollection<RadialColorPickerItem>;
      if (newItems != null)
      {
        newItems.CollectionChanged += item.OnColorItemsCollectionChanged;
      }
      item.UpdateVisualState(true);
    }
    /// <summary>
    /// Any add, remove or reset re-checks the count, switching between the submenu and plain
    /// states.
    /// </summary>
    private void OnColorItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      this.UpdateVisualState(true);
    }
    protected override void OnParentMenuChanged()
    {
      // The geometry is rebuilt after the base class handling, so it uses the values that handling
      // leaves in place.
      base.OnParentMenuChanged();
      this.RefreshLayout();
    }
  }
}
