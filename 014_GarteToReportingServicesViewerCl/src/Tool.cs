namespace GarteTo.ReportingServices.Viewer.Client
{
	using System;
	using System.Windows;
	using System.Windows.Input;
	using System.Windows.Media.Imaging;

	/// <summary>Represents a base class for tools used on <see cref="ReportViewer">ReportViewer</see> panel.</summary>
	public abstract class Tool
	{
		/// <summary>View manager instance.</summary>
		private readonly ViewManager viewManager;

		/// <summary>Handles left mouse button down event.</summary>
		/// <param name="args">
		/// Message as <see cref="System.Windows.Input.MouseEventArgs">
		/// MouseEventArgs
		/// </see>.
		/// </param>
		public abstract void MouseDown(MouseEventArgs args);

		/// <summary>Handles left mouse button up event.</summary>
		/// <param name="args">
		/// Message
		/// </param>
		public abstract void MouseUp(MouseEventArgs args);

		/// <summary>Handles mouse move event.</summary>
		/// <param name="args">
		/// Mouse argument.
		/// </param>
		public abstract void MouseMove(MouseEventArgs args);

		/// <summary>Handles key down event.</summary>
		/// <param name="args">
		/// Key argument.
		/// </param>
		public abstract void KeyDown(KeyEventArgs args);

		/// <summary>Handles key up event.</summary>
		/// <param name="args">
		/// Key argument.
		/// </param>
		public abstract void KeyUp(KeyEventArgs args);

		/// <summary>Handles mouse wheel event.</summary>
		/// <param name="delta">Mouse wheel delta.</param>
		public abstract void MouseWheel(double delta);

		/// <summary>Initializes a new instance of the Tool class.</summary>
		/// <param name="manager">View manager instance.</param>
		protected Tool(ViewManager manager)
		{
			// The manager may be null. In that case UpdateCursorLayer does nothing.
			viewManager = manager;
		}
		/// <summary>
		/// Gets ViewManager property.
		/// </summary>
		public ViewManager ViewManager
		{
			get { return viewManager; }
		}

		/// <summary>
		/// Updates cursor.
		/// </summary>
		public virtual void UpdateCursor()
		{
		}

		/// <summary>
		/// Updates cursor.
		/// </summary>
		/// <param name="resourceName">Icon resource name.</param>
		public void UpdateCursorLayer(string resourceName, double centerX, double centerY)
		{
			if (this.ViewManager != null)
			{
				// If no CursorLayer service is registered, the cursor is left unchanged.
				CursorLayer cursorLayer = this.ViewManager.GetService<CursorLayer>();
				if (cursorLayer != null)
				{
					// HasSystemCursor is called only when custom cursors are off. The system
					// cursor is set on the layer's parent, which must be a FrameworkElement or the
					// cast throws.
					if (!cursorLayer.CustomCursorsUsing && this.HasSystemCursor())
					{
						((FrameworkElement)cursorLayer.Parent).Cursor = this.GetSystemCursor();
					}
					else
					{
						// Used when custom cursors are on, or when the tool has no system cursor.
						// centerX and centerY reach SetCursor unchanged.
						cursorLayer.SetCursor(this.GetIcon(resourceName), centerX, centerY);
					}
				}
			}
		}

		/// <summary>
		/// Updates cursor.
		/// </summary>
		/// <param name="resourceName">Icon resource name.</param>
		public void UpdateCursorLayer(string resourceName)
		{
			this.UpdateCursorLayer(resourceName, 0.5, 0.5);
		}

		/// <summary>
		/// Updates cursor.
		/// </summary>
		protected virtual void UpdateCursorLayer()
		{
			// Requires GetIconResourceName to be overridden, because the base version throws.
			this.UpdateCursorLayer(this.GetIconResourceName());
		}

		/// <summary>
		/// Gets icon by resource name.
		/// </summary>
		/// <param name="resourceName">Icon resource name.</param>
		/// <returns>Bitmap image.</returns>
		protected BitmapImage GetIcon(string resourceName)
		{
			// A relative path of the form "/Assembly;component/..." resolves to a resource
			// packaged with that assembly.
			return new BitmapImage(new Uri(resourceName, UriKind.Relative));
		}

		/// <summary>
		/// Gets icon resource name.
		/// </summary>
		/// <returns>Icon resource name.</returns>
		protected virtual string GetIconResourceName()
		{
			// Subclasses that call UpdateCursorLayer() or can reach the system-cursor branch must
			// override this, along with GetSystemCursor and HasSystemCursor.
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets system cursor.
		/// </summary>
		/// <returns>System cursor.</returns>
		protected virtual System.Windows.Input.Cursor GetSystemCursor()
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Gets bool value indicates if tool has system cursor.
		/// </summary>
		/// <returns>Bool value indicates if tool has system cursor.</returns>
		protected virtual bool HasSystemCursor()
		{
			throw new NotImplementedException();
		}
	}
}
