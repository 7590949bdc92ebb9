using System.Windows.Forms;

namespace GarteTo.Reporting.View
{
	internal class ReportCursors
	{
		static Cursor drag;
		static Cursor zoom;
		static Cursor zoomIn;
		static Cursor zoomOut;
		static Cursor dynamicZoom;
		static Cursor windowZoom;
		static Cursor pan;
		static Cursor panPressed;
		static Cursor pen;
		static Cursor insertNo;
		static Cursor insertBehind;
		static Cursor insertInto;

		/// <summary>
		/// The private constructor prevents instances; all members are static.
		/// </summary>
		private ReportCursors()
		{
		}
		/// <summary>
		/// Курсор перемещения
		/// </summary>
		public static Cursor Drag
		{
			get { return drag; }
		}
		/// <summary>
		/// Курсор масштабирования
		/// </summary>
		public static Cursor Zoom
		{
			get { return zoom; }
		}
		/// <summary>
		/// Курсор с плюсиком
		/// </summary>
		public static Cursor ZoomIn
		{
			get { return zoomIn; }
		}
		/// <summary>
		/// Курсор с минусом
		/// </summary>
		public static Cursor ZoomOut
		{
			get { return zoomOut; }
		}
		/// <summary>
		/// Курсор динамического масштабирования
		/// </summary>
		public static Cursor DynamicZoom
		{
			get { return dynamicZoom; }
		}
		/// <summary>
		/// Курсор масштабирования окном
		/// </summary>
		public static Cursor WindowZoom
		{
			get { return windowZoom; }
		}
		/// <summary>
		/// Курсор панорамирования
		/// </summary>
		public static Cursor Pan
		{
			get { return pan; }
		}
		/// <summary>
		/// Курсор панорамирования нажатый
		/// </summary>
		public static Cursor PanPressed
		{
			get { return panPressed; }
		}
		/// <summary>
		/// Курсор пера
		/// </summary>
		public static Cursor Pen
		{
			get { return pen; }
		}
		/// <summary>
		/// Курсор запрещено перемещение
		/// </summary>
		public static Cursor InsertNo
		{
			get { return insertNo; }
		}
		/// <summary>
		/// Курсор вставить за объект
		/// </summary>
		public static Cursor InsertBehind
		{
			get { return insertBehind; }
		}
		/// <summary>
		/// Курсор вставить перед объектом
		/// </summary>
		public static Cursor InsertBefore
		{
			get { return insertBehind; }
		}
		/// <summary>
		/// Курсор вставить в объект
		/// </summary>
		public static Cursor InsertInto
		{
			get { return insertInto; }
		}
		/// <summary>
		/// Runs once, before the first property is read; every property returns what is stored
		/// here.
		/// </summary>
		static ReportCursors()
		{
			zoom = LoadCursor( "Zoom.cur" );
			drag = LoadCursor( "drag.cur" );
			pan = LoadCursor( "Pan.cur" );
			panPressed = LoadCursor( "Pan_Pressed.cur" );
			pen = LoadCursor( "Pen.cur" );
			zoomIn = LoadCursor( "ZoomPlus.cur" );
			zoomOut = LoadCursor( "ZoomMinus.cur" );
			dynamicZoom = LoadCursor( "DynamicZoom.cur" );
			windowZoom = LoadCursor( "WindowZoom.cur" );
			// The system's standard pointer is used for this one; no resource is loaded for it.
			insertNo = Cursors.No;
			insertBehind = LoadCursor( "InsertBehind.cur" );
			insertInto = LoadCursor( "InsertInto.cur" );
		}
		
		private static Cursor LoadCursor( string cursorName )
		{
			// The resource name is prefixed with this type's namespace, so "Zoom.cur" must be
			// embedded as GarteTo.Reporting.View.Zoom.cur; renaming the namespace or file breaks
			// the lookup.
			System.IO.Stream curStream = typeof(ReportCursors).Assembly.GetManifestResourceStream(typeof(ReportCursors), cursorName);
			Cursor cur = null;
			// A missing resource gives a null stream, and the method returns null instead of
			// throwing, so callers must handle a null pointer.
			if (curStream != null)
			{
				cur = new Cursor(curStream);
				// The stream is closed only after the Cursor has been constructed from it.
				curStream.Close();
			}
			return cur;
		}
	}
}
