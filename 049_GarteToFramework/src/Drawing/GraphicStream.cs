using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;

using GarteTo.Framework.Text;

namespace GarteTo.Framework.Drawing
{
	/// <summary>
	/// The abstract class of the graphic output.
	/// </summary>
	public abstract class GraphicStream
	{

        /// <summary>
        /// Begins the display group.
        /// </summary>
		public abstract void BeginGroup();


        /// <summary>
        /// Ends the display group.
        /// </summary>
		public abstract void EndGroup();
						

		/// <summary>
		/// Draws the line.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="points">The points.</param>
		public abstract void DrawLine(Stroke stroke, Vector[] points);


		/// <summary>
		/// Draws the polygon.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="points">The points.</param>
		public abstract void DrawPolygon(Stroke stroke, Vector[] points);
						   

		/// <summary>
		/// Draws the rectangle.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="rectangle">The rectangle.</param>
		public abstract void DrawRectangle(Stroke stroke, VectorRectangle rectangle);

		/// <summary>
		/// Draw polygon.
		/// </summary>
		/// <param name="fill">The fill with which the polygon will be drawn.</param>
		/// <param name="points">The points.</param>
		/// <param name="fillMode">Determines how the polygon will be drawn.</param>
		public abstract void FillPolygon(Fill fill, Vector[] points, FillMode fillMode);
						   

		/// <summary>
		/// Draws the filled rectangle.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="rectangle">The rectangle.</param>
		public abstract void FillRectangle(Fill fill, VectorRectangle rectangle);

		/// <summary>
		/// Draws the arc.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="rect">The outter rectangle.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public abstract void DrawArc(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle);   
        
  
        /// <summary>
        /// Draws the circle.
        /// </summary>
        /// <param name="stroke">The stroke to use for drawing lines.</param>
        /// <param name="center">The center.</param>
        /// <param name="radius">The radius.</param>
        public abstract void DrawCircle(Stroke stroke, Vector center, double radius);


        /// <summary>
        /// Draws the ellipse.
        /// </summary>
        /// <param name="stroke">The stroke to use for drawing lines.</param>
        /// <param name="rectangle">The rectangle.</param>
        public abstract void DrawEllipse(Stroke stroke, VectorRectangle rectangle);
		

		/// <summary>
		/// Draws the pie arc.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="rect">The outter rectangle.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public abstract void DrawPie(Stroke stroke, VectorRectangle rect, double startAngle, double sweepAngle);
				
		/// <summary>
		/// Fills the circle.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="center">The center.</param>
		/// <param name="radius">The radius.</param>
		public abstract void FillCircle(Fill fill, Vector center, double radius);
				
		/// <summary>
		/// Fills the ellipse.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="rectangle">The rectangle.</param>
		public abstract void FillEllipse(Fill fill, VectorRectangle rectangle);
		
		/// <summary>
		/// Draws the filled pie.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="rect">The rect.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public abstract void FillPie(Fill fill, VectorRectangle rect, double startAngle, double sweepAngle);
				
		/// <summary>
		/// Draws the string.
		/// </summary>
		/// <param name="str">The string.</param>
		/// <param name="font">The font.</param>
		/// <param name="fill">The fill.</param>
		/// <param name="centerPoint">The center point.</param>
		/// <param name="angle">The angle.</param>
		public abstract void DrawText(string str, Font font, Fill fill, Vector centerPoint, 
			double angle);   
        
  
        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="font">The font.</param>
        /// <param name="fill">The fill.</param>
        /// <param name="layoutRect">The layout rect.</param>
        /// <param name="align">The align.</param>
        public abstract void DrawText(string str, Font font, Fill fill, 
			VectorRectangle layoutRect, ContentAlignment align);
			
		/// <summary>
		/// Draw the html formatting text.
		/// </summary>
		/// <param name="layoutRect"></param>
		/// <param name="formattedText"></param>
		public abstract void DrawHtmlText(VectorRectangle layoutRect, FormattedText formattedText);

		/// <summary>
		/// Draws the image.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="destRect">The dest rect.</param>
		/// <param name="srcRect">The src rect.</param>
		/// <param name="srcUnit">The src unit.</param>
		public abstract void DrawImage(Image image, VectorRectangle destRect, VectorRectangle srcRect, GraphicsUnit srcUnit);

		/// <summary>
		/// Draws the graphics path.
		/// </summary>
		/// <param name="stroke">The stroke.</param>
		/// <param name="path">The path.</param>
		public abstract void DrawGraphicsPath(Stroke stroke, GraphicsPath path);

