using System;
using System.Collections;
using GarteTo.Framework;

namespace GarteTo.Writers.Flash 
{

/// <summary>
/// Writes one document forward, appending each tag at the end: StartDocument first, EndDocument
/// last. The stream must be seekable, because tag lengths and the file length are patched in
/// afterwards.
/// </summary>
public class FlashWriter 
{
	private static readonly Framework.Drawing.Vector defaultSize = new global::GarteTo.Framework.Drawing.Vector (800, 600);
	private static readonly int fractialPartLength = 16;
	/// <summary>
	/// Half the side of the gradient square, which spans -16384 to 16384.
	/// </summary>
	private static readonly int gradientSquare = 16384;
	
	private ushort seed;
	private ushort counter;
	private System.IO.BinaryWriter binaryWriter;
	public System.IO.BinaryWriter BinaryWriter
	{
	    get { return binaryWriter; }
	}
	
	private System.Collections.Stack transformMatrixes = new System.Collections.Stack ();
	
	private System.Collections.Hashtable fontIDs = new System.Collections.Hashtable ();

	
	 public FlashWriter (System.IO.BinaryWriter binaryWriter) 
	{
		this.binaryWriter = binaryWriter;
		var rnd = new System.Random  ();
		// Next(0, 32767) returns 0 to 32766, so the first ID lies between 1 and 32767.
		this.seed = (ushort)(rnd.Next (0, 32767));
	}
	
	
	
	
	/// <summary>
	/// Must be called first: it pushes the identity matrix that PlaceObject2, BeginGroup and
	/// Transform read. An empty size falls back to 800 by 600.
	/// </summary>
	public void StartDocument (Framework.Drawing.Vector size) 
	{
		if (size.IsEmpty) 
		{
			size = defaultSize;
		}
		if (size.X <= 0 || size.Y <= 0) 
		{
			throw ExceptionBuilder.ArgumentVectorHasNegativeOrZeroCoordinate ("size");
		}
		
		binaryWriter.Write ((byte)'F');
		binaryWriter.Write ((byte)'W');
		binaryWriter.Write ((byte)'S');
		
		binaryWriter.Write ((byte) 6);			
		// Overwritten by EndDocument with the total stream length.
		binaryWriter.Write ((uint) 0);		// file length
		
		WriteRECT (new FlashVectorRectangle (Framework.Drawing.Vector.Empty, size));	// header RECT
		
		// The frame rate is 8.8 fixed point, so 256 means one frame per second.
		binaryWriter.Write ((ushort) 256);	// frame rate
		
		binaryWriter.Write ((ushort)1);			// frame count
		
		this.transformMatrixes.Push (new System.Drawing.Drawing2D.Matrix ());
	}
	
	/// <summary>
	/// Ends the single frame with ShowFrame (0x0040, length 0) and the End tag. The length at
	/// offset 4 is the whole stream length, so the stream must hold only this document.
	/// </summary>
	public void EndDocument () 
	{
		// Write tail of the frame List
		binaryWriter.Write ((ushort)0x0040);	
		binaryWriter.Write ((ushort)0x0000);
		
		// Write file lentgth
		binaryWriter.Seek (4, System.IO.SeekOrigin.Begin);
		binaryWriter.Write ((uint)binaryWriter.BaseStream.Length);
		binaryWriter.Seek (0, System.IO.SeekOrigin.End);
	}
	
	
	public void DefineBackColorTag (System.Drawing.Color color) 
	{
		WriteTagHeader (0x00000003, 9);
		WriteRGB (color);
	}
	
	/// <summary>
	/// Writes a text, using the embedded font.
	/// </summary>
	public ushort DrawText (GarteTo.Framework.Drawing.VectorRectangle layoutRect, string text, System.Drawing.Font font, 
	    							System.Drawing.Color fontColor, System.Drawing.StringAlignment align) 
	{
		FlashVectorRectangle rect = new FlashVectorRectangle (layoutRect);
		if (font == null)  throw ExceptionBuilder.ArgumentNull ("font");
		
		rect.ValidateForText ();
		
		ushort id = 0;
		// Fonts are keyed by name only, so each name gets one definition and one ID, while style
		// and size are set per text field.
		if (!this.fontIDs.Contains (font.Name)) 
		{
			id = GetNextID ();
			this.fontIDs.Add (font.Name, id);
			this.DefineFont2 (font.Name, id);
		}
		else 
		{
		    id = Convert.ToUInt16(this.fontIDs[font.Name]);
		}
		
		return this.DefineEditText (rect, text, id, font, fontColor, align);
	}
	
