using System;
using System.Collections;
using System.ComponentModel;
using GarteTo.Framework.Serialization;

namespace GarteTo.Reporting.Wizards
{
    /// <summary>
    /// Представляет информацию о генерируемом поле.
    /// </summary>
    public class FieldWizardInfo
    {
        string title = string.Empty;
        /// <summary>
        /// Возвращает или устанавливает заголовок.
        /// </summary>
        [XSerializable, DefaultValue("")]
        public string Title { get { return title; } set { title = value; } }

        string dataMember = string.Empty;
        /// <summary>
        /// Возвращает или устанавливает источник данных в свободной форме.
        /// </summary>
        [XSerializable, DefaultValue("")]
        public string DataMember { get { return dataMember; } set { dataMember = value; } }

        /// <summary>
        /// Measured in inches; the default of 1 must stay in step with DefaultValue(1f) or a
        /// width of 1 will be written out or dropped wrongly. Zero and negative values are not
        /// rejected.
        /// </summary>
        float width = 1;
        /// <summary>
        /// Ширина в дюймах.
        /// </summary>
        [XSerializable, DefaultValue(1f)]
        public float Width { get { return width; } set { width = value; } }


        /// <summary>
        /// Left at the enum's zero value; DefaultValue assumes that value is
        /// WizardAggregateType.None.
        /// </summary>
        WizardAggregateType aggregateType;
        /// <summary>
        /// Возвращает или устанавливает тип агрегирующей функции.
        /// </summary>
        [XSerializable, DefaultValue(WizardAggregateType.None)]
        public WizardAggregateType AggregateType { get { return aggregateType; } set { aggregateType = value; } }
    }

    /// <summary>
    /// Order of items is the order the fields are kept in; Insert with an index outside 0..Count
    /// throws.
    /// </summary>
    public class FieldWizardInfoCollection: CollectionBase
    {
        public FieldWizardInfo Add(FieldWizardInfo value)
        {
            List.Add(value);
            return value;
        }

        /// <summary>
        /// Items are added one at a time, so a failure partway through leaves the earlier ones in
        /// the collection.
        /// </summary>
        public void AddRange(FieldWizardInfo[] values)
        {
            foreach (FieldWizardInfo v in values)
                Add(v);
        }

        public void Remove(FieldWizardInfo value)
        {
            List.Remove(value);
        }

        public void Insert(int index, FieldWizardInfo value)
        {
            List.Insert(index, value);
        }

        public bool Contains(FieldWizardInfo value)
        {
            return List.Contains(value);
        }

        public FieldWizardInfo this[int index]
        {
            get
            {
                return List[index] as FieldWizardInfo;
            }
        }

        public int IndexOf(FieldWizardInfo value)
        {
            return List.IndexOf(value);
        }
    }
}
