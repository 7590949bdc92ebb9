using System.Drawing;
using System.Windows.Forms;

using GarteTo.Reporting.VelneNo.Common;
using GarteTo.Reporting.VelneNo.Editor.CodeCompletion;
using GarteTo.Reporting.VelneNo.Editor.TextSource;

namespace GarteTo.Reporting.VelneNo.Editor
{
	/// <summary>
	/// Реестр констант редактора.
	/// </summary>
	public class EditConsts
	{
		/// <summary>
		/// Смещение начала текста верхнего колонтитула от левого угла страницы.
		/// </summary>
		public const int DefaultPrintHeaderOffsetX = 24;

		/// <summary>
		/// Смещение текста верхнего колонтитула от верхней границы страницы.
		/// </summary>
		public const int DefaultPrintHeaderOffsetY = 8;

		/// <summary>
		/// Минимальное поле страницы.
		/// </summary>
		public const int MinPageIndent = 4;

		/// <summary>
		/// Опции поведения колонки со свертками и имитирующими отступами. 
		/// </summary>
		public static OutlineOptions DefaultOutlineOptions = OutlineOptions.DrawLines | 
			OutlineOptions.DrawButtons | OutlineOptions.ShowHints;

		/// <summary>
		/// Опции поведения объединенного gutter. 
		/// </summary>
		public static GutterOptions DefaultGutterOptions = GutterOptions.PaintBookMarks | 
            GutterOptions.PaintLineModificators;

		/// <summary>
		/// Опции, задающие поведение механизма автозавершения.
		/// </summary>
		public static CodeCompletionFlags DefaultCodeCompletionFlags = CodeCompletionFlags.CloseOnEscape | 
			CodeCompletionFlags.AcceptOnEnter | CodeCompletionFlags.CloseOnMouseLeave | 
			CodeCompletionFlags.CloseOnLostFocus | CodeCompletionFlags.AcceptOnDblClick | 
			CodeCompletionFlags.FeetToScreen | CodeCompletionFlags.AcceptOnDelimiter | 
			CodeCompletionFlags.AcceptOnTab;

		/// <summary>
		/// Опции печати документа.
		/// </summary>
		public static PrintOptions DefaultPrintOptions = PrintOptions.LineNumbers | 
			PrintOptions.PageNumbers | PrintOptions.WordWrap | PrintOptions.UseColors | 
			PrintOptions.UseSyntax | PrintOptions.UseHeader | PrintOptions.UseFooter | 
			PrintOptions.DisplayProgress;

		/// <summary>
		/// Границы рисования редактора.
		/// </summary>
		public const EditBorderStyle DefaultBorderStyle = EditBorderStyle.Fixed3D; 

		/// <summary>
		/// Реакция эдитора на действие колесика.
		/// </summary>
		public const int WheelDelta = 120;

		/// <summary>
		/// Опции выделения и вставки в эдиторе.
		/// </summary>
		public static SelectionOptions DefaultSelectionOptions = SelectionOptions.OverwriteBlocks | 
			SelectionOptions.SmartFormat | SelectionOptions.ClearOnDrag | SelectionOptions.CopyLineWhenEmpty;

		/// <summary>
		/// Опции навигации по тексту.
		/// </summary>
		public static NavigateOptions DefaultNavigateOptions = NavigateOptions.UpAtLineBegin | NavigateOptions.DownAtLineEnd;

		/// <summary>
		/// Опции, регламентирующие способ отступов в эдиторе.
		/// </summary>
		public static IndentOptions DefaultIndentOptions = IndentOptions.AutoIndent | IndentOptions.SmartIndent;

		/// <summary>
		/// Опции, регламентирующие способ отмены операций.
		/// </summary>
		public static UndoOptions DefaultUndoOptions = UndoOptions.AllowUndo | UndoOptions.GroupUndo | 
			UndoOptions.UndoAfterSave;

		/// <summary>
		/// Опции поиска и заменен в эдиторе.
		/// </summary>
		public static SearchOptions DefaultSearchOptions = SearchOptions.FindTextAtCursor | 
			SearchOptions.FindSelectedText | SearchOptions.CycledSearch;

		/// <summary>
		/// Опции отрисовки линий.
		/// </summary>
		public static LineStyleOptions DefaultLineStyleOptions = LineStyleOptions.InvertColors;