		/// <summary>
		/// Fills the path.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="path">The path.</param>
		/// <param name="fillRect">Rectangle of area where fillea will be performed</param>
		public abstract void FillPath(Fill fill, GraphicsPath path, VectorRectangle fillRect);

		/// <summary>
		/// Transforms the specified m.
		/// </summary>
		/// <param name="m">The matrix.</param>
		public abstract void Transform(Matrix m);


        /// <summary>
        /// Clip the specified rectangle.
        /// </summary>
        /// <param name="rectangle">The rectangle.</param>
        public abstract void ClipRectangle(VectorRectangle rectangle);

        /// <summary>
        /// Sets up the flag "smooth rendering".
        /// The value specifies whether graphics output will be smoothed. 
        /// </summary>
        /// <param name="smooth">Specifies whether graphics output will be smoothed.</param>
        public abstract void SetSmoothMode(bool smooth);

		/// <summary>
		/// Finalizes this instance.
		/// </summary>
		public abstract void Close();


        /// <summary>
        /// Draws the line drawn by the specified color and using stroke with width 1.0 units with line style Solid.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        public void DrawLine(Color color, Vector startPoint, Vector endPoint)
        {
            // These colour-only overloads build a fresh one-unit solid stroke on each call.
            DrawLine(new SimpleStroke(LineStyle.Solid, color, 1.0), 
                new Vector[]{startPoint, endPoint});
        }


        /// <summary>
        /// Draws the line drawn by the specified color.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="width">The width.</param>
        /// <param name="startPoint">The start point.</param>
        /// <param name="endPoint">The end point.</param>
        public void DrawLine(Color color, double width, Vector startPoint, Vector endPoint)
        {
            DrawLine(new SimpleStroke(LineStyle.Solid, color, width), 
                new Vector[]{startPoint, endPoint});
        }
		

		/// <summary>
		/// Draws the line.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="startPoint">The startpoint.</param>
		/// <param name="endPoint">The endpoint.</param>
		public void DrawLine(Stroke stroke, Vector startPoint, Vector endPoint)
		{
			// The two endpoints are passed on as a two-point polyline to the abstract overload.
			DrawLine(stroke, new Vector[]{startPoint, endPoint});
		}

		/// <summary>
		/// Draws the rectangle.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <param name="rectangle">The rectangle.</param>
		public void DrawRectangle(Color color, VectorRectangle rectangle)
		{
			DrawRectangle(new SimpleStroke(LineStyle.Solid, color, 1.0), rectangle);
		}
		

        /// <summary>
        /// Draws the rectangle rotated by given angle.
        /// </summary>
        /// <param name="stroke">The stroke to use for drawing lines.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="angle">The angle.</param>
        public void DrawRectangle(Stroke stroke, VectorRectangle rectangle, double angle)
        {
            // The group brackets the transform below so that it applies only to this rectangle,
            // provided the implementation restores state at EndGroup.
            BeginGroup();

            Matrix matrix = new Matrix();
            // Translating to the centre and then rotating turns the rectangle about its own
            // centre, not about the origin.
            matrix.Translate((float)rectangle.CenterX, (float)rectangle.CenterY);
            matrix.Rotate((float)angle);
            // For example, a rectangle at (10,20) of size (40,20) has its centre at (30,30), so it
            // is drawn at (-20,-10) with size (40,20) in the rotated space.
            Transform(matrix);
            DrawRectangle(stroke, new VectorRectangle(
                rectangle.Location-rectangle.Center, rectangle.Size));

            // EndGroup must pair with BeginGroup above, otherwise the rotation would leak into
            // later drawing.
            EndGroup();
        }


        /// <summary>
        /// Draws the rectangle rotated by given angle.
        /// </summary>
        /// <param name="color">The color.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="angle">The angle.</param>
        public void DrawRectangle(Color color, VectorRectangle rectangle, double angle)
        {
			DrawRectangle(new SimpleStroke(LineStyle.Solid, color, 1.0), rectangle, angle);
        }


		/// <summary>
		/// Draws the filled polygon.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="points">The points.</param>
		public void FillPolygon(Fill fill, Vector[] points)
		{
			// Alternate is the even-odd rule, so self-overlapping regions are left unfilled.
			FillPolygon(fill, points, FillMode.Alternate);
		}
		

		/// <summary>
		/// Draws the filled rectangle.
		/// </summary>
        /// <param name="color">The color.</param>
		/// <param name="rectangle">The rectangle.</param>
		public void FillRectangle(Color color, VectorRectangle rectangle)
		{
			FillRectangle(new SolidFill(color), rectangle);
		}
		

