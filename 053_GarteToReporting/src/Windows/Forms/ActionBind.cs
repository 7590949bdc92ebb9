using System;

namespace GarteTo.Reporting.Windows.Forms
{
    /// <summary>
    /// Links an action to a UI component. Subclasses supply Bind and Unbind to attach to the
    /// component and detach from it, and Update to refresh it.
    /// </summary>
    public abstract class ActionBind
    {
        private Action action;
        private object component;

        public Action Action { get { return action;} }
        public object Component { get{ return component;}  }

        internal void SetAction(Action action)
        {
            this.action = action;
        }

        /// <summary>
        /// Unbind runs while the old component is still stored, so a subclass can detach from it.
        /// Passing null only detaches.
        /// </summary>
        protected void SetComponent(object component)
        {
            if(this.component!=null)
            {
                Unbind();
            }

            this.component = component;
            if(this.component != null)
            {
                Bind();
            }
        }

        protected abstract void Bind();
        protected abstract void Unbind();
        public abstract void Update();
    }
}
