/*
 * Exposes the current item list and the edited instance of a collection editor form. Both getters
 * return null when no form was supplied.
 */
using System.Collections;

namespace GarteTo.Framework.Windows.Forms.Design
{
    public class CollectionEditorState
    {
        private ICollectionEditorForm _form;

        /// <summary>
        /// Internal, so only code in this assembly can bind a state to a form.
        /// </summary>
        internal CollectionEditorState(ICollectionEditorForm form)
        {
            _form = form;
        }

        /// <summary>
        /// Get current list of items in collection.
        /// </summary>
        public IList GetList()
        {
            if (_form != null)
            {
                return _form.GetList();
            }
            return null;
        }

        public object GetInstance()
        {
            if (_form != null)
            {
                return _form.Context.Instance;
            }
            return null;
        }
    }
}
