/*
 * Keeps annotation names unique across every annotation collection that is open in the designer at
 * the same time. It reads the states in AnnotationDesignerCollectionEditor.List and flattens their
 * items, together with the children of AnnotationGroup items, into a single list. That list is
 * used to reject duplicate names and to pick the next numbered name for a new annotation. The
 * IUniqueController methods ignore the list passed to them and use only the shared state list.
 */
#region Using directives.

using System;
using System.Collections;
using System.Collections.Generic;
using GarteTo.Framework.Localization;
using GarteTo.Framework.Windows.Forms.Design;
using Charting = System.Windows.Forms.DataVisualization.Charting;

#endregion

namespace GarteTo.Reporting.MSChart.ChartModel.Design
{
    internal class AnnotationUniqueController : IUniqueController
    {
        /// <summary>
        /// Collects the groups that are themselves open in an editor. Their children already come
        /// through their own editing state.
        /// </summary>
        private List<AnnotationGroup> GetEditingGroupList()
        {
            List<AnnotationGroup> groups = new List<AnnotationGroup>();
            if (AnnotationDesignerCollectionEditor.List != null)
            {
                foreach (CollectionEditorState state in AnnotationDesignerCollectionEditor.List)
                    groups.Add(state.GetInstance() as AnnotationGroup);
            }
            return groups;
        }

        /// <summary>
        /// The groups argument is used as an output: each state's owning annotation is added to it.
        /// The result holds each state's items, leaving out any group that is being edited.
        /// </summary>
        private List<Charting.Annotation> GetFilteredEditingList(List<Charting.Annotation> groups)
        {
            List<Charting.Annotation> result = new List<Charting.Annotation>();
            List<AnnotationGroup> editingGroups = GetEditingGroupList();
            if (AnnotationDesignerCollectionEditor.List == null)
                return result;

            foreach (CollectionEditorState state in AnnotationDesignerCollectionEditor.List)
            {
                IList items = state.GetList();
                if (items == null)
                    continue;

                Charting.Annotation owner = state.GetInstance() as Charting.Annotation;
                if (owner != null)
                    groups.Add(owner);

                foreach (object item in items)
                {
                    // An edited group is skipped here because its own state already adds it as
                    // owner and lists its children; keeping it as an item would count those
                    // children twice.
                    if (!(item is AnnotationGroup) || !editingGroups.Contains(item as AnnotationGroup))
                        result.Add(item as Charting.Annotation);
                }
            }
            return result;
        }

        private List<Charting.Annotation> GetFullList()
        {
            List<Charting.Annotation> result = new List<Charting.Annotation>();
            // Passing result in means the owners of edited groups go straight into the final list
            // without being expanded again.
            List<Charting.Annotation> pending = GetFilteredEditingList(result);
            // Breadth-first walk. Example: pending [A, G] where G holds [B] gives result A, G, B
            // after the owners.
            while (pending.Count > 0)
            {
                Charting.Annotation annotation = pending[0];
                if (annotation is AnnotationGroup)
                {
                    foreach (Charting.Annotation child in (annotation as AnnotationGroup).Annotations)
                        pending.Add(child);
                }
                result.Add(annotation);
                pending.RemoveAt(0);
            }
            return result;
        }

        private string GenerateNewName(Type type)
        {
            string baseName = type.Name;
            int index = 1;
            List<Charting.Annotation> annotations = GetFullList();
            foreach (Charting.Annotation annotation in annotations)
            {
                int number = 0;
                // Example: for the base name "EllipseAnnotation", the names "EllipseAnnotation1"
                // and "EllipseAnnotation3" parse to 1 and 3, so index becomes 4. Names that do not
                // parse are ignored.
                if (int.TryParse(annotation.Name.Replace(baseName, ""), out number))
                    index = Math.Max(index, number + 1);
            }
            return string.Format("{0}{1}", baseName, index);
        }

        private bool CheckUnique(out string message)
        {
            List<string> names = new List<string>();
            List<Charting.Annotation> annotations = GetFullList();
            foreach (Charting.Annotation annotation in annotations)
            {
                // Returns at the first repeated name, putting that name into the localized
                // message.
                if (names.IndexOf(annotation.Name) > -1)
                {
                    message = string.Format(
                        Language.CurrentLanguage.GetString("Reporting.CommonStrings", "NameIsNotUnique",
                                                           "Name '{0}' is not unique."), annotation.Name);
                    return false;
                }
                names.Add(CollectionItemNameAttribute.GetItemName(annotation));
            }
            message = "";
            return true;
        }

        #region IUniqueController Members

        bool IUniqueController.CheckUnique(IList list, out string message)
        {
            return CheckUnique(out message);
        }

        /// <summary>
        /// Opening another editor is allowed only while all current names are unique.
        /// </summary>
        bool IUniqueController.CanOpenNewEditor(IList list, out string message)
        {
            return CheckUnique(out message);
        }

        /// <summary>
        /// Example: a new ImageAnnotation is named "ImageAnnotation" followed by one more than the
        /// highest number already used with that prefix.
        /// </summary>
        void IUniqueController.ProcessNewObject(IList list, object value)
        {
            (value as Charting.Annotation).Name = GenerateNewName(value.GetType());
        }

        #endregion
    }
}
