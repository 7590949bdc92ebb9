/*
 * Models a named structure of child data parameters. ReadStruct builds the children from XML,
 * choosing each child's class from its type attribute, and ReadData then fills values into those
 * existing children by element name. Write emits the element with its type attribute and children,
 * CloneStruct copies the child structure, and MapData copies the children selected by dotted path
 * filters into a target. Through ICustomTypeDescriptor each child appears as a property of the
 * structure.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml;

namespace welsania.param
{
    public class StructParam : DataParam, ICustomTypeDescriptor
    {
        /// <summary>
        /// Ordered child list. Add replaces an entry only when the code matches exactly, including
        /// case, while GetChild matches ignoring case and returns the first hit.
        /// </summary>
        private DataParamCollection children = new DataParamCollection();

        #region Construction

        /// <summary>
		/// Конструктор класса
		/// </summary>
		public StructParam(string paramcode) : base(paramcode) {}
        /// <summary>
		/// Конструктор класса
		/// </summary>
        protected StructParam(StructParam param): base(param) 
        {
            // Each child is copied through its own CloneStruct and added to the new structure.
            foreach (DataParam child in param.children)
            {
                DataParam dp = child.CloneStruct();
                this.Add(dp);
            }
        }

        internal StructParam(Parameter param) : base(param) { }

        #endregion Construction

        public override DataParam CloneStruct()
        {
            return new StructParam(this);
        }

        /// <summary>
        /// A non-null target must be a StructParam, or the cast throws. With null mappings every
        /// child is mapped whole; otherwise a child is mapped only if some entry names it, either
        /// alone or as the head of a dotted path. For mappings {"addr.city", "name"}, child addr is
        /// mapped with sub-mappings {"city"}, name is mapped whole, and age is skipped.
        /// </summary>
        public override DataParam MapData(DataParam paramDst, string[] mappings)
        {
            StructParam dst = 
                (paramDst == null ? new StructParam(this.ParamCode) : (StructParam)paramDst);

            // This local list of sub-paths hides the field of the same name inside the method,
            // which is why the loop uses this.children.
            StringCollection children = new StringCollection();
            foreach (DataParam child in this.children)
            {
                string paramChild = child.ParamCode;

                bool map_all = mappings == null;
                bool map_child = map_all;

                // анализируем маркеры маппинга применительно к данному полю
                if (!map_all)
                {
                    // Cleared for each child, so sub-paths gathered for the previous child are not
                    // passed on.
                    children.Clear();
                    foreach (string mapping in mappings)
                    {
                        // The case-insensitive prefix test is only a quick filter. Mapping
                        // "address.x" passes it for child "addr", but the head comparison after
                        // the split rejects it because "address" is not "addr".
                        if (String.Compare(mapping, 0, paramChild, 0, paramChild.Length, true) == 0)
                        {
                            // Splitting into at most two parts keeps deeper paths intact: "a.b.c"
                            // gives head "a" and leaves "b.c" for the child to resolve.
                            string[] m = mapping.Split('.'.ToString().ToCharArray(), 2);
                            if (String.Compare(paramChild, m[0], true) == 0)
                            {
                                // да - данное поле фигурирует в маппинге
                                map_child = true;

                                // если больше нет маркеров - дальше не идем, выходим и копируем
                                if (m.Length == 1)
                                {
                                    // A bare name means the whole child is wanted, which overrides
                                    // any sub-paths already collected and ends the scan.
                                    map_all = true;
                                    break;
                                }
                                else
                                    children.Add(m[1]);
                            }
                        }
                    }
                }

                // иначе пропускам его
                if (map_child)
                {
                    string[] ch_mappings = null;
                    if (!map_all)
                    {
                        ch_mappings = new string[children.Count];
                        children.CopyTo(ch_mappings, 0);
                    }

                    DataParam dstChild = dst.GetParam(paramChild);
                    DataParam mappedChild = child.MapData(dstChild, ch_mappings);

                    // Add replaces any entry with the same code, so mapping again into the same
                    // target does not duplicate children.
                    dst.Add(mappedChild);                    
                }
            }

            return dst;
        }

        /// <summary>
        /// Does nothing unless the target is a StructParam. It recurses only into children the
        /// target also has under the same code and skips the rest.
        /// </summary>
        public override void MapExists(DataParam paramDst)
        {
            if (!(paramDst is StructParam)) return;

            foreach (DataParam child in this.children)
            {
                DataParam dstChild = paramDst.GetParam(child.ParamCode);
                if (dstChild != null)
                    child.MapExists(dstChild);
            }
        }

        public override void ClearData()
        {
            base.ClearData();
            foreach (DataParam child in children)
            {
                child.ClearData();
            }
        }

        /// <summary>
        /// Добавление в структуру дочернего параметра
        /// </summary>
        /// <param name="child">Дочерний параметр</param>
        public void Add(DataParam child)
        {
            // Если в структуре уже был дочерний параметр с таким же именем - то заменяем его
            for (int i = 0; i < children.Count; i++)
            {
              if (children[i].ParamCode == child.ParamCode)
              {
                  children[i] = child;
                  return;
              }
            }
            
            children.Add(child);
        }

        /// <summary>
        /// Linear case-insensitive search by code; returns the first match, or null when there is
        /// none.
        /// </summary>
        protected override DataParam GetChild(string paramCode)
        {
            foreach (DataParam param in children)
            {
                if (String.Compare(param.ParamCode, paramCode, true) == 0)
                {
                    return param;
                }
            }

            return null;
        }

        #region Type Property

		public override string Type
		{
			get {return DataParam.TYPE_Struct;}
		}

		#endregion Type Property

        #region ChildParams Property

        /// <summary>
        /// Returns the live list, so entries added through it bypass Add's replacement of children
        /// with the same code.
        /// </summary>
        public DataParamCollection ChildParams
        {
            get {return children;}
        }
        #endregion ChildParams Property

        #region Xml Methods

		
		/// <summary>
		/// Сохранение объекта в XML-потоке записи
		/// </summary>
		public override void Write(XmlWriter writer)
		{
			// The type attribute written here is what ReadStruct uses to rebuild a child of the
			// right class.
			writer.WriteStartElement(this.ParamCode);
            writer.WriteAttributeString(DataParam.ELEMENT_Type, this.Type);
            foreach(DataParam child in children)
                child.Write(writer);
            writer.WriteEndElement();
		}

        /// <summary>
        /// Expects the reader on this structure's start element; an empty element carries no data
        /// and returns at once. Each child element is routed by name to an existing child, which
        /// reads it. Elements with no matching child are ignored, so ReadStruct must already have
        /// built the children.
        /// </summary>
        public override void ReadData(XmlReader reader)
        {
            if (!IsStartElement(reader) || reader.IsEmptyElement)
                return;

            while (reader.Read() && !IsEndElement(reader))
            {
                if (reader.NodeType != XmlNodeType.Element)
                    continue;

                DataParam dp = GetChild(reader.Name);
                if (dp != null)
                    dp.ReadData(reader);
            }
        }

        /// <summary>
        /// Загрузка объекта из XML-потока чтения
        /// </summary>
        public override void ReadStruct(XmlReader reader)
        {
            if (!IsStartElement(reader)) return;
            this.Label = reader.GetAttribute(ELEMENT_Label);

            if (reader.IsEmptyElement)
                return;

            while (reader.Read() && !IsEndElement(reader))
            {
                if (IsInternalElement(reader)
                    || (reader.NodeType != XmlNodeType.Element))
                    continue;

                // A missing or unknown type leaves child null, so that element is skipped.
                string type = reader.GetAttribute(ELEMENT_Type);
                DataParam child = null;
                switch (type)
                {
                    case DataParam.TYPE_Struct:
                        child = new StructParam(reader.Name);
                        break;
                    case DataParam.TYPE_Array:
                        child = new ArrayParam(reader.Name);
                        break;

                    case DataParam.TYPE_String:
                        child = new StringParam(reader.Name);
                        break;

                    case DataParam.TYPE_Number:
                        child = new NumberParam(reader.Name);
                        break;

                    case DataParam.TYPE_Date:
                        child = new DateParam(reader.Name);
                        break;
                }

                if (child != null)
                {
                    // The child reads its own subtree before it is added, and Add makes a later
                    // child with a duplicate code replace the earlier one.
                    child.ReadStruct(reader);
                    this.Add(child);
                }
            }
        }
		#endregion Xml Methods	
    

        #region ICustomTypeDescriptor Members

        /// <summary>
        /// Built on the first call from the children present at that time, and reused afterwards.
        /// </summary>
        PropertyDescriptorCollection props = null;
        public PropertyDescriptorCollection GetProperties()
        {
            if (props == null)
            {
                props = new PropertyDescriptorCollection(null);

                foreach (DataParam child in children)
                {
                    props.Add(new DataParamDescriptor(child.ParamCode, child.ValueType));
                }
            }

            return props;
        }

        /// <summary>
        /// Passing true makes TypeDescriptor skip this custom descriptor, so these default lookups
        /// do not call back into it.
        /// </summary>
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }

        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
        {
            // An attribute filter is not applied; the full set of child properties is returned.
            return GetProperties();
        }

        object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        /// <summary>
        /// The first child's property is the default; a structure with no children has no default
        /// property.
        /// </summary>
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            PropertyDescriptorCollection coll = this.GetProperties();
            return coll.Count == 0 ? null : coll[0];
        }

        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }
        #endregion
    }
}
