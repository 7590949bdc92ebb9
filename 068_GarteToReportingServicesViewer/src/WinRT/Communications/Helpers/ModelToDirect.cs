using System;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using SSRS = GarteTo.ReportingServices.Viewer.WinRT.SSRS;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers
{
    /// <summary>
    /// Преобразования типов модели приложения в прокси-типы
    /// </summary>
    // ReSharper disable once InconsistentNaming
    internal static class ModelToDirect
    {
        /// <summary>
        /// Преобразование типа <see cref="SortDirectionEnum"/> в тип <see cref="SSRS.SortDirectionEnum"/>.
        /// </summary>
        /// <param name="directionEnum">Аргумент для преобразования.</param>
        /// <returns>Объект типа <see cref="SSRS.SortDirectionEnum"/>.</returns>
        internal static SSRS.SortDirectionEnum ToDirectProxyType(this SortDirectionEnum directionEnum)
        {
            // Mapped by member name; adding a viewer sort direction requires a matching case or it
            // throws.
            switch (directionEnum)
            {
                case SortDirectionEnum.Ascending:
                    return SSRS.SortDirectionEnum.Ascending;
                case SortDirectionEnum.Descending:
                    return SSRS.SortDirectionEnum.Descending;
                case SortDirectionEnum.None:
                    return SSRS.SortDirectionEnum.None;
                // Throws for any value outside the three named members, including a cast integer.
                default:
                    throw new ArgumentException("directionEnum");
            }
        }

        /// <summary>
        /// Преобразование массива типа <see cref="GarteTo.WinRT.Viewer.Model.ReportDataSourceCredential" /> в массив типа <see cref="SSRS.DataSourceCredentials" />.
        /// </summary>
        /// <param name="credentials">Массив для преобразования.</param>
        /// <returns>Массив типа <see cref="SSRS.DataSourceCredentials"/>.</returns>
        internal static SSRS.DataSourceCredentials[] ToDirectProxyType(this GarteTo.WinRT.Viewer.Model.ReportDataSourceCredential[] credentials)
        {
            // Unlike the server-to-model array conversions, there is no null check, so a null
            // array throws instead of returning null.
            var directProxyTypeCredentials = new SSRS.DataSourceCredentials[credentials.Length];
            // Order and length are kept, so credential i goes to the server in the same position
            // the viewer gave it.
            for (int index = 0; index < credentials.Length; index++)
                directProxyTypeCredentials[index] = ToDirectProxyType(credentials[index]);
            return directProxyTypeCredentials;
        }

        /// <summary>
        /// Преобразование типа <see cref="GarteTo.WinRT.Viewer.Model.ReportDataSourceCredential" /> в тип <see cref="SSRS.DataSourceCredentials" />.
        /// </summary>
        /// <param name="credentials">Аргумент для преобразования.</param>
        /// <returns>Объект типа <see cref="SSRS.DataSourceCredentials" />.</returns>
        internal static SSRS.DataSourceCredentials ToDirectProxyType(this GarteTo.WinRT.Viewer.Model.ReportDataSourceCredential credentials)
        {
            // The password is copied as given into the proxy object that is sent to the server.
            return new SSRS.DataSourceCredentials
            {
                DataSourceName = credentials.DataSourceName,
                Password = credentials.Password,
                UserName = credentials.UserName
            };
        }


    }
}
