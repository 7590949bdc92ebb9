using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Text;

namespace GarteTo.Olap.Windows.Forms {
    
    /// <summary>
    /// Thin wrapper over the UxTheme API; every handle returned by OpenThemeData must be passed
    /// back to CloseThemeData by the caller.
    /// </summary>
    internal class Theme
    {
        #region Native Method

        /// <summary>
        /// Returns IntPtr.Zero when the window has no theme data for the class list, so callers
        /// must check before drawing.
        /// </summary>
        [DllImport("UxTheme.dll")]
        public extern static IntPtr OpenThemeData(IntPtr hwnd,
    [MarshalAs(UnmanagedType.LPTStr)] string pszClassList);

        [DllImport("UxTheme.dll")]
        public extern static int CloseThemeData(IntPtr hTheme);

        /// <summary>
        /// The clip rectangle limits painting; parts outside it are left untouched even if they lie
        /// inside pRect.
        /// </summary>
        [DllImport("UxTheme.dll")]
        public extern static int DrawThemeBackground(IntPtr hTheme, IntPtr hdc,
    int iPartId, int iStateId, ref RECT pRect, ref RECT pClipRect);

        /// <summary>
        /// Reports whether a visual style is active for the user session, which differs from
        /// IsAppThemed for this process.
        /// </summary>
        [DllImport("UxTheme.dll")]
        public extern static bool IsThemeActive();

        [DllImport("UxTheme.dll")]
        public extern static bool IsAppThemed();

        /// <summary>
        /// Each buffer length is a count of characters, not bytes, because the entry point is the
        /// Unicode one.
        /// </summary>
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode, ExactSpelling = true)]
        public extern static int GetCurrentThemeName(
    StringBuilder pszThemeFileName,
    int dwMaxNameChars,
    StringBuilder pszColorBuff,
    int cchMaxColorChars,
    StringBuilder pszSizeBuff,
    int cchMaxSizeChars
    );

        [DllImport("UxTheme.dll")]
        public extern static int DrawThemeParentBackground(IntPtr hwnd, IntPtr hdc, ref RECT prc);



        #region DrawThemeText

        /// <summary>
        /// The string is marshalled as Unicode, matching the wide-character text the native
        /// function expects.
        /// </summary>
        [DllImport("UxTheme.dll", CharSet = CharSet.Unicode)]
        public extern static void DrawThemeText(
    IntPtr hTheme,
    IntPtr hdc,
    int iPartId,
    int iStateId,
    string pszText,
    int iCharCount,
    uint dwTextFlags,
    uint dwTextFlags2,
    ref RECT pRect);

        /// <summary>
        /// The DrawText flags to use when drawing text on the screen.
        /// </summary>
        [Flags]
        public enum FormatValues : uint
        {

            /// <summary>Text is top-aligned</summary>
            DT_TOP = 0x00000000,
            /// <summary>Text is left-aligned</summary>
            DT_LEFT = 0x00000000,
            /// <summary>Text is horizontally centered</summary>
            DT_CENTER = 0x00000001,
            /// <summary>Text is right-aligned</summary>
            DT_RIG = 0x00000002,
            /// <summary>
            /// This member shares its value with DT_RIG, and Flags formatting may print either name
            /// for 0x2.
            /// </summary>
            T = 0x00000002,
            /// <summary>Text is vertically centered</summary>
            DT_VCENTER = 0x00000004,
            /// <summary>Text is bottom-aligned</summary>
            DT_BOTTOM = 0x00000008,
            /// <summary>Lines break where there are word breaks</summary>
            DT_WORDBREAK = 0x00000010,
            /// <summary>Text on a single line (no CR/LF)</summary>
            DT_SINGLELINE = 0x00000020,
            /// <summary>TAB characters are expanded</summary>
            DT_EXPANDTABS = 0x00000040,
            /// <summary>Set tab stops</summary>
            DT_TABSTOP = 0x00000080,
            /// <summary>Don't clip past the right edge</summary>
            DT_NOCLIP = 0x00000100,
            /// <summary>Include room for external leading</summary>
            DT_EXTERNALLEADING = 0x00000200,
            /// <summary>Don't print; calculate rectangle needed</summary>
            DT_CALCRECT = 0x00000400,
            /// <summary>Don't process &amp;prefixes</summary>
            DT_NOPREFIX = 0x00000800,
            /// <summary>Use the font's default glyphs in place of any missing glyphs</summary>
            DT_INTERNAL = 0x00001000,
            /// <summary>Layout in right-to-left reading order for bi-directional text</summary>
            DT_EDITCONTROL = 0x00002000,
            /// <summary>Place paragraph mark chars at the end of each paragraph</summary>
            DT_PAT = 0x00002001,
            /// <summary>Ellide the text</summary>
            _ELLIPSIS = 0x00004000,
            /// <summary>Don't use the right margin to ellide the text</summary>
            DT_END_ELLIPSIS = 0x00008000,
            /// <summary>Use the pszString for the text rather than DST.pszString</summary>
            DT_MODIFYSTRING = 0x00010000,
            /// <summary>Layout the text in the reverse reading order</summary>
            DT_RTLREADING = 0x00020000,
            /// <summary>
            /// Ellide per word. Any word that is too large to fit into a line
            /// will be truncated and ellided
            /// </summary>
            DT_WORD_ELLIPSIS = 0x00040000,
            /// <summary>
            /// Prevents breaking a line within a character if the line contains at least one full-width character.
            /// </summary>
            DT_NOFULLWIDTHCHARBREAK = 0x00080000
        }

        #endregion

        #region RECT

        /// <summary>
        /// Field order must stay left, top, right, bottom to match the native RECT layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct RECT
        {
            private int left;
            private int top;
            private int right;
            private int bottom;

            /// <summary>
            /// Initialize a new instance of the RECT structure from
            /// an appropriate <see cref="System.Drawing.Rectangle"/> Structure
            /// </summary>
            /// <param name="rect"></param>
            public RECT(Rectangle rect)
            {
                // Stores edges, not width and height: Rectangle(10, 20, 30, 40) becomes left 10,
                // top 20, right 40, bottom 60.
                left = rect.Left;
                right = rect.Right;
                top = rect.Top;
                bottom = rect.Bottom;
            }
        }
        #endregion

        [DllImport("UxTheme.dll")]
        public extern static void GetThemeFilename(IntPtr hTheme,
    int iPartId, int iStateId, int iPropId,
    StringBuilder pszThemeFilename,
    int cchMaxBuffChars);
        #endregion

        /// <summary>
        /// Private constructor; the class is only used through its static members.
        /// </summary>
        private Theme()
        {
        }

        /// <summary>
        /// Guards the P/Invoke calls: UxTheme exists only from Windows XP (NT 5.1) on, so older
        /// systems return false without loading the library.
        /// </summary>
        public static bool IsApplicationThemed
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                if (os.Platform == PlatformID.Win32NT)
                {
                    // Version 5.0 is Windows 2000, which has no UxTheme, so minor must be at least
                    // 1 when major is 5.
                    if ((os.Version.Major == 5 && os.Version.Minor >= 1) || os.Version.Major > 5)
                    {
                        return IsAppThemed();
                    }
                }
                return false;
            }
        }
    }
}