	/// <summary>
	/// Defines the fonts embedded into the flash file. This font is used in the DrawText methods.
	/// </summary>
	public void DefineFont2 (string fontName, ushort fontID) 
	{
		// the indicator of the beginning of the tag record
		long preMemorizedTagPosition = this.WriteBulkTagHeader ();
		
		BinaryWriter.Write(fontID);
	
		BitArrayList optionsBits0 = new BitArrayList ();
		optionsBits0.Add (new bool[]{false});		// Full layout
		optionsBits0.Add (new bool[]{false});		// Narrow codes 
		optionsBits0.Add (new bool[]{false});		// ANSI
		optionsBits0.Add (new bool[]{false});		// There is a layout
		optionsBits0.Add (new bool[]{false});		// Unicode
		optionsBits0.Add (new bool[]{true});		// ShiftJIS
		optionsBits0.Add (new bool[]{false});		// Not italic
		optionsBits0.Add (new bool[]{false});		// No bold
		
		BinaryWriter.Write(optionsBits0.Compound());
		
		BinaryWriter.Write((byte)0x01);
		
		// After a one-byte length, each name char is written as its low byte.
		char[] n = fontName.ToCharArray();
		Int32 length = n.Length;
	
		BinaryWriter.Write((byte)length);
		for(int i = 0; i < length; i++)
		{
		    BinaryWriter.Write((byte)n[i]);

		}
		
		BinaryWriter.Write((ushort)0x0000);
		
		this.RewriteTagHeader (preMemorizedTagPosition, 48);
	}
	
	
	private ushort DefineEditText (FlashVectorRectangle layoutRect, string text, ushort fontID, 
	    								System.Drawing.Font font, System.Drawing.Color fontColor, System.Drawing.StringAlignment align) 
	{
		if (font == null)  throw ExceptionBuilder.ArgumentNull ("font");
		
		// memorize a position of tag header
		long positionOfTagHeader = this.WriteBulkTagHeader ();
		
		ushort objectId = this.GetNextID ();
		

		BinaryWriter.Write(objectId);
		
		this.WriteRECT (layoutRect);
		
		BitArrayList optionsBits = new BitArrayList ();
		optionsBits.Add (new bool[]{true});		// Text data
		optionsBits.Add (new bool[]{true});		// Can be changed
		optionsBits.Add (new bool[]{true});		// is a multiline
		optionsBits.Add (new bool[]{false});		// Is Password
		optionsBits.Add (new bool[]{true});		// Read only
		optionsBits.Add (new bool[]{true});		// Use the color filter
		optionsBits.Add (new bool[]{false});		// Font doesn't used
		optionsBits.Add (new bool[]{true});		// Native font used
		optionsBits.Add (new bool[]{false});		// The size of the font is determines by the ini file
		optionsBits.Add (new bool[]{true});		// The right border is ignored
		optionsBits.Add (new bool[]{true});		// Html content
		optionsBits.Add (new bool[]{true});		// Word wrap
		optionsBits.Add (new bool[]{false});		// White lines disabled
		optionsBits.Add (new bool[]{false});		// Field has borders
		optionsBits.Add (new bool[]{true});		// Field can't be customized
		optionsBits.Add (new bool[]{false});		// Prog name
		
		BinaryWriter.Write(optionsBits.Compound());
		
		BinaryWriter.Write(fontID);
		
		ushort textHeight = (ushort)FlashVector.ConvertToTwips (Framework.Drawing.Unit.Convert (font.SizeInPoints, Framework.Drawing.Unit.Point, Framework.Drawing.Unit.InternalUnit));
		
		BinaryWriter.Write(textHeight);
		
		this.WriteRGBA (fontColor);
		
		byte textAlign = 0;
		string textAlignString = string.Empty;
		// The numeric code and the HTML attribute must agree: Near is 0 and left, Far is 1 and
		// right, Center is 2 and center.
		switch (align) 
		{
			case System.Drawing.StringAlignment.Near :
				textAlign = 0;
				textAlignString = "left";
				break;
			case System.Drawing.StringAlignment.Center :
				textAlign = 2;
				textAlignString = "center";
				break;
			case System.Drawing.StringAlignment.Far :
				textAlign = 1;
				textAlignString = "right";
				break;
		}

		BinaryWriter.Write(textAlign);
		
		BinaryWriter.Write ((ushort)0);	// Maximum text character number
		BinaryWriter.Write ((ushort)0);	// Space in the text fr the beginning of the text in the layout rectangle
		BinaryWriter.Write ((ushort)0);	// Indent for a first text line
		BinaryWriter.Write ((ushort)0);	// Gap between the lines
		
		BinaryWriter.Write((byte)0x00);
		
		// The text goes out as HTML because the HTML flag is set. The paragraph carries the
		// alignment, and italic, bold and underline are opened before the text.
		System.Text.StringBuilder htmlText = new System.Text.StringBuilder ();
		
		htmlText.Append("<p align=\"");
		htmlText.Append(textAlignString);
		htmlText.Append("\">");

		if (font.Italic) htmlText.Append("<i>");
		if (font.Bold) htmlText.Append("<b>");
		if (font.Underline) htmlText.Append("<u>");
		htmlText.Append(System.Security.SecurityElement.Escape(text));
		
		htmlText.Append("</p>");
		
		// The text is written as UTF-8 bytes, followed by a zero terminator.
		byte[] n = System.Text.Encoding.UTF8.GetBytes(htmlText.ToString());
		
		for(int i = 0; i < n.Length; i++) 
		{
		    BinaryWriter.Write(n[i]);

		}

		BinaryWriter.Write ((byte)0);	// the end of the UTF-8
		
		this.RewriteTagHeader (positionOfTagHeader, 37);
		
		return objectId;
	}
	
	
	public ushort DrawImage (System.Drawing.Image img, Framework.Drawing.Vector location, Framework.Drawing.Vector size) 
	{
		if (img == null) 
			throw ExceptionBuilder.ArgumentNull ("img");
		if (size.IsEmpty) 
		{
			size = new global::GarteTo.Framework.Drawing.Vector (img.Size);
		}

		ushort bitmapID = this.GetNextID ();
		// The bitmap tag is written before this shape's placeholder, so the two tags do not nest.
		this.DefineBitmap (bitmapID, img);
		
		long preMemorizedTagPosition = this.WriteBulkTagHeader ();
		
		ushort imageID = this.GetNextID ();
		BinaryWriter.Write(imageID);
		
		FlashVectorRectangle rect = new FlashVectorRectangle (location, size);
		this.WriteRECT (rect);
		
		BinaryWriter.Write ((byte)0x01);
		// fill style declaration: array[1]
		BinaryWriter.Write ((byte)0x41);				// clipped bitmap FillStyle (blittable)
		BinaryWriter.Write (bitmapID);		// BitmapID
		
		// Twips per image pixel, so the bitmap fills the rectangle. Example: 2000 twips across a
		// 100-pixel image gives 20.
		double xScale = (double)FlashVector.ConvertToTwips (size.X) / img.Width;
		double yScale = (double)FlashVector.ConvertToTwips (size.Y) / img.Height;
		
		this.WriteMATRIX (xScale, yScale, 0, rect.XMin , rect.YMin);

		// Zero line styles, then 0x11, which gives one bit each for the fill and line style
		// indexes.
		BinaryWriter.Write ((byte)0x00);
		BinaryWriter.Write ((byte)0x11);	// Close Bits

		// Moves to the corner with fill on and stroke off, traces the rectangle with four relative
		// edges back to the start, then writes the six-bit zero end record.
		BitArrayList shapeRecord = new BitArrayList (6);
		shapeRecord.Add (this.StyleChange (new FlashVector(location), true, false));
		shapeRecord.Add (this.StraightEdge(new FlashVector(rect.Width, 0)));
		shapeRecord.Add (this.StraightEdge(new FlashVector(0, rect.Height)));
		shapeRecord.Add (this.StraightEdge(new FlashVector(-rect.Width, 0)));
		shapeRecord.Add (this.StraightEdge(new FlashVector(0, -rect.Height)));
		shapeRecord.Add (BinaryRadix ((ulong) 0, 6));
		
		BinaryWriter.Write (shapeRecord.Compound());
		
		this.RewriteTagHeader (preMemorizedTagPosition, 32);
		
		return imageID;
	}
	
