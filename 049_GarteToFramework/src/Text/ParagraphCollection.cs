/*
 * Typed list of Paragraph objects built on CollectionBase, with each member forwarding to the
 * inner List. Order, duplicates and invalid indexes therefore behave as that list does.
 */
using System;
using System.Collections.Generic;
using System.Collections;

#pragma warning disable 1591

namespace GarteTo.Framework.Text
{
	[ExcludeDocumentation]
	internal class ParagraphCollection : CollectionBase
	{
		#region Methods

		public Paragraph Add(Paragraph value)
		{
			this.List.Add(value);
			return value;
		}

		/// <summary>
		/// Appends a new left-aligned paragraph and returns it so the caller can fill its
		/// fragments.
		/// </summary>
		public Paragraph Add()
		{
			return Add(new Paragraph());
		}

		public void AddRange(Paragraph[] values)
		{
			foreach (Paragraph item in values) this.Add(item);
		}

		public void Remove(Paragraph value)
		{
			this.List.Remove(value);
		}

		public void Insert(int index, Paragraph value)
		{
			this.List.Insert(index, value);
		}

		public bool Contains(Paragraph value)
		{
			return this.List.Contains(value);
		}

		public int IndexOf(Paragraph value)
		{
			return this.List.IndexOf(value);
		}

		#endregion

		#region Properties

		public Paragraph this[int index]
		{
			get { return this.List[index] as Paragraph; }
			set { this.List[index] = value; }
		}

		#endregion
	}
}
#pragma warning restore 1591
