/*
 * Holds the literal attribute values the XAML export writes, paired with names from AttributeName.
 * They cover alignments, dash patterns, font styles, flow direction, text wrapping and trimming
 * options, and the namespace strings for each target platform.
 */
using System;

namespace GarteTo.Reporting.Xaml.Export
{
	/// <summary>
	/// Содержит все значения атрибутов.
	/// </summary>
	internal static class AttributeValue
	{
		public const String Top = "Top";
		public const String Bottom = "Bottom";
		public const String Left = "Left";
		public const String Right = "Right";
		public const String Center = "Center";
		/// <summary>
		/// Dash patterns alternate dash and gap lengths in units of stroke thickness. Dot "1"
		/// repeats to give an equal dash and gap, while Dash "3 1" draws three units and then skips
		/// one.
		/// </summary>
		public const String Dot = "1";
		public const String Wrap = "Wrap";
		public const String Dash = "3 1";
		public const String DashDot = "3 1 1 1";
		public const String DashDotDot = "3 1 1 1 1 1";
		public const String Absolute = "Absolute";
		public const String Italic = "Italic";
		public const String Bold = "Bold";
		public const String Fill = "Fill";
		public const String SLElementNamespace = "http://schemas.microsoft.com/client/2007";
		public const String XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";
		public const String WpfElementNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
		public const String Underline = "Underline";
		public const String Horizontal = "Horizontal";
		public const String LeftToRight = "LeftToRight";
		public const String RightToLeft = "RightToLeft";
		/// <summary>
		/// The Silverlight and WPF extender namespaces use the clr-namespace:...;assembly=...
		/// mapping syntax, while the WinRT one uses using:, because WinRT XAML maps code namespaces
		/// that way.
		/// </summary>
		public const String SLExtendersNamespace = "clr-namespace:GarteTo.Reporting.Silverlight.Client.Extenders;assembly=GarteTo.Reporting.Silverlight.Client";
		public const String WpfExtendersNamespace = "clr-namespace:GarteTo.Reporting.WPF.Extenders;assembly=GarteTo.Reporting.WPF";
		public const String WinRTExtendersNamespace = "using:GarteTo.WinRT.Viewer.Extenders";
		public const String None = "None";
		public const String Character = "Character";
		public const String Word = "Word";
		public const String EllipsisCharacter = "EllipsisCharacter";
		public const String EllipsisWord = "EllipsisWord";
		public const String EllipsisPath = "EllipsisPath";
		/// <summary>
		/// Booleans are lowercase strings here, unlike Boolean.ToString, which would produce True
		/// and False.
		/// </summary>
		public const String True = "true";
		public const String False = "false";
	}
}
