/*
 * Imports a shape element as a Shape that starts as a rectangle. Attribute handlers pick the shape
 * kind and record border style, color and width in fields, and Process combines these into
 * shape.Line after base.Process has run. LineWeightHandler is virtual so LineImporter can keep the
 * weight for itself.
 */
using System;
using System.Xml;
using GarteTo.Reporting.DOM;
using GarteTo.Framework.Drawing;

namespace GarteTo.Reporting.Import.ActiveReports.DOMImporter
{
	internal class ShapeImporter : VisualControlImporter
	{
		private Shape shape;
		/// <summary>
		/// Defaults for a border whose attributes are absent or fail to parse: solid, black, width
		/// 1.
		/// </summary>
		private LineStyle borderLineStyle = LineStyle.Solid;
		private System.Drawing.Color borderLineColor = System.Drawing.Color.Black;
		private double borderLineWidth = 1;
		
		public ShapeImporter(ContainerControl container, Importer importer) : base (container, importer) {}

		public override void Prepare()
		{
			shape = new Shape ();
			// The shape stays a rectangle unless a Shape attribute says otherwise.
			shape.ShapeStyle = new RectangleShape ();

			base.Prepare ();

			attributeHandlers.Add ("Shape", new AttributeHandler (ShapeHandler));
			attributeHandlers.Add ("LineColor", new AttributeHandler (LineColorHandler));
			attributeHandlers.Add ("LineStyle", new AttributeHandler (LineStyleHandler));
			attributeHandlers.Add ("LineWeight", new AttributeHandler(LineWeightHandler));
		}

		public override void Process(XmlElement element)
		{
			base.Process (element);
			// Built after base.Process, once the border handlers have stored their values.
			shape.Line = new BorderLine (borderLineStyle, borderLineColor, borderLineWidth);
		}

		private void ShapeHandler(string name, string value, ReportComponent component)
		{
			// Code "1" is an ellipse, "2" a rounded rectangle, and any other value a plain
			// rectangle.
			switch (value) 
			{
				case "1": 
					shape.ShapeStyle = new EllipseShape ();
					break;
				case "2": 
					shape.ShapeStyle = new RoundRectangleShape ();
					break;
				default: 
					shape.ShapeStyle = new RectangleShape ();
					break;
			}
		}

		private void LineColorHandler(string name, string value, ReportComponent component)
		{
			try 
			{
				// The parsed number is discarded; the call only sends non-integer text to the
				// catch block before FromRgb runs, so the previous color stays.
				int.Parse (value);
				borderLineColor = FromRgb (value);
			} 
			catch (Exception e) 
			{
				Importer.WriteLog ("31---catch---");
				Importer.WriteLog ("could not parse line color");
				Importer.WriteLog ("shapeimporter.linecolorhandler");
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

		private void LineStyleHandler(string name, string value, ReportComponent component)
		{
			// Codes 0 to 5 map to None, Solid, Dot, Dash, DashDot and DashDotDot; unknown codes
			// are logged and keep the current style.
			switch (value) 
			{
				case "1": 
					borderLineStyle = LineStyle.Solid;
					break;
				case "2": 
					borderLineStyle = LineStyle.Dot;
					break;
				case "3": 
					borderLineStyle = LineStyle.Dash;
					break;
				case "4": 
					borderLineStyle = LineStyle.DashDot;
					break;
				case "5": 
					borderLineStyle = LineStyle.DashDotDot;
					break;
				case "0": 
					borderLineStyle = LineStyle.None;
					break;
				default: 
					Importer.WriteLog ("36---default---");
					Importer.WriteLog ("unknown line style");
					Importer.WriteLog ("shapeimporter.linestylehandler");
					Importer.WriteLog ("name : " + name);
					Importer.WriteLog ("value : " + value);
					Importer.WriteLog ("component type : " + component.GetType().Name);
					Importer.WriteLog ("importer type : " + GetType().Name);
					break;
			}
		}

		/// <summary>
		/// Virtual so LineImporter can store the weight itself; here a parse failure is logged and
		/// the width keeps its previous value.
		/// </summary>
		protected virtual void LineWeightHandler(string name, string value, ReportComponent component)
		{
			try 
			{
				borderLineWidth = double.Parse (value);
			} 
			catch (Exception e) 
			{
				Importer.WriteLog ("32---catch---");
				Importer.WriteLog ("could not parse line weight");
				Importer.WriteLog ("shapeimporter.lineweighthandler");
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

		public override GarteTo.Reporting.DOM.ReportComponent GetControl()
		{
			return shape;
		}
	}
}
