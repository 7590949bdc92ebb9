using System;

namespace GarteTo.WinRT.Viewer.Model
{
    /// <summary>
    /// Тип параметра отчета.
    /// </summary>
    public enum ParameterTypeEnum
    { 
        /// <summary>
        /// Логический.
        /// </summary>
        Boolean,
        /// <summary>
        /// Дата.
        /// </summary>
        DateTime,
        /// <summary>
        /// Целочисленный.
        /// </summary>
        Integer,
        /// <summary>
        /// С плавающей точкой.
        /// </summary>
        Float,
        /// <summary>
        /// Строковый.
        /// </summary>
        String
    }
}