		/// <summary>
		/// Опции работы линейки.
		/// </summary>
		public static RulerOptions DefaultRulerOptions = RulerOptions.Discrete | RulerOptions.AllowDrag | 
			RulerOptions.DisplayDragLine;

		/// <summary>
		/// Варианты выделения в эдиторе.
		/// </summary>
		public static AllowedSelectionMode DefaultSelectionMode = AllowedSelectionMode.Stream | AllowedSelectionMode.Block;

		/// <summary>
		/// Варианты прокрутки.
		/// </summary>
		public static ScrollingOptions DefaultScrollingOptions = ScrollingOptions.SmoothScroll | 
			ScrollingOptions.UseScrollDelta | ScrollingOptions.SystemScrollbars;

		/// <summary>
		/// Цвет фигурных скобок.
		/// </summary>
		public static Color DefaultBracesForeColor = Color.Black;

		/// <summary>
		/// Цвет подложки под фигурными скобками.
		/// </summary>
		public static Color DefaultBracesBackColor = Color.Empty;

		/// <summary>
		/// Цвет фона путевых точек (стрелки).
		/// </summary>
		public static Color DefaultArrowBackColor = Color.Silver;

		/// <summary>
		/// Цвет фигурных скобок дополнительной путевой точки.
		/// </summary>
		public static Color DefaultArrowForeColor = Color.Black;

		/// <summary>
		/// Цвет текста закладок.
		/// </summary>
		public static Color DefaultLineBookmarksColor = Color.Red;

		/// <summary>
		/// Цвета цифр нумерации строк.
		/// </summary>
		public static Color DefaultLineNumbersForeColor = Color.Teal;

		/// <summary>
		/// Цвет подложки нумерации строк.
		/// </summary>
		public static Color DefaultLineNumbersBackColor = SystemColors.Window;

		/// <summary>
		/// Цвет линий.
		/// </summary>
		public static Color DefaultLineStyleForeColor = SystemColors.WindowText;

		/// <summary>
		/// Цвет фона линий.
		/// </summary>
		public static Color DefaultLineStyleBackColor = SystemColors.Window;

		/// <summary>
		/// Цвет верхнего колонтитула.
		/// </summary>
		public static Color DefaultPrintHeaderForeColor = Color.Black;

		/// <summary>
		/// Цвет прозрачности фона (аналог G.TransparentColor).
		/// </summary>
		public static Color DefaultTransparentColor = Color.Fuchsia;

		/// <summary>
		/// Цвет активной ссылки.
		/// </summary>
		public static Color DefaultUrlForeColor = Color.Blue;

		/// <summary>
		/// Цвет фона gutter.
		/// </summary>
		public static Color DefaultGutterBackColor = SystemColors.Control;
		
		/// <summary>
		/// Цвет номеров в gutter.
		/// </summary>
		public static Color DefaultGutterForeColor = Color.Gray;
		
		/// <summary>
		/// Цвет отключенного текста.
		/// </summary>
		public static Color DefaultDisabledForeColor = SystemColors.GrayText;

		/// <summary>
		/// Цвет задней подложки в подсказках.
		/// </summary>
		public static Color DefaultInfoBackColor = SystemColors.Info;

		/// <summary>
		/// Линия между порциями строк в отображении колонок.
		/// </summary>
		public static Color DefaultLineSeparatorColor = SystemColors.ScrollBar;
		
		/// <summary>
		/// Цвет линии между порциями строк в отображении колонок.
		/// </summary>
		public static Color DefaultLineSeparatorLineColor = SystemColors.ControlText;

		/// <summary>
		/// Цвет разделительных линий в свернутых областях.
		/// </summary>
		public static Color DefaultContentDividerColor = Color.Gray;

		/// <summary>
		/// Цвет текста выделенной области в фокусе.
		/// </summary>
		public static Color DefaultHighlightForeColor = SystemColors.HighlightText;
		
		/// <summary>
		/// Цвет фона выделенной области в фокусе.
		/// </summary>
		public static Color DefaultHighlightBackColor = SystemColors.Highlight;
		
		/// <summary>
		/// Цвет текста выделенной области вне фокуса.
		/// </summary>
		public static Color DefaultInactiveHighlightForeColor = SystemColors.InactiveCaptionText;
		
		/// <summary>
		/// Цвет фона выделенной области вне фокуса.
		/// </summary>
		public static Color DefaultInactiveHighlightBackColor = SystemColors.InactiveCaption;
		
