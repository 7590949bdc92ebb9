using System;
using System.Collections.ObjectModel;
using GarteTo.ReportingServices.Viewer.WinRT.Model;
using SSRS = GarteTo.ReportingServices.Viewer.WinRT.SSRS;

// ReSharper disable once CheckNamespace

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers
{
    /// <summary>
    /// Преобразования прокси-типов в типы модели приложения.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    internal static class DirectToModel
    {
        /// <summary>
        /// Преобразование типа массива <see cref="SSRS.DataSourcePrompt"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ReportDataSource"/>.
        /// </summary>
        /// <param name="dataSourcePrompt">Массив аргументов для преобразования.</param>
        /// <returns>Массив, соответствующий массиву параметров в качестве типа <see cref="GarteTo.WinRT.Viewer.Model.ReportDataSource"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ReportDataSource[] ToModelType(this SSRS.DataSourcePrompt[] dataSourcePrompt)
        {
            // A null array from the proxy stays null rather than becoming empty, so callers can
            // tell "no prompts sent" from "zero prompts"; an empty array gives an empty array.
            if (dataSourcePrompt == null) return null;
            // The result keeps the source length and order, so index i here matches prompt i from
            // the server.
            var reportDataSources = new GarteTo.WinRT.Viewer.Model.ReportDataSource[dataSourcePrompt.Length];
            for (int index = 0; index < dataSourcePrompt.Length; index++)
                reportDataSources[index] = ToModelType(dataSourcePrompt[index]);
            return reportDataSources;
        }

        /// <summary>
        /// Преобразование типа <see cref="SSRS.DataSourcePrompt"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ReportDataSource"/>.
        /// </summary>
        /// <param name="dataSourcePrompt">Аргумент для преобразования.</param>
        /// <returns>Объект типа <see cref="GarteTo.WinRT.Viewer.Model.ReportDataSource"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ReportDataSource ToModelType(this SSRS.DataSourcePrompt dataSourcePrompt)
        {
            // A null element in the source array is not skipped and fails here when its fields are
            // read.
            return new GarteTo.WinRT.Viewer.Model.ReportDataSource
            {
                DataSourceID = dataSourcePrompt.DataSourceID,
                Name = dataSourcePrompt.Name,
                Prompt = dataSourcePrompt.Prompt
            };
        }

        /// <summary>
        /// Преобразование типа <see cref="SSRS.ExecutionInfo"/> в тип <see cref="ReportExecutionInfo"/>.
        /// </summary>
        /// <param name="executionInfo">Объект для преобразования.</param>
        /// <returns>Объект типа <see cref="ReportExecutionInfo"/>.</returns>
        internal static ReportExecutionInfo ToModelType(this SSRS.ExecutionInfo executionInfo)
        {
            // The nested arrays go through the array overloads, so a null DataSourcePrompts or
            // Parameters stays null on the model.
            var result = new ReportExecutionInfo
            {
                CredentialsRequired = executionInfo.CredentialsRequired,
                DataSourcePrompts = ToModelType(executionInfo.DataSourcePrompts),
                ExecutionDateTime = executionInfo.ExecutionDateTime,
                ExecutionID = executionInfo.ExecutionID,
                ExpirationDateTime = executionInfo.ExpirationDateTime,
                HistoryID = executionInfo.HistoryID,
                NeedProcessing = executionInfo.NeedsProcessing,
                Parameters = ToModelType(executionInfo.Parameters),
                ParametersRequired = executionInfo.ParametersRequired,
                ReportName = executionInfo.ReportPath
            };

            // The server's ReportPath is stored as ReportName, so ReportName holds a path, not a
            // display name.
            return result;
        }

        /// <summary>
        /// Преобразование типа массива <see cref="SSRS.ReportParameter"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ReportParameter"/>.
        /// </summary>
        /// <param name="parameters">Массив параметров для преобразования.</param>
        /// <returns>Массив, соответствующий массиву параметров в качестве типа <see cref="GarteTo.WinRT.Viewer.Model.ReportParameter"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ReportParameter[] ToModelType(this SSRS.ReportParameter[] parameters)
        {
            // Null is passed through as null, matching the data-source prompt conversion; an empty
            // array maps to an empty array.
            if (parameters == null) return null;
            var reportParameters = new GarteTo.WinRT.Viewer.Model.ReportParameter[parameters.Length];
            for (int index = 0; index < parameters.Length; index++)
                reportParameters[index] = ToModelType(parameters[index]);
            return reportParameters;
        }

        /// <summary>
        /// Преобразование типа <see cref="SSRS.ReportParameter"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ReportParameter"/>.
        /// </summary>
        /// <param name="parameter">Аргумент для преобразования.</param>
        /// <returns>Объект типа <see cref="GarteTo.WinRT.Viewer.Model.ReportParameter"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ReportParameter ToModelType(this SSRS.ReportParameter parameter)
        {
            // Each list is copied into a new ObservableCollection only when present, so a missing
            // list stays null instead of becoming an empty collection.
            var result = new GarteTo.WinRT.Viewer.Model.ReportParameter
            {
                AllowBlank = parameter.AllowBlank,
                DefaultValues = parameter.DefaultValues == null ? null : new ObservableCollection<string>(parameter.DefaultValues),
                Dependencies = parameter.Dependencies == null ? null : new ObservableCollection<string>(parameter.Dependencies),
                MultiValue = parameter.MultiValue,
                Name = parameter.Name,
                Nullable = parameter.Nullable,
                Prompt = parameter.Prompt,
                PromptUser = parameter.PromptUser,
                State = ToModelType(parameter.State),
                Type = ToModelType(parameter.Type),
                ValidValues = parameter.ValidValues == null ? null : new ObservableCollection<GarteTo.WinRT.Viewer.Model.ValidValue>(ToModelType(parameter.ValidValues)),
                Visibility = true
            };

            // Visibility is always set to true here whatever the server sent, so any hiding must
            // be applied after conversion.
            return result;
        }

        /// <summary>
        /// Преобразование типа <see cref="SSRS.ParameterTypeEnum"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ParameterTypeEnum"/>.
        /// </summary>
        /// <param name="parameterType">Объект для преобразования.</param>
        /// <returns>Объект типа <see cref="GarteTo.WinRT.Viewer.Model.ParameterTypeEnum"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ParameterTypeEnum ToModelType(this SSRS.ParameterTypeEnum parameterType)
        {
            // Each member is mapped by name, not by numeric value, so the two enums may order
            // their members differently.
            switch (parameterType)
            {
                case SSRS.ParameterTypeEnum.Boolean:
                    return GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Boolean;
                case SSRS.ParameterTypeEnum.DateTime:
                    return GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.DateTime;
                case SSRS.ParameterTypeEnum.Float:
                    return GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Float;
                case SSRS.ParameterTypeEnum.Integer:
                    return GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Integer;
                case SSRS.ParameterTypeEnum.String:
                    return GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.String;
                // A server value with no case here throws, which makes the whole parameter and
                // execution-info conversion fail.
                default:
                    throw new ArgumentException("parameterType");
            }
        }

        /// <summary>
        /// Преобразование типа <see cref="SSRS.ParameterStateEnum"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ParameterStateEnum"/>.
        /// </summary>
        /// <param name="state">Объект для преобразования.</param>
        /// <returns>Объект типа <see cref="GarteTo.WinRT.Viewer.Model.ParameterStateEnum"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ParameterStateEnum ToModelType(this SSRS.ParameterStateEnum state)
        {
            // As with the type mapping, members are matched by name; a state added on the server
            // side needs a case here.
            switch (state)
            {
                case SSRS.ParameterStateEnum.DynamicValuesUnavailable:
                    return GarteTo.WinRT.Viewer.Model.ParameterStateEnum.DynamicValuesUnavailable;
                case SSRS.ParameterStateEnum.HasOutstandingDependencies:
                    return GarteTo.WinRT.Viewer.Model.ParameterStateEnum.HasOutstandingDependencies;
                case SSRS.ParameterStateEnum.HasValidValue:
                    return GarteTo.WinRT.Viewer.Model.ParameterStateEnum.HasValidValue;
                case SSRS.ParameterStateEnum.MissingValidValue:
                    return GarteTo.WinRT.Viewer.Model.ParameterStateEnum.MissingValidValue;
                // An unmapped state throws rather than falling back to a default, so the parameter
                // is never given a guessed state.
                default:
                    throw new ArgumentException("state");
            }
        }

        /// <summary>
        /// Преобразование типа массива <see cref="SSRS.ValidValue"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ValidValue"/>.
        /// </summary>
        /// <param name="validValues">Массив для преобразования.</param>
        /// <returns>Массив, соответствующий массиву параметров в качестве типа <see cref="GarteTo.WinRT.Viewer.Model.ValidValue"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ValidValue[] ToModelType(this SSRS.ValidValue[] validValues)
        {
            // Null passes through, so the caller only wraps a non-null result in an
            // ObservableCollection.
            if (validValues == null) return null;
            var reportValidValues = new GarteTo.WinRT.Viewer.Model.ValidValue[validValues.Length];
            for (int index = 0; index < validValues.Length; index++)
                reportValidValues[index] = ToModelType(validValues[index]);
            return reportValidValues;
        }

        /// <summary>
        /// Преобразование типа <see cref="SSRS.ValidValue"/> в тип <see cref="GarteTo.WinRT.Viewer.Model.ValidValue"/>.
        /// </summary>
        /// <param name="validValue">Аргумент для преобразования.</param>
        /// <returns>Объект типа <see cref="GarteTo.WinRT.Viewer.Model.ValidValue"/>.</returns>
        internal static GarteTo.WinRT.Viewer.Model.ValidValue ToModelType(this SSRS.ValidValue validValue)
        {
            // Only Label and Value are copied; a null element in the source array throws here.
            var result = new GarteTo.WinRT.Viewer.Model.ValidValue
            {
                Label = validValue.Label,
                Value = validValue.Value,
            };
            return result;
        }
    }
}