	public ushort DefineShape (Framework.Drawing.Stroke stroke, FlashPath path) 
	{
		return this.DefineShape (Framework.Drawing.VectorRectangle.Empty, stroke, new global::GarteTo.Framework.Drawing.EmptyFill (), path);
	}
	
	
	public ushort DefineShape (Framework.Drawing.VectorRectangle bounds, Framework.Drawing.Stroke stroke, FlashPath path) 
	{
		return this.DefineShape (bounds, stroke, new global::GarteTo.Framework.Drawing.EmptyFill (), path);
	}
	
	
	public ushort DefineShape (Framework.Drawing.VectorRectangle bounds, Framework.Drawing.Stroke stroke, Framework.Drawing.Fill fill, FlashPath path) 
	{
		FlashVectorRectangle rect = new FlashVectorRectangle (bounds);

		if (fill == null) {
			fill = new global::GarteTo.Framework.Drawing.EmptyFill ();
		}
		if (stroke == null) 
		{
			stroke = new global::GarteTo.Framework.Drawing.EmptyStroke ();
		}

		// Must run before WriteBulkTagHeader, because a hatch fill emits its own bitmap tag, which
		// would otherwise land inside this shape's body.
		ushort bitmapID = this.CallBitmapPrerequisites (fill);
		

		long preMemorizedTagPosition = this.WriteBulkTagHeader ();
		
		ushort shapeID = this.GetNextID ();

		this.BinaryWriter.Write (shapeID);
		this.WriteRECT (rect);

		// Writing the declaration of styles fill: array[n]
		BinaryWriter.Write ((byte)0x01);

		// Recording the fill style declaration by default
		bool isFill = this.WriteFillStyles (rect, fill, bitmapID);
		// Fill is selected only on a closed path; an open path gets stroke only.
		if (isFill) 
		{
			isFill = path.IsClose;
		}
		
		// Writing the declaration of styles lines: array[n]
		BinaryWriter.Write ((byte)0x01);

		// Recording the line style declaration by default			
		bool isStroke = this.WriteStrokeStyles (stroke);
		
		BinaryWriter.Write ((byte)0x11);	// Close Bits

		int pathLength = path.PathLength;
		
		BitArrayList shapeRecords = new BitArrayList (path.RecordsLength + 1);
		
		for (int i = 0; i < pathLength; i++) 
		{
			FlashPathPoint currPoint = path.Get (i);
			switch (currPoint.Type) 
			{
				case FlashPointType.MovePoint:
					shapeRecords.Add (this.StyleChange (path.Get (i).Point, isFill, isStroke));
					break;
				case FlashPointType.LinePoint:
					shapeRecords.Add (this.StraightEdge (path.Get (i).Point));
					break;
				case FlashPointType.Bezier:
					// A Bezier entry consumes two points: this one is the control point and the
					// next one is the anchor.
					i++;
					shapeRecords.Add (this.CurvedEdge (path.Get (i - 1).Point, path.Get (i).Point));
					break;
				default:
					throw FlashExceptionBuilder.UnknownFlashPointType ();
			}
		}

		// end of list
		shapeRecords.Add (BinaryRadix ((ulong) 0, 6));
		
		BinaryWriter.Write (shapeRecords.Compound());
		
		this.RewriteTagHeader (preMemorizedTagPosition, 32);
		
		return shapeID;
	}
	
	/// <summary>
	/// Defines the JPEG bitmap that is allowed like a filling the vector shape.
	/// </summary>
	/// <param name="bitmapID">Bitmap ID</param>
	/// <param name="image">Image</param>
	private void DefineBitmap (ushort bitmapID, System.Drawing.Image image) 
	{
		if (image == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("image");
		}
		
		// memorize a position of tag header
		long preMemorizedTagPosition = this.WriteBulkTagHeader ();
		
		BinaryWriter.Write(bitmapID);
		
		System.IO.MemoryStream memStream = new System.IO.MemoryStream ();
		image.Save (memStream, System.Drawing.Imaging.ImageFormat.Jpeg);
		byte[] data = memStream.ToArray ();
		memStream.Close ();
		
		BinaryWriter.Write ((byte)0xFF);
		BinaryWriter.Write ((byte)0xD8);
		BinaryWriter.Write (data);
		BinaryWriter.Write ((byte)0xFF);
		BinaryWriter.Write ((byte)0xD9);
		
		this.RewriteTagHeader (preMemorizedTagPosition, 21);
	}
	
