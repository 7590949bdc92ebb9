/*
 * Implements IContainer with members that accept components without storing them, and Components
 * returns a collection that this class creates empty and never changes.
 */
namespace GarteTo.Framework.Windows.Forms
{
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;

	[ExcludeDocumentation]
	public class DesignerContainer : IContainer
	{
		/// <summary>
		/// Built from an empty array, so enumerating it yields nothing.
		/// </summary>
		private ComponentCollection components = new ComponentCollection(new IComponent[0]);

		public DesignerContainer()
		{
		}

		public ComponentCollection Components { get { return components; } }

		public void Remove(IComponent component)
		{
		}

		public void Add(IComponent component, string name)
		{
		}

		#region IContainer Members

		void System.ComponentModel.IContainer.Add(System.ComponentModel.IComponent component)
		{
		}

		public void Dispose()
		{
		}

		#endregion
}
}
