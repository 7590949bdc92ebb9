using System;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// опции, задаваемые при поиске текста
	/// </summary>
	public class FindTextOptions
	{
		/// <summary>
		/// учитывать регистр при поиске
		/// </summary>
		private bool matchCase;
		public bool MatchCase
		{
			get
			{
				return matchCase;
			}
			set
			{
				matchCase = value;
			}
		}
	}

	/// <summary>
	/// Аргумент функции FindTextInReport
	/// </summary>
	public class FindTextArgument
	{
		/// <summary>
		/// Starts as a fresh options object, so MatchCase reads false until set. The setter stores
		/// whatever it is given, including null.
		/// </summary>
		private FindTextOptions options = new FindTextOptions();
		public FindTextOptions Options
		{
			get
			{
				return options;
			}
			set
			{
				options = value;
			}
		}

		/// <summary>
		/// Область поиска
		/// </summary>
		private FindScope findScope;
		public FindScope FindScope
		{
			get
			{
				return findScope;
			}
			set
			{
				findScope = value;
			}
		}

		/// <summary>
		/// Направление поиска
		/// </summary>
		private FindDirection findDirection = FindDirection.Down;
		public FindDirection FindDirection
		{
			get
			{
				return findDirection;
			}
			set
			{
				findDirection = value;
			}
		}

		/// <summary>
		/// Текст, по которму ведется поиск
		/// </summary>
		private string findText = String.Empty;
		public string FindText
		{
			get
			{
				return findText;
			}
			set
			{
				findText = value;
			}
		}
	}

}
