/*
 * Turns a line element into a Shape drawn with a LineShape. CoordsHandler stores the four
 * endpoints converted from twips. The overridden LineWeightHandler keeps the weight here, so
 * ShapeImporter's own width stays at its default. Process runs base.Process first, which sets
 * shape.Line; it then picks the slant from the endpoint deltas, sets the bounds and rebuilds the
 * line with this weight.
 */
using System;
using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class LineImporter : ShapeImporter
	{
		private double x1;
		private double y1;
		private double x2;
		private double y2;
		/// <summary>
		/// Used when LineWeight is absent or fails to parse.
		/// </summary>
		private double weight = 1;

		public LineImporter(ContainerControl container, Importer importer) : base (container, importer) {}

		public override void Prepare()
		{
			base.Prepare ();

			attributeHandlers.Add ("X1", new AttributeHandler (CoordsHandler));
			attributeHandlers.Add ("Y1", new AttributeHandler (CoordsHandler));
			attributeHandlers.Add ("X2", new AttributeHandler (CoordsHandler));
			attributeHandlers.Add ("Y2", new AttributeHandler (CoordsHandler));
		}

		public override void Process(XmlElement element)
		{
			base.Process (element);
			// Signed deltas from the first endpoint to the second; their signs carry the
			// direction.
			double x = (x2 - x1);
			double y = (y2 - y1);
			Shape shape = (Shape)GetControl ();
			// line inclination
			LineShape lineShape = new LineShape();
			shape.ShapeStyle = lineShape;
			// Opposite signs give Slash. Example: (0,0) to (10,-5) gives 10 and -5, so Slash.
			// (10,10) to (0,0) gives -10 and -10, so BackSlash.
			if ((x < 0) ^ (y < 0)) 
			{
				lineShape.LineKind = LineDirection.Slash;
			} 
			else 
			{
				lineShape.LineKind = LineDirection.BackSlash;
			}
			// The rectangle starts at the first endpoint with the signed deltas as its size, and
			// goes through GetPositiveRectangle before it becomes the bounds.
			shape.Bounds = new VectorRectangle(x1, y1, x, y).GetPositiveRectangle();
			// Style and color come from the line that ShapeImporter.Process just set; only the
			// width is replaced.
			shape.Line = new BorderLine(shape.Line.Style, shape.Line.Color, weight);
		}

		/// <summary>
		/// Overrides the shape handler: the weight is kept here and given to the line in Process.
		/// </summary>
		protected override void LineWeightHandler(string name, string value, ReportComponent component)
		{
			// On a parse failure the error is logged and weight keeps its previous value.
			try 
			{
				weight = double.Parse (value);
			} 
			catch (Exception e) 
			{
				Importer.WriteLog ("16---catch---");
				Importer.WriteLog ("could not parse line weight");
				Importer.WriteLog ("lineimporter.lineweighthandler");
				Importer.WriteLog ("name : " + name);
				Importer.WriteLog ("value : " + value);
				Importer.WriteLog ("importer type : " + GetType().Name);
				Importer.WriteLog ("component type : " + component.GetType().Name);
				Importer.WriteLog ("exception type : " + e.GetType().Name);
				Importer.WriteLog ("exception message : " + e.Message);
				Importer.WriteLog ("exception source : " + e.Source);
				Importer.WriteLog ("exception stack trace : " + e.StackTrace);
			}
		}

		/// <summary>
		/// One handler serves X1, Y1, X2 and Y2 and tells them apart by attribute name.
		/// </summary>
		private void CoordsHandler(string name, string value, ReportComponent component)
		{
			switch (name) 
			{
				case "X1": 
					x1 = TwipsToDocument (value);
					break;
				case "Y1": 
					y1 = TwipsToDocument (value);
					break;
				case "X2": 
					x2 = TwipsToDocument (value);
					break;
				case "Y2": 
					y2 = TwipsToDocument (value);
					break;
				default: 
					Importer.WriteLog ("5---default---");
					Importer.WriteLog ("unknown coords");
					Importer.WriteLog ("lineimporter.coordshandler");
					Importer.WriteLog ("name : " + name);
					Importer.WriteLog ("value : " + value);
					Importer.WriteLog ("component type : " + component.GetType().Name);
					Importer.WriteLog ("importer type : " + GetType().Name);
					break;
			}
		}
	}
}
