/*
 * Holds the element names the XAML export writes: panels, shapes, brushes, transforms, text and
 * inline content. It sits alongside AttributeName and AttributeValue, so element, attribute and
 * value strings are each kept in one place.
 */
using System;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>
	/// Содержит все названия элементов.
	/// </summary>	
	internal static class ElementName
	{
		public const String Canvas = "Canvas";
		public const String TextBlock = "TextBlock";
		public const String RenderTransform = "RenderTransform";
		public const String RotateTransform = "RotateTransform";
		public const String Rectangle = "Rectangle";
		public const String Foreground = "Foreground";
		public const String SolidColorBrush = "SolidColorBrush";
		/// <summary>
		/// UserControl.Resources uses property-element syntax, so the owner type and the dot must
		/// stay in the value for the element to be read as the Resources property.
		/// </summary>
		public const String UserControlResourses = "UserControl.Resources";
		public const String Style = "Style";
		public const String Line = "Line";
		public const String LinearGradientBrush = "LinearGradientBrush";
		public const String RadialGradientBrush = "RadialGradientBrush";
		public const String Clip = "Clip";
		public const String RectangleGeometry = "RectangleGeometry";
		public const String Ellipse = "Ellipse";
		public const String Polygon = "Polygon";
		public const String Image = "Image";
		public const String ImageBrush = "ImageBrush";
		public const String HyperlinkButton = "HyperlinkButton";
		/// <summary>
		/// Run, LineBreak, Span and Underline are inline text elements, while Section and Paragraph
		/// below are block elements that contain them.
		/// </summary>
		public const String Run = "Run";
		public const String StackPanel = "StackPanel";	
		public const String LineBreak = "LineBreak";
		public const String Grid = "Grid";
		/// <summary>
		/// TransformGroup combines several transforms, such as RotateTransform and
		/// TranslateTransform, on one element, applying them in the order they are listed.
		/// </summary>
		public const String TransformGroup = "TransformGroup";
		public const String TranslateTransform = "TranslateTransform";
		public const String Section = "Section";
		public const String Paragraph = "Paragraph";
		public const String Span = "Span";
		public const String Underline = "Underline";
		public const String AlignmentPanel = "AlignmentPanel";
		public const String TextBlockEx = "TextBlockEx";
	}
}
