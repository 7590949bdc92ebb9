/*
 * Holds one rendered report in memory: a generated id, page size, pages keyed by number, resources
 * keyed by id, a document map tree and several string/int lookup tables. The constructor links the
 * info object and the map root to this document. Collection setters copy contents into the
 * existing dictionaries instead of swapping instances, and ignore null. Page sizes for the info
 * object come from GetPageSizesArray.
 */
using System;

namespace GarteTo.ReportingServices.Viewer.ExtensionLink
{
	public class DocumentEx
	{

		private string _documentId;
		private DocumentExTypeEnum _documentType;
		private DocumentInfoEx _documentInfo;
		private DocumentMapEx _documentMap;

		private SerializeableDictionary<int, PageInfoEx> _pages = new SerializeableDictionary<int, PageInfoEx>();
		private SerializeableDictionary<string, ResourceEx> _resources = new SerializeableDictionary<string, ResourceEx>();

		private SerializeableDictionary<int, SerializeableDictionary<string, int>> _findDictionary =
			new SerializeableDictionary<int, SerializeableDictionary<string, int>>();
		private SerializeableDictionary<int, SerializeableDictionary<string, int>> _linkDictionary =
			new SerializeableDictionary<int, SerializeableDictionary<string, int>>();

		private SerializeableDictionary<string, int> _bookmarkDictionary = new SerializeableDictionary<string, int>();

		private SerializeableDictionary<string, int> _togleDictionary = new SerializeableDictionary<string, int>();

		public DocumentEx(String documentTitle, float pageWidth, float pageHeight)
		{
			// A fresh GUID string per construction, so two documents with the same title still get
			// distinct ids.
			_documentId = Guid.NewGuid().ToString();
			// ParentDocument is set so DocumentInfoEx.PagesSizes can reach the page list through
			// this document.
			_documentInfo = new DocumentInfoEx() { Title = documentTitle, ParentDocument = this };
			PageWidth = pageWidth;
			PageHeight = pageHeight;
			_documentType = DocumentExTypeEnum.Report;

			_documentMap = new DocumentMapEx(documentTitle);
			_documentMap.RootNode.Title = documentTitle;
			_documentMap.RootNode.Parent = null;
			_documentMap.RootNode.PageNumber = 0;
			_documentMap.RootNode.Id = "";
		}

		/// <summary>
		/// Leaves the info and map fields null; only the dictionary fields get their empty initial
		/// instances.
		/// </summary>
		private DocumentEx()
		{
		}

		public DocumentMapEx DocumentMap
		{
			get
			{
				return _documentMap;
			}
			set
			{
				_documentMap = value;
			}
		}
		public String DocumentId
		{
			get
			{
				return _documentId;
			}
			set
			{
				_documentId = value;
			}
		}
		public DocumentExTypeEnum DocumentType
		{
			get
			{
				return _documentType;
			}
			set
			{
				_documentType = value;
			}
		}
		public DocumentInfoEx DocumentInfo
		{
			get
			{
				return _documentInfo;
			}
			set
			{
				_documentInfo = value;
				// A null value is stored as is; otherwise the new info object is relinked so its
				// PagesSizes reflects this document's pages.
				if (_documentInfo != null)
				{
					_documentInfo.ParentDocument = this;
				}
			}
		}

		public SerializeableDictionary<int, PageInfoEx> Pages
		{
			get
			{
				return _pages;
			}
			set
			{
				if (value != null)
				{
					// Items returns a copied array, so passing this same dictionary back in
					// survives the clear inside the Items setter.
					_pages.Items = value.Items;
				}
			}
		}

		public SerializeableDictionary<string, ResourceEx> Resources
		{
			get
			{
				return _resources;
			}
			set
			{
				if (value != null)
				{
					_resources.Items = value.Items;
				}
			}
		}

		public SerializeableDictionary<int, SerializeableDictionary<string, int>> FindDictionary
		{
			get
			{
				return _findDictionary;
			}
			set
			{
				if (value != null)
				{
					_findDictionary.Items = value.Items;
				}
			}
		}

		public SerializeableDictionary<string, int> BookmarkDictionary
		{
			get
			{
				return _bookmarkDictionary;
			}
			set
			{
				if (value != null)
				{
					_bookmarkDictionary.Items = value.Items;
				}
			}
		}

		public SerializeableDictionary<string, int> ToggleDictionary
		{
			get
			{
				return _togleDictionary;
			}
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
			get
			{
				return _linkDictionary;
			}
			set
			{
				if (value != null)
				{
					_linkDictionary.Items = value.Items;
				}
			}
		}

		public bool IsResourceExist(string resource_id)
		{
			return _resources.ContainsKey(resource_id);
		}

		public void AddResource(ResourceEx resource)
		{
			// Only the first resource with a given id is kept; a later one with the same id is
			// dropped without error. A null resource throws when its id is read.
			if (!_resources.ContainsKey(resource.ResourceID))
			{
				_resources[resource.ResourceID] = resource;
			}
		}

		public float PageWidth { get; set; }
		public float PageHeight { get; set; }

		internal SizeFEx[] GetPageSizesArray()
		{
			// Every page gets the one document size. Example: three pages at 595 by 842 give three
			// separate objects, each 595 by 842; no pages give an empty array.
			SizeFEx[] sizes = new SizeFEx[Pages.Count];
			for (int i = 0; i < sizes.Length; i++)
			{
				sizes[i] = new SizeFEx() { Width = this.PageWidth, Height = this.PageHeight };
			}
			return sizes;
		}

	}
}
