/*
 * Describes one section for a data wizard to generate: a data source string, a layout style, and
 * collections of fields, data groups and nested sections. Nested sections are DataWizardInfo
 * objects themselves, so a description forms a tree of any depth. Each scalar property carries
 * XSerializable and a DefaultValue equal to its field initializer. Each collection is created with
 * its owner and exposed through a get-only property, so its reference is never null and its
 * contents change only through the collection's own methods.
 */
using System;
using System.ComponentModel;
using System.Collections;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Wizards
{
    /// <summary>
    /// Представляет код, необходимый для генерации данных.
    /// </summary>
    public class DataWizardInfo
    {
        /// <summary>
        /// Starts as an empty string so that it equals DefaultValue(""); change the initializer and
        /// the attribute together.
        /// </summary>
        string dataSource = string.Empty;
        /// <summary>
        /// Возвращает или устанавливет источник данных.
        /// </summary>
        [XSerializable, DefaultValue("")]
        public string DataSource { get { return dataSource; } set{ dataSource = value; } }

        
        /// <summary>
        /// List is both the initial value and the DefaultValue, and the two must stay equal.
        /// </summary>
        DataLayoutType layoutType = DataLayoutType.List;
        /// <summary>
        /// Возвращает или устанавливает стиль разметки генерируемой секции.
        /// </summary>
        [XSerializable, DefaultValue(DataLayoutType.List)]
        public DataLayoutType LayoutType { get { return layoutType; } set { layoutType = value; } }

        
        FieldWizardInfoCollection fields = new FieldWizardInfoCollection();
        /// <summary>
        /// Возвращает набор полей генерируемой секции.
        /// </summary>
        [XSerializable]
        public FieldWizardInfoCollection Fields { get { return fields; } }

        
        /// <summary>
        /// Holds child sections of the same type, and each child can hold its own NestedSections.
        /// </summary>
        DataWizardInfoCollection nestedSections = new DataWizardInfoCollection();
        /// <summary>
        /// Возвращает набор вложенных секций.
        /// </summary>
        [XSerializable]
        public DataWizardInfoCollection NestedSections { get { return nestedSections; } }

        
        GroupWizardInfoCollection groups = new GroupWizardInfoCollection();
        /// <summary>
        /// Возвращает набор групп данных.
        /// </summary>
        [XSerializable]
        public GroupWizardInfoCollection Groups { get { return groups; } }
    }

    /// <summary>
    /// Typed list of sections; unlike DataWizardControlCollection, its indexer has no setter, so an
    /// item is replaced with Remove and Insert.
    /// </summary>
    public class DataWizardInfoCollection: CollectionBase
    {
        public DataWizardInfo Add(DataWizardInfo value)
        {
            List.Add(value);
            return value;
        }

        /// <summary>
        /// Adds in array order; a null array fails at the foreach.
        /// </summary>
        public void AddRange(DataWizardInfo[] values)
        {
            foreach (DataWizardInfo v in values)
                Add(v);
        }

        public void Remove(DataWizardInfo value)
        {
            List.Remove(value);
        }

        public void Insert(int index, DataWizardInfo value)
        {
            List.Insert(index, value);
        }

        public bool Contains(DataWizardInfo value)
        {
            return List.Contains(value);
        }

        public DataWizardInfo this[int index]
        {
            get
            {
                // Gives null rather than throwing when the stored object is not a DataWizardInfo.
                return List[index] as DataWizardInfo;
            }
        }
        public int IndexOf(DataWizardInfo value)
        {
            return List.IndexOf(value);
        }
    }
}
