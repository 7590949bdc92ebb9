#region


#endregion

namespace GarteTo.ReportingServices.Viewer.WPF
{
    /// <summary>
    /// Структура, для описания масштаба представления.
    /// </summary>
    public struct Zoom
    {
        /// <summary>
        /// Both fields are readonly, so a Zoom never changes after construction.
        /// </summary>
        private readonly double _scale;
        private readonly ZoomMode _mode;

        /// <summary>
        /// Инициализирует новый экземпляр структуры <see cref="Zoom"/>, используя заданный процент масштаба.
        /// </summary>
        /// <param name="scale">
        /// Значение масштаба.
        /// </param>
        public Zoom(double scale)
        {
            _scale = scale;
            _mode = ZoomMode.Scale;
        }

        /// <summary>
        /// Инициализирует новый экземпляр структуры <see cref="Zoom"/>, используя заданный режим масштаба.
        /// </summary>
        /// <param name="mode">
        /// Режим масштаба.
        /// </param>
        public Zoom(ZoomMode mode)
        {
            // A zoom given only a mode gets scale 1, so Zoom(mode) equals Zoom(mode, 1).
            _scale = 1d;
            _mode = mode;
        }

        /// <summary>
        /// Инициализирует новый экземпляр структуры <see cref="Zoom"/>, используя заданный режим масштаба и процент масштаба.
        /// </summary>
        /// <param name="mode">
        /// Режим масштаба.
        /// </param>
        /// <param name="scale">
        /// Значение масштаба.
        /// </param>
        public Zoom(ZoomMode mode, double scale)
        {
            _scale = scale;
            _mode = mode;
        }

        /// <summary>
        /// Значение масштаба.
        /// </summary>
        public double Scale
        {
            get { return _scale; }
        }

        /// <summary>
        /// Режим масштаба.
        /// </summary>
        public ZoomMode Mode
        {
            get { return _mode; }
        }

        /// <summary>
        /// Выполняет сравнение на равенство с заданным объектом.
        /// </summary>
        /// <param name="obj">
        /// Объект для сравнения.
        /// </param>
        /// <returns>
        /// True, если текущий объект эквивалентен объекту, заданному в аргументе.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Only a boxed Zoom can be equal. Null and other types return false.
            if (obj is Zoom)
            {
                var otherZoom = (Zoom) obj;
                // Doubles are compared exactly. Zoom(0.5) equals Zoom(ZoomMode.Scale, 0.5) because
                // that constructor sets the same mode.
                return (_scale == otherZoom._scale) && (_mode == otherZoom._mode);
            }
            return false;
        }

        /// <summary>
        /// Предоставляет хэш-код для текущего объекта.
        /// </summary>
        /// <returns>
        /// 32-битовое целое число со знаком, являющееся хэш-кодом для текущего объекта.
        /// </returns>
        public override int GetHashCode()
        {
            // Every value hashes to 0, which keeps hashing consistent with Equals. Hashed
            // collections then tell zooms apart only through Equals.
            return 0;
        }
    }
}
