/*
 * Base for linking an Action to a UI component, where subclasses hook the component in Bind,
 * unhook it in Unbind and push the action's state onto it in Update.
 */
namespace GarteTo.Framework.Windows.Forms
{
	using System;

	[ExcludeDocumentation]
	public abstract class ActionBind
	{
		private Action action;
		private object component;
		
		protected abstract void Bind();
		protected abstract void Unbind();
		public abstract void Update();
		public Action Action { get { return action; } }
		public object Component { get { return component; } }

		internal void SetAction(Action action)
		{
			this.action = action;
		}

		/// <summary>
		/// Unbinds the old component before swapping, so its handlers do not stay attached after it
		/// is replaced; a null component is stored without Bind being called.
		/// </summary>
		internal void SetComponent(object component)
		{
			if (this.component != null)
			{
				Unbind();
			}
			this.component = component;
			if (this.component != null)
			{
				Bind();
			}
		}
	}
}
