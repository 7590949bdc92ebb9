namespace GarteTo.WinRT.Viewer.Extenders
{
    /// <summary>
    /// Тип повтора изображения фона для элемента типа System.Windows.Controls.CheckBox.
    /// </summary>
    public enum BackgroundRepeatTypes
    {
        /// <summary>
        /// Изображение фона повторяется по умолчанию.
        /// </summary>
        Default,
        /// <summary>
        /// Изображение фона растягивается
        /// </summary>
        Repeat,
        /// <summary>
        /// Изображене фона выходит за границы элемента.
        /// </summary>
        Clip,
        /// <summary>
        /// Изображение фона повторяется по горизонтали
        /// </summary>
        RepeatX,
        /// <summary>
        /// Изображение фона повторяется по вертикали
        /// </summary>
        RepeatY,
        /// <summary>
        /// Изображение фона подгоняется по размеру под элемент
        /// </summary>
        Fit
    }
}