	/// <summary>
	/// This method creates a bitmap for filling shapes if it is necessary according such special features of flash-format as imposibility of filling shapes by lines.
	/// </summary>
	/// <param name="fill">Filling</param>
	/// <returns>BitmapID</returns>
	private ushort CallBitmapPrerequisites (Framework.Drawing.Fill fill) 
	{
		if (fill == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("fill");
		}
		if (!(fill is Framework.Drawing.HatchFill)) 
		{
			return 0;
		}
		// Only horizontal, vertical and the two diagonal hatches get a tile; other styles return 0
		// after an ID has been taken. Vertical and backward diagonal are the other two lines
		// rotated by 90 degrees.
		ushort bitmapID = this.GetNextID ();
		Framework.Drawing.HatchFill hFill = (Framework.Drawing.HatchFill)fill;
		System.Drawing.Image hImage = new System.Drawing.Bitmap (200, 200);
		System.Drawing.Graphics gr = System.Drawing.Graphics.FromImage (hImage);
		switch (hFill.Style) 
		{
			case System.Drawing.Drawing2D.HatchStyle.Horizontal:
			case System.Drawing.Drawing2D.HatchStyle.Vertical:
			{
				gr.FillRectangle (new System.Drawing.SolidBrush (hFill.BackColor), 0, 0, 200, 200);
				gr.DrawLine (new System.Drawing.Pen (hFill.ForeColor, 1), 0, 100, 200, 100);
				if (hFill.Style == System.Drawing.Drawing2D.HatchStyle.Vertical) 
				{
					hImage.RotateFlip (System.Drawing.RotateFlipType.Rotate90FlipNone);
				}
				break;
			}
			case System.Drawing.Drawing2D.HatchStyle.ForwardDiagonal:
			case System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal:
			{
				gr.FillRectangle (new System.Drawing.SolidBrush (hFill.BackColor), 0, 0, 200, 200);
				gr.DrawLine (new System.Drawing.Pen (hFill.ForeColor, 1), 0, 0, 200, 200);
				if (hFill.Style == System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal) 
				{
					hImage.RotateFlip (System.Drawing.RotateFlipType.Rotate90FlipNone);
				}
				break;
			}
			default:
			{
				return 0;
			}
		}
		this.DefineBitmap (bitmapID, hImage);
		return bitmapID;
	}
	
	/// <summary>
	/// Write the filling style (SWF record containing the data on the painting shape parametres) and return 'true' or 'false' depending on the filling type.
	/// </summary>
	/// <param name="bounds">Bounds</param>
	/// <param name="fill">Filling type</param>
	/// <param name="bitmapID">Bitmap ID</param>
	private bool WriteFillStyles (FlashVectorRectangle bounds, Framework.Drawing.Fill fill, ushort bitmapID) 
	{
		if (fill == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("fill");
		}
		// A transparent solid style is still written because the header declared one fill style;
		// returning false keeps StyleChange from selecting it.
		if (fill is Framework.Drawing.EmptyFill) 
		{
			this.binaryWriter.Write ((byte)0x00);
			this.WriteRGBA (System.Drawing.Color.Transparent);
			return false;
		}
		else if (fill is Framework.Drawing.SolidFill) 
		{
			this.binaryWriter.Write ((byte)0x00);
			this.WriteRGBA (((Framework.Drawing.SolidFill)fill).Color);
		}
		else if (fill is Framework.Drawing.LinearGradientFill) 
		{
			Framework.Drawing.LinearGradientFill lgFill = (Framework.Drawing.LinearGradientFill)fill;
			this.WriteLinearGradient (bounds, lgFill.Colors, lgFill.Angle);
		}
		else if (fill is Framework.Drawing.MultiGradientFill) 
		{
			Framework.Drawing.MultiGradientFill mgFill = (Framework.Drawing.MultiGradientFill)fill;
			this.WriteLinearGradient (bounds, mgFill.Colors, mgFill.Angle);
		}
		else if (fill is Framework.Drawing.SphericalFill) 
		{
			Framework.Drawing.SphericalFill sFill = (Framework.Drawing.SphericalFill)fill;
			this.WriteRadialGradient (bounds, sFill.Colors, sFill.Delta, sFill.Angle);
		}
		else if (fill is Framework.Drawing.HatchFill) 
		{
			// 0 means no tile was made for this hatch style, so the replacement color is used.
			if (bitmapID == 0) 
			{
				this.binaryWriter.Write ((byte)0x00);
				this.WriteRGBA (fill.GetReplaceColor ());
			}
			else 
			{
				// Repeating bitmap fill with an unscaled matrix, so the 200 by 200 tile repeats at
				// its own size.
				this.binaryWriter.Write ((byte)0x40);	// tiling add the repeated bitmap fill style
				this.binaryWriter.Write (bitmapID);
				this.WriteMATRIX (1, 1, 0, 0, 0);
			}
		}
		else 
		{
			this.binaryWriter.Write ((byte)0x00);
			this.WriteRGBA (fill.GetReplaceColor ());
		}
		return true;
	}
	
	
	private bool WriteStrokeStyles (Framework.Drawing.Stroke stroke) 
	{
		if (stroke == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("stroke");
		}
		// CreatePen runs for every stroke, including an empty one.
		System.Drawing.Pen pen = stroke.CreatePen ();
		
		if (stroke is Framework.Drawing.EmptyStroke) 
		{
			// Zero width and a transparent color keep the single declared line style valid;
			// returning false keeps StyleChange from selecting it.
			this.binaryWriter.Write ((ushort)0x0000);	// atribute fill & stroke declarations
			this.WriteRGBA (System.Drawing.Color.Transparent);
			return false;
		}
		else if (stroke is Framework.Drawing.SimpleStroke) 
		{
			ushort twipWidth = (ushort)FlashVector.ConvertToTwips (GarteTo.Framework.Drawing.Unit.Convert (stroke.Width, GarteTo.Framework.Drawing.Unit.Pixel, GarteTo.Framework.Drawing.Unit.InternalUnit));
			
			this.binaryWriter.Write (twipWidth);
			this.WriteRGBA (pen.Color);
		}
		else 
		{
			throw ExceptionBuilder.NotImplementedFor (stroke.GetType().FullName);
		}
		return true;
	}
	
