/*
 * A templated control that stacks two radial menu layers, a high one set through HighLayer and a
 * low one filled on demand, and sends pointer input to whichever of the two is active. It is also
 * the host for those layers: it passes brush and tooltip requests up to its own Host, and returns
 * transparent brushes when no Host is set. GoToSubmenu puts a layer into the low content block and
 * switches to it. GoToBack switches back, or from the high layer passes the request up to Host.
 * OnApplyTemplate looks up the template parts, and RootOpen and ShowSubmenu apply the template
 * first so the storyboards exist before they start.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;

namespace GarteTo.Controls
{
    [TemplatePart(Name = StoryboardShowHighSubmenuName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StoryboardHideHighSubmenuName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StoryboardShowLowSubmenuName, Type = typeof(Storyboard))]
    [TemplatePart(Name = StoryboardHideLowSubmenuName, Type = typeof(Storyboard))]
    [TemplatePart(Name = LowLayerBlockName, Type = typeof(ContentControl))]
    [TemplatePart(Name = HighLayerBlockName, Type = typeof(ContentControl))]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Disabled")]
    [TemplateVisualState(GroupName = "CommonStates", Name = "Normal")]
    public class RadialDoubleLayer : Control, IRadialLayer, IRadialHost, INotifyPropertyChanged
    {
        public static readonly DependencyProperty HostProperty = DependencyProperty.Register(
            "Host",
            typeof (IRadialHost),
            typeof (RadialDoubleLayer),
            new PropertyMetadata(null));

        /// <summary>
        /// Changing this property runs OnHighLayerPropertyChanged, which raises HighLayerChanged
        /// and makes this control the new layer's host.
        /// </summary>
        public static readonly DependencyProperty HighLayerProperty = DependencyProperty.Register(
            "HighLayer",
            typeof (IRadialLayer),
            typeof (RadialDoubleLayer),
            new PropertyMetadata(null, OnHighLayerPropertyChanged));

        private const string StoryboardShowHighSubmenuName = "StoryboardShowHighSubmenu";
        private const string StoryboardHideHighSubmenuName = "StoryboardHideHighSubmenu";
        private const string StoryboardShowLowSubmenuName = "StoryboardShowLowSubmenu";
        private const string StoryboardHideLowSubmenuName = "StoryboardHideLowSubmenu";
        private const string LowLayerBlockName = "LowLayerBlock";
        private const string HighLayerBlockName = "HighLayerBlock";

        private Storyboard storyboardShowHighSubmenu;
        private Storyboard storyboardHideHighSubmenu;
        private Storyboard storyboardShowLowSubmenu;
        private Storyboard storyboardHideLowSubmenu;

        private ContentControl lowLayerBlock;
        private ContentControl highLayerBlock;

        /// <summary>
        /// Starts true, so input goes to the high layer until GoToSubmenu switches layers. Only
        /// ToogleLayer changes it.
        /// </summary>
        private bool isHighLayer = true;
        /// <summary>
        /// Set once the template parts have been fetched. RootOpen and ShowSubmenu check it and
        /// call ApplyTemplate before they touch any storyboard.
        /// </summary>
        private bool isTemplateApplied;

        public RadialDoubleLayer()
        {
            DefaultStyleKey = typeof (RadialDoubleLayer);
        }

        protected override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as casts leave a field null when a part is missing from the template or has
            // another type.
            storyboardShowHighSubmenu = GetTemplateChild(StoryboardShowHighSubmenuName) as Storyboard;
            storyboardHideHighSubmenu = GetTemplateChild(StoryboardHideHighSubmenuName) as Storyboard;

            storyboardShowLowSubmenu = GetTemplateChild(StoryboardShowLowSubmenuName) as Storyboard;
            storyboardHideLowSubmenu = GetTemplateChild(StoryboardHideLowSubmenuName) as Storyboard;

            lowLayerBlock = GetTemplateChild(LowLayerBlockName) as ContentControl;
            highLayerBlock = GetTemplateChild(HighLayerBlockName) as ContentControl;

            isTemplateApplied = true;
        }

        public IRadialHost Host
        {
            get { return (IRadialHost) GetValue(HostProperty); }
            set { SetValue(HostProperty, value); }
        }

        #region IRadialHost

        /// <summary>
        /// These three calls go through CurrentLayer, so after GoToSubmenu the low layer gets all
        /// pointer input.
        /// </summary>
        public void OnPointerMove(RadialArea area)
        {
            CurrentLayer.OnPointerMove(area);
        }

        public void OnPointerPressed(RadialArea area)
        {
            CurrentLayer.OnPointerPressed(area);
        }

        public void OnPointerExit()
        {
            CurrentLayer.OnPointerExit();
        }

        #endregion IRadialHost

        #region IRadialLayer

        public void RootOpen()
        {
            if (!isTemplateApplied)
            {
                ApplyTemplate();
            }

            storyboardShowHighSubmenu.Begin();
        }

        /// <summary>
        /// RootClose and HideSubmenu both play the high-layer hide storyboard. The low layer's
        /// storyboards run only through ToogleLayer.
        /// </summary>
        public void RootClose()
        {
            storyboardHideHighSubmenu.Begin();
        }

        public void ShowSubmenu()
        {
            if (!isTemplateApplied)
            {
                ApplyTemplate();
            }

            storyboardShowHighSubmenu.Begin();
        }

        public void HideSubmenu()
        {
            storyboardHideHighSubmenu.Begin();
        }

        #endregion IRadialLayer

        #region IRadialHost

        public Brush BodyBrush
        {
            // Each brush getter falls back to Brushes.Transparent while no Host is set, so layers
            // can read brushes before this control is attached.
            get { return Host != null ? Host.BodyBrush : Brushes.Transparent; }
        }

        public Brush RingBackgroundBrush
        {
            get { return Host != null ? Host.RingBackgroundBrush : Brushes.Transparent; }
        }

        public Brush RingActiveBrush
        {
            get { return Host != null ? Host.RingActiveBrush : Brushes.Transparent; }
        }

        public Brush RingHoverBrush
        {
            get { return Host != null ? Host.RingHoverBrush : Brushes.Transparent; }
        }

        public ImageSource Image
        {
            // The image always comes from HighLayer, even while the low layer is active.
            get { return HighLayer.Image; }
        }

        public void GoToSubmenu(IRadialLayer layer)
        {
            // Only one level of nesting is allowed. A submenu opens only from the high layer and
            // only when the template supplied LowLayerBlock; any other case throws
            // NotSupportedException.
            if (isHighLayer && lowLayerBlock != null)
            {
                // The high layer gets an exit call first, because it receives no more pointer
                // calls until the user goes back.
                HighLayer.OnPointerExit();

                // Making this control the submenu's host sends the submenu's GoToBack, brush and
                // tooltip calls back here.
                layer.Host = this;
                lowLayerBlock.Content = layer;

                ToogleLayer();
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        public void GoToBack()
        {
            // On the high layer there is nothing local to go back to, so the request moves up the
            // chain of hosts.
            if (isHighLayer)
            {
                Host.GoToBack();
            }
            else
            {
                ToogleLayer();
            }
        }

        /// <summary>
        /// With no Host, the tooltip is dropped and nothing happens.
        /// </summary>
        public void SetTooltip(string tooltip, Brush brush = null)
        {
            if (Host != null)
            {
                Host.SetTooltip(tooltip, brush);
            }
        }

        #endregion IRadialHost

        private IRadialLayer CurrentLayer
        {
            // Yields null when the active block's content is not an IRadialLayer. It reads the
            // block fields, so the template must already be applied.
            get { return (isHighLayer ? highLayerBlock.Content : lowLayerBlock.Content) as IRadialLayer; }
        }

        /// <summary>
        /// Flips the flag before starting the storyboard. For example, GoToSubmenu sets isHighLayer
        /// to false and plays the show-low storyboard; a later GoToBack sets it back to true and
        /// plays the hide-low storyboard.
        /// </summary>
        private void ToogleLayer()
        {
            if (isHighLayer)
            {
                isHighLayer = false;
                storyboardShowLowSubmenu.Begin();
            }
            else
            {
                isHighLayer = true;
                storyboardHideLowSubmenu.Begin();
            }
        }

        #region Public Properties

        public IRadialLayer HighLayer
        {
            get { return (IRadialLayer) GetValue(HighLayerProperty); }
            set { SetValue(HighLayerProperty, value); }
        }
#pragma warning disable 1591

        private static void OnHighLayerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((RadialDoubleLayer) d).OnHighLayerChanged(new PropertyChangedEventArgs<IRadialLayer>(e.OldValue,
                                                                                                    e.NewValue));
        }

        public event EventHandler<PropertyChangedEventArgs<IRadialLayer>> HighLayerChanged;

        /// <summary>
        /// Subscribers are notified before the new layer's Host is set to this control.
        /// </summary>
        protected virtual void OnHighLayerChanged(PropertyChangedEventArgs<IRadialLayer> e)
        {
            var handler = HighLayerChanged;

            if (handler != null)
            {
                handler(this, e);
            }

            if (e.NewValue != null)
            {
                e.NewValue.Host = this;
            }
        }

        #endregion Public Properties

        #region INotifyPropertyChanged

        /// <summary>
        /// When name is omitted, CallerMemberName fills it with the name of the calling member,
        /// such as a property setter.
        /// </summary>
        protected void RaisePropertyChanged([CallerMemberName] string name = null)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(name));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // The handler is copied to a local first, so an unsubscribe between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, args);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
