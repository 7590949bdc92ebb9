using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Коллекция объектов ReportControl.
	/// </summary>
	[Serializable]
	public class ReportControlCollection : System.Collections.CollectionBase, IEnumerable<ReportControl>
	{
		#region Поля
		
		/// <summary>
		/// Родительский элемент.
		/// </summary>
		private ReportComponent parent;
		
		#endregion

		#region Конструкторы

		/// <summary>
		/// Создает экземпляр объекта ReportControlCollection.
		/// </summary>
		public ReportControlCollection()
		{
		}

		/// <summary>
		/// Создает экземпляр объекта ReportControlCollection.
		/// </summary>
		internal ReportControlCollection(ReportComponent parent)
		{
			// Only collections created with a parent assign Parent to inserted controls; the
			// public constructor leaves parent null and Parent untouched.
			this.parent = parent;
		}

		#endregion

		#region Методы
		
		/// <summary>
		/// Добавляет контрол в коллекцию и делает контрол дочерним 
		/// для родительского объекта.
		/// </summary>
		/// <param name="value">Контрол для добавления в коллекцию.</param>
		/// <returns>Контрол, который добавлен в коллекцию.</returns>
		public ReportControl Add(ReportControl value)
		{
			// Goes through List so that CollectionBase runs OnInsert, which sets the control's
			// Parent.
			List.Add(value);
			return value;
		}

		/// <summary>
		/// Добавляет массив контрол в коллекцию и делает контролы дочерними
		/// для родительского объекта.
		/// </summary>
		/// <param name="values">Массив контролов для добавления в коллекцию.</param>
		public void AddRange(ReportControl[] values)
		{
			// Controls are added one by one, so a failure part way leaves the earlier ones already
			// in the collection; a null array throws before any are added.
			foreach (ReportControl value in values)
			{	
				Add(value);
			}
		}

		/// <summary>
		/// Удаляет контрол из коллекции.
		/// </summary>
		/// <param name="value">Контрол для удаления из коллекции.</param>
		public void Remove(ReportControl value)
		{
			this.List.Remove(value);
		}

		/// <summary>
		/// Добавляет контрол в указанную позицию коллекции и делает контрол дочерним
		/// для родительского объекта.
		/// </summary>
		/// <param name="index">Позиция в коллекции куда нужно вставить контрол.</param>
		/// <param name="value">Контрол для добавления в коллекцию.</param>
		public void Insert(int index, ReportControl value)
		{
			List.Insert(index, value);
		}

		/// <summary>
		/// Проверяет, содержится ли контрол в коллекции.
		/// </summary>
		/// <param name="value">Контрол для проверки на наличие в коллекцию.</param>
		/// <returns>True, если contol содержится в коллекции и false в обратном случае.</returns>
		public bool Contains(ReportControl value)
		{
			return List.Contains(value);
		}

		/// <summary>
		/// Индексация коллекции объектов ReportControl.
		/// </summary>
		public ReportControl this[int index]
		{
			get
			{
				// Returns null rather than throwing if the stored item is not a ReportControl.
				return List[index] as ReportControl;
			}
		}

		/// <summary>
		/// Возвращает позицию контрола в коллекции.
		/// </summary>
		/// <param name="value">Контрол позицию которого нужно определить.</param>
		/// <returns>Позиция контрола в коллекции.</returns>
		public int IndexOf(ReportControl value)
		{
			return List.IndexOf(value);
		}

		/// <summary>
		/// Действия, выполняемые при вставке объекта в коллекцию.
		/// </summary>
		/// <param name="index">Позиция объекта в коллекции.</param>
		/// <param name="value">Объект, который вставляется в коллекцию.</param>
		protected override void OnInsert(int index, object value)
		{
			// The cast throws for an object that is not a ReportControl, stopping the insert
			// before it reaches the list.
			if (this.parent != null)
			{
				((ReportControl)value).Parent = this.parent;
			}

			base.OnInsert(index, value);
		}

		/// <summary>
		/// Действия, выполняемые при удалении объекта из коллекции.
		/// </summary>
		/// <param name="index">Позиция объекта в коллекции.</param>
		/// <param name="value">Объект, который удаляется из коллекции.</param>
		protected override void OnRemove(int index, object value)
		{
			ReportControl control = (ReportControl)value;
			// Parent is cleared only while it still points at this collection's owner, so a
			// control already moved to another parent keeps that link.
			if (parent == control.Parent)
			{
				control.Parent = null;
			}
			base.OnRemove(index, value);
		}

		#endregion
        #region IEnumerable<ReportControl> Members

        public IEnumerator<ReportControl> GetEnumerator()
        {
            return new ReportControlCollectionEnumerator(this);
        }

        #endregion
        /// <summary>
        /// The enumerator reads the live collection by index with no version check, so changes made
        /// during a loop shift or skip items rather than throwing.
        /// </summary>
        class ReportControlCollectionEnumerator : IEnumerator<ReportControl>
        {
            public ReportControlCollectionEnumerator(ReportControlCollection collection)
            {
                _collection = collection;
            }

            #region IDisposable Members

            public void Dispose()
            {
            }

            #endregion

            #region IEnumerator Members

            #region IEnumerator<ReportControl> Members

            public ReportControl Current
            {
                get
                {
                    // Current throws before the first MoveNext and after the end, when index lies
                    // outside 0..Count-1.
                    if (index < 0 || index >= _collection.Count) 
                        throw new InvalidOperationException();
                    return _collection[index];
                }
            }

            #endregion

            #region IEnumerator Members

            object IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                // With index starting at -1, the first call moves to 0; an empty collection
                // returns false at once.
                index++;
                return index < _collection.Count;
            }

            public void Reset()
            {
                index = -1;
            }

            #endregion

            #endregion

            #region Members
            ReportControlCollection _collection = null;
            int index = -1;
            #endregion
        }
    }
}