        /// <summary>
        /// Draws the filled rectangle rotated by given angle.
        /// </summary>
        /// <param name="fill">The fill.</param>
        /// <param name="rectangle">The rectangle.</param>
        /// <param name="angle">The angle.</param>
        public void FillRectangle(Fill fill, VectorRectangle rectangle, double angle)
        {
            // This follows the same group and centre-rotation sequence as the rotated
            // DrawRectangle, and EndGroup must stay paired with BeginGroup.
            BeginGroup();

            Matrix matrix = new Matrix();
            matrix.Translate((float)rectangle.CenterX, (float)rectangle.CenterY);
            matrix.Rotate((float)angle);
            Transform(matrix);
            // The rectangle is re-expressed relative to its centre, because the matrix already
            // translates to that centre.
            FillRectangle(fill, 
                new VectorRectangle(rectangle.Location-rectangle.Center, rectangle.Size));

            EndGroup();
        }


        /// <summary>
		/// Draws the arc.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="x">The X.</param>
		/// <param name="y">The Y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public void DrawArc(Stroke stroke, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			DrawArc(stroke, new VectorRectangle(x, y, width, height), startAngle, sweepAngle);   
		}
		

		/// <summary>
		/// Draws the arc.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="location">The location.</param>
		/// <param name="size">The size.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public void DrawArc(Stroke stroke, Vector location, Vector size, double startAngle, double sweepAngle)
		{
			DrawArc(stroke, new VectorRectangle(location, size), startAngle, sweepAngle);   
		}
		
		/// <summary>
		/// Draws the circle.
		/// </summary>
        /// <param name="color">The color.</param>
		/// <param name="center">The center.</param>
		/// <param name="radius">The radius.</param>
		public void DrawCircle(Color color, Vector center, double radius)
		{
			DrawCircle(new SimpleStroke(LineStyle.Solid, color, 1.0), center, radius);
		}
				
		/// <summary>
		/// Draws the ellipse.
		/// </summary>
        /// <param name="color">The color.</param>
		/// <param name="rectangle">The rectangle.</param>
		public void DrawEllipse(Color color, VectorRectangle rectangle)
		{
			DrawEllipse(new SimpleStroke(LineStyle.Solid, color, 1.0), rectangle);
		}

		/// <summary>
		/// Draws the pie.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="location">The location.</param>
		/// <param name="size">The size.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public void DrawPie(Stroke stroke, Vector location, Vector size, double startAngle, double sweepAngle)
		{
			DrawPie(stroke, new VectorRectangle(location, size), startAngle, sweepAngle);   
		}

