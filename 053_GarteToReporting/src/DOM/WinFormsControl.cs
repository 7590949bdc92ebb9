using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// A box that shows a Windows Forms control of the type named by ControlTypeName; scripts set
	/// the control up through Control, and the rendered copy keeps a picture of it.
	/// </summary>
	public class WinFormsControl : Box
	{
		private string controlTypeName = string.Empty;
		private System.Windows.Forms.Control control;
		private Image picture;

		/// <summary>
		/// Gets or sets the full name of the control's type.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Data")]
		public string ControlTypeName
		{
			get { return controlTypeName; }
			set
			{
				controlTypeName = value == null ? string.Empty : value;
				control = null;
			}
		}

		/// <summary>
		/// Gets the control, created on first use; null when the type cannot be found.
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.Control Control
		{
			get
			{
				if (control == null && controlTypeName.Length > 0)
				{
					Type type = FindType(controlTypeName);
					if (type != null)
						control = (System.Windows.Forms.Control)Activator.CreateInstance(type);
				}
				return control;
			}
		}

		private static Type FindType(string name)
		{
			Type type = Type.GetType(name);
			if (type != null)
				return type;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				type = assembly.GetType(name);
				if (type != null)
					return type;
			}
			return null;
		}

		/// <summary>
		/// Copies the type name and a picture of the control as it stands now.
		/// </summary>
		protected override void PopulateProperties(ReportControl production)
		{
			base.PopulateProperties(production);
			WinFormsControl copy = (WinFormsControl)production;
			copy.controlTypeName = controlTypeName;
			copy.picture = TakePicture();
		}

		/// <summary>
		/// Draws the control at the size of the box (1/300 inch to 96 dpi pixels).
		/// </summary>
		private Image TakePicture()
		{
			System.Windows.Forms.Control c = Control;
			int width = (int)Math.Round(Size.Width * 96 / 300);
			int height = (int)Math.Round(Size.Height * 96 / 300);
			if (c == null || width <= 0 || height <= 0)
				return null;
			c.Size = new System.Drawing.Size(width, height);
			Bitmap bitmap = new Bitmap(width, height);
			c.DrawToBitmap(bitmap, new Rectangle(0, 0, width, height));
			return bitmap;
		}

		/// <summary>
		/// Paints the picture of the control into the box.
		/// </summary>
		protected override void PaintContent(PaintArguments args, RectangleF rect)
		{
			Image image = picture != null ? picture : TakePicture();
			if (image != null)
				args.Graphics.DrawImage(image, GetContentRectangle(rect));
			if (image != picture)
				image.Dispose();
		}
	}
}
