using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using GarteTo.Framework.Drawing;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Base class of the bands: a horizontal strip of a page that the engine places into the page
	/// render area and fills with the controls it produces.
	/// </summary>
	public class BandBase : ContainerControl
	{
		private double minSpaceAfter;
		private List<ReportControl> producedControls = new List<ReportControl>();
		private List<ReportControl> selfRenderingControls = new List<ReportControl>();

		#region Properties

		/// <summary>
		/// Gets or sets the space left free below the rendered band.
		/// </summary>
		[XSerializable]
		[DefaultValue(0.0)]
		[Category("Render")]
		[LocalizableDescription("Reporting.Descriptions", "BandBase.MinSpaceAfter", "Indicates the space left free below the rendered band.")]
		public double MinSpaceAfter
		{
			get { return minSpaceAfter; }
			set { minSpaceAfter = value; }
		}

		/// <summary>
		/// Gets the order of the band among its siblings: smaller values render first.
		/// </summary>
		[Browsable(false)]
		public virtual int SortPriority
		{
			get { return 500; }
		}

		/// <summary>
		/// Gets whether the band is prepared after the data of its band has been aggregated.
		/// </summary>
		[Browsable(false)]
		public virtual bool ProcessAggregatesAfter
		{
			get { return false; }
		}

		/// <summary>
		/// Gets whether the band may be split between pages.
		/// </summary>
		[Browsable(false)]
		public virtual bool CanBreak
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the controls produced by the last rendering of the band.
		/// </summary>
		[Browsable(false)]
		protected List<ReportControl> ProducedControls
		{
			get { return producedControls; }
		}

		#endregion

		#region Design

		/// <summary>
		/// Gets the caption color of the band in the designer.
		/// </summary>
		protected virtual Color GetSectionCaptionColor(int index)
		{
			return index == 0 ? ElementDesignerStyle.BandFillColor1 : ElementDesignerStyle.BandFillColor2;
		}

		/// <summary>
		/// Gets the border color of the band in the designer.
		/// </summary>
		protected virtual Color GetSectionBorderColor()
		{
			return ElementDesignerStyle.BandBorderColor;
		}

		#endregion

		#region Rendering

		/// <summary>
		/// Raises Generate and, for a visible band whose conditions hold, places its produced controls.
		/// </summary>
		protected override void OnRender()
		{
			RaiseGenerate();
			if (!Visible || !CheckConditions())
				return;
			RenderContent();
		}

		/// <summary>
		/// Places the band at the caret: produces the controls, moves to a new page when the band
		/// does not fit, adds the controls to the page and updates the render area.
		/// </summary>
		protected void RenderContent()
		{
			CalculateCaretPosition();
			PrepareControls();
			if (NeedsNewPage())
			{
				if (Engine.ColumnsCount > 1)
					Engine.NewColumn();
				else
					Engine.NewPage();
				CalculateCaretPosition();
			}
			AddControlsToDocument();
			UpdatePageArea();
		}

		/// <summary>
		/// Returns true when the band does not fit into the free height and something is already on the page.
		/// </summary>
		protected virtual bool NeedsNewPage()
		{
			return !CanBreak && Engine.UsedHeight > 0 &&
				Math.Round(Engine.FreeHeight, 4) < Math.Round(RenderHeight + MinSpaceAfter, 4);
		}

		/// <summary>
		/// Sets the engine caret to the place of the band.
		/// </summary>
		protected virtual void CalculateCaretPosition()
		{
			Engine.Caret = GetRenderLocation();
		}

		/// <summary>
		/// Gets the place of the band in the page: below what the page already holds.
		/// </summary>
		protected virtual Vector GetRenderLocation()
		{
			// Bands span the page from its left edge; only columns shift them to the right.
			return new Vector(Engine.ColumnOffset, Engine.PageRenderArea.Y + Engine.UsedHeight);
		}

		/// <summary>
		/// Produces the controls of the band and calculates its rendered height.
		/// </summary>
		protected virtual void PrepareControls()
		{
			producedControls.Clear();
			selfRenderingControls.Clear();
			foreach (ReportControl control in Controls)
			{
				if (control is BandBase)
					continue;
				control.RaiseGenerate();
				if (RendersItself(control))
				{
					// A control with its own OnRender adds its production once the band is placed.
					if (control.Visible)
					{
						control.RenderHeight = control.Size.Height;
						selfRenderingControls.Add(control);
					}
					continue;
				}
				ReportControl production = Engine.ProduceControl(control);
				if (production != null && production.Visible)
					producedControls.Add(production);
			}
			CalculateRenderHeight();
			foreach (ReportControl production in producedControls)
				production.GrowRenderHeight(RenderHeight);
		}

		/// <summary>
		/// Calculates the rendered height: the template height, grown or shrunk to the produced
		/// controls as CanGrow and CanShrink allow.
		/// </summary>
		protected void CalculateRenderHeight()
		{
			double height = Size.Height;
			if (producedControls.Count + selfRenderingControls.Count > 0 && (CanGrow || CanShrink))
			{
				double bottom = 0;
				foreach (ReportControl production in producedControls)
					bottom = Math.Max(bottom, production.Location.Y + production.RenderHeight);
				foreach (ReportControl control in selfRenderingControls)
					bottom = Math.Max(bottom, control.Location.Y + control.RenderHeight);
				if ((CanGrow && bottom > height) || (CanShrink && bottom < height))
					height = bottom;
			}
			else if (producedControls.Count + selfRenderingControls.Count == 0 && CanShrink && Controls.Count == 0)
				height = 0;
			RenderHeight = height;
		}

		/// <summary>
		/// Adds the produced controls to the current page at the caret.
		/// </summary>
		protected virtual void AddControlsToDocument()
		{
			Vector caret = Engine.Caret;
			foreach (ReportControl production in producedControls)
			{
				production.Location = new Vector(caret.X + production.Location.X, caret.Y + production.Location.Y);
				production.Size = new Vector(production.Size.Width, production.RenderHeight);
				Engine.AddToPage(production);
			}
			foreach (ReportControl control in selfRenderingControls)
				control.Render();
		}

		private static bool RendersItself(ReportControl control)
		{
			MethodInfo method = control.GetType().GetMethod("OnRender", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return method != null && method.DeclaringType != typeof(ReportControl);
		}

		/// <summary>
		/// Takes the rendered height of the band from the free height of the page.
		/// </summary>
		protected virtual void UpdatePageArea()
		{
			Engine.UsedHeight += RenderHeight + MinSpaceAfter;
		}

		/// <summary>
		/// Evaluates the conditions of the band; the base band has none.
		/// </summary>
		public virtual bool CheckConditions()
		{
			return true;
		}

		/// <summary>
		/// Records where the band starts in the group metadata of the current page.
		/// </summary>
		protected void AddGroupMetadata(double y)
		{
			Engine.ContentWrapper.AddGroupMetadata(Name, y);
		}

		/// <summary>
		/// Sorts the bands of a collection into rendering order: by SortPriority, then from top to bottom.
		/// </summary>
		protected static List<IRegularBand> GetSortedBands(ReportControlCollection controls)
		{
			List<BandBase> bands = new List<BandBase>();
			foreach (ReportControl control in controls)
				if (control is BandBase && control is IRegularBand)
					bands.Add((BandBase)control);
			SortBands(bands);
			List<IRegularBand> result = new List<IRegularBand>();
			foreach (BandBase band in bands)
				result.Add((IRegularBand)band);
			return result;
		}

		/// <summary>
		/// Sorts bands by SortPriority, then by their top; the sort is stable.
		/// </summary>
		internal static void SortBands(List<BandBase> bands)
		{
			for (int i = 1; i < bands.Count; i++)
			{
				BandBase band = bands[i];
				int j = i - 1;
				while (j >= 0 && (bands[j].SortPriority > band.SortPriority ||
					(bands[j].SortPriority == band.SortPriority && bands[j].Location.Y > band.Location.Y)))
				{
					bands[j + 1] = bands[j];
					j--;
				}
				bands[j + 1] = band;
			}
		}

		#endregion
	}
}
