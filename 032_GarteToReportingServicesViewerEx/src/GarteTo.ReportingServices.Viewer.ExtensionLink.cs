using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
    /// <summary>
    /// Сериализуемый словарь
    /// </summary>
    public class SerializeableDictionary<TKey, TValue>
    {
        /// <summary>
        /// Коллекция элементов словаря
        /// </summary>
        private List<SerializableDictionaryItem<TKey, TValue>> _values =
            new List<SerializableDictionaryItem<TKey, TValue>>();

        public SerializeableDictionary()
        {
        }

        /// <summary>
        /// Возвращает коллекцию элементов словаря
        /// </summary>
        [XmlArray("Items")]
        public SerializableDictionaryItem<TKey, TValue>[] Items
        {
            // This returns a copy. Changing the returned array does not affect the dictionary, and
            // XmlSerializer round-trips through this array.
            get { return _values.ToArray(); }
            set
            {
                // Assigning clears existing entries first. Assigning the same object's Items is
                // safe because ToArray has already copied them, but a null value throws from
                // AddRange.
                _values.Clear();
                _values.AddRange(value);
            }
        }

        /// <summary>
        /// Добавление нового элемента в словарь
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            // Add does no duplicate check. Duplicate keys are stored, lookups find the first one,
            // and ToDictionary then throws ArgumentException.
            _values.Add(new SerializableDictionaryItem<TKey, TValue>(key, value));
        }

        /// <summary>
        /// Преобразует коллекцию элементов в словарь
        /// </summary>
        public Dictionary<TKey, TValue> ToDictionary()
        {
            var result = new Dictionary<TKey, TValue>();

            foreach (var item in _values)
            {
                // Dictionary.Add throws on a repeated key and, when TKey is a reference type, on a
                // null key.
                result.Add(item.Key, item.Value);
            }

            return result;
        }

        /// <summary>
        /// Все ключи словаря
        /// </summary>
        public TKey[] Keys
        {
            get { return CollectKeys(); }
        }

        /// <summary>
        /// индексатор, по ключу возвращяет значения
        /// </summary>
        public TValue this[TKey key]
        {
            get
            {
                int index = GetIndexByKey(key);
                // A missing key throws ArithmeticException and not KeyNotFoundException, so
                // callers that catch KeyNotFoundException will not catch it.
                if (index == -1)
                    throw new ArithmeticException("key was not found");
                return _values[index].Value;
            }
            set
            {
                int index = GetIndexByKey(key);
                // The setter inserts when the key is missing and replaces the pair in place
                // otherwise, so the position and insertion order are kept.
                if (index == -1)
                    Add(key, value);
                else
                    _values[index] = new SerializableDictionaryItem<TKey, TValue>(key, value);
            }
        }

        /// <summary>
        /// This is a linear scan, so each lookup, ContainsKey and the setter cost O(n).
        /// object.Equals lets null keys match each other.
        /// </summary>
        private int GetIndexByKey(TKey key)
        {
            for (int i = 0; i < _values.Count; i++)
            {
                if (object.Equals(_values[i].Key, key))
                    return i;
            }
            return -1;
        }

        private TKey[] CollectKeys()
        {
            TKey[] result = new TKey[_values.Count];
            for (int i = 0; i < _values.Count; i++)
            {
                result[i] = _values[i].Key;
            }
            return result;
        }

        public bool ContainsKey(TKey key)
        {
            return GetIndexByKey(key) >= 0;
        }

        public int Count
        {
            get { return _values.Count; }
        }

        public void Remove(TKey t)
        {
            // When the key is absent, index is -1 and RemoveAt throws ArgumentOutOfRangeException.
            int index = GetIndexByKey(t);
            _values.RemoveAt(index);
        }
    }

    /// <summary>
    /// Сериализуемая пара ключ-значение. Нужна сереализуемого словаря
    /// </summary>
    public class SerializableDictionaryItem<TKey, TValue>
    {
        public SerializableDictionaryItem()
        {

        }

        public SerializableDictionaryItem(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }
        public TValue Value { get; set; }
    }
    
    /// <summary>
    /// Размер (вместо стандартного SizeF, для сериализации)
    /// </summary>
    public class SizeFEx
    {
        private double _width;
        private double _height;

        /// <summary>
        /// Ширина
        /// </summary>
        public double Width
        {
            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Высота
        /// </summary>
        public double Height
        {
            get { return _height; }
            set { _height = value; }
        }
    }

    /// <summary>
    /// Тип документа
    /// </summary>
    public enum DocumentExTypeEnum
    {
        /// <summary>
        /// Ошибка
        /// </summary>
        Error = 0,
        /// <summary>
        /// Отчет
        /// </summary>
        Report = 1
    }

    /// <summary>
    /// Документ (XPS).
    /// Содержит весь XPS документ целиком, вместе со всеми ресурсами
    /// </summary>
    public class DocumentEx
    {
        /// <summary>
        /// Карта документов
        /// </summary>
        private DocumentMapEx _documentMap;
        /// <summary>
        /// Идентификатор документа
        /// </summary>
        private string _documentId;
        /// <summary>
        /// Тип документа
        /// </summary>
        private DocumentExTypeEnum _documentType;
        /// <summary>
        /// Страницы документа. Индекс - номер страницы, значение - страница
        /// </summary>
        private SerializeableDictionary<int, PageInfoEx> _pages = new SerializeableDictionary<int, PageInfoEx>();
        /// <summary>
        /// Информация о документе
        /// </summary>
        private DocumentInfoEx _documentInfo;
        /// <summary>
        /// Ресурсы, общие для всего документа. 
        /// </summary>
        private SerializeableDictionary<string, ResourceEx> _resources = new SerializeableDictionary<string, ResourceEx>();
        /// <summary>
        /// Словарь для поиска по тексту
        /// </summary>
        private SerializeableDictionary<int, SerializeableDictionary<string, int>> _findDictionary = new SerializeableDictionary<int, SerializeableDictionary<string, int>>();
        private SerializeableDictionary<int, SerializeableDictionary<string, int>> _linkDictionary = new SerializeableDictionary<int, SerializeableDictionary<string, int>>();
        private SerializeableDictionary<string, int> _bookmarkDictionary = new SerializeableDictionary<string, int>();
        private SerializeableDictionary<string, int> _togleDictionary = new SerializeableDictionary<string, int>();

        public DocumentEx(string documentTitle, float pageWidth, float pageHeight)
        {
            // A new id is made on every construction. A deserialized document gets its id from XML
            // through the private constructor instead.
            _documentId = Guid.NewGuid().ToString();
            // The back-reference lets DocumentInfo.PagesSizes read page sizes from this document.
            _documentInfo = new DocumentInfoEx() { Title = documentTitle, ParentDocument = this };
            PageWidth = pageWidth;
            PageHeight = pageHeight;
            _documentType = DocumentExTypeEnum.Report;
            _documentMap = new DocumentMapEx(documentTitle);
            // These repeat what the DocumentMapEx constructor already set on the root.
            _documentMap.RootNode.Title = documentTitle;
            _documentMap.RootNode.Parent = null;
            _documentMap.RootNode.PageNumber = 0;
            _documentMap.RootNode.Id = "";
        }

        /// <summary>
        /// This parameterless constructor is for XmlSerializer. The fields that are not initialized
        /// inline stay null or default until the XML fills them.
        /// </summary>
        private DocumentEx()
        {
        }

        /// <summary>
        /// Получает или устанавливает карту документа
        /// </summary>
        public DocumentMapEx DocumentMap
        {
            get { return _documentMap; }
            set { _documentMap = value; }
        }

        /// <summary>
        /// Получает или устанавливает Id документа
        /// </summary>
        public string DocumentId
        {
            get { return _documentId; }
            set { _documentId = value; }
        }

        /// <summary>
        /// Получает или устанавливает тип документа
        /// </summary>
        public DocumentExTypeEnum DocumentType
        {
            get { return _documentType; }
            set { _documentType = value; }
        }

        /// <summary>
        /// Получает или устанавливает информацию о документе
        /// </summary>
        public DocumentInfoEx DocumentInfo
        {
            get { return _documentInfo; }
            set
            {
                _documentInfo = value;
                // XmlSerializer builds DocumentInfoEx on its own and assigns it through this
                // setter, so the parent link is restored here after deserialization.
                if (_documentInfo != null)
                    _documentInfo.ParentDocument = this;
            }
        }

        /// <summary>
        /// Получает или устанавливает страницы документа
        /// </summary>
        public SerializeableDictionary<int, PageInfoEx> Pages
        {
            get { return _pages; }
            set
            {
                if (value != null)
                {
                    // This copies the items into the existing instance instead of replacing the
                    // reference, so the field is never null. A null assignment is ignored and
                    // keeps the current contents.
                    _pages.Items = value.Items;
                }
            }
        }

        /// <summary>
        /// Получает или устанавливает ресурсы
        /// </summary>
        public SerializeableDictionary<string, ResourceEx> Resources
        {
            get { return _resources; }
            set
            {
                if (value != null)
                {
                    _resources.Items = value.Items;
                }
            }
        }

        /// <summary>
        /// Получает или устанавливает словарь для поиска по тексту
        /// </summary>
        public SerializeableDictionary<int, SerializeableDictionary<string, int>> FindDictionary
        {
            get { return _findDictionary; }
            set
            {
                if (value != null)
                {
                    _findDictionary.Items = value.Items;
                }
            }
        }
        /// <summary>
        /// Получает или устанавливает словарь закладок
        /// </summary>
        public SerializeableDictionary<string, int> BookmarkDictionary
        {
            get { return _bookmarkDictionary; }
            set
            {
                if (value != null)
                {
                    _bookmarkDictionary.Items = value.Items;
                }
            }
        }
        /// <summary>
        /// Получает или устанавливает ссылку на ToggleItem
        /// </summary>
        public SerializeableDictionary<string, int> ToggleDictionary
        {
            get { return _togleDictionary; }
            set
            {
                if (value != null)
                {
                    _togleDictionary.Items = value.Items;
                }
            }
        }

        public SerializeableDictionary<int, SerializeableDictionary<string, int>> LinkDictionary
        {
            get { return _linkDictionary; }
            set
            {
                if (value != null)
                {
                    _linkDictionary.Items = value.Items;
                }
            }
        }


        /// <summary>
        /// Проверяет существует ли ресурс с заданным Id в наборе Resources
        /// </summary>
        public bool IsResourceExist(string resource_id)
        {
            return _resources.ContainsKey(resource_id);
        }

        /// <summary>
        /// Добавляет ресурс к набору ресурсов документа
        /// </summary>
        public void AddResource(ResourceEx resource)
        {
            // The first resource with a given id wins, and later ones with the same id are ignored
            // without error.
            if (!_resources.ContainsKey(resource.ResourceID))
            {
                _resources[resource.ResourceID] = resource;
            }
        }

        /// <summary>
        /// Ширина страниц отчета
        /// </summary>
        public float PageWidth { get; set; }
        
        /// <summary>
        /// Высота страниц отчета
        /// </summary>
        public float PageHeight { get; set; }

        /// <summary>
        /// Every page gets the same document-wide size. The array length follows Pages.Count, not
        /// the page numbers used as keys.
        /// </summary>
        internal SizeFEx[] GetPageSizesArray()
        {
            SizeFEx[] pages_sizes_array = new SizeFEx[Pages.Count];
            for (int i = 0; i < pages_sizes_array.Length; i++)
            {
                pages_sizes_array[i] = new SizeFEx() { Width = this.PageWidth, Height = this.PageHeight };
            }
            return pages_sizes_array;
        }
    }


    public class DocumentInfoEx
    {
        /// <summary>
        /// Массив размеров страниц
        /// </summary>
        public SizeFEx[] PagesSizes
        {
            get
            {
                // A DocumentInfoEx not attached to a document reports no pages instead of
                // throwing.
                if (ParentDocument == null)
                    return new SizeFEx[] { };
                return ParentDocument.GetPageSizesArray();
            }
        }

        /// <summary>
        /// Заголовок документа (для того, чтобы выводить в карте документа)
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Указывает на документ, которому принадлежит DocumentInfo
        /// </summary>
        internal DocumentEx ParentDocument { get; set; }
        
        /// <summary>
        /// Отступ сверху страницы
        /// </summary>
        public double MarginTop { get; set; }
        
        /// <summary>
        /// Отступ снизу
        /// </summary>
        public double MarginBottom { get; set; }
        
        /// <summary>
        /// Отступ слева страницы
        /// </summary>
        public double MarginLeft { get; set; }
        
        /// <summary>
        /// Отступ справа страницы
        /// </summary>
        public double MarginRight { get; set; }
    }


    /// <summary>
    /// Карта документа. Представляет собой иерархию карты документов.
    /// </summary>
    public class DocumentMapEx
    {
        /// <summary>
        /// Стэк количества дочерних элементов родительских узлов
        /// </summary>
        private Stack<int> stack = new Stack<int>();

        /// <summary>
        /// Конструктор карты текущего документа
        /// </summary>
        public DocumentMapEx(string documentTitle)
        {
            RootNode = new DocumentMapNodeEx();
            RootNode.PageNumber = 0;
            RootNode.Parent = null;
            RootNode.Id = "";
            RootNode.Title = documentTitle;
            ChildCount = 0;
            Current = RootNode;
        }

        /// <summary>
        /// Есть ли карта документа. Может быть пустой в случае разбиения на страницы
        /// </summary>
        public bool IsMock { get; set; }

        /// <summary>
        /// конструктор, который недоступен
        /// </summary>
        private DocumentMapEx()
        {
        }

        public DocumentMapNodeEx RootNode { get; set; }
        public int ChildCount { get; set; }
        public DocumentMapNodeEx Current { get; set; }

        public void AddChildSetCurrent(string documentMapLabel, string idItem, int pageNumber)
        {
            if (IsMock)
                return;

            // ChildCount counts the children already added under Current, and Childrens is keyed
            // 0..ChildCount-1, so the newest child has key ChildCount-1. With ChildCount 0 there
            // is no previous sibling, and a new node is always added.
            var lastElem = (ChildCount > 0) ? Current.Childrens[ChildCount - 1] : null;
            // A repeated label that does not go back in page number reuses the last sibling
            // instead of making a new node. For example, a group that spans pages 3 and 4 yields
            // one node for page 3, not a second node for page 4.
            if ((lastElem != null) && (string.Equals(lastElem.Title, documentMapLabel)) && (lastElem.PageNumber <= pageNumber))
            {
                //При добавлении следующего элемента, если родитель элемента имеет такоге же Label, 
                //то последний элемент считаем родителем для будущего элемента и делаем текущим
                stack.Push(ChildCount);
                // The reused node keeps its existing children, so counting resumes after them, and
                // the next added child gets key Count rather than overwriting key 0.
                ChildCount = lastElem.Childrens.Count;
                Current = lastElem;
                return;
            }
            var newNode = new DocumentMapNodeEx();
            newNode.PageNumber = pageNumber;
            newNode.Parent = Current;
            newNode.Title = documentMapLabel;
            newNode.Id = idItem;
            // Add is keyed by ChildCount, so keys stay dense and in insertion order only while
            // ChildCount matches Childrens.Count. A duplicate key is appended without error and
            // then shadows the later entry in lookups.
            Current.Childrens.Add(ChildCount, newNode);
            ChildCount++;
            // The parent's count is saved here and restored by UpLevel. Every AddChildSetCurrent
            // must be paired with one UpLevel, or later siblings land under the wrong parent.
            stack.Push(ChildCount);
            ChildCount = 0;
            Current = newNode;
        }

        /// <summary>
        /// Добавляет элемент в карту документа без смены текущего узла
        /// </summary>
        public void AddChild(string documentMapLabel, string idItem, int pageNumber)
        {
            if (IsMock)
                return;

            // The same dedup rule as AddChildSetCurrent applies, but a match is simply dropped and
            // Current is left as it is.
            var lastElem = (ChildCount > 0) ? Current.Childrens[ChildCount - 1] : null;
            if ((lastElem != null) && (string.Equals(lastElem.Title, documentMapLabel)) && (lastElem.PageNumber <= pageNumber))
            {
                return;
            }
            var newNode = new DocumentMapNodeEx();
            newNode.PageNumber = pageNumber;
            newNode.Parent = Current;
            newNode.Title = documentMapLabel;
            newNode.Id = idItem;
            Current.Childrens.Add(ChildCount, newNode);
            ChildCount++;
        }

        /// <summary>
        /// Устанавливает текущий узел на один уровень выше
        /// </summary>
        public void UpLevel()
        {
            if (IsMock)
                return;
            // At the root, Current.Parent is null and nothing is popped, so an extra UpLevel does
            // nothing and never empties the stack.
            if (Current.Parent != null)
            {
                Current = Current.Parent;
                // This pops the count pushed when Current was entered. Parent is not serialized,
                // so after deserialization the links and this stack are not rebuilt, and
                // navigation works only on a map built in this process.
                ChildCount = stack.Pop();
            }
        }
    }

    /// <summary>
    /// Узел карты документов
    /// </summary>
    public class DocumentMapNodeEx
    {
        /// <summary>
        /// Словарь детей элемента
        /// </summary>
        private SerializeableDictionary<int, DocumentMapNodeEx> childrens = new SerializeableDictionary<int, DocumentMapNodeEx>();

        /// <summary>
        /// This copy is shallow. Children are not copied, and Parent points to the source's parent.
        /// </summary>
        public DocumentMapNodeEx(DocumentMapNodeEx sourceNode)
        {
            Title = sourceNode.Title;
            PageNumber = sourceNode.PageNumber;
            Id = sourceNode.Id;
            Parent = sourceNode.Parent;
        }

        public DocumentMapNodeEx()
        {
        }

        /// <summary>
        /// Заголовок элемента
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Номер страницы элемента
        /// </summary>
        public int PageNumber { get; set; }
        /// <summary>
        /// Id элемента
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Родитель 
        /// </summary>
        [XmlIgnore]
        public DocumentMapNodeEx Parent { get; set; }
        /// <summary>
        /// Дочерние элементы
        /// </summary>
        public SerializeableDictionary<int, DocumentMapNodeEx> Childrens 
        { 
            get { return childrens; }
            set
            {
                if (value != null)
                {
                    // This copies into the existing collection, as DocumentEx does, so Childrens
                    // is never null. Children read from XML get no Parent, because Parent is
                    // ignored.
                    childrens.Items = value.Items;
                }
            }
        }
    }

    /// <summary>
    /// Представляет страницу отчёта, вместе со всеми ресурсами
    /// </summary>
    public class PageInfoEx
    {
        public PageInfoEx()
        {
        }

        /// <summary>
        /// Идентификатор документа
        /// </summary>
        public string DocumentId { get; set; }
        
        /// <summary>
        /// Номер страницы
        /// </summary>
        public int PageNumber { get; set; }

        /// <summary>
        /// Содержит всю страницу в формате Xaml
        /// </summary>
        public byte[] XamlPage { get; set; }

        /// <summary>
        /// Содержит превью страницы в формате Xaml
        /// </summary>
        public byte[] Thumbnail { get; set; }
    }

    /// <summary>
    /// Тип экспортируемого ресурса
    /// </summary>
    public enum XamlExportType
    {
        /// <summary>
        /// Silverlight
        /// </summary>
        Silverlight = 0,
        /// <summary>
        /// WPF
        /// </summary>
        WPF = 1,
        /// <summary>
        /// WinRT
        /// </summary>
        WinRT = 2

    }

    /// <summary>
    /// Представляет ресурс (графика или шрифт)
    /// </summary>
    public class ResourceEx
    {
        /// <summary>
        /// Формирует экземпляр ресурса
        /// </summary>
        /// <param name="resourceID">Идентификатор ресурса</param>
        /// <param name="mimeType">Тип ресурса</param>
        /// <param name="resourceData">Данные ресурса</param>
        public ResourceEx(string resourceID, string mimeType, byte[] resourceData)
        {
            // The arguments are assigned in a different order than they are declared, but each one
            // still goes to the property of the same name.
            MimeType = mimeType;
            ResourceData = resourceData;
            ResourceID = resourceID;
        }

        private ResourceEx()
        {

        }

        /// <summary>
        /// Получает MIMEType ресурса
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// Получает данные ресурса
        /// </summary>
        public byte[] ResourceData { get; set; }

        /// <summary>
        /// Получает идентификатор ресурса в пределах страницы
        /// </summary>
        public string ResourceID { get; set; }
    }
}
