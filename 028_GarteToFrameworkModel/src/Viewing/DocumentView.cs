/*
 * Adds to the base view a document and a search over its pages, for text and for bookmarks.
 * FindFirst scans the pages in the chosen direction and gathers the matches of the first page that
 * has any. CopyElements orders those matches by view position, and FindFirst selects the first or
 * the last of them. FindNext steps through that ordered list and, past its end, rescans the
 * following or preceding pages the same way. Both share the match list, the page index and the
 * current element, so FindNext needs a FindFirst that found something. Bookmark lookup and the
 * contents list walk each page's element tree depth first.
 */
namespace GarteTo.Framework.Model.Viewing
{
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using GarteTo.Framework.Drawing;

	/// <summary>
	/// Является базовым классом для рабочих представлений документа.
	/// </summary>
	/// <exclude/>
	[ExcludeDocumentation]
	public abstract class DocumentView : View
	{
		protected DocumentView(IDocument document, ViewManager manager): base(manager)
		{
			this.document = document;
			// The base constructor has already read the screen DPI, so the 4 is scaled by the
			// ratio of document DPI to screen DPI; at 300 and 96 the margin is 12.5.
			this.minMargin = 4 * this.DocumentDPI / this.ScreenDPI;
		}

		private IDocument document;

		/// <summary>
		/// Документ.
		/// </summary>
		public IDocument Document
		{
			get{return this.document;}
		}

		/// <summary>
		/// Индекс выделенной страницы.
		/// </summary>
		public abstract int PageNumber{get;set;}

		protected virtual Vector MaxPageSize
		{
			get{return Vector.Empty;}
		}

		/// <summary>
		/// Entries already in 'to' stay and take part in the duplicate check, so the callers clear
		/// the list before filling it.
		/// </summary>
		protected void CopyElements(ArrayList from, SortedList to)
		{
			foreach(IElement element in from)
			{
				// Elements are keyed by their top Y, then their left X, in view space, so hits are
				// ordered top to bottom and along a line. Only the first hit at a given point is kept.
				Vector location = ToView(element, element.GetBoundedBox().Location);
				object key = Tuple.Create(location.Y, location.X);
				if(!to.ContainsKey(key))
				{
					to.Add(key, element);
				}
			}
		}

		/// <summary>
		/// Walks the tree depth first and descends into a nested composite before testing it. An
		/// element that is both composite and document element is therefore added after its
		/// matching children. Order in 'elements' does not matter, since CopyElements re-sorts it.
		/// </summary>
		protected void FindText(FindTextArgument args, ICompositeElement composite, ArrayList elements)
		{
			foreach(IElement element in composite.Elements)
			{
				if(element is ICompositeElement)
				{
					this.FindText(args, element as ICompositeElement, elements);
				}
				if(element is IDocumentElement)
				{
					if((element as IDocumentElement).FindText(args.FindText, args.Options))
					{
						elements.Add(element);
					}
				}
			}
		}

		private SortedList currentPageElements = new SortedList();
		/// <summary>
		/// -1 means no match has been selected; FindFirst resets it to -1, and FindNext throws
		/// while it holds that value.
		/// </summary>
		private int currentElementPage = -1;
		private IDocumentElement currentElement;

		/// <summary>
		/// Возвращает видимую область страницы, затронутую перерисовкой.
		/// </summary>
		/// <param name="args">Аргументы перерисовки страницы.</param>
		/// <returns>Прямоугольник <see cref="VectorRectangle"/>.</returns>
		/// <exclude/>
		protected abstract VectorRectangle GetVisibleRegion(PageInvalidateEventArgs args);

		protected abstract Vector VisibleAreaSize{get;}

		protected int CurrentElementPage
		{
			get{return this.currentElementPage;}
		}

