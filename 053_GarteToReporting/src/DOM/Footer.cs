using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using GarteTo.Framework.Drawing;
using GarteTo.Framework.Serialization;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Reporting.DOM.Wrappers;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.DOM
{
	[ToolboxImage(typeof(Footer))]
	[RibbonTreeImage("InsertFooter16")]
	public class Footer : DetailBase
	{
		#region Constructor

		/// <summary>
		/// Creates the object
		/// </summary>
		public Footer()
		{
			StyleName = "Header1";
		}

		#endregion

		#region Properties

		/// <summary>
		/// ставит колонтитул к низу страницы
		/// </summary>
		private bool placeInBottom;
		/// <summary>
		/// ставит колонтитул к низу страницы
		/// </summary>
		[LocalizableDescription("Reporting.Descriptions", "Footer.PlaceInBottom", "Places footer at the bottom of the page.")]
		[Category("Render")]
		[XSerializable]
		[DefaultValue(false)]
		public bool PlaceInBottom
		{
			get 
			{
				// A locked layout always reports false here, whatever value is stored.
				if(this.LayoutIsLocked) return false;
				return placeInBottom; 
			}
			set
			{
				placeInBottom = value;
			}
		}

		private bool repeatEveryPage = false;
		/// <summary>
		/// Indicates whether the band content should be repeated at the bottom of every page.
		/// </summary>
		[Category("Render")]
		[DefaultValue(false)]
		[LocalizableDescription("Reporting.Descriptions", "Footer.RepeatEveryPage", "Indicates whether the band content should be repeated at the bottom of every page.")]
		[XSerializable]
		public bool RepeatEveryPage
		{
			get { return repeatEveryPage; }
			set
			{
				// Under a locked layout only a change is rejected. Assigning the current value is
				// allowed.
				if (this.LayoutIsLocked && repeatEveryPage != value) throw new System.InvalidOperationException("Control's RepeatEveryPage property cannot be changed while layout is locked");
				repeatEveryPage = value;
			}
		}

		#endregion

		#region ReportControl Members

		/// <summary>
		/// Возвращает цвет заголовка бэнда согласно его типу
		/// </summary>
		/// <returns></returns>
		protected override Color GetSectionCaptionColor(int index)
		{
			switch (index)
			{
				case 0:
					return ElementDesignerStyle.FooterFillColor1;
				default:
					return ElementDesignerStyle.FooterFillColor2;
			}
		}

		/// <summary>
		/// Value for sort ReportControl's order
		/// </summary>
		public override int SortPriority
		{
			// A fixed high priority, so footers sort after controls with lower values.
			get { return 1000; }
		}

		/// <summary>
		/// Indicates whether the ReportControl's aggregates should be processed after headers or before
		/// </summary>
		[Browsable(false)]
		public virtual bool ProcessAggregatesAfter
		{
			get { return false; }
		}

		protected override void OnRender()
		{
			if (this.PlaceInBottom && this.Visible)
			{
				CalculateRenderHeight();
				// Both sides are rounded to four places so tiny floating-point drift does not
				// force a needless page or column break. A band that can break is not moved.
				if (Math.Round(Engine.FreeHeight, 4) < Math.Round(RenderHeight + MinSpaceAfter, 4) && !CanBreak)
				{
					if (Engine.ColumnsCount > 1)
						Engine.NewColumn();
					else
						Engine.NewPage(SydeBySide);
					// Conditions are checked again after the new page or column, and rendering
					// stops if they now fail.
					if (!this.CheckConditions())
						return;
				}
				// Consumes the free space left above the footer so it lands at the bottom. For
				// example, with 50 free, a render height of 10 and a minimum space after of 2,
				// used height grows by 38.
				Engine.UsedHeight += Engine.FreeHeight - (RenderHeight + MinSpaceAfter);
			}
			base.OnRender();
		}

		protected override void UpdatePageArea()
		{
			base.UpdatePageArea();
			// Footer metrics are recorded only under a data band, keyed by that band's name.
			if (Parent != null && Parent is DataBandBase)
			{
				RenderBottom = Engine.UsedHeight;
				Metric metric = new Metric(RenderBottom, RenderHeight);
				metric.RepeatEveryPage = repeatEveryPage;
				metric.RenderedAsRepeated = Engine.IsRenderingRepeatedBands;
				Engine.ContentWrapper.AddFooterMetric(Parent.Name, metric);
			}
		}

		public override bool IsValidParent(ReportControl c)
		{
			return ((c is DataBandBase));
		}

		#endregion
	}
}