	private void WriteRadialGradient (FlashVectorRectangle bounds, 
	    Framework.Drawing.GradientColorCollection colors, double delta, double angle) 
	{
		if (colors == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("colors");
		}
		this.binaryWriter.Write ((byte)0x12);	// radial gradient fill style declaration
		
		// The radius is the rectangle's diagonal, and delta moves the center along the angle by
		// delta times half of it. Example: 300 wide by 400 high gives 500, and delta 0.5 at 0
		// degrees moves x by 125. The scale then maps 16384 onto sqrt((200 + 125)^2 + 150^2),
		// about 358, so it is about 0.022.
		double circleRadius = System.Math.Sqrt (bounds.Height * bounds.Height + bounds.Width * bounds.Width);
		double angleInRadians = angle * System.Math.PI / 180;
		double deltaX = (circleRadius / 2.0) * System.Math.Cos (angleInRadians) * delta;
		double deltaY = (circleRadius / 2.0) * System.Math.Sin (angleInRadians) * delta;
		double scale = System.Math.Sqrt (System.Math.Pow (bounds.Height / 2 + System.Math.Abs (deltaX), 2) 
		    + System.Math.Pow (bounds.Width / 2 + System.Math.Abs (deltaY), 2))
		     / FlashWriter.gradientSquare;
		// Move center point because of delta!
		long x = bounds.CenterX + (long)deltaX;
		long y = bounds.CenterY + (long)deltaY;
		
		this.WriteMATRIX (scale, scale, angle, x, y);
		this.WriteGRADIENT (colors);
	}
	
	/// <summary>
	/// Writes the linear gradient.
	/// </summary>
	private void WriteLinearGradient (FlashVectorRectangle bounds, Framework.Drawing.GradientColorCollection colors, double angle) 
	{
		if (colors == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("colors");
		}
		BinaryWriter.Write ((byte)0x10);	// linear gradient fill style declaration
		
		// Maps the 32768-wide gradient square onto the bounds. Example: a width of 6000 gives 6000
		// / 32768, about 0.18.
		double xScale = (double)bounds.Width / (FlashWriter.gradientSquare * 2.0);
		double yScale = (double)bounds.Height / (FlashWriter.gradientSquare * 2.0);
		long x = bounds.CenterX;
		long y = bounds.CenterY;
		
		this.WriteMATRIX (xScale, yScale, angle, x, y);
		this.WriteGRADIENT (colors);
	}
	
	///
	///
	/// Transformation
	///
	/// 
	
	
	public void PlaceObject2 (ushort characterID, System.Drawing.Drawing2D.Matrix transform) 
	{
		if (transform == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("transform");
		}

		var preMemorizedTagPosition = this.WriteBulkTagHeader ();

		// 0x06 sets the has-matrix and has-character flags. The ID is written twice, first as the
		// depth and then as the character, so each placed object gets its own depth, unique
		// because IDs are unique.
		BinaryWriter.Write((byte)0x06);
		BinaryWriter.Write(characterID);
		BinaryWriter.Write(characterID);
	    
		// Cloned so that Multiply leaves the stack untouched; the combined matrix applies to this
		// placement only.
		System.Drawing.Drawing2D.Matrix topMatrix = ((System.Drawing.Drawing2D.Matrix)this.transformMatrixes.Peek ()).Clone ();
		topMatrix.Multiply (transform);
		float[] elems = topMatrix.Elements;

		double scaleX = elems[0];
		double scaleY = elems[3];
		double rotateSkew1 = elems[1];
		// M12 goes into the first rotate slot and M21 into the second. Only the translation is
		// converted to twips; the scale and skew terms are unitless.
		double rotateSkew0 = elems[2];
		
		long translateX = FlashVector.ConvertToTwips (elems[4]);
		long translateY = FlashVector.ConvertToTwips (elems[5]);
		
		this.WriteMATRIX (scaleX, scaleY, rotateSkew1, rotateSkew0, translateX, translateY);

		this.RewriteTagHeader (preMemorizedTagPosition, 26);
	}
	
	
	public void PlaceObject2 (ushort characterID) 
	{
		this.PlaceObject2 (characterID, new System.Drawing.Drawing2D.Matrix (1, 0, 0, 1, 0, 0));	// Identity matrix
	}
	
	
	/// <summary>
	/// Pushes a copy, so Transform inside the group changes only the copy and EndGroup restores the
	/// outer matrix.
	/// </summary>
	public void BeginGroup () 
	{
		this.transformMatrixes.Push (((System.Drawing.Drawing2D.Matrix)this.transformMatrixes.Peek ()).Clone ());
	}
	
	
	/// <summary>
	/// Must pair with BeginGroup; popping the base matrix makes the next Peek throw
	/// InvalidOperationException.
	/// </summary>
	public void EndGroup () 
	{
		this.transformMatrixes.Pop ();
	}
	
	
	public void Transform (System.Drawing.Drawing2D.Matrix m) 
	{
		if (m == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("m");
		}
		System.Drawing.Drawing2D.Matrix actualMatrix = 
		    (System.Drawing.Drawing2D.Matrix)this.transformMatrixes.Pop ();
		// Multiply without an order argument prepends m.
		actualMatrix.Multiply (m);
		this.transformMatrixes.Push (actualMatrix);
	}
	
	
	public void Clip (Framework.Drawing.VectorRectangle rect) 
	{

	}
	
	///
	///
	/// Methods of writing some special parts of Flash-format
	///
	/// 
	

