using System.Runtime.Serialization;
namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Состояния параметра, получаемые с сервера.
    /// </summary>
    public enum ParameterStateEnum 
    {
        /// <summary>
        /// При параметре не указано множество доступных значений.
        /// </summary>
        [EnumMemberAttribute()]
        DynamicValuesUnavailable,
        /// <summary>
        /// Параметр имеет зависимые параметры.
        /// </summary>
        [EnumMemberAttribute()]
        HasOutstandingDependencies,
        /// <summary>
        /// У параметра имеется допустимое значение.
        /// </summary>
        [EnumMemberAttribute()]
        HasValidValue,
        /// <summary>
        /// У параметра отсутствует допустимое значение.
        /// </summary>
        [EnumMemberAttribute()]
        MissingValidValue
    }
}
