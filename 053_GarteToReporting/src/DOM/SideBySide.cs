using System.Drawing.Design;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM.Attributes;
using GarteTo.Reporting.Rendering;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// An area of report where you place 
	/// other bands and components aligned horizontally next to one another
	/// </summary>
	[ToolboxImage(typeof(SideBySide))]
	[RibbonTreeImage("InsertSideBySide16")]
	public class SideBySide : RegularBand
	{
		#region Методы
		
		/// <summary>
		/// Выводит дочерние контролы исходя из их ориентации.
		/// </summary>
		private void RenderChilds()
		{
			if (NewColumnBefore)
				Engine.NewColumn();

			if (NewPageBefore)
				Engine.NewPage();

			// Every child band starts rendering from this same saved position, which places them
			// side by side instead of one below another.
			Bookmark oldPosition = Engine.RememberPosition();
			Bookmark bottomPosition = null;

			// The reset is kept on only while the children render, and finally turns it off even
			// if a band throws.
			Engine.IsResetUsedHeight = true;
			try
			{
				foreach (RegularBandBase band in GetSortedBands(Controls))
				{
					if (!band.Visible) continue;

					// Each band first rewinds to the shared start point before it renders.
					Engine.RestorePosition(oldPosition);
					band.Render();
					
					// Keeps the lowest end point reached by any band.
					bottomPosition = GetSydeBySydeBottom(bottomPosition, Engine.RememberPosition());
				}
			}
			finally
			{
				Engine.IsResetUsedHeight = false;
			}

			// With no visible children, bottomPosition stays null and the engine position is left
			// where the last band ended.
			if (bottomPosition != null)
				Engine.RestorePosition(bottomPosition);

			if (NewColumnAfter)
				Engine.NewColumn();

			if (NewPageAfter)
				Engine.NewPage();
		}

		/// <summary>
		/// A later page always wins; on the same page, the greater UsedHeight wins. For example,
		/// page 2 at 100 beats page 1 at 500, and page 1 at 300 beats page 1 at 200.
		/// </summary>
		private Bookmark GetSydeBySydeBottom(Bookmark currentBottom, Bookmark newBottom)
		{
			if (currentBottom == null) return newBottom;

			if (currentBottom.PageNumber < newBottom.PageNumber)
				return newBottom;

			if (currentBottom.PageNumber == newBottom.PageNumber && currentBottom.UsedHeight < newBottom.UsedHeight)
				return newBottom;

			return currentBottom;
		}

		#endregion
		
		#region Переопределенные методы

		/// <summary>
        /// Вызывает событие Generate и затем выполняет функции
		/// рендеринга контрола.
		/// </summary>
		protected override void OnRender()
		{
			// Generate is raised before the Visible check, so a handler can still hide the band.
			RaiseGenerate();
			
			if (Visible)
			{
                AddGroupMetadata(this.GetRenderLocation().Y);

				RenderChilds();
			}
		}

		/// <summary>
		/// Проверяет на возможность вставки контрола
		/// в контрол.
		/// </summary>
		/// <param name="c">Контрол для проверки.</param>
		/// <returns>True, если контрол можно вставить, в обратном false.</returns>
		public override bool IsValidChild(ReportControl c)
		{
			return (c is RegularBand) || (c is Detail);
		}

		#endregion
	}
}
