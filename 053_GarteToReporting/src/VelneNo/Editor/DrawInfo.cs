using System;

using GarteTo.Reporting.VelneNo.Syntax;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Информация о покраске символа.
	/// </summary>
	public class DrawInfo : IDrawInfo
	{
        /// <summary>
        /// Сбрасывает состояние
        /// </summary>
        public void Reset()
        {
            // Reset must restore exactly the same values as the field initializers below, so a
            // reused instance matches a freshly created one; change both lists together.
            text = String.Empty;
            selection = false;
            // -1 means no style or index is set; every index field starts from it, so valid
            // indices begin at 0.
            style = -1;
            textStyle = TextStyle.None;
            ch = -1;
            line = -1;
            page = -1;
            gutterImage = -1;
        }
        #region Fields
		/// <summary>
		/// Starts empty rather than null, so callers can read it without a null check until one
		/// assigns null.
		/// </summary>
		private string text = string.Empty; // покрасочный символ
		private bool selection; // символ находится в области выделения
		private short style = -1; // базовый стиль покраски текста
		private TextStyle textStyle = TextStyle.None; // стиль из синтаксиса
		private int ch = -1; // индекс символа в строке
		private int line = -1; // индекс строки в тексте
		private int page = -1; // индекс страницы в строке
		private int gutterImage = -1; // индекс картинки в gutter
		#endregion Fields

		#region Properties
		/// <summary>
		/// Символ покраски (таб, не отображаемый, отображаемый).
		/// </summary>
		public string Text
		{
			get {return text;}
			set {text = value;}
		}

		/// <summary>
		/// Определяет, выделен или нет данный символ.
		/// </summary>
		public bool Selection
		{
			get {return selection;}
			set {selection = value;}
		}

		/// <summary>
		/// Базовый стиль покраски (не выделении) на основе текущих настроек.
		/// </summary>
		public short Style
		{
			get {return style;}
			set {style = value;}
		}

		/// <summary>
		/// Стиль покраски на основе синтаксической подсветки.
		/// </summary>
		public TextStyle TextStyle
		{
			get {return textStyle;}
			set {textStyle = value;}
		}

		/// <summary>
		/// Индекс фрагмента текста.
		/// </summary>
		public int Char
		{
			get {return ch;}
			set {ch = value;}
		}

		/// <summary>
		/// Индекс строки.
		/// </summary>
		public int Line
		{
			get {return line;}
			set {line = value;}
		}

		/// <summary>
		/// Индекс картинки.
		/// </summary>
		public int GutterImage
		{
			get {return gutterImage;}
			set {gutterImage = value;}
		}

		/// <summary>
		/// Индекс страницы.
		/// </summary>
		public int Page
		{
			get {return page;}
			set {page = value;}
		}
		#endregion Properties
	}
}
