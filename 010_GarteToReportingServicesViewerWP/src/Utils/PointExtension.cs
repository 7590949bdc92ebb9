namespace GarteTo.ReportingServices.Viewer.WPF.Utils
{
    using System.Windows;

    /// <summary>
    /// Item for <see cref="GarteTo.ReportingServices.Viewer.WPF.Utils.PointExtension"/>
    /// </summary>
    internal static class PointExtension
    {
        /// <summary>
        /// Substract point
        /// </summary>
        /// <param name="p1">Origin</param>
        /// <param name="p2">Delta</param>
        /// <returns>Result</returns>
        internal static Point Substract(
            this Point p1,
            Point p2)
        {
            // Component-wise difference, e.g. (5,7) minus (2,3) gives (3,4).
            return new Point
            {
                X = p1.X - p2.X,
                Y = p1.Y - p2.Y
            };            
        }

        /// <summary>
        /// Substract point
        /// </summary>
        /// <param name="p1">Origin</param>
        /// <param name="p2">Delta</param>
        /// <returns>Result</returns>
        internal static Point Substract(
            this Point p1,
            Size p2)
        {
            // Width is taken from X and height from Y, e.g. (10,10) minus a 4x6 size gives (6,4).
            return new Point
            {
                X = p1.X - p2.Width,
                Y = p1.Y - p2.Height
            };
        }

        /// <summary>
        /// Add two points
        /// </summary>
        /// <param name="p1">Origin</param>
        /// <param name="p2">Delta</param>
        /// <returns>Result</returns>
        internal static Point Add(
            this Point p1,
            Point p2)
        {
            // Component-wise sum, e.g. (1,2) plus (3,4) gives (4,6).
            return new Point
            {
                X = p1.X + p2.X,
                Y = p1.Y + p2.Y
            };
        }

        /// <summary>
        /// Add Y
        /// </summary>
        /// <param name="p1">Origin</param>
        /// <param name="p2">Y</param>
        /// <returns>Result</returns>
        internal static Point AddY(
            this Point p1,
            double p2)
        {
            // Only Y moves and X is copied, e.g. (1,2) with 5 gives (1,7).
            return new Point
            {
                Y = p1.Y + p2,
                X = p1.X
            };
        }

        /// <summary>
        /// Add X
        /// </summary>
        /// <param name="p1">Original point</param>
        /// <param name="p2">X</param>
        /// <returns>Result</returns>
        internal static Point AddX(
            this Point p1,
            double p2)
        {
            // Only X moves and Y is copied, e.g. (1,2) with 5 gives (6,2).
            return new Point
            {
                X = p1.X + p2,
                Y = p1.Y
            };
        }

        /// <summary>
        /// Add X and Y
        /// </summary>
        /// <param name="p1">Original point</param>
        /// <param name="x">X</param>
        /// <param name="y">Y</param>
        /// <returns>Result</returns>
        internal static Point AddXY(
            this Point p1,
            double x,
            double y)
        {
            // Adds separate offsets to each axis, e.g. (1,2) with 3 and 4 gives (4,6).
            return new Point
            {
                X = p1.X + x,
                Y = p1.Y + y
            };
        }

        /// <summary>
        /// Add two points
        /// </summary>
        /// <param name="p1">Origin</param>
        /// <param name="p2">Delta</param>
        /// <returns>Result</returns>
        internal static Point Add(
            this Point p1,
            Size p2)
        {
            // Width is added to X and height to Y, e.g. (1,1) plus a 4x6 size gives (5,7).
            return new Point
            {
                X = p1.X + p2.Width,
                Y = p1.Y + p2.Height
            };
        }

        /// <summary>
        /// Multiply to value
        /// </summary>
        /// <param name="p1">Origin</param>
        /// <param name="value">Delta</param>
        /// <returns>Result</returns>
        internal static Point Multiply(
            this Point p1,
            double value)
        {
            // Scales both coordinates by the same factor, e.g. (2,3) times 1.5 gives (3,4.5).
            return new Point
            {
                X = p1.X * value,
                Y = p1.Y * value
            };
        }

        /// <summary>
        /// Divide to value
        /// </summary>
        /// <param name="p1">Origin</param>
        /// <param name="value">Delta</param>
        /// <returns>Result</returns>
        internal static Point Divide(
            this Point p1,
            double value)
        {
            // Division by zero does not throw for doubles. It yields infinite or NaN coordinates,
            // e.g. (1,0) divided by 0 gives (Infinity, NaN).
            return new Point
            {
                X = p1.X / value,
                Y = p1.Y / value
            };
        }
    }
}