		/// <summary>
		/// Draws the pie.
		/// </summary>
		/// <param name="stroke">The stroke to use for drawing lines.</param>
		/// <param name="x">The X.</param>
		/// <param name="y">The Y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public void DrawPie(Stroke stroke, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			DrawPie(stroke, new VectorRectangle(x, y, width, height), startAngle, sweepAngle);   
		}
		

		/// <summary>
		/// Draws the filled circle.
		/// </summary>
        /// <param name="color">The color.</param>
        /// <param name="center">The center.</param>
        /// <param name="radius">The radius.</param>
        public void FillCircle(Color color, Vector center, double radius)
		{
			FillCircle(new SolidFill(color), center, radius);
		}
						   
		/// <summary>
		/// Draws the filled ellipse.
		/// </summary>
        /// <param name="color">The color.</param>
		/// <param name="rectangle">The rectangle.</param>
		public void FillEllipse(Color color, VectorRectangle rectangle)
		{
			FillEllipse(new SolidFill(color), rectangle);
		}


		/// <summary>
		/// Draws the filled pie.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="location">The location.</param>
		/// <param name="size">The size.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public void FillPie(Fill fill, Vector location, Vector size, double startAngle, double sweepAngle)
		{
			FillPie(fill, new VectorRectangle(location, size), startAngle, sweepAngle);   
		}
		

		/// <summary>
		/// Draws the filled pie.
		/// </summary>
		/// <param name="fill">The fill.</param>
		/// <param name="x">The X.</param>
		/// <param name="y">The Y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		/// <param name="startAngle">The start angle.</param>
		/// <param name="sweepAngle">The sweep angle.</param>
		public void FillPie(Fill fill, double x, double y, double width, double height, double startAngle, double sweepAngle)
		{
			FillPie(fill, new VectorRectangle(x, y, width, height), startAngle, sweepAngle);   
		}
						   

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="fontDescriptor">The font descriptor.</param>
        /// <param name="fill">The fill.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="textSize">The text size.</param>
        public virtual void DrawText(string str, FontDescriptor fontDescriptor, Fill fill, 
			Vector centerPoint, double angle, Vector textSize)
        {
            // With a null descriptor nothing is drawn and no exception is thrown.
            if(fontDescriptor != null)
            {
                // The font is disposed once the call returns, so implementations must not keep a
                // reference to it.
                using (Font font = fontDescriptor.GetFont())
                {
                    DrawText(str, font, fill, centerPoint, angle, textSize);
                }
            }
        }


        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="font">The font.</param>
        /// <param name="fill">The fill.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="textSize">The text size.</param>
        public virtual void DrawText(string str, Font font, Fill fill, 
            Vector centerPoint, double angle, Vector textSize)
        {
			// The base ignores textSize; an override can use it, for example to skip measuring the
			// text.
			DrawText(str, font, fill, centerPoint, angle);
        }


        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="fontDescriptor">The font descriptor.</param>
        /// <param name="fill">The fill.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="angle">The angle.</param>
        public void DrawText(string str, FontDescriptor fontDescriptor, Fill fill, 
            Vector centerPoint, double angle)
        {
            // With a null descriptor nothing is drawn, and the temporary font is disposed after
            // use.
            if(fontDescriptor != null)
            {
                using (Font font = fontDescriptor.GetFont())
                {
                    DrawText(str, font, fill, centerPoint, angle);
                }
            }
        }


        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="font">The font.</param>
        /// <param name="color">The color.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="textSize">The text size.</param>
        public void DrawText(string str, Font font, Color color, Vector centerPoint, 
            double angle, Vector textSize)
        {
			DrawText(str, font, new SolidFill(color), centerPoint, angle, textSize);
        }

        
        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="font">The font.</param>
        /// <param name="color">The color.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="angle">The angle.</param>
        public void DrawText(string str, Font font, Color color, 
            Vector centerPoint, double angle)
        {
			DrawText(str, font, new SolidFill(color), centerPoint, angle);
        }

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="fontDescriptor">The font descriptor.</param>
        /// <param name="color">The color.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="angle">The angle.</param>
        /// <param name="textSize">The text size.</param>
        public void DrawText(string str, FontDescriptor fontDescriptor, Color color, 
            Vector centerPoint, double angle, Vector textSize)
        {
            // A null descriptor draws nothing, and the font created here lives only for this call.
            if(fontDescriptor != null)
            {
                using (Font font = fontDescriptor.GetFont())
                {
                    DrawText(str, font, color, centerPoint, angle, textSize);
                }
            }
        }
        
     
        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="fontDescriptor">The font descriptor.</param>
        /// <param name="color">The color.</param>
        /// <param name="centerPoint">The center point.</param>
        /// <param name="angle">The angle.</param>
        public void DrawText(string str, FontDescriptor fontDescriptor, Color color, 
            Vector centerPoint, double angle)
        {
            // A null descriptor draws nothing, and the font created here lives only for this call.
            if(fontDescriptor != null)
            {
                using (Font font = fontDescriptor.GetFont())
                {
                    DrawText(str, font, color, centerPoint, angle);
                }
            }
        }
        

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="fontDescriptor">The font descriptor.</param>
        /// <param name="fill">The fill.</param>
        /// <param name="layoutRect">The layout rect.</param>
        /// <param name="align">The align.</param>
        public void DrawText(string str, FontDescriptor fontDescriptor, Fill fill, 
            VectorRectangle layoutRect, ContentAlignment align)
        {
            // A null descriptor draws nothing, and the font created here lives only for this call.
            if(fontDescriptor != null)
            {
                using (Font font = fontDescriptor.GetFont())
                {
                    DrawText(str, font, fill, layoutRect, align);
                }
            }
        }
        

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="font">The font.</param>
        /// <param name="color">The color.</param>
        /// <param name="layoutRect">The layout rect.</param>
        /// <param name="align">The align.</param>
        public void DrawText(string str, Font font, Color color, VectorRectangle layoutRect, 
            ContentAlignment align)
        {
			DrawText(str, font, new SolidFill(color), layoutRect, align);
        }
        

        /// <summary>
        /// Draws the string.
        /// </summary>
        /// <param name="str">The string.</param>
        /// <param name="fontDescriptor">The font descriptor.</param>
        /// <param name="color">The color.</param>
        /// <param name="layoutRect">The layout rect.</param>
        /// <param name="align">The align.</param>
        public void DrawText(string str, FontDescriptor fontDescriptor, Color color, 
            VectorRectangle layoutRect, ContentAlignment align)
        {
            // A null descriptor draws nothing, and the font created here lives only for this call.
            if(fontDescriptor != null)
            {
                using (Font font = fontDescriptor.GetFont())
                {
                    DrawText(str, font, color, layoutRect, align);
                }
            }
        }
       
        /// <summary>
        /// Draws the image. 
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="x">The X.</param>
        /// <param name="y">The Y.</param>
        public void DrawImage(Image image, double x, double y)
        {
            // The whole image is drawn at its natural pixel size, so the destination size equals
            // the source size.
            Vector size = new Vector(image.Width, image.Height);

            DrawImage(image, 
                new VectorRectangle(new Vector(x, y), size), 
                new VectorRectangle(Vector.Empty, size), 
                GraphicsUnit.Pixel);
        }

        /// <summary>
        /// Draws the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="x">The X.</param>
        /// <param name="y">The Y.</param>
        /// <param name="width">The width.</param>
        /// <param name="height">The height.</param>
        public void DrawImage(Image image, double x, double y, 
            double width, double height)
        {
            // The whole image is scaled to fit the given width and height.
            DrawImage(image, 
                new VectorRectangle(new Vector(x, y), new Vector(width, height)), 
                new VectorRectangle(Vector.Empty, new Vector(image.Width, image.Height)), 
                GraphicsUnit.Pixel);
        }
		

        /// <summary>
        /// Draws the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="x">The X.</param>
        /// <param name="y">The Y.</param>
        /// <param name="srcRect">The src rect.</param>
        /// <param name="srcUnit">The src unit.</param>
        public void DrawImage(Image image, double x, double y, 
            VectorRectangle srcRect, GraphicsUnit srcUnit)
        {
            // srcUnit is not used: the source rectangle is always read as pixels, and the
            // destination takes the source rectangle's size unscaled.
            DrawImage(image, 
                new VectorRectangle(new Vector(x, y), srcRect.Size), 
                srcRect, 
                GraphicsUnit.Pixel);
        }
		
		/// <summary>
		/// Draws the image.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="location">The location.</param>
        public void DrawImage(Image image, Vector location)
		{
            Vector size = new Vector(image.Width, image.Height);

            // The whole image is drawn at its natural pixel size at the given location.
            DrawImage(image, 
                new VectorRectangle(location, size), 
                new VectorRectangle(Vector.Empty, size), 
                GraphicsUnit.Pixel);
		}
        

        /// <summary>
        /// Draws the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="location">The location.</param>
        /// <param name="srcRect">The src rect.</param>
        /// <param name="srcUnit">The src unit.</param>
        public void DrawImage(Image image, Vector location, 
            VectorRectangle srcRect, GraphicsUnit srcUnit)
        {
            // srcUnit is not used: pixels are always passed on, and the destination size equals
            // srcRect.Size.
            DrawImage(image, 
                new VectorRectangle(location, srcRect.Size), 
                srcRect, 
                GraphicsUnit.Pixel);
        }


        /// <summary>
        /// Draws the image.
        /// </summary>
        /// <param name="image">The image.</param>
        /// <param name="destRect">The dest rect.</param>
        public void DrawImage(Image image, VectorRectangle destRect)
        {
            // The whole image is stretched to fill destRect.
            DrawImage(image, 
                destRect, 
                new VectorRectangle(Vector.Empty, new Vector(image.Width, image.Height)), 
                GraphicsUnit.Pixel);
        }
		

		/// <summary>
		/// Draws the graphics path.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <param name="path">The path.</param>
		public void DrawGraphicsPath(Color color, GraphicsPath path)    
		{
			DrawGraphicsPath(new SimpleStroke(LineStyle.Solid, color, 1.0), path);
		}
		

        /// <summary>
        /// Fills the path.
        /// </summary>
        /// <param name="fill">The fill.</param>
        /// <param name="path">The path.</param>
		public virtual void FillPath(Fill fill, GraphicsPath path)
		{
            // A null fill or a null path draws nothing.
            if (fill != null && path != null)
            {
                // The path bounds serve as the fill area, so gradient fills span the path's own
                // extent.
                FillPath(fill, path, (VectorRectangle)path.GetBounds());
            }
		}		

        /// <summary>
        /// Cuts graphic output to the real area of the specified path.
        /// </summary>
        /// <param name="path">Graphics path.</param>
        public virtual void ClipPath(GraphicsPath path)
        {
            // The base clips to the bounding rectangle of the path, not to its exact outline, so
            // areas inside the bounds but outside the path stay visible.
            this.ClipRectangle((VectorRectangle)path.GetBounds());
        }


        /// <summary>
        /// Flushes this instance.
        /// </summary>
        public virtual void Flush()
        {
        }
	}
}
