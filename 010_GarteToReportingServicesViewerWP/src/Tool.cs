using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Base for the viewer's input modes. Each handler receives one input event, and subclasses
    /// decide what it does. The cursor helpers choose between a system cursor and an icon drawn on
    /// the CursorLayer.
    /// </summary>
    public abstract class Tool
    {
        #region fields
        
        
        /// <summary>
        /// May be null, since DisabledTool passes null. Members that use it must check first.
        /// </summary>
        private readonly ViewManager viewManager;
        
        #endregion

        /// <summary>
        /// Calls, when mouse button down.
        /// </summary>
        public abstract void MouseDown(MouseEventArgs args);

        /// <summary>
        /// Calls, when mouse button up (after click).
        /// </summary>
        public abstract void MouseUp(MouseEventArgs args);

        /// <summary>
        /// Calls, when mouse moves.
        /// </summary>
        public abstract void MouseMove(MouseEventArgs args);

        /// <summary>
        /// Calls, when key down.
        /// </summary>
        public abstract void KeyDown(KeyEventArgs args);

        /// <summary>
        /// Calls, when key up.
        /// </summary>
        public abstract void KeyUp(KeyEventArgs args);

        /// <summary>
        /// Calls, when mouse wheel scrolled.
        /// </summary>
        public abstract void MouseWheel(double delta);


        protected Tool(ViewManager manager)
        {
            viewManager = manager;
        }

        /// <summary>
        /// Gets the manager of the related ReportViewer.
        /// </summary>
        public ViewManager ViewManager
        {
            get { return viewManager; }
        }

        /// <summary>
        /// Called after associate active tool with manager.
        /// </summary>
        public virtual void UpdateCursor()
        { }


        /// <summary>
        /// Uses to show tool icon on CursorLayer.
        /// </summary>
        /// <param name="resourceName">resource name from *.dll with icon.</param>
        /// <param name="centerX">icon hot spot x value. (0..1)</param>
        /// <param name="centerY">icon hot spot y value. (0..1)</param>
        public void UpdateCursorLayer(string resourceName, double centerX, double centerY)
        {
            if(ViewManager != null)
            {
                CursorLayer cursorLayer = ViewManager.GetService<CursorLayer>();
                if(cursorLayer != null)
                {
                    // HasSystemCursor is asked only while custom cursors are off. Otherwise the
                    // icon is always drawn. The cursor layer's Parent must be a FrameworkElement.
                    if(!cursorLayer.CustomCursorsUsing && HasSystemCursor())
                    {
                        ((FrameworkElement) cursorLayer.Parent).Cursor = GetSystemCursor();
                    }
                    else
                    {
                        cursorLayer.SetCursor(GetIcon(resourceName), centerX, centerY);    
                    }                    
                }
            }
        }

        /// <summary>
        /// Uses to show tool icon on CursorLayer. Icon centred on mouse cursor.
        /// </summary>
        public void UpdateCursorLayer(string resourceName)
        {
            UpdateCursorLayer(resourceName, 0.5, 0.5);            
        }

        /// <summary>
        /// Subclasses that call this must override GetIconResourceName.
        /// </summary>
        protected virtual void UpdateCursorLayer()
        {
            UpdateCursorLayer(GetIconResourceName());            
        }


        protected BitmapImage GetIcon(string resourceName)
        {
            // The name is a relative pack path such as
            // "/Assembly;component/Resources/Images/x.png". A new image is created on every call.
            return new BitmapImage(new System.Uri(resourceName, System.UriKind.Relative));
        }

        /// <summary>
        /// These three defaults throw NotSupportedException. A tool that shows a cursor must
        /// override each one its cursor path reaches.
        /// </summary>
        protected virtual string GetIconResourceName()
        {
            throw new System.NotSupportedException();
        }

        protected virtual System.Windows.Input.Cursor GetSystemCursor()
        {
            throw new System.NotSupportedException();
        }

        protected virtual bool HasSystemCursor()
        {
            throw new System.NotSupportedException();
        }
    }
}