		/// <summary>
		/// Цвет рамки выделенной области.
		/// </summary>
		public static Color DefaultSelectionBorderColor = SystemColors.InactiveCaption;

		/// <summary>
		/// Цвет перемещаемого текста во время d'n'd.
		/// </summary>
		public static Color DefaultSelectionDragColor = Color.Chocolate;

		/// <summary>
		/// Цвет линии отступа.
		/// </summary>
		public static Color DefaultMarginForeColor = Color.Gray;
		
		/// <summary>
		/// Цвет линии отступа за позицией разрыва колонки.
		/// </summary>
		public static Color DefaultMarginColumnForeColor = Color.LightGray;
		
		/// <summary>
		/// Цвет установочных линий в колонке отступа.
		/// </summary>
		public static Color DefaultColumnsIndentForeColor = SystemColors.ControlLight;
		
		/// <summary>
		/// Цвет линий свернутого текста.
		/// </summary>
		public static Color DefaultOutlineForeColor = Color.DarkGray;

		/// <summary>
		/// Цвет ошибочного написания.
		/// </summary>
		public static Color DefaultSpellForeColor = Color.Red;

		/// <summary>
		/// Цвет колонтитулов.
		/// </summary>
		public static Color DefaultHeaderFontColor = Color.LightGray;

		/// <summary>
		/// Цвет подложки линейки.
		/// </summary>
		public static Color DefaultRulerBackColor = Color.FromArgb(155, 187, 227);

		/// <summary>
		/// Цвет подложки отступов линейки.
		/// </summary>
		public static Color DefaultRulerIndentBackColor = Color.FromArgb(177, 202, 235);
		
		/// <summary>
		/// Цвет "модифицированной" линии.
		/// </summary>
		public static Color DefaultLineModificatorChangedColor = Color.Yellow;

		/// <summary>
		/// Цвет "не модифицированной" строки.
		/// </summary>
		public static Color DefaultLineModificatorSavedColor = Color.Lime;

		/// <summary>
		/// Цвет гипертекста.
		/// </summary>
		public static Color DefaultHyperTextForeColor = Color.Blue;

		/// <summary>
		/// Цвет символов перевода строк и пробелов.
		/// </summary>
		public static Color DefaultWhiteSpaceForeColor = Color.Teal;

		/// <summary>
		/// Фоновый цвет текста, не являющегося частью шаблона - ходовые выражения.
		/// </summary>
		public static Color DefaultSnippetBackColor = Color.LightSteelBlue;
		
		/// <summary>
		/// Цвет фона страницы.
		/// </summary>
		public static Color DefaultPageBackColor = Color.FromArgb(101, 145, 205);
		
		/// <summary>
		/// Цвет рамки страницы.
		/// </summary>
		public static Color DefaultPageBorderColor = SystemColors.WindowFrame;

		/// <summary>
		/// Цвет подложки дополнительной колонки страницы.
		/// </summary>
		public static Color DefaultUserMarginBackColor = SystemColors.Window;
		
		/// <summary>
		/// Цвет текста дополнительной колонки страницы.
		/// </summary>
		public static Color DefaultUserMarginForeColor = SystemColors.ControlText;

		/// <summary>
		/// Символы, открывающие скобки.
		/// </summary>
		public static char[] DefaultOpenBraces = new char[] {'(', '[', '{'};

		/// <summary>
		/// Символы, закрывающие скобки.
		/// </summary>
		public static char[] DefaultClosingBraces = new char[] {')', ']', '}', };

		/// <summary>
		/// Шрифт для выделенных фигурных скобок.
		/// </summary>
		public static FontStyle DefaultBracesFontStyle = FontStyle.Bold;

		/// <summary>
		/// Шрифт для текста колонтитулов.
		/// </summary>
		public static FontStyle DefaultHeaderFontStyle = FontStyle.Regular;

		/// <summary>
		/// Шрифт для url.
		/// </summary>
		public static FontStyle DefaultUrlFontStyle = FontStyle.Underline;

		/// <summary>
		/// Шрифт для комментариев.
		/// </summary>
		public static FontStyle DefaultCommentsFontStyle = FontStyle.Italic;

		/// <summary>
		/// Текст компактной свертки.
		/// </summary>
		public static string DefaultOutlineText = "...";

		/// <summary>
		/// Текст разбивки текста на колонки.
		/// </summary>
		public static string ColumnSeparator = "|";

