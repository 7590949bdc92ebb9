namespace GarteTo.Reporting.View.V6.Controls
{
	/// <summary>
	/// Состояние кнопки.
	/// </summary>
	internal enum ButtonState
	{
		/// <summary>
		/// Обычный статус.
		/// </summary>
		Normal,
        
		/// <summary>
		/// Курсор в границах компонента.
		/// </summary>
		Hover,
        
		/// <summary>
		/// Компонент нажат.
		/// </summary>
		Pressed
	}
}