		protected IDocumentElement CurrentElement
		{
			get{return this.currentElement;}
		}
		/// <summary>
		/// Поиск первого вхождения по определенным параметрам.
		/// </summary>
		/// <param name="args"><see cref="FindTextArgument"/>
		/// </param>
		/// <returns>Найденный <see cref="IDocumentElement">IDocumentElement</see> или NULL.</returns>
		public IDocumentElement FindFirst(FindTextArgument args)
		{
			// Each return path below ends the update begun here.
			this.Manager.BeginUpdate();
			this.currentPageElements.Clear();
			this.currentElementPage = -1;
			this.currentElement = null;

			// Down selects index 0 of the sorted matches, the topmost and then leftmost one; Up
			// selects the last.
			if(args.FindDirection == FindDirection.Down)
			{
				for(int i = 0; i < this.Document.Pages.Count; i++)
				{
					ICompositeElement page = this.Document.Pages[i] as ICompositeElement;
					ArrayList elements = new ArrayList();
					if(page != null)
					{
						this.FindText(args, page, elements);
					}

					if(elements.Count > 0)
					{
						this.PageNumber = i;
						this.CopyElements(elements, this.currentPageElements);
						this.currentElementPage = i;
						this.currentElement = this.currentPageElements.GetByIndex(0) as IDocumentElement;

						this.EnsureVisible(this.currentElement as IElement);
						this.Manager.Invalidate();
						this.Manager.EndUpdate();
						return this.currentElement;
					}
				}
			}
			else
			{
				for(int i = this.Document.Pages.Count - 1; i >= 0; i--)
				{
					ICompositeElement page = this.Document.Pages[i] as ICompositeElement;
					ArrayList elements = new ArrayList();
					if(page != null)
					{
						this.FindText(args, page, elements);
					}

					if(elements.Count > 0)
					{
						this.PageNumber = i;
						this.CopyElements(elements, this.currentPageElements);
						this.currentElementPage = i;
						this.currentElement = this.currentPageElements.GetByIndex(this.currentPageElements.Count - 1) as IDocumentElement;

						this.EnsureVisible(this.currentElement as IElement);
						this.Manager.EndUpdate();
						return this.currentElement;
					}
				}
			}
			// Reached only when no page has a match; the state stays cleared, so a following
			// FindNext throws.
			this.Manager.Invalidate();
			this.Manager.EndUpdate();
			return null;
		}
		/// <summary>
		/// Поиск последующего вхождения по определенным параметрам.
		/// </summary>
		/// <param name="args"><see cref="FindTextArgument"/>
		/// </param>
		/// <returns>Найденный <see cref="IDocumentElement">IDocumentElement</see> или NULL.</returns>
		public IDocumentElement FindNext(FindTextArgument args)
		{
			if(this.CurrentElementPage == -1)
			{
				throw ExceptionBuilder.PreOperationRequired("FindFirst");
			}
			else
			{
				// Example: with 3 matches and the current one at index 2, Down gives 3, which
				// fails the bounds check and moves the search to the next page.
				int i = this.currentPageElements.IndexOfValue(this.currentElement);

				if(args.FindDirection == FindDirection.Down)
				{
					i++;
				}
				else
				{
					i--;
				}

				if(i < this.currentPageElements.Count && i >= 0)
				{
					this.currentElement = this.currentPageElements.GetByIndex(i) as IDocumentElement;
					this.Manager.BeginUpdate();
					this.EnsureVisible(this.currentElement as IElement);
					this.Manager.Invalidate();
					this.Manager.EndUpdate();
					return this.currentElement;
				}

				// Past either end of this page's list, the list is cleared and the pages after
				// (Down) or before (Up) the current one are scanned with the arguments given here.
				// The first page with matches supplies its first or last match.
				this.currentPageElements.Clear();
				if(args.FindDirection == FindDirection.Down)
				{
					for(int j = this.CurrentElementPage + 1; j < this.Document.Pages.Count; j++)
					{
						ICompositeElement page = this.Document.Pages[j] as ICompositeElement;
						ArrayList elements = new ArrayList();
						if(page != null)
						{
							this.FindText(args, page, elements);
						}
						if(elements.Count > 0)
						{
							this.PageNumber = j;
							this.CopyElements(elements, this.currentPageElements);
							this.currentElementPage = j;
							this.currentElement = this.currentPageElements.GetByIndex(0) as IDocumentElement;
							this.Manager.BeginUpdate();
							this.EnsureVisible(this.currentElement as IElement);
							this.Manager.Invalidate();
							this.Manager.EndUpdate();
							return this.currentElement;
						}
					}
				}
				else
				{
					for(int j = this.CurrentElementPage - 1; j >= 0; j--)
					{
						ICompositeElement page = this.Document.Pages[j] as ICompositeElement;
						ArrayList elements = new ArrayList();
						if(page != null)
						{
							this.FindText(args, page, elements);
						}
						if(elements.Count > 0)
						{
							this.PageNumber = j;
							this.CopyElements(elements, this.currentPageElements);
							this.currentElementPage = j;
							this.currentElement = this.currentPageElements.GetByIndex(this.currentPageElements.Count - 1) as IDocumentElement;
							this.Manager.BeginUpdate();
							this.EnsureVisible(this.currentElement as IElement);
							this.Manager.Invalidate();
							this.Manager.EndUpdate();
							return this.currentElement;
						}
					}
				}
				// No further page matches; the page index and current element keep their last
				// values while the match list stays empty.
				return null;
			}
		}

		/// <summary>
		/// ищет документом элемент с указанной закладкой
		/// </summary>
		/// <param name="bookmark"></param>
		/// <returns>IDocumentElement element</returns>
		public override IDocumentElement FindBookmark(String bookmark)
		{
			IDocumentElement bookmarkElement = null;
			// Pages are tried in document order, and each page is tested before its descendants;
			// the first match ends the loop.
			foreach(IPage page in this.Document.Pages)
			{
				// A page that is itself an IDocumentElement is returned when it carries the
				// bookmark.
				IDocumentElement d = page as IDocumentElement;
				if(d != null && d.Bookmark == bookmark)
				{
					return d;
				}
				ICompositeElement c = page as ICompositeElement;
				if(c != null)
				{
					bookmarkElement = this.FindBookmark(bookmark, c);
				}
				// A page without the bookmark leaves this null, so the loop goes on to the next
				// page.
				if(bookmarkElement != null)
				{
					break;
				}
			}
			return bookmarkElement;
		}

		/// <summary>
		/// получает все оглавления всех страниц документа
		/// </summary>
		/// <returns></returns>
		public override ArrayList GetContents()
		{
			// Collects, page by page and depth first, each document element whose bookmark starts
			// with '#' and is longer than one character, as FillContentsList accepts them.
			ArrayList list = new ArrayList();
			foreach(IPage page in this.Document.Pages)
			{
				ICompositeElement c = page as ICompositeElement;
				if(c != null)
				{
					this.FillContentsList(c, list);
				}
			}
			return list;
		}
	}
}
