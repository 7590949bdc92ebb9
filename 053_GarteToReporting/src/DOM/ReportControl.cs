using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Base class of every element of a report: bands, pages and the visual controls they hold.
	/// A template control produces clones of itself into the rendered document.
	/// </summary>
	public class ReportControl : ReportComponent, ICloneable
	{
		#region Fields

		private ReportComponent parent;
		private Vector location = new Vector(0, 0);
		private Vector size = new Vector(0, 0);
		private bool visible = true;
		private bool canGrow;
		private bool canShrink;
		private string styleName = string.Empty;
		private string bookmark = string.Empty;
		private string toolTip = string.Empty;
		private string marker;
		private string hyperlink = string.Empty;
		private string generateScript = string.Empty;
		private string uniqueName = string.Empty;
		private bool isOverlay;
		private bool layoutIsLocked;
		private object tag;
		private ReportDataBindingCollection dataBindings = new ReportDataBindingCollection();
		private RenderEngine engine;
		private double renderHeight;
		private double renderBottom;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the element that holds this control.
		/// </summary>
		[Browsable(false)]
		public ReportComponent Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		/// <summary>
		/// Gets or sets the location of the control relative to its parent.
		/// </summary>
		[XSerializable]
		[Category("Layout")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.Location", "Indicates the location of the control relative to its parent.")]
		public virtual Vector Location
		{
			get { return location; }
			set { location = value; }
		}

		/// <summary>
		/// Gets or sets the size of the control.
		/// </summary>
		[XSerializable]
		[Category("Layout")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.Size", "Indicates the size of the control.")]
		public virtual Vector Size
		{
			get { return size; }
			set { size = value; }
		}

		/// <summary>
		/// Gets or sets the bounds of the control relative to its parent.
		/// </summary>
		[Browsable(false)]
		public VectorRectangle Bounds
		{
			get { return new VectorRectangle(Location, Size); }
			set
			{
				Location = value.Location;
				Size = value.Size;
			}
		}

		/// <summary>
		/// Gets the bounds of the control in the coordinates of its page.
		/// </summary>
		[Browsable(false)]
		public VectorRectangle VisualBounds
		{
			get
			{
				Vector offset = Location;
				for (ReportControl c = parent as ReportControl; c != null && !(c is Page); c = c.Parent as ReportControl)
					offset += c.Location;
				return new VectorRectangle(offset, Size);
			}
		}

		/// <summary>
		/// Gets or sets the bounds of the control in the coordinates of its page.
		/// </summary>
		[Browsable(false)]
		public VectorRectangle PageBounds
		{
			get { return VisualBounds; }
			set
			{
				PageLocation = value.Location;
				Size = value.Size;
			}
		}

		/// <summary>
		/// Gets or sets the location of the control in the coordinates of its page.
		/// </summary>
		[Browsable(false)]
		public Vector PageLocation
		{
			get { return VisualBounds.Location; }
			set { Location = value - (VisualBounds.Location - Location); }
		}

		/// <summary>
		/// Gets the size a control gets when it is put on a page without being drawn: 2 x 1 cm.
		/// </summary>
		[Browsable(false)]
		public virtual Vector DefaultSize
		{
			get { return new Vector(2, 1).ConvertUnits(Unit.Centimeter, Unit.InternalUnit); }
		}

		/// <summary>
		/// Gets or sets whether the control is rendered.
		/// </summary>
		[XSerializable]
		[DefaultValue(true)]
		[ReportBindable]
		[Category("Render")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.Visible", "Indicates whether the control is rendered.")]
		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		/// <summary>
		/// Gets or sets whether the rendered height may grow to fit the content.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Render")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.CanGrow", "Indicates whether the rendered height may grow to fit the content.")]
		public bool CanGrow
		{
			get { return canGrow; }
			set { canGrow = value; }
		}

		/// <summary>
		/// Gets or sets whether the rendered height may shrink to fit the content.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Render")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.CanShrink", "Indicates whether the rendered height may shrink to fit the content.")]
		public bool CanShrink
		{
			get { return canShrink; }
			set { canShrink = value; }
		}

		/// <summary>
		/// Gets or sets the name of the style of the document's style sheet the control uses.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Appearance")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.StyleName", "Indicates the name of the style the control uses.")]
		public string StyleName
		{
			get { return styleName; }
			set { styleName = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets the style named by StyleName in the document's style sheet, or null.
		/// </summary>
		[Browsable(false)]
		public Style Style
		{
			get
			{
				Document document = Document;
				if (document == null || document.StyleSheet == null || styleName.Length == 0)
					return null;
				return document.StyleSheet.Styles[styleName];
			}
		}

		/// <summary>
		/// Gets or sets the bookmark text shown in the document map.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[ReportBindable]
		[Category("Navigation")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.Bookmark", "Indicates the text of the control in the document map.")]
		public string Bookmark
		{
			get { return bookmark; }
			set { bookmark = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the tool tip shown over the rendered control.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[ReportBindable]
		[Category("Navigation")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.ToolTip", "Indicates the tool tip of the control.")]
		public string ToolTip
		{
			get { return toolTip; }
			set { toolTip = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets a marker that the XAML viewers hand back with the control's mouse events.
		/// </summary>
		[XSerializable]
		[DefaultValue(null)]
		[Category("Navigation")]
		public string Marker
		{
			get { return marker; }
			set { marker = value; }
		}

		/// <summary>
		/// Gets or sets the hyperlink of the rendered control.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[ReportBindable]
		[Category("Navigation")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.Hyperlink", "Indicates the hyperlink of the control.")]
		public string Hyperlink
		{
			get { return hyperlink; }
			set { hyperlink = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets the script run as the handler of the Generate event.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Category("Scripts")]
		[LocalizableDescription("Reporting.Descriptions", "ReportControl.GenerateScript", "Script run when the control is generated.")]
		public string GenerateScript
		{
			get { return generateScript; }
			set { generateScript = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets the bindings of the control's properties to expressions.
		/// </summary>
		[XSerializable]
		[Category("Data")]
		public ReportDataBindingCollection DataBindings
		{
			get { return dataBindings; }
		}

		/// <summary>
		/// Gets or sets the path of the rendered control in the template hierarchy.
		/// </summary>
		[XSerializable]
		[DefaultValue("")]
		[Browsable(false)]
		public string UniqueName
		{
			get { return uniqueName; }
			set { uniqueName = value == null ? string.Empty : value; }
		}

		/// <summary>
		/// Gets or sets whether the rendered control comes from a page overlay.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Browsable(false)]
		public bool IsOverlay
		{
			get { return isOverlay; }
			set { isOverlay = value; }
		}

		/// <summary>
		/// Gets or sets whether the layout of the control is locked, which hides page and column breaks.
		/// </summary>
		[XSerializable]
		[DefaultValue(false)]
		[Category("Design")]
		public bool LayoutIsLocked
		{
			get { return layoutIsLocked; }
			set { layoutIsLocked = value; }
		}

		/// <summary>
		/// Gets or sets user data of the control.
		/// </summary>
		[Browsable(false)]
		[XSerializable]
		[DefaultValue(null)]
		public object Tag
		{
			get { return tag; }
			set { tag = value; }
		}

		/// <summary>
		/// Gets the document that holds the control.
		/// </summary>
		[Browsable(false)]
		public Document Document
		{
			get
			{
				ReportComponent p = this;
				while (p != null && !(p is Document))
					p = p is ReportControl ? ((ReportControl)p).Parent : null;
				return p as Document;
			}
		}

		/// <summary>
		/// Gets the page that holds the control.
		/// </summary>
		[Browsable(false)]
		public Page Page
		{
			get
			{
				ReportComponent p = this;
				while (p != null && !(p is Page))
					p = p is ReportControl ? ((ReportControl)p).Parent : null;
				return p as Page;
			}
		}

		/// <summary>
		/// Gets the engine rendering the control.
		/// </summary>
		[Browsable(false)]
		public RenderEngine Engine
		{
			get
			{
				if (engine == null && parent is ReportControl)
					return ((ReportControl)parent).Engine;
				return engine;
			}
			internal set { engine = value; }
		}

		/// <summary>
		/// Gets or sets the height of the produced control.
		/// </summary>
		[Browsable(false)]
		public double RenderHeight
		{
			get { return renderHeight; }
			set { renderHeight = value; }
		}

		/// <summary>
		/// Gets or sets the bottom of the rendered band in the page render area.
		/// </summary>
		[Browsable(false)]
		public double RenderBottom
		{
			get { return renderBottom; }
			set { renderBottom = value; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Occurs when a control is produced for the rendered document.
		/// </summary>
		public event EventHandler Generate;

		/// <summary>
		/// Raises the Generate event.
		/// </summary>
		public void RaiseGenerate()
		{
			if (Generate != null)
				Generate(this, EventArgs.Empty);
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Renders the control into the document under construction.
		/// </summary>
		public void Render()
		{
			OnRender();
		}

		/// <summary>
		/// Produces the control and adds it to the page being rendered at its place in the band.
		/// </summary>
		protected virtual void OnRender()
		{
			ReportControl production = Engine.ProduceControl(this);
			if (production == null || !production.Visible)
				return;
			RenderLocation(production);
			Engine.AddToPage(production);
		}

		/// <summary>
		/// Places a produced control at the caret of the engine, offset by this control's location.
		/// </summary>
		protected void RenderLocation(ReportControl production)
		{
			Vector caret = Engine.Caret;
			production.Location = new Vector(caret.X + Location.X, caret.Y + Location.Y);
		}

		/// <summary>
		/// Creates the control placed into the rendered document: a copy whose bound properties hold
		/// the values of their expressions.
		/// </summary>
		public virtual ReportControl Produce()
		{
			ReportControl production = (ReportControl)Activator.CreateInstance(GetType());
			PopulateProperties(production);
			RenderEngine e = Engine;
			if (e != null)
				e.BindControl(this, production);
			production.RenderHeight = production.CalculateContentHeight();
			return production;
		}

		/// <summary>
		/// Copies the properties of the template control to the produced control.
		/// </summary>
		protected virtual void PopulateProperties(ReportControl production)
		{
			production.Name = Name;
			production.Location = Location;
			production.Size = Size;
			production.Visible = Visible;
			production.CanGrow = CanGrow;
			production.CanShrink = CanShrink;
			production.StyleName = StyleName;
			production.Bookmark = Bookmark;
			production.ToolTip = ToolTip;
			production.Marker = Marker;
			production.Hyperlink = Hyperlink;
			production.IsOverlay = IsOverlay;
			production.Tag = Tag;
		}

		/// <summary>
		/// Gets the height the produced control needs for its content, within CanGrow and CanShrink.
		/// </summary>
		protected virtual double CalculateContentHeight()
		{
			return Size.Height;
		}

		/// <summary>
		/// Stretches the rendered height once the height of the parent band is known.
		/// </summary>
		public virtual void GrowRenderHeight(double parentRenderHeight)
		{
		}

		/// <summary>
		/// Prepares a control the designer has just created, before it is put on a page; the
		/// base control needs nothing.
		/// </summary>
		public virtual void InitNew()
		{
		}

		/// <summary>
		/// Gets the text the designer shows when the mouse rests on the control: its name, its
		/// kind and the expression bound to its value.
		/// </summary>
		public virtual string GetDesignerToolTip()
		{
			string text = string.Format("{0} ({1})", Name,
				Language.CurrentLanguage.GetString("Reporting.Controls", GetType().Name, GetType().Name));
			ReportDataBinding value = dataBindings.FindBinding("Value");
			if (value != null && !string.IsNullOrEmpty(value.Expression))
				text += Environment.NewLine + value.Expression;
			return text;
		}

		/// <summary>
		/// Returns true if the control may be placed into the given parent.
		/// </summary>
		public virtual bool IsValidParent(ReportControl control)
		{
			return true;
		}

		/// <summary>
		/// Adds the scripts of the control: its bindings and its Generate script.
		/// </summary>
		public override void GetScripts(ScriptInfoCollection scripts)
		{
			if (dataBindings.Count > 0)
			{
				ScriptInfo info = new ScriptInfo();
				info.Control = this;
				info.Bindings = dataBindings;
				scripts.Add(info);
			}
			if (generateScript.Trim().Length > 0)
			{
				ScriptInfo info = new ScriptInfo();
				info.Control = this;
				info.EventName = "Generate";
				info.ScriptText = generateScript;
				info.EventArgType = typeof(EventArgs);
				info.EventDelegateType = typeof(EventHandler);
				scripts.Add(info);
			}
		}

		#endregion

		#region Painting and search

		/// <summary>
		/// Paints the control at its place on the page.
		/// </summary>
		public virtual void Paint(PaintArguments args)
		{
			OnPaint(args);
		}

		/// <summary>
		/// Paints the fill and border of the control's style.
		/// </summary>
		protected virtual void OnPaint(PaintArguments args)
		{
			Style style = Style;
			RectangleF rect = GetPaintRectangle(args);
			if (style != null && style.Fill != null)
			{
				using (Brush brush = style.Fill.CreateBrush(new VectorRectangle(rect)))
					args.Graphics.FillRectangle(brush, rect);
			}
			if (style != null && style.Border != null)
				style.Border.DrawBorder(args.Graphics, rect);
			if (args.ShowBounds)
				using (Pen pen = new Pen(Color.LightGray))
					args.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
		}

		/// <summary>
		/// Gets the rectangle the control occupies on the painted page.
		/// </summary>
		protected RectangleF GetPaintRectangle(PaintArguments args)
		{
			VectorRectangle bounds = VisualBounds;
			return new RectangleF((float)(bounds.X + args.Offset.X), (float)(bounds.Y + args.Offset.Y),
				(float)bounds.Width, (float)bounds.Height);
		}

		/// <summary>
		/// Returns the control if the point of the page lies on it, else null.
		/// </summary>
		public virtual ReportControl ControlAt(PointF point)
		{
			return VisualBounds.Contains(new Vector(point)) ? this : null;
		}

		/// <summary>
		/// Returns true if the control shows the text looked for.
		/// </summary>
		public virtual bool FindText(FindTextArgument argument)
		{
			return false;
		}

		#endregion

		#region Z-order

		/// <summary>
		/// Moves the control to the end of its parent's controls, where it is painted last.
		/// </summary>
		public void BringToFront()
		{
			ContainerControl container = parent as ContainerControl;
			if (container == null)
				return;
			container.Controls.Remove(this);
			container.Controls.Add(this);
		}

		/// <summary>
		/// Moves the control to the start of its parent's controls, where it is painted first.
		/// </summary>
		public void PutToBack()
		{
			ContainerControl container = parent as ContainerControl;
			if (container == null)
				return;
			container.Controls.Remove(this);
			container.Controls.Insert(0, this);
		}

		/// <summary>
		/// Moves the control one place forward among its parent's controls.
		/// </summary>
		public void MoveForward()
		{
			ContainerControl container = parent as ContainerControl;
			if (container == null)
				return;
			int index = container.Controls.IndexOf(this);
			if (index < 0 || index >= container.Controls.Count - 1)
				return;
			container.Controls.Remove(this);
			container.Controls.Insert(index + 1, this);
		}

		/// <summary>
		/// Moves the control one place back among its parent's controls.
		/// </summary>
		public void MoveBackward()
		{
			ContainerControl container = parent as ContainerControl;
			if (container == null)
				return;
			int index = container.Controls.IndexOf(this);
			if (index <= 0)
				return;
			container.Controls.Remove(this);
			container.Controls.Insert(index - 1, this);
		}

		#endregion

		#region ICloneable

		/// <summary>
		/// Creates a copy of the control through the serializer.
		/// </summary>
		public virtual object Clone()
		{
			return XSerializationManager.Clone(this);
		}

		#endregion

		public override string ToString()
		{
			return Name;
		}
	}
}
