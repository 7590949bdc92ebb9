using System.Drawing;
using GarteTo.Framework.Utilities;

namespace GarteTo.Reporting.Designer
{
    /// <summary>
    /// <RU>Визуальные настройки для дизайнера.</RU>
    /// <EN>Visual settings for Designer.</EN>
    /// </summary>
    class VisualStyle
    {
        /// <summary>
        /// A private constructor stops callers from creating instances, since every member is
        /// static.
        /// </summary>
        private VisualStyle() { }

        /// <summary>
        /// <RU>Цвет направляющих.</RU>
        /// <EN>Gridline color</EN>
        /// </summary>
        public static Color GridColor
        {
            get
            {
                // The colour is built again from its hex text on every read and is not cached.
                return GraphicsUtilites.GetColorFromHexString(@"C8D5E0");
            }
        }

        /// <summary>
        /// <RU>Цвет границ контроллера.</RU>
        /// <EN>Controller border color.</EN>
        /// </summary>
        public static Color ControllerBorderColor
        {
            get { return GraphicsUtilites.GetColorFromHexString(@"1D2E42"); }
        }
        
        /// <summary>
        /// <RU>Цвет основной заливки контроллера.</RU>
        /// <EN>Controller main fill color.</EN>
        /// </summary>
        public static Color ControllerMainFillColor
        {
            get { return GraphicsUtilites.GetColorFromHexString(@"9baec5"); }
        }

        /// <summary>
        /// <RU>Цвет вспомогательной заливки контроллера.</RU>
        /// <EN>Controller additional fill color.</EN>
        /// </summary>
        public static Color ControllerAdditionalFillColor
        {
            // Plain white. Unlike the other colours, it is not read from hex text.
            get { return Color.White; }
        }

        /// <summary>
        /// <RU>Цвет основной заливки контроллера при выделении.</RU>
        /// <EN>Controller main selection fill color.</EN>
        /// </summary>
        public static Color ControllerMainSelectionFillColor
        {
            get { return GraphicsUtilites.GetColorFromHexString(@"3f5167"); }
        }

        /// <summary>
        /// Colour shown while dragging a selection.
        /// </summary>
        public static Color SelectionDragColor
        {
            get { return GraphicsUtilites.GetColorFromHexString(@"0000FF"); }
        }
    }
}