	/// <summary>
	/// Writes the matrix for transformations.
	/// pre defined parameters - skews
	/// </summary>
	private void WriteMATRIX (double xScale, double yScale, double rotation, long xTranslate, long yTranslate) 
	{
		// Cosine terms go into the scale pair and sine terms into the rotate pair of the
		// six-argument overload. At 0 degrees this gives scale (xScale, yScale) and a zero rotate
		// pair. At 90 degrees the scale pair is near zero and the rotate pair is (xScale,
		// -yScale).
		double angleInRadians = System.Math.PI * rotation / 180.0;
		double rotateSkew0 = xScale * System.Math.Cos (angleInRadians);
		double rotateSkew1 = yScale * System.Math.Cos (angleInRadians);
		double scaleX = xScale * System.Math.Sin (angleInRadians);
		double scaleY = -yScale * System.Math.Sin (angleInRadians);

		this.WriteMATRIX (rotateSkew0, rotateSkew1, scaleX, scaleY, xTranslate, yTranslate);
	}

	
	/// <summary>
	/// Writes the matrix using for transformations.
	/// </summary>
	private void WriteMATRIX (double xScale, double yScale, double xRotate, double yRotate, long xTranslate, long yTranslate) 
	{
		// Both presence flags are always set, so the scale and rotate pairs are written even when
		// they hold identity values; each pair and the translation carry their own 5-bit bit
		// count.
		BitArrayList record = new BitArrayList ();
		
		record.Add (new bool[]{true});							// 1 - scale values are present
		// x and y points scaling is necessary
		record.Add (GetMinRecord (xScale, yScale));
		record.Add (new bool[]{true});							// 1 - rotate values are present
		// rotation shear in x and y directions is also necessary
		record.Add (GetMinRecord (xRotate, yRotate));
		// size of translation in x and y axis may be negative
		record.Add (GetMinRecord (true, xTranslate, yTranslate));
		
		BinaryWriter.Write (record.Compound());
	}
	
	
	/// <summary>
	/// GRADIENT is a record that contains colors in gradient and informaton about currently used method of color transition in gradient.
	/// </summary>
	private void WriteGRADIENT (Framework.Drawing.GradientColorCollection colors) 
	{
		if (colors == null) 
		{
			throw ExceptionBuilder.ArgumentNull ("colors");
		}
		// brut force to use only first eight points
		int numOfGradientPoints = colors.Count > 8 ? 8 : colors.Count;
		BinaryWriter.Write ((byte)numOfGradientPoints);
		for (int i = 0; i < numOfGradientPoints; i += 1) 
		{
			BinaryWriter.Write ((byte)((double)colors[i].Portion * 255));
			this.WriteRGBA (colors[i].Color);
		}
	}
	
	private void WriteRGB (System.Drawing.Color color) 
	{
		BinaryWriter.Write(color.R);
		BinaryWriter.Write(color.G);
		BinaryWriter.Write(color.B);		
	}

	private void WriteRGBA (System.Drawing.Color color) 
	{
		BinaryWriter.Write(color.R);
		BinaryWriter.Write(color.G);
		BinaryWriter.Write(color.B);
		BinaryWriter.Write(color.A);		
	}
	
	private void WriteRECT (FlashVectorRectangle rect) 
	{
		BitArrayList record = new BitArrayList ();
        
		record.Add (GetMinRecord (true, rect.XMin, rect.XMax, rect.YMin, rect.YMax));

		BinaryWriter.Write (record.Compound());
	}

	private BitArray CurvedEdge(FlashVector control, FlashVector anchor)
	{
		BitArrayList record = new BitArrayList ();
		// The Curved Edge flag that shows whether the edge is curved or straight
		record.Add (new bool[]{true, false});
		
		record.Add (GetMinRecord (false, control.X, control.Y, anchor.X, anchor.Y));
		
		return record.Merge ();
	}
	

	private BitArray StraightEdge(FlashVector to) 
	{
		BitArrayList record = new BitArrayList ();

		// Max bits + 2 => 5bit Byte <- n; the meaning of the "n" is calculated from below:
		int n = GetMinBitsLength (to.X, to.Y);
		
		record.Add (new bool[]{true, true});			// directed vector!
		record.Add (BinaryRadix ((long)(n-2), 4));
		// Always the general form, so both deltas are written even when one is zero.
		record.Add (new bool[]{true});							// general line flag
		record.Add (BinaryRadix (to.X, n));
		record.Add (BinaryRadix (to.Y, n));
		
		return record.Merge ();
	}
	

	/// <summary>
	/// The two style bits written last are the one-bit fill and line style indexes allowed by the
	/// 0x11 in the shape header; true selects the single declared style.
	/// </summary>
	private BitArray StyleChange(FlashVector to, bool doFill, bool doStroke) 
	{
		BitArrayList record = new BitArrayList ();

		// StyleChange bit-flag
		record.Add (new bool[]{false, false, true, false, true, true});
		
		// MoveToX & MoveToY coord flag provide the first of the two V will be moved
		record.Add (GetMinRecord (true, to.X, to.Y));
		
		// FillStyle0 flag is always 0, FillStyle1 onwards & LineStyle0 onwards
		record.Add (new bool[]{doFill, doStroke});
		
		return record.Merge ();
	}
	
	///
	///
	/// Support methods
	///
	/// 
	
	private long WriteBulkTagHeader () 
	{
		// tagCodeAndLength: Array[2]; a placeholder of any tag, filled later by RewriteTagHeader
		BinaryWriter.Write((ushort)0x0000);
		// Completes the six-byte long-form placeholder; the returned position is where the body
		// starts.
		BinaryWriter.Write(new uint());
		
		// memorize a position of tag header
		return this.binaryWriter.BaseStream.Position;
	}
	
