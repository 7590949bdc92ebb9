/*
 * A nested annotation collection editor. It adds each editing state it forms to the static list
 * held by AnnotationDesignerCollectionEditor and removes the state when it becomes obsolete.
 */
#region Using directives.

using System.Collections.Generic;
using GarteTo.Reporting.DOM.Design;
using GarteTo.Framework.Windows.Forms.Design;


#endregion

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    internal class AnnotationCollectionEditor : CollectionEditor
    {
        public override void OnStateFormed(CollectionEditorState state)
        {
            AnnotationDesignerCollectionEditor.List.Add(state);
        }

        public override void OnStateObsolete(CollectionEditorState state)
        {
            AnnotationDesignerCollectionEditor.List.Remove(state);
        }
    }
}