		/// <summary>
		/// Разделители, для поиска.
		/// </summary>
		public static string DefaultDelimiters = ";.,:'\"{}[]()?!@#$%^&*-+=|\\/<>";

		/// <summary>
		/// Символы, входящие в url адреса.
		/// </summary>
		public static string DefaultUrlChars = "_.:/@-?=~&;%+";

		/// <summary>
		/// Разделители, которые игнорируются проверкой правописания.
		/// </summary>
		public static string DefaultSpellDelimiters = ";.,:\"{}[]()?!@#$%^&*-+=|\\/<>";

		/// <summary>
		/// Разделители для автоисправления.
		/// </summary>
		public static string DefaultAutoCorrectDelimiters = " .,;:" + '\r' + '\t';

		/// <summary>
		/// Макрос вывода номера текущей страницы.
		/// </summary>
		public static string PageTag = "\\[page]";

		/// <summary>
		/// Макрос вывода номера общего кол-ва страниц.
		/// </summary>
		public static string PagesTag = "\\[pages]";

		/// <summary>
		/// Макрос вывода текущей даты.
		/// </summary>
		public static string DateTag = "\\[date]";

		/// <summary>
		/// Макрос вывода текущего времени.
		/// </summary>
		public static string TimeTag = "\\[time]";

		/// <summary>
		/// Макрос вывода имени текущего пользователя.
		/// </summary>
		public static string UserTag = "\\[username]";		

		/// <summary>
		/// Текст ссылки на письмо в формате USER_NAME(at)SERVER(dot)domain.
		/// </summary>
		public static string MailTo = "MAILTO:";

		/// <summary>
		/// Префикс адреса.
		/// </summary>
		public static string WWW = "WWW.";
		
		/// <summary>
		/// Протокол публикации.
		/// </summary>
		public static string HTTPProtocol = "HTTP://";
		
		/// <summary>
		/// Протокол файловой системы.
		/// </summary>
		public static string FTPProtocol = "FTP://";

		/// <summary>
		/// Старый протокол файловой системы.
		/// </summary>
		public static string GopherProtocol = "GOPHER://";

		/// <summary>
		/// Протокол локального сервера.
		/// </summary>
		public static string FileProtocol = "FILE://";
		
		/// <summary>
		/// Шрифт для цифр колонтитулов.
		/// </summary>
		public static string HeaderFontName = "Times New";

		/// <summary>
		/// Смежная колонка слева.
		/// </summary>	
		public static int DefaultPageHorzOffset = 64;
		
		/// <summary>
		/// Смежная колонка сверху.
		/// </summary>
		public static int DefaultPageVertOffset = DefaultPrintHeaderOffsetX;

		/// <summary>
		/// Поле текста страницы.
		/// </summary>
		public static int DefaultPageMargin = 100;

		/// <summary>
		/// Поле обводки страницы.
		/// </summary>
		public static int DefaultPageMarginSize = DefaultPrintHeaderOffsetX;

		/// <summary>
		/// Текст макроса для конвертирования в число символов.
		/// </summary>
		public static string DefaultUserMarginText = "\\[chars] chars";

		/// <summary>
		/// Макрос вывода номера текущей строки.
		/// </summary>
		public static string LineTag = "\\[line]";
		
		/// <summary>
		/// Макрос вывода текущего кол-во символов в строке.
		/// </summary>
		public static string CharsTag = "\\[chars]";

		/// <summary>
		/// Символ рисования таба при просмотре скрытых символов.
		/// </summary>
		public static char TabSymbol = '→';
		
		/// <summary>
		/// Символ рисования пробела при просмотре скрытых символов.
		/// </summary>	
		public static char SpaceSymbol = '·';

		/// <summary>
		/// Символ рисования длинного пробела (BigSpace) при просмотре скрытых символов.
		/// </summary>
		public static char LongSpaceSymbol = '\u3000';
		
		/// <summary>
		/// Символ рисования перехода строки при просмотре скрытых символов.
		/// </summary>
		public static char EolSymbol = '¶';
		
		/// <summary>
		/// Символ рисования конца файла при просмотре скрытых символов.
		/// </summary>
		public static char EofSymbol = '_';
		
		/// <summary>
		/// Символ рисования переноса слов при просмотре скрытых символов.
		/// </summary>
		public static char WordWrapSymbol = '…';

