using System;
using System.Windows;
using System.Windows.Controls;

namespace GarteTo.Reporting.Silverlight.MsReporting.Client
{
    /// <summary>
    /// Mouse wheel event data; Handled is left settable so receivers can mark the event as
    /// processed.
    /// </summary>
    public class MouseWheelEventArgs: EventArgs
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="delta">Смещение</param>
        public MouseWheelEventArgs(double delta) : this(delta, new Point())
        {            
        }

        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="delta">Смещение</param>
        /// <param name="location">Координата мыши</param>
        public MouseWheelEventArgs(double delta, Point location)
        {
            Delta = delta;
            Location = location;
        }

        /// <summary>
        /// Координата мыши
        /// </summary>
        public Point Location { get; private set; }

        /// <summary>
        /// Смещение
        /// </summary>
        public double Delta { get; private set; }

        /// <summary>
        /// Признак окончания обработки события
        /// </summary>
        public bool Handled { get; set; }
    }
}
