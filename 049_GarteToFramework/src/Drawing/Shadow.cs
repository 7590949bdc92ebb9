/*
 * Describes a shadow as an offset plus a fill, and defines ShapeBase outlines that build a
 * GraphicsPath fitted to a given RectangleF: an ellipse, a rounded rectangle, an arrow, a pointed
 * rectangle and a parallelogram. Each shape keeps at most one setting (rounding, direction or
 * angle). Clone copies just that setting, and Equals compares just that setting plus the exact
 * type. CreatePath builds a new path on every call and returns it to the caller, who owns it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarteTo.Framework.Drawing.Design;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Framework.Utilities;

namespace GarteTo.Framework.Drawing {
	/// <summary>
	/// The class describing the object's shadow.
	/// </summary>
	[TypeConverter( typeof( GenericTypeConverter ) )]
	public class Shadow : Atom {

		/// <summary>
		/// The shadow's brush. It may be null, and Equals treats a null fill as equal only to
		/// another null fill.
		/// </summary>
		Fill fill;
		double dx, dy;

		/// <summary>
		/// Creates an instance of the Shadow class with default characteristics.
		/// </summary>
		public Shadow() {}

		/// <summary>
		/// Creates an instance of the Shadow class.
		/// </summary>
		/// <param name="dx">The horizontal shift relative to the object start point.</param>
		/// <param name="dy">The vertical shift relative to the object start point.</param>
		/// <param name="fill">The brush used for shadow drawing.</param>
		[DesignConstructor()]
		public Shadow( double dx, double dy, Fill fill ) {
			this.dx = dx;
			this.dy = dy;
			this.fill = fill;
		}

		/// <summary>
		/// Copy constructor used by Clone. The offsets are copied, but the new shadow refers to the
		/// same Fill instance as the prototype.
		/// </summary>
		public Shadow( Shadow prototype ) {
			this.dx = prototype.DX;
			this.dy = prototype.DY;
			this.fill = prototype.Fill;
		}

		/// <summary>
		/// Determines the pattern of the fill.
		/// </summary>
		[GarteTo.Framework.Serialization.XSerializable()]
		[LocalizableDescription( "Framework.Desriptions", "Shadow.Fill", "Determines the pattern of the fill." )]
		[DefaultValue( null )]
		public Fill Fill {
			get { return this.fill; }
			set { this.fill = value; }
		}

		/// <summary>
		/// Indicates the horizontal shift of the shadow.
		/// </summary>
		[XSerializable()]
		[TypeConverter( typeof( MeasuredDoubleConverter ) )]
		[LocalizableDescription("Framework.Desriptions", "Shadow.DX", "Indicates the horizontal shift of the shadow.")]
		[DefaultValue( 0d )]
		public double DX {
			get {
				return this.dx;
			}
			set {
				if( this.dx != value ) this.dx = value;
			}
		}

		/// <summary>
		/// Indicates the vertical shift of the shadow.
		/// </summary>
		[XSerializable()]
		[TypeConverter( typeof( MeasuredDoubleConverter ) )]
		[LocalizableDescription("Framework.Desriptions", "Shadow.DY", "Indicates the vertical shift of the shadow.")]
		[DefaultValue( 0d )]
		public double DY {
			get {
				return this.dy;
			}
			set {
				if( this.dy != value ) this.dy = value;
			}
		}

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		/// <returns>The string representation of the Shadow object.</returns>
		public override string ToString() {
			// Only the type name is returned, so every Shadow gives the same text whatever its
			// offsets and fill.
			return this.GetType().Name;
		}

		public override object Clone() {
			return new Shadow( this );
		}

		public override bool Equals(object obj) {
			// An exact type match is required, so a subclass instance never equals a plain Shadow
			// even with the same values.
			if ( obj == null || this.GetType() != obj.GetType() ) return false;
			Shadow shadow = ( Shadow ) obj;
			// Fills match when both are null, or when the other fill is non-null and equals this
			// one. Offsets are compared with exact double equality.
			return shadow.dx == this.dx && shadow.dy == this.dy && (
				shadow.fill == null && this.fill == null ||
				shadow.fill != null && shadow.fill.Equals(this.fill)
				);
		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}

	}

	/// <summary>
	/// This class describes the EllipseShape object.
	/// </summary>
	[ExcludeDocumentation]
	public class EllipseShape : ShapeBase {

		/// <summary>
		/// The ellipse is inscribed in rect, touching the middle of each side.
		/// </summary>
		public override GraphicsPath CreatePath( RectangleF rect ) {
			GraphicsPath path = new GraphicsPath();
			path.AddEllipse( rect );
			return path;
		}

		public override object Clone() {
			return new EllipseShape();
		}

		/// <summary>
		/// No settings are stored, so any two instances of the same type are equal.
		/// </summary>
		public override bool Equals(object obj) {
			return obj != null && this.GetType() == obj.GetType();
		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}


	}

	/// <summary>
	/// This class describes the RoundRectangleShape.
	/// </summary>
	[ExcludeDocumentation]
	public class RoundRectangleShape : ShapeBase {

		/// <summary>
		/// Fraction of the shorter side used as the corner radius. The default 0.2 on a 100 by 40
		/// rectangle gives a radius of 8.
		/// </summary>
		private float round = 0.2f;
		/// <summary>
		/// Rounding intensity.
		/// </summary>
		[XSerializable()]
		[LocalizableDescription("Framework.Desriptions", "RoundRectangleShape.Round", "Rounding intensity.")]
		public float Round {
			get {
				return this.round;
			}
			set {
				this.round = value;
			}
		}

		public override GraphicsPath CreatePath( RectangleF rect ) {
			GraphicsPath path = new GraphicsPath();
			// For 100 by 40 at 0.2, r is 8, so each corner arc sits in a 16 by 16 square and the
			// top line runs from Left+8 to Right-8. At 0.5 the radius reaches half the shorter
			// side, and the straight edges along that side shrink to zero length.
			float r = Math.Min( rect.Height, rect.Width );
			r *= this.round;

			// The outline runs clockwise from the top edge, alternating straight edges with
			// quarter arcs. The last arc ends at the point where the first line began.
			path.StartFigure();
			path.AddLine( rect.Left + r, rect.Top, rect.Right - r, rect.Top );
			path.AddArc( rect.Right - 2 * r, rect.Top, 2 * r, 2 * r, -90, 90 );
			path.AddLine( rect.Right, rect.Top + r, rect.Right, rect.Bottom - r );
			path.AddArc( rect.Right - 2 * r, rect.Bottom - 2 * r, 2 * r, 2 * r, 0, 90 );
			path.AddLine( rect.Right - r, rect.Bottom, rect.Left + r, rect.Bottom );
			path.AddArc( rect.Left, rect.Bottom - 2 * r, 2 * r, 2 * r, 90, 90 );
			path.AddLine( rect.Left, rect.Bottom - r, rect.Left, rect.Top + r );
			path.AddArc( rect.Left, rect.Top, 2 * r, 2 * r, 180, 90 );

			return path;
		}

		public override object Clone() {
			// Only the rounding fraction needs copying, since it is the shape's single setting.
			RoundRectangleShape obj = new RoundRectangleShape();
			obj.round = this.round;
			return obj;
		}

		public override bool Equals(object obj) {

			if ( obj == null || this.GetType() != obj.GetType()) return false;
			RoundRectangleShape shape = (RoundRectangleShape) obj;
			return shape.round == this.round;
		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}

	}

	/// <summary>
	/// This class describes the ArrowShape.
	/// </summary>
	[ExcludeDocumentation]
	public class ArrowShape : ShapeBase {

		/// <summary>
		/// The way the arrow head points. GetPoints has cases for Right, Left, Down and Up only.
		/// </summary>
		private ShapeDirection direction;
		/// <summary>
		/// Shape orientation.
		/// </summary>
		[XSerializable()]
		[LocalizableDescription("Framework.Desriptions", "ArrowShape.Direction", "Indicates the direction of an arrow shape.")]
		public ShapeDirection Direction {
			get {
				return this.direction;
			}
			set {
				this.direction = value;
			}
		}

		/// <summary>
		/// Returns the seven vertices of an arrow. The shaft is inset by 30 percent of the cross
		/// dimension on each side, leaving it 40 percent thick, and the head's length is half the
		/// shorter side. For Right on a 100 by 40 rectangle at the origin, wBase is 12 and hArrow
		/// is 20, giving (0,12), (0,28), (80,28), (80,40), (100,20), (80,0), (80,12).
		/// </summary>
		private PointF[] GetPoints( RectangleF rect ) {
			float wBase;
			float hArrow;

			switch( this.Direction ) {
				case ShapeDirection.Right:
					wBase = rect.Height*0.3f;
					hArrow = Math.Min( rect.Height/2f, rect.Width/2f );
					return new PointF[]{
			                        	new PointF(rect.X              , rect.Y           + wBase          ),
			                        	new PointF(rect.X              , rect.Y +rect.Height - wBase          ),
			                        	new PointF(rect.X +rect.Width  - hArrow, rect.Y   +rect.Height - wBase),
			                        	new PointF(rect.X +rect.Width  - hArrow, rect.Y   +rect.Height               ),
			                        	new PointF(rect.X +rect.Width            , rect.Y +rect.Height/2f            ),
			                        	new PointF(rect.X +rect.Width  - hArrow, rect.Y                             ),
			                        	new PointF(rect.X +rect.Width  - hArrow, rect.Y    +wBase                  )
			                        };
				case ShapeDirection.Left:
					wBase = rect.Height*0.3f;
					hArrow = Math.Min( rect.Height/2f, rect.Width/2f );
					return new PointF[]{
			                        	new PointF(rect.X +rect.Width            , rect.Y   +wBase               ),
			                        	new PointF(rect.X +rect.Width            , rect.Y   +rect.Height - wBase ),
			                        	new PointF(rect.X +hArrow                , rect.Y   +rect.Height - wBase ),
			                        	new PointF(rect.X +hArrow                , rect.Y   +rect.Height         ),
			                        	new PointF(rect.X                        , rect.Y   +rect.Height/2f      ),
			                        	new PointF(rect.X +hArrow               , rect.Y                         ),
			                        	new PointF(rect.X +hArrow               , rect.Y    +wBase               )
			                        };
				case ShapeDirection.Down:
					wBase = rect.Width * 0.3f;
					hArrow = Math.Min( rect.Height/2f, rect.Width/2f );
					return new PointF[]{
			                        	new PointF(rect.X +wBase          , rect.Y                   ),
			                        	new PointF(rect.X +rect.Width-wBase, rect.Y                   ),
			                        	new PointF(rect.X +rect.Width-wBase, rect.Y    +rect.Height-hArrow),
			                        	new PointF(rect.X +rect.Width      , rect.Y    +rect.Height-hArrow),
			                        	new PointF(rect.X +rect.Width/2f   , rect.Y   +rect.Height        ),
			                        	new PointF(rect.X                  , rect.Y    +rect.Height-hArrow),
			                        	new PointF(rect.X +wBase           , rect.Y    +rect.Height-hArrow)
			                        };
				case ShapeDirection.Up:
					wBase = rect.Width * 0.3f;
					hArrow = Math.Min( rect.Height/2f, rect.Width/2f );
					return new PointF[]{
			                        	new PointF(rect.X + wBase          , rect.Y    +rect.Height       ),
			                        	new PointF(rect.X +rect.Width-wBase, rect.Y    +rect.Height       ),
			                        	new PointF(rect.X +rect.Width-wBase, rect.Y                 +hArrow),
			                        	new PointF(rect.X +rect.Width      , rect.Y                 +hArrow),
			                        	new PointF(rect.X +rect.Width/2f   , rect.Y                       ),
			                        	new PointF(rect.X                  , rect.Y                 +hArrow),
			                        	new PointF(rect.X +wBase           , rect.Y                 +hArrow)
			                        };
			}

			// A direction without a case yields null, which CreatePath passes straight to
			// AddLines.
			return null;

		}

		public override GraphicsPath CreatePath( RectangleF rect ) {

			GraphicsPath path = new GraphicsPath();

			// CloseFigure adds the edge from the last vertex back to the first, which the point
			// list itself leaves out.
			path.StartFigure();
			path.AddLines( this.GetPoints( rect ) );
			path.CloseFigure();

			return path;
		}

		public override object Clone() {
			ArrowShape obj = new ArrowShape();
			obj.direction = this.direction;
			return obj;
		}

		public override bool Equals(object obj) {

			// Exact type match first, so the cast below cannot fail; then only the direction
			// decides.
			if ( obj == null || this.GetType() != obj.GetType()) return false;
			ArrowShape shape = (ArrowShape) obj;
			return shape.direction == this.direction;
		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}


	}

	/// <summary>
	/// This class describes the RectTriangleShape.
	/// </summary>
	[ExcludeDocumentation]
	public class RectTriangleShape : ShapeBase {

		/// <summary>
		/// The side that carries the point; the opposite side stays flat.
		/// </summary>
		private ShapeDirection direction;

		/// <summary>
		/// Indicates the figure orientation.
		/// </summary>
		[XSerializable()]
		[LocalizableDescription( "Framework.Desriptions", "RectTriangleShape.Direction", "Indicates the figure orientation.")]
		public ShapeDirection Direction {
			get {
				return this.direction;
			}
			set {
				this.direction = value;
			}
		}

		/// <summary>
		/// Returns five vertices: a rectangle whose far end is replaced by a point at the middle of
		/// that side, with the taper starting half the shorter side before the end. For Right on a
		/// 100 by 40 rectangle at the origin, wBase is 20, giving (0,0), (0,40), (80,40), (100,20),
		/// (80,0).
		/// </summary>
		private PointF[] GetPoints( RectangleF rect ) {
			// newRect is a copy of rect, so the mixed uses of rect.Width and newRect.Width below
			// give the same value.
			RectangleF newRect = rect;

			switch( this.Direction ) {
				case ShapeDirection.Right:
					float wBase = Math.Min( newRect.Height/2f, newRect.Width/2f );
					return new PointF[]{
			                        	new PointF( newRect.X              , newRect.Y               ),
			                        	new PointF( newRect.X              , newRect.Y+newRect.Height),
			                        	new PointF(newRect.X+newRect.Width  - wBase , newRect.Y+newRect.Height),
			                        	new PointF( newRect.X +rect.Width          , newRect.Y+ newRect.Height/2f ),
			                        	new PointF(newRect.X+newRect.Width  - wBase, newRect.Y  )		
			                        };
				case ShapeDirection.Left:
					wBase = Math.Min( newRect.Height/2f, newRect.Width/2f );
					return new PointF[]{
			                        	new PointF(newRect.X              +rect.Width, newRect.Y              ),
			                        	new PointF(newRect.X              +rect.Width, newRect.Y +newRect.Height),
			                        	new PointF(newRect.X +wBase           , newRect.Y +newRect.Height),
			                        	new PointF(newRect.X             ,  newRect.Y+ newRect.Height/2f ),
			                        	new PointF(newRect.X +wBase          , newRect.Y                    )		
			                        };
				case ShapeDirection.Down:
					wBase = Math.Min( newRect.Height/2f, newRect.Width/2f );
					return new PointF[]{
			                        	new PointF(newRect.X, newRect.Y),
			                        	new PointF( newRect.X+newRect.Width          , newRect.Y ),
			                        	new PointF(newRect.X+newRect.Width           , newRect.Y + newRect.Height - wBase ),
			                        	new PointF(newRect.X+newRect.Width/2f        , newRect.Y + newRect.Height ),
			                        	new PointF(newRect.X                          , newRect.Y+newRect.Height - wBase)		
			                        };
				case ShapeDirection.Up:
					wBase = Math.Min( newRect.Height/2f, newRect.Width/2f );
					return new PointF[]{
			                        	new PointF(newRect.X, newRect.Y +newRect.Height),
			                        	new PointF(newRect.X +newRect.Width , newRect.Y +newRect.Height),
			                        	new PointF(newRect.X +newRect.Width , newRect.Y +wBase),
			                        	new PointF(newRect.X +newRect.Width/2f, newRect.Y),
			                        	new PointF(newRect.X                  , newRect.Y+wBase)		
			                        };
			}

			// A direction without a case yields null, which CreatePath hands to AddLines
			// unchanged.
			return null;

		}

		public override GraphicsPath CreatePath( RectangleF rect ) {

			GraphicsPath path = new GraphicsPath();

			path.StartFigure();
			// The five points are joined in order, and CloseFigure supplies the flat back edge
			// from the last point to the first.
			path.AddLines( this.GetPoints( rect ) );
			path.CloseFigure();

			return path;

		}

		public override object Clone() {
			RectTriangleShape obj = new RectTriangleShape();
			obj.direction = this.direction;
			return obj;
		}

		public override bool Equals(object obj) {

			if ( obj == null || this.GetType() != obj.GetType()) return false;
			RectTriangleShape shape = (RectTriangleShape) obj;
			return shape.direction == this.direction;

		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}

	}

	/// <summary>
	/// This class describes the Parallelogram shape.
	/// </summary>
	[ExcludeDocumentation]
	public class ParallelogramShape : ShapeBase {

		/// <summary>
		/// Skew angle in degrees. The default 30 shifts the top and bottom edges by half the
		/// height.
		/// </summary>
		private float angle = 30f;
		/// <summary>
		/// Indicates the skew angle.
		/// </summary>
		[XSerializable()]
		[LocalizableDescription( "Framework.Desriptions", "ParallelogramShape.Angle", "Indicates the skew angle.")]
		public float Angle {
			get {
				return this.angle;
			}
			set {
				this.angle = value;
			}
		}

		public override GraphicsPath CreatePath( RectangleF rect ) {
			GraphicsPath path = new GraphicsPath();

			// The offset is the height times the sine of the angle, so 30 degrees on a 40-high
			// rectangle gives 20. Math.Min caps it at the width, which keeps the top-left vertex
			// from passing the right edge. A negative angle gives a negative offset that is not
			// clamped, and the shape then leans the other way.
			float offset = (float)(rect.Height*Math.Sin(angle * Math.PI/180.0));

			offset = Math.Min( offset, rect.Width );

			path.StartFigure();
			// The top edge is pushed right by the offset and the bottom edge pulled left by it, so
			// all four corners stay inside rect for offsets from 0 up to the width.
			path.AddLines( new PointF[] {
			                            	new PointF(rect.Left + offset,  rect.Top),
			                            	new PointF(rect.Right,          rect.Top),
			                            	new PointF(rect.Right - offset, rect.Bottom),
			                            	new PointF(rect.Left,           rect.Bottom)
			                            });
			path.CloseFigure();
			return path;
		}

		public override object Clone() {
			// The angle is the only setting, so it is all that Clone copies.
			ParallelogramShape obj = new ParallelogramShape();
			obj.angle = this.angle;
			return obj;
		}

		public override bool Equals(object obj) {

			if ( obj == null || this.GetType() != obj.GetType()) return false;
			ParallelogramShape shape = (ParallelogramShape) obj;
			// Angles are compared with exact float equality.
			return shape.angle == this.angle;
		}

		public override int GetHashCode() {
			return base.GetHashCode ();
		}


	}



}