	/// <summary>
	/// Patches the six-byte placeholder from WriteBulkTagHeader. The body length is everything
	/// written since startPosition, and seeking back that length plus 6 lands on the placeholder.
	/// Example: a body from 106 to 116 gives 10, and seeking back 16 reaches 100. Any tag written
	/// between the two calls becomes part of this body.
	/// </summary>
	private void RewriteTagHeader (long startPosition, short tagType) 
	{
		uint offsetToCurrPlace = (uint) (binaryWriter.BaseStream.Position - startPosition);
			// offset to bit after tag header
		binaryWriter.Seek ((int)(0 - offsetToCurrPlace - 6), System.IO.SeekOrigin.Current);
		this.WriteTagHeader (offsetToCurrPlace, tagType);
		binaryWriter.Seek (0, System.IO.SeekOrigin.End);
	}
	
	
	private void WriteTagHeader (uint bodyLength, short tagType) 
	{
		// All six low bits set (0x3F) selects the long header form, so a 32-bit length always
		// follows, even for short bodies. Example: tag 26 gives 26 << 6 = 0x0680, or 0x06BF with
		// the flag.
		ushort tagCodeAndLength = (ushort)(tagType << 6);	// set lower 6 bit of length to zero
		tagCodeAndLength |= 0x3F;				// first we set length bits to full length (0x3F == 63)
												// that mean: "we do not know length"
												// (there are a six binary 'l' symbol)
		binaryWriter.Write (tagCodeAndLength);	// write first 2 bytes
		binaryWriter.Write (bodyLength);		// write next 4 bytes
	}
	
	/// <summary>
	/// Writes the double to the stream using binary radix coding rules.
	/// </summary>
	/// <param name="input">Input parameter</param>
	/// <returns>Binary as bit array</returns>
	private static BitArray BinaryRadix (double input) 
	{
		BitArrayList record = new BitArrayList (2);
		BitArray integerCode = BinaryRadix (System.Math.Abs ((long)input));
		record.Add (integerCode);
		record.Add (FractialPart (input));
		BitArray result = record.Merge ();
		if (input < 0) 
		{
			Negate (result);
		}
		return result;
	}
	
	/// <summary>
	/// Writes the long (int) to the stream using binary radix coding rules.
	/// </summary>
	/// <param name="input">Input parameter</param>
	/// <returns>Binary as bit array</returns>
	private static BitArray BinaryRadix (long input) 
	{
		// Convert number to absolut value
		BitArray magnitudeBits = BinaryRadix ((ulong)System.Math.Abs (input));
	
		int n = magnitudeBits.Length;
	
		BitArray SignExtendedbits = new BitArray (n+1);
	
		for(short i = 0; i < n; i++) 
		{
		    SignExtendedbits.Set (i, magnitudeBits[i]);

		}
	
		// Most significant bit
		SignExtendedbits.Set (n, input<0);

		return SignExtendedbits;
	}
	
	/// <summary>
	/// Writes the unsigned long (unsigned int) to the stream using binary radix coding rules.
	/// </summary>
	/// <param name="input">Input parameter</param>
	/// <returns>Binary as bit array</returns>
	private static BitArray BinaryRadix (ulong input) 
	{
		// Defining the number of needed bits
	
		ulong parameterClone = input;
		short length = 0;
	
		while(parameterClone > 0) 
		{
			parameterClone /= 2;
			length++;
		}
	
		int intLenght = (length != 0) ? length : 1;
		BitArray result = new BitArray (intLenght, false);
	
		int position = 0;
		while(input > 0) 
		{
			bool bit = (input & 0x01) == 0x01;
		
			//Adding a bit to the left
			result.Set (position, bit);
		
			//Division by 2
			input /= 2;
		
			position++;
		}

		return result;
	}
	
	/// <summary>
	/// Recording of float number into the stream.
	/// </summary>
	/// <param name="input">The number being recorded</param>
	/// <param name="length">record length</param>
	/// <returns>Binary record of the number</returns>
	private static BitArray BinaryRadix (double input, int length) 
	{
		// Fixed point with 16 fraction bits. The integer part gets length minus 16 bits, so length
		// must be at least 18. The magnitude is encoded first and negated afterwards for negative
		// input.
		BitArrayList record = new BitArrayList (2);
		if (length < FlashWriter.fractialPartLength + 2) 
		{
			throw ExceptionBuilder.ArgumentLessLimitation ("length", FlashWriter.fractialPartLength + 2);
		}
		
		BitArray integerCode = BinaryRadix (System.Math.Abs ((long)input), length - FlashWriter.fractialPartLength);
		record.Add (integerCode);
		record.Add (FractialPart (input));
		BitArray result = record.Merge ();
		if (input < 0) 
		{
			Negate (result);
		}
		
		return result;
	}
	
	/// <summary>
	/// Recovering the fracrtial part of the number into binary format.
	/// </summary>
	/// <param name="input">Number being recorded</param>
	/// <returns>Fracrtial bits of in the number</returns>
	private static BitArray FractialPart (double input) 
	{
		// Always yields 16 fraction bits, with the 1/2 bit at index 15 and the 1/65536 bit at
		// index 0; the sign is ignored. Example: 0.75 sets indexes 15 and 14.
		double workInput = System.Math.Abs (input);
		double fractialPart = workInput - (long)workInput;
		BitArray result = new BitArray (FlashWriter.fractialPartLength, false);
		for (int i = 0; i < FlashWriter.fractialPartLength; i += 1) 
		{
			fractialPart *= 2;
			if (fractialPart >= 1) 
			{
				result.Set (FlashWriter.fractialPartLength - 1 - i, true);
				fractialPart -= 1;
			}
		}
		return result;
	}
	
	/// <summary>
	/// Negates the binary record value (two's complement).
	/// </summary>
	/// <param name="arg">Recording being negated.</param>
	private static void Negate (BitArray arg) 
	{
		if (arg == null) 
		{
			return;
		}
		
		// Works on arrays with the lowest bit first. Bits up to and including the first set bit
		// stay, and every higher bit is inverted. Example: 6 as [0,1,1,0] becomes [0,1,0,1], which
		// is 10, that is 16 - 6.
		int n = arg.Length;
		bool doNothing = !arg[0];
		for (int i = 1; i < n; i += 1) 
		{
			if (doNothing) 
			{
				doNothing = !arg[i];
			}
			else 
			{
				arg[i] = !arg[i];
			}
		}
	}
	
