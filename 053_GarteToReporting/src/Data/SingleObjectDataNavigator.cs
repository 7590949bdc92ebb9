using System.Collections;

namespace GarteTo.Reporting.Data
{
	/// <summary>
	/// Walks one object as a single record.
	/// </summary>
	public class SingleObjectDataNavigator : DataNavigator
	{
		private object dataObject;
		private bool moved;

		/// <summary>
		/// Initializes a navigator over one object.
		/// </summary>
		public SingleObjectDataNavigator(object dataObject)
		{
			this.dataObject = dataObject;
		}

		/// <summary>
		/// Gets the object walked.
		/// </summary>
		public object DataObject
		{
			get { return dataObject; }
		}

		/// <summary>
		/// Gets the object once the walk has reached it, or at once in propagate mode.
		/// </summary>
		public override object Current
		{
			get { return moved || PropogateMode ? dataObject : null; }
		}

		/// <summary>
		/// Gets the object.
		/// </summary>
		public override object FirstRecord
		{
			get { return dataObject; }
		}

		/// <summary>
		/// Moves onto the object.
		/// </summary>
		public override void MoveNext()
		{
			moved = true;
		}

		/// <summary>
		/// Moves before the object.
		/// </summary>
		public override void Reset()
		{
			moved = false;
		}

		/// <summary>
		/// True until the object has been reached.
		/// </summary>
		public override bool HasMoreItems
		{
			get { return !moved && !PropogateMode; }
		}

		/// <summary>
		/// 1 once the object is reached.
		/// </summary>
		public override int RecordNumber
		{
			get { return moved || PropogateMode ? 1 : 0; }
		}

		/// <summary>
		/// The one record is the first.
		/// </summary>
		public override bool IsFirstRecord
		{
			get { return true; }
		}

		/// <summary>
		/// A list of the one object.
		/// </summary>
		public override IList GetList()
		{
			return new object[] { dataObject };
		}
	}
}