		/// <summary>
		/// Текст компактной свертки при отображении колонок.
		/// </summary>
		public static string DottedText = "...";

		/// <summary>
		/// Символы, по которым начинается поиск выделения в обощенном ChangeBlock.
		/// </summary>
		public static string DefaultCodeCompletionChars = ".(";

		/// <summary>
		/// Поисковый паттерн ходовых выражений.
		/// </summary>
		public static string DefaultSnippetPattern = @"[a-zA-Z_][a-zA-Z0-9_]*";

		/// <summary>
		/// Поисковый паттерн начала зоны выбора.
		/// </summary>
		public static string DefaultSnippetSelectedPattern = @"selected";

		/// <summary>
		/// Поисковый паттерн конца зоны выбора.
		/// </summary>
		public static string DefaultSnippetEndPattern = @"end";

		/// <summary>
		/// Кол-во строк, отображаемых в автозавершении кода по умолчанию.
		/// </summary>
		public static int DefaultDropDownCount = 8;

		/// <summary>
		/// Макс. кол-во строк, отображаемых в автозавершении кода.
		/// </summary>
		public static int MaxDropDownCount = 10;

		/// <summary>
		/// Мин. ширина окна в автозавершении кода.
		/// </summary>
		public static int DefaultMinListBoxWidth = 50;

		/// <summary>
		/// Мин. высота окна в автозавершении кода.
		/// </summary>
		public static int DefaultMinListBoxHeight = 50;

		/// <summary>
		/// Задержка до вывода подсказки.
		/// </summary>
		public static int DefaultHintDelay = 500;
 
		/// <summary>
		/// Макс. ширина окна с подсказками.
		/// </summary>
		public static int MaxHintWindowWidth = Screen.PrimaryScreen.Bounds.Width * 2 / 3;
 
		/// <summary>
		/// Макс. количество окон с подсказками.
		/// </summary>
		public static int MaxHintWindowCount = 20;


		/// <summary>
		/// Смещение от позиции курсора до места появления подсказок по X-оси.
		/// </summary>
		public static int DefaultHintOffsetX = 8;

		/// <summary>
		/// Смещение от позиции курсора до места появления подсказок по Y-оси.
		/// </summary>
		public static int DefaultHintOffsetY = 4;

		/// <summary>
		/// Кол-во пробелов в табуляции.
		/// </summary>
		public static int DefaultSpacesInTab = 4;

		/// <summary>
		/// Размер шрифта по умолчанию в автозавершении кода.
		/// </summary>
		public static float DefaultCodeCompletionFontSize = 8.5f;

		/// <summary>
		/// Имя шрифта по умолчанию в автозавершении кода.
		/// </summary>
		public static string DefaultCodeCompletionFont = "Tahoma";

		/// <summary>
		/// Высота по умолчанию.
		/// </summary>
		public static int DefaultRulerHeight = 28;

		/// <summary>
		/// Размер отступа по умолчанию.
		/// </summary>
		public static int DefaultRulerIndentSize = 2;

		/// <summary>
		/// Протяженность зоны перетаскивания.
		/// </summary>
		public static int DefaultRulerHitWidth = 4;

		/// <summary>
		/// Минимально пермиссный размер при перетаскивании.
		/// </summary>
		public static int DefaultRulerMinWidth = 40;	
		
		/// <summary>
		/// Единицы измерения линейки по умолчанию.
		/// </summary>
		public static RulerUnits DefaultRulerUnits = RulerUnits.Inches;

		/// <summary>
		/// Имя шрифта по умолчанию.
		/// </summary>
		public static string DefaultRulerFontName = "Arial";

		/// <summary>
		/// Размер шрифта по умолчанию.
		/// </summary>
		public static float DefaultRulerFontSize = 7f;

		/// <summary>
		/// Размер каретки.
		/// </summary>
		public static int DefaultCaretWidth = 2;

		/// <summary>
		/// Значение по умолчанию.
		/// </summary>
		public static int DefaultHorzScrollSize = 255;

		/// <summary>
		/// Горизонтальный скрол.
		/// </summary>
		public static int DefaultHorzScrollDelta = 5;

		/// <summary>
		/// Кол-во прориcовок для плавного скролинга.
		/// </summary>
		public static int DefaultSmoothScrollSteps = 10;

		/// <summary>
		/// Задержка для плавного скролинга (в тактах).
		/// </summary>
		public static int DefaultSmoothScrollDelay = 10;

