/*
 * Spreads the selected report controls evenly along one axis, horizontally for Direction.X and
 * vertically for any other value. It is marked as a group action. IsLegalControl admits only an
 * explicit list of control and band types. Action_Execute hands the direction and the designer to
 * the ArrangeService, which does the layout work. The constructor and Localize set the same
 * localized Text and ToolTip for the chosen direction.
 */
using System;
using System.ComponentModel;
using System.Text;
using GarteTo.Framework.Drawing;
using GarteTo.Reporting.DOM;
using GarteTo.Reporting.DOM.Olap;
using GarteTo.Reporting.Windows.Forms;
using GarteTo.Reporting.Designer.Services;
using GarteTo.Framework.Localization;

namespace GarteTo.Reporting.Designer.Actions
{
	class DistributeDistanceAction : ReportAction
	{
		private ReportDesigner designer;
		private Direction direction;
		private ArrangeService service;


		/// <summary>
		/// Compared by exact runtime type, so subclasses are not admitted; besides ordinary
		/// controls the list covers page, group and data bands, containers, sub-reports, cross
		/// bands and pivot tables.
		/// </summary>
		private Type[] AllowedTypes = new Type[] {
		                                         	typeof (TextBox),
		                                         	typeof (AdvancedText),
		                                         	typeof(Picture),
		                                         	typeof(Shape),
		                                         	typeof(ZipCode),
		                                         	typeof(BarCode),
		                                         	typeof(RichText),
		                                         	typeof (WinFormsControl),
		                                         	typeof (ChartControl),
		                                         	typeof (Widget),
                                                    typeof (PageHeader),
		                                         	typeof (DataBand),
		                                         	typeof (BandContainer),
		                                         	typeof (Header),
		                                         	typeof (Detail),
		                                         	typeof (GroupBand),
		                                         	typeof (SideBySide),
		                                         	typeof (SubReport),
		                                         	typeof (Content),
		                                         	typeof (Footer),
                                                    typeof (PageFooter),
		                                         	typeof (PageOverlay),
		                                         	typeof (CrossBand),
		                                         	typeof (PivotTable),
		                                         	typeof (GroupHeader),
		                                         	typeof (GroupFooter)
		                                         };

		#region Ctors


		/// <summary>
		/// Returns true on the first exact type match; a type not in the list yields false.
		/// </summary>
		public override bool IsLegalControl(ReportControl rc)
		{
			foreach (Type t in AllowedTypes)
			{
				if (rc.GetType() == t)
				{
					return true;
				}
			}
			return false;
		}

		public DistributeDistanceAction(ArrangeService service, ReportDesigner designer, Direction direction)
		{
			IsGroupAction = true;
			// Only Direction.X selects the horizontal name and texts; every other value falls into
			// the vertical branch.
			if (direction == Direction.X)
			{
				this.Name = "DistributeHorizontally";
				// These are the same lookups Localize makes; the constructor fills them directly
				// rather than calling Localize.
				this.Text = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeHorizontallyText", "Distribute Horizontally");
				this.ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeHorizontallyToolTip", "Distribute distance between selected controls in horizontal direction");
			}
			else
			{
				this.Name = "DistributeVertically";
				this.Text = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeVerticallyText", "Distribute Vertically");
				this.ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeVerticallyToolTip", "Distribute distance between selected controls in vertical direction");				
			}
			ShowTextInToolBar = false;
			IsTypeSpecific = false;
			this.designer = designer;
			// The stored direction is what Action_Execute and Localize read later.
			this.direction = direction;
			this.service = service;
		}

		#endregion


		#region Public abstract members

		public override void Action_Execute(object sender, EventArgs e)
		{
			// The action computes no positions itself; the direction only selects the axis the
			// service works on.
			service.ApplyDistributeDistance(direction, designer);
		}

		public override void Localize()
		{
			// Mirrors the constructor so that calling it again refreshes Text and ToolTip while
			// Name stays as set at construction.
			if (direction == Direction.X)
			{
				this.Text = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeHorizontallyText", "Distribute Horizontally");
				this.ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeHorizontallyToolTip", "Distribute distance between selected controls in horizontal direction");
			}
			else
			{
				this.Text = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeVerticallyText", "Distribute Vertically");
				this.ToolTip = Language.CurrentLanguage.GetString("Reporting.Designer.ContextMenuModel", "DistributeVerticallyToolTip", "Distribute distance between selected controls in vertical direction");				
			}
		}
		#endregion Public abstract members
	}
}
