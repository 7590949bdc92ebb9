using GarteTo.Reporting.DOM;

namespace GarteTo.Reporting.Designer
{
	/// <summary>
	/// Describes a control dragged onto another one (in the document tree): whether it goes
	/// before the target, after it or into it, and from that the container and the position in
	/// it that <see cref="ReportDesigner.MoveNode"/> moves the control to.
	/// </summary>
	public class DragDropHelper
	{
		/// <summary>
		/// Where the dragged control goes relative to the target.
		/// </summary>
		public enum DropPlace
		{
			Before,
			After,
			Into
		}

		private ReportControl draggedControl;
		private ReportControl targetControl;
		private DropPlace place;

		public DragDropHelper(ReportControl draggedControl, ReportControl targetControl, DropPlace place)
		{
			this.draggedControl = draggedControl;
			this.targetControl = targetControl;
			this.place = place;
		}

		public ReportControl DraggedControl
		{
			get { return draggedControl; }
		}

		public ReportControl TargetControl
		{
			get { return targetControl; }
		}

		public DropPlace Place
		{
			get { return place; }
		}

		/// <summary>
		/// Gets the component the control goes into: the target itself for a drop into it, else
		/// the target's parent (the document for a page).
		/// </summary>
		public ReportComponent GetTargetContainer()
		{
			if (targetControl == null)
				return null;
			if (place == DropPlace.Into && !(targetControl is Page && draggedControl is Page))
				return targetControl;
			if (targetControl is Page)
				return targetControl.Document;
			return targetControl.Parent;
		}

		/// <summary>
		/// Gets the position in the container for the given index of the target in it.
		/// </summary>
		public int GetTargetPosition(int targetIndex)
		{
			return place == DropPlace.After ? targetIndex + 1 : targetIndex;
		}
	}
}
