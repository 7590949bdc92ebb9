/*
 * Holds the attribute names the XAML export writes, as string constants, so every writer uses one
 * spelling per attribute instead of repeating literals. Each value is the exact text written into
 * the XAML, including dotted attached-property forms and the x: prefix. The values that go with
 * many of these names, such as alignments, dash patterns and namespace strings, live in
 * AttributeValue.
 */
using System;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>
	/// Сожержит все названия атрибутов.
	/// </summary>
	internal static class AttributeName
	{
		public const String Width = "Width";
		public const String Height = "Height";
		/// <summary>
		/// Canvas.Left and Canvas.Top are attached properties, so the dot must stay in the value;
		/// they place a child inside a Canvas rather than set a property of the child's own type.
		/// </summary>
		public const String CanvasLeft = "Canvas.Left";
		public const String CanvasTop = "Canvas.Top";
		public const String Background = "Background";
		public const String Angle = "Angle";
		public const String VerticalAlignment = "VerticalAlignment";
		public const String HorizontalAlignment = "HorizontalAlignment";
		public const String Fill = "Fill";
		public const String RenderTransformOrigin = "RenderTransformOrigin";
		public const String Text = "Text";
		public const String Color = "Color";
		/// <summary>
		/// The value already carries the x: prefix, so it only resolves in a document that declares
		/// that prefix.
		/// </summary>
		public const String xKey = "x:Key";
		public const String TargetType = "TargetType";
		public const String X1 = "X1";
		public const String X2 = "X2";
		public const String Y1 = "Y1";
		public const String Y2 = "Y2";
		public const String Stroke = "Stroke";
		public const String StrokeThickness = "StrokeThickness";
		/// <summary>
		/// This attribute takes a space-separated pattern such as the Dot, Dash or DashDot values
		/// in AttributeValue, with each entry measured in multiples of StrokeThickness.
		/// </summary>
		public const String StrokeDashArray = "StrokeDashArray";
		public const String MappingMode = "MappingMode";
		public const String GradientStops = "GradientStops";
		public const String GradientStop = "GradientStop";
		public const String Offset = "Offset";
		public const String StartPoint = "StartPoint";
		public const String EndPoint = "EndPoint";
		public const String Center = "Center";
		public const String RadiusX = "RadiusX";
		public const String RadiusY = "RadiusY";
		public const String GradientOrigin = "GradientOrigin";
		public const String Foreground = "Foreground";
		public const String FontStyle = "FontStyle";
		public const String FontWeight = "FontWeight";
		public const String FontSize = "FontSize";
		public const String FontFamily = "FontFamily";
		public const String Rect = "Rect";
		public const String Points = "Points";
		public const String Stretch = "Stretch";
		public const String Source = "Source";
		public const String ImageSource = "ImageSource";
		public const String CenterX = "CenterX";
		public const String CenterY = "CenterY";
		/// <summary>
		/// xmlns is the reserved XML attribute for declaring namespaces, and x matches the prefix
		/// built into xKey.
		/// </summary>
		public const String xmlns = "xmlns";
		public const String x = "x";
		public const String d = "d";
		public const String extenders = "extenders";
		public const String Content = "Content";
		public const String NavigateUri = "NavigateUri";
		public const String TargetName = "TargetName";
		public const String Tag = "Tag";
		public const String TextAlignment = "TextAlignment";
		public const String TextWrapping = "TextWrapping";
		public const String Margin = "Margin";
		public const String TextDecorations = "TextDecorations";
		/// <summary>
		/// ToolTipService.ToolTip is also an attached property, so its dotted value must be written
		/// unchanged.
		/// </summary>
		public const String ToolTipServiceToolTip = "ToolTipService.ToolTip";
		public const String X = "X";
		public const String Y = "Y";
		public const String Orientation = "Orientation";
		public const String FlowDirection = "FlowDirection";
		public const String Padding = "Padding";
		public const String TextTrimming = "TextTrimming";
		public const String ClipText = "ClipText";
	}
}
