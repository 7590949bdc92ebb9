/*
 * Holds a rectangle plus horizontal and vertical corner radii. X, Y, Width and Height read and
 * write straight through to the wrapped VectorRectangle, so the radii are the only state kept
 * here.
 */
namespace GarteTo.Framework.Drawing
{
    public class RoundedVectorRectangle
    {
        private VectorRectangle vectorRectangle;
        private double rx;
        private double ry;
        /// <summary>
        /// Replacing this changes what the four coordinate properties below read and write.
        /// </summary>
        public VectorRectangle VectorRectangle
        {
            get { return this.vectorRectangle; }
            set { this.vectorRectangle = value; }
        }
        public double X
        {
            get { return this.vectorRectangle.X; }
            set { this.vectorRectangle.X = value; }
        }
        public double Y
        {
            get { return this.vectorRectangle.Y; }
            set { this.vectorRectangle.Y = value; }
        }
        public double Width
        {
            get { return this.vectorRectangle.Width; }
            set { this.vectorRectangle.Width = value; }
        }
        public double Height
        {
            get { return this.vectorRectangle.Height; }
            set { this.vectorRectangle.Height = value; }
        }
        /// <summary>
        /// The Rx and Ry setters ignore zero and negative values, so once a radius is positive it
        /// cannot be set back to 0 through them. The constructors assign radii directly, and the
        /// shorter constructors pass 0 for both.
        /// </summary>
        public double Rx
        {
            get { return this.rx; }
            set { if( value > 0 ) this.rx = value; }
        }
        public double Ry
        {
            get { return this.ry; }
            set { if( value > 0 ) this.ry = value; }
        }
        public RoundedVectorRectangle( double x, double y, double width, double height ) : this( x, y, width, height, 0, 0 )
        {
        }
        public RoundedVectorRectangle( double x, double y, double width, double height, double rx, double ry )
        {
            this.vectorRectangle = new VectorRectangle( x, y, width, height );
            this.rx = rx;
            this.ry = ry;
        }
        public RoundedVectorRectangle( VectorRectangle vectorRectangle ) : this( vectorRectangle, 0, 0 )
        {
        }
        /// <summary>
        /// Uses the given rectangle directly, whereas the coordinate constructor builds a new
        /// VectorRectangle.
        /// </summary>
        public RoundedVectorRectangle( VectorRectangle vectorRectangle, double rx, double ry )
        {
            this.vectorRectangle = vectorRectangle;
            this.rx = rx;
            this.ry = ry;
        }
    }
}
