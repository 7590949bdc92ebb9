// Stand-in for the annotations of System.Windows.Forms.DataVisualization.Charting: the chart holds
// them, with their names, label settings, images, group members and path points, as the report
// chart control (017) sets them; ChartSerializer saves them. They are not drawn.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace System.Windows.Forms.DataVisualization.Charting
{
	/// <summary>
	/// The label settings of an annotation.
	/// </summary>
	public class AnnotationSmartLabelStyle : SmartLabelStyle
	{
	}

	/// <summary>
	/// Base of the annotations.
	/// </summary>
	public abstract class Annotation : ChartNamedElement
	{
		/// <summary>
		/// Gets or sets the label settings.
		/// </summary>
		public AnnotationSmartLabelStyle SmartLabelStyle { get; set; } = new AnnotationSmartLabelStyle();
	}

	public class AnnotationCollection : ChartNamedElementCollection<Annotation>
	{
	}

	public class TextAnnotation : Annotation
	{
	}

	public class CalloutAnnotation : TextAnnotation
	{
	}

	public class RectangleAnnotation : TextAnnotation
	{
	}

	public class EllipseAnnotation : RectangleAnnotation
	{
	}

	public class Border3DAnnotation : RectangleAnnotation
	{
	}

	public class ArrowAnnotation : Annotation
	{
	}

	public class LineAnnotation : Annotation
	{
	}

	public class VerticalLineAnnotation : LineAnnotation
	{
	}

	public class HorizontalLineAnnotation : LineAnnotation
	{
	}

	/// <summary>
	/// A group of annotations.
	/// </summary>
	public class AnnotationGroup : Annotation
	{
		private AnnotationCollection annotations = new AnnotationCollection();

		/// <summary>
		/// Gets the group's members.
		/// </summary>
		public AnnotationCollection Annotations
		{
			get { return annotations; }
		}
	}

	/// <summary>
	/// An annotation showing a named image.
	/// </summary>
	public class ImageAnnotation : Annotation
	{
		private string image = string.Empty;

		/// <summary>
		/// Gets or sets the name of the image.
		/// </summary>
		[DefaultValue("")]
		public virtual string Image
		{
			get { return image; }
			set { image = value; }
		}
	}

	/// <summary>
	/// A point of a polyline or polygon annotation's path.
	/// </summary>
	public class AnnotationPathPoint : ChartElement
	{
	}

	public class AnnotationPathPointCollection : Collection<AnnotationPathPoint>
	{
	}

	/// <summary>
	/// An annotation drawn along a path of points.
	/// </summary>
	public class PolylineAnnotation : Annotation
	{
		private AnnotationPathPointCollection graphicsPathPoints = new AnnotationPathPointCollection();

		/// <summary>
		/// Gets the path's points.
		/// </summary>
		public AnnotationPathPointCollection GraphicsPathPoints
		{
			get { return graphicsPathPoints; }
		}
	}

	public class PolygonAnnotation : PolylineAnnotation
	{
	}
}
