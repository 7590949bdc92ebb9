using System;

namespace GarteTo.Reporting.Designer.Exceptions
{
	/// <summary>
	/// Thrown when a control is put into a container that does not take it, or that it does not
	/// take as its parent.
	/// </summary>
	[Serializable]
	public class InvalidContainerException : Exception
	{
		private Type insertedControlType;
		private Type targetControlType;

		public InvalidContainerException(Type insertedControlType, Type targetControlType, string message)
			: base(message)
		{
			this.insertedControlType = insertedControlType;
			this.targetControlType = targetControlType;
		}

		/// <summary>
		/// Gets the type of the control that was put in.
		/// </summary>
		public Type InsertedControlType
		{
			get { return insertedControlType; }
		}

		/// <summary>
		/// Gets the type of the container.
		/// </summary>
		public Type TargetControlType
		{
			get { return targetControlType; }
		}
	}
}
