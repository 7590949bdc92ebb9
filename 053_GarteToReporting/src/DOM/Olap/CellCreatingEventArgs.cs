/*
 * Carries one cell about to be created: its kind, the X, Y and fact items behind it, and text and
 * style that handlers may replace. Value picks the item that matches Type. Fact gives Fact.Value,
 * XDimension gives XItem.Value, and any other type gives YItem.Value.
 */
using System;
using GarteTo.Reporting.Data.Olap;

namespace GarteTo.Reporting.DOM.Olap
{
	public class CellCreatingEventArgs : EventArgs
	{
		private CellType type;
		public CellType Type 
		{
			get 
			{
				return type;
			}
		}

		private string text;
		public string Text 
		{
			get 
			{
				return text;
			}
			set 
			{
				text = value;
			}
		}

		private string style;
		public string Style 
		{
			get 
			{
				return style;
			}
			set 
			{
				style = value;
			}
		}

		private ItemInfo xItem;
		public ItemInfo XItem 
		{
			get
			{
				return xItem;
			}
		}

		private ItemInfo yItem;
		public ItemInfo YItem
		{
			get 
			{
				return yItem;
			}
		}

		private ItemInfo fact;
		public ItemInfo Fact
		{
			get 
			{
				return fact;
			}
		}

		/// <summary>
		/// The item for the chosen branch must not be null, or reading Value throws
		/// NullReferenceException.
		/// </summary>
		public object Value 
		{
			get 
			{
				if(Type == CellType.Fact)
				{
					return Fact.Value;
				}
				else if(Type == CellType.XDimension)
				{
					return XItem.Value;
				}
				else
				{
					return YItem.Value;
				}
			}
		}

		public enum CellType 
		{
			XDimension, 
			YDimension, 
			Fact
		}

		public CellCreatingEventArgs(CellType type, string text, 
			string style, ItemInfo xItem, ItemInfo yItem, ItemInfo fact)
		{
			this.type = type;
			this.text = text;
			this.style = style;
			this.xItem = xItem;
			this.yItem = yItem;
			this.fact = fact;
		}

		public class ItemInfo
		{
			public ItemInfo (Field field, object value)
			{
				this.value = value;
				this.field = field;
			}

			private object value;
			public object Value 
			{
				get 
				{
					return value;
				}
			}

			private Field field;
			public Field Field 
			{
				get 
				{
					return field;
				}
			}

			public bool IsTotal 
			{
				get 
				{
					// Compares the exact runtime type, so a null value or a subclass of
					// FieldItem.TotalValue gives false.
					return value != null && value.GetType() == typeof (FieldItem.TotalValue);
				}
			}
		}
	}
}
