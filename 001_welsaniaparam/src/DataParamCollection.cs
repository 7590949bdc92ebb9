using System.Collections;

namespace welsania.param
{
	/// <summary>
	/// Типизированный список параметров
	/// </summary>
	public class DataParamCollection : CollectionBase
	{
		public DataParamCollection() { }

		public DataParam this[int index]
		{
			get { return (DataParam)(List[index]); }
			set { List[index] = value; }
		}

		public int Add(DataParam value)
		{
			return List.Add(value);
		}
	}
}
