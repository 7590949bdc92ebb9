using System;

namespace GarteTo.Reporting.DOM
{
	/// <summary>
	/// Класс, представляющий исключение, возникшее при 
	/// создании или назначении родительского контрола.
	/// </summary>
	[Serializable]
	public class ReportControlException : Exception
	{		
		#region Поля
		
		/// <summary>
		/// Контрол, при работе с которым возникло исключение.
		/// </summary>
		private ReportControl control;
		
		#endregion

		#region Конструкторы

		/// <summary>
		/// Создает объект типа ReportControlException со значением 
		/// свойства Message в исходном состоянии.
		/// </summary>
		public ReportControlException() : base(){
			// The parameterless form carries no control, so Control returns null for it.
			this.control = null;
		}

		/// <summary>
		/// Создает объект типа ReportControlException с сообщением об ошибке и
		/// ссылкой на объект Exception, который представляет собой внутреннюю 
		/// ошибку исключения.
		/// </summary>
		/// <param name="control">
		/// Контрол, при работе с которым возникло исключение.
		/// </param>
		/// <param name="message">Сообщение, описывающее ошибку.</param>
		/// <param name="innerException">
		/// Исключение, в блоке catch которого возбуждается исключение типа 
		/// ReportControlException. Укажите внутреннее исключение, если исключение типа 
		/// ReportControlException было вызвано в блоке catch, отслеживающем другое 
		/// исключение. Свойство InnerException объекта ReportControlException 
		/// сохраняет это внутреннее исключение, что позволяет обработчику получать 
		/// сведения как об исключении, вызванном ошибкой, так и об исключении, 
		/// вызвавшем ее.
		/// </param>
		public ReportControlException(ReportControl control,string message, Exception innerException) 
			: base (message, innerException)
		{
			// The control may be null; nothing here checks it.
			this.control = control;
		}

		/// <summary>
		/// Создает объект типа ReportControlException с сообщением об ошибке и
		/// ссылкой на контрол, при работе с которым возникла ошибка.
		/// </summary>
		/// <param name="control">
		/// Контрол, при работе с которым возникло исключение.
		/// </param>
		/// <param name="message">
		/// Сообщение об ошибке, в котором излагается причина ошибки.  
		/// В конструкторе устанавливается свойство Message нового объекта в 
		/// значение переданной строки.
		/// </param>
		public ReportControlException(ReportControl control, string message) : base (message)
		{
			// Control is read only, so the control is fixed once the exception is built.
			this.control = control;
		}

		#endregion

		#region Свойства

		/// <summary>
		/// Возвращает контрол, при работе с которым возникло исключение.
		/// </summary>
		public ReportControl Control{
			get{
				return this.control;
			}
		}

		#endregion
	}
}
