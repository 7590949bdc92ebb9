namespace GarteTo.Writers.Flash
{
	/// <summary>
	/// A point of a FlashPath. A MovePoint holds the absolute position in twips; a LinePoint holds
	/// the step from the previous point; a Bezier pair holds the step to the control point and
	/// then the step from the control point to the anchor.
	/// </summary>
	public struct FlashPathPoint
	{
		#region Instance fields

		private FlashPointType type;
		private FlashVector point;

		#endregion

		#region Constructors

		public FlashPathPoint(FlashPointType type, FlashVector point)
		{
			this.type = type;
			this.point = point;
		}

		#endregion

		#region Instance properties

		public FlashPointType Type
		{
			get { return type; }
		}

		public FlashVector Point
		{
			get { return point; }
		}

		#endregion
	}
}