		/// <summary>
		/// Задержка перед плавным скролингом.
		/// </summary>
		public static int DefaultSmoothScrollPause = 300;

		/// <summary>
		/// Дефолтная увеличенная ширина колонтитула.
		/// </summary>
		public static int DefaultGutterWidth = 16;

		/// <summary>
		/// Ширина дополнительной колонки страницы по умолчанию.
		/// </summary>
		public static int DefaultUserMarginWidth = 80;

		/// <summary>
		/// Позиции линии разрыва по умолчанию.
		/// </summary>
		public static int DefaultMarginPosition = 80;

		/// <summary>
		/// Позиции линии последующего вывода колонки.
		/// </summary>
		public static int DefaultColumnMarginPosition = 16;

		/// <summary>
		/// Диапозон дислокации курсора.
		/// </summary>
		public static int DefaultMarginHitWidth = 4;

		/// <summary>
		/// Кол-во пробелов на таб.
		/// </summary>
		public static int DefaultTabStop = 4;

		/// <summary>
		/// Дельта строк для парсера xml.
		/// </summary>
		public static int DefaultParserDelta = 128;

		/// <summary>
		/// Максимальная длина 'достаточно большой' строки.
		/// </summary>
		public static int MaxPaintChar = 1024;

		/// <summary>
		/// Ширина картинки модификаторов.
		/// </summary>
		public static int DefaultLineModificatorWidth = 4;

		/// <summary>
		/// Размер разделителя скроллингов.
		/// </summary>
		public static int DefaltScrollSplitterSize = 6;

		/// <summary>
		/// Соотношение размеров РВ и ВВ для навигации.
		/// </summary>
		public static int DefaultScrollDeltaRatio = 5;

		/// <summary>
		/// Задержка на появление автозавершения.
		/// </summary>
		public static int DefaultCompletionStartDelay = 100;

		/// <summary>
		/// Максимальный размер шрифта.
		/// </summary>
		public static int MaxFontSize = 1024;

		/// <summary>
		/// Задержка подсветки лексем при выделении.
		/// </summary>
		public static int DefaultSelDelay = 32;

		/// <summary>
		/// Задержка перед отрисовкой контента.
		/// </summary>
		public static int DefaultDragDelay = 500;

		/// <summary>
		/// Задержка до раскрытия свертки по MouseEnter.
		/// </summary>
		public static int DefaultOutlineDelay = 1000;

		/// <summary>
		/// Задержка перед подсветкой парных скобок.
		/// </summary>
		public static int DefaultBracesDelay = 2000;

		/// <summary>
		/// Задержка перед скрытием подсказки.
		/// </summary>
		public static int DefaultHideHintDelay = 2500;

		/// <summary>
		/// Ширина строки при переносе слов.
		/// </summary>
		public static int DefaultWrapDelta = 128;

		/// <summary>
		/// Ширина символа под свертку по умолчанию.
		/// </summary>
		public static int DefaultCollasedImageWidth = 8;

		/// <summary>
		/// Разделямая линия между колонками отображения.
		/// </summary>
		public static int DefaultColumnSeparator = 2;
		
		/// <summary>
		/// Разделямая линия между отображаемыми строками.
		/// </summary>
		public static int DefaultRowSeparator = 2;

		/// <summary>
		/// Стартовый индекс строк в gutter.
		/// </summary>
		public static int DefaultLineNumbersStart = 1;

		/// <summary>
		/// Смещение от символов слева в колонке отступа.
		/// </summary>
		public static int DefaultLineNumbersIndent = 2;

		/// <summary>
		/// Отступ для индентации.
		/// </summary>
		public static int DefaultOutliningIndent = 1;

		/// <summary>
		/// Индекс изображения для закладки.
		/// </summary>
		public static int DefaultBookMarkImageIndex = 10;

		/// <summary>
		/// Индекс изображения для переноса слов.
		/// </summary>
		public static int DefaultWrapImageIndex = 13;

		/// <summary>
		/// Клавиши управления текстом.
		/// </summary>
		public static Keys[] NavKeys = new Keys[]
									{Keys.Left, Keys.Right, Keys.Up, Keys.Down, 
									Keys.Prior, Keys.Next, Keys.End, Keys.Home, Keys.Tab};

		/// <summary>
		/// Таймаут для ожидающих потоков.
		/// </summary>
		public static int DefaultThreadWaitTimeout = 1000;
	}
}
