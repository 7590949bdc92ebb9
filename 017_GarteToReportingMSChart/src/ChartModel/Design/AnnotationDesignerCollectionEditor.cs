/*
 * The top-level annotation editor owns the static list of open editing states. Forming its state
 * starts a new list containing that state. Nested AnnotationCollectionEditor states join this list
 * until the top-level state becomes obsolete.
 */
#region Using directives.

using System.Collections.Generic;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Framework.Windows.Forms.Design;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    internal class AnnotationDesignerCollectionEditor : DesignerCollectionEditor
    {
        private static List<CollectionEditorState> list;

        public override void OnStateFormed(CollectionEditorState state)
        {
            // Each new top-level state replaces any earlier list, so the list only covers the
            // current editing session.
            list = new List<CollectionEditorState>();
            List.Add(state);
        }

        public override void OnStateObsolete(CollectionEditorState state)
        {
            list.Clear();
            // Once this runs, List returns null, and AnnotationUniqueController then sees no
            // editing states.
            list = null;
        }

        internal static List<CollectionEditorState> List
        {
            get { return list; }
        }
    }
}
