namespace GarteTo.Controls
{
    /// <summary>
    /// Сектор радиального меню.
    /// </summary>
    public class RadialArea
    {
        public RadialArea()
        {
        }

        /// <summary>
        /// Angle is a whole number of degrees, while the geometry helpers in RadialItemBase take
        /// angles in radians.
        /// </summary>
        public RadialArea(int index, int angleInDegrees, RadialAreaPlacement placement, double dist)
        {
            this.Index = index;
            this.AngleInDegrees = angleInDegrees;
            this.Placement = placement;
            this.Dist = dist;
        }

        /// <summary>
        /// Index and angle are -1 and Dist is infinite, so any real area measured by distance
        /// compares as nearer than this placeholder.
        /// </summary>
        public static RadialArea CreateFakeArea()
        {
            return new RadialArea(-1, -1, RadialAreaPlacement.Outer, double.PositiveInfinity);
        }

        /// <summary>
        /// Gets or sets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index { get; set; }

        /// <summary>
        /// Gets or sets the angle in degrees.
        /// </summary>
        /// <value>The angle in degrees.</value>
        public int AngleInDegrees { get; set; }

        /// <summary>
        /// Gets or sets the placement.
        /// </summary>
        /// <value>The placement.</value>
        public RadialAreaPlacement Placement { get; set; }

        /// <summary>
        /// Gets or sets the dist.
        /// </summary>
        /// <value>The dist.</value>
        public double Dist { get; set; }
    }
}