	/// <summary>
	/// Writes the long (int) to the stream using binary radix coding rules.
	/// </summary>
	private static BitArray BinaryRadix (long input, int length) 
	{
		// Adding 1 << length and keeping the low length bits yields two's complement. Example with
		// length 5: -3 becomes 32 - 3 = 29, that is 11101, and 5 becomes 37, whose low five bits
		// are 00101. The shift is done on an int, so length must stay below 31.
		return BinaryRadix ((ulong) ((1 << length) + input), length);
	}
	
	/// <summary>
	/// Unsigned long (unsigned int) recording in radix format
	/// </summary>
	/// <param name="input">recordedValue</param>
	/// <param name="length">record length in the file</param>
	/// <returns>Record</returns>
	private static BitArray BinaryRadix (ulong input, int length) 
	{
		// Defining the number of needed bits
		BitArray result = new BitArray (length, false);
	
		// Index 0 holds the lowest bit, and bits beyond length are dropped. Example: 13 with
		// length 5 gives [1,0,1,1,0].
		bool bit = false;
		for(int position = 0; input > 0 && position < length; input /= 2, position++) 
		{
			bit = (input & 0x01) == 0x01;

			result.Set (position, bit);
		}
		
		return result;
	}
	
	/// <summary>
	/// Constructs a binary record in radix format.
	/// </summary>
	/// <param name="mode">
	/// 	A value indicating the format format: where the beginning of the record (first five bits) should contain the length in a common integer format
	/// or the output length should be reduced by two and elements defined by purposes (i.e., not containing integer values)
	/// </param>
	/// <param name="args">Recorded values</param>
	private static BitArray GetMinRecord (bool mode, params long[] args) 
	{
		// With mode true the bit count is written as a 5-bit field (rectangles, move-to,
		// translation). With mode false it is written as count minus 2 in 4 bits (edges), so n
		// must be 2 to 17 there. Example: a RECT of 0, 16000, 0, 12000 needs 14 bits plus a sign
		// bit, so n is 15.
		BitArrayList record = new BitArrayList ();
		int n = GetMinBitsLength (args);
		// Next 5 bits provide an offset
		if (mode) 
		{
			record.Add (BinaryRadix ((long)n, 5));
		}
		else 
		{
			record.Add (BinaryRadix ((long)(n - 2), 4));
		}
		int nArgs = args.Length;
		for (int i = 0; i < nArgs; i += 1) 
		{
			record.Add (BinaryRadix (args[i], n));
		}
		return record.Merge ();
	}
	
	/// <summary>
	/// Constructs a binary record in radix format (actual for double values).
	/// </summary>
	/// <param name="args">Recorded values</param>
	private static BitArray GetMinRecord (params double[] args) 
	{
		// The count covers integer bits, a sign bit and 16 fraction bits. Example: 2.5 and 0.25
		// truncate to 2 and 0, giving 2 + 1 + 16 = 19.
		BitArrayList record = new BitArrayList ();
		int n = GetMinBitsLength (args);
		// Next 5 bits provide an offset
		record.Add (BinaryRadix ((long)n, 5));
		int nArgs = args.Length;
		for (int i = 0; i < nArgs ; i += 1) 
		{
			record.Add (BinaryRadix (args[i], n));
		}
		return record.Merge ();
	}
	
	/// <summary>
	/// Calculates the length of the recording (in bits) required to record all pre-defined integer values.<br/>
	/// For example, in the case where:
	/// <brt/>
	/// 3   = 2bit
	/// 3   = 2bit
	/// 67  = 7bit
	/// 126 = 7bit
	/// <brt/>
	/// 7 bits (plus one bit for describing the record type.<br/>
	/// <br/>
	/// Answer: 8bit
	/// </summary>
	/// <param name="args">Assigned values</param>
	private static int GetMinBitsLength (params long[] args) 
	{
		// Zero counts as one bit, and one sign bit is added to the widest value. Example: -5 and 0
		// give 3 + 1 = 4, covering -8 to 7. long.MinValue makes Math.Abs throw OverflowException.
		int result = 0;
		int bitLength = 0;
		long abs = 0;
		for(int i = 0; i < args.Length; i++) 
		{
			bitLength = 0;
			abs = 1;
			if (args[i] != 0) abs = System.Math.Abs(args[i]);
		
			while (abs > 0) { abs >>= 1; bitLength++; } // Bit-shift to the right
			
			if (result < bitLength) result = bitLength;
		}
		return result + 1;
	}
	
	/// <summary>
	/// Calculates the length of recording (in bits) required to record all pre-defined integer values, while taking into account the fact that the floating point part contains the "fractialPartLength" number of bits.
	/// </summary>
	/// <param name="args">values</param>
	/// <returns>bit length</returns>
	private static int GetMinBitsLength (params double[] args) 
	{
		// Values are truncated toward zero before counting, so 1.9 counts as 1; the fraction is
		// covered by the 16 bits added at the end.
		long[] integerParts = new long[args.Length];
		for (int i = 0; i < args.Length; i += 1) 
		{
			integerParts[i] = (long)args[i];
		}
		return FlashWriter.GetMinBitsLength (integerParts) + FlashWriter.fractialPartLength;
	}
	
	/// <summary>
	/// IDs count up from the seed plus one and wrap within ushort. A sum that wraps to 0 is
	/// skipped, so 0 is never returned. Example: seed 100 and counter 65436 yield 1.
	/// </summary>
	private ushort GetNextID () 
	{
		this.counter++;
		
		ushort id = (ushort)(this.seed + this.counter);
		// zero is not valid ID
		if (id == 0) 
		{
			this.counter++;
			id++;
		}
		
		return id;
	}
}

}
