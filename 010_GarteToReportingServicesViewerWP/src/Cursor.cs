/*
 * A templated WPF control whose look is supplied by the theme style for the Cursor type, and which
 * exposes four dependency properties to that style and to callers. IsCursorMouseDown starts false,
 * CursorImageSource starts null, and CenterPointX and CenterPointY both start at .5. The class
 * itself adds no behaviour. It only declares these values so that templates and bindings can read
 * and set them.
 */
namespace GarteTo.ReportingServices.Viewer.WPF
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Cursor Control
    /// </summary>
    public class Cursor : Control
    {
        #region IsCursorMouseDownProperty

        /// <summary>
        /// Is Cursor MouseDown DependencyProperty
        /// </summary>
        public static DependencyProperty IsCursorMouseDownProperty =
            DependencyProperty.Register(
                "IsCursorMouseDown",
                typeof(bool),
                typeof(Cursor),
                new PropertyMetadata(false));  
  
        /// <summary>
        /// Gets or sets IsCursorMouseDown property
        /// </summary>
        public bool IsCursorMouseDown
        {
            // The CLR wrapper only passes through to GetValue and SetValue. WPF bindings, styles
            // and animations set the dependency property directly and bypass this setter, so any
            // logic added here would not run for them.
            get { return (bool)GetValue(IsCursorMouseDownProperty); }
            set { SetValue(IsCursorMouseDownProperty, value); }
        }
        #endregion

        #region CursorImageSourceProperty

        /// <summary>
        /// Cursor ImageSource DependencyProperty
        /// </summary>
        public static DependencyProperty CursorImageSourceProperty =
            DependencyProperty.Register(
                "CursorImageSource",
                typeof(ImageSource),
                typeof(Cursor),
                null);

        /// <summary>
        /// Gets or sets CursorImageSource property
        /// </summary>
        public ImageSource CursorImageSource
        {
            // The property is registered with null metadata, so it reads null until a style,
            // binding or caller sets an image.
            get { return (ImageSource)GetValue(CursorImageSourceProperty); }
            set { SetValue(CursorImageSourceProperty, value); }
        }
        #endregion

        #region CenterPointXProperty

        /// <summary>
        /// Cursor CenterPointXProperty DependencyProperty
        /// </summary>
        public static DependencyProperty CenterPointXProperty =
            DependencyProperty.Register(
                "CenterPointX",
                typeof(double),
                typeof(Cursor),
                new PropertyMetadata(.5));

        /// <summary>
        /// Cursor center point x coord
        /// </summary>
        public double CenterPointX
        {
            // The default is .5. No coerce or validate callback is registered, so any double is
            // stored as given.
            get { return (double)GetValue(CenterPointXProperty); }
            set { SetValue(CenterPointXProperty, value); }
        }
        #endregion

        #region CenterPointYProperty

        /// <summary>
        /// Cursor CenterPointYProperty DependencyProperty
        /// </summary>
        public static DependencyProperty CenterPointYProperty =
            DependencyProperty.Register(
                "CenterPointY",
                typeof(double),
                typeof(Cursor),
                new PropertyMetadata(.5));

        /// <summary>
        /// Cursor center point y coord
        /// </summary>
        public double CenterPointY
        {
            // The default is .5. As with CenterPointX, no range is enforced here.
            get { return (double)GetValue(CenterPointYProperty); }
            set { SetValue(CenterPointYProperty, value); }
        }
        #endregion

        /// <summary>
        /// Default consturctor
        /// </summary>
        public Cursor()
        {
            // Points the control at the default style keyed to Cursor, which is where its visual
            // template comes from.
            this.DefaultStyleKey = typeof(Cursor);
        }
    }
}
