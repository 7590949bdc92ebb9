/*
 * Converts report service response types into the viewer's model types through extension methods,
 * all named ToModelType and overloaded by source type. Composite converters call the element and
 * array converters. For example, execution info converts its parameters, and each parameter
 * converts its valid values, state and type. Array overloads return null for null input and
 * otherwise keep length and order. Enum conversions map value by value and throw ArgumentException
 * for anything unmapped, which aborts the whole enclosing conversion. A page's XAML is unpacked
 * from a zip archive, and exception details are chosen by their runtime type.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using GarteTo.ReportingServices.Viewer.WinRT.Model.Exceptions;
using GarteTo.WinRT.Viewer.Model;
using ThumbnailInfo = GarteTo.WinRT.Viewer.Model.ThumbnailInfo;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers
{
    /// <summary>
    /// Stateless; every method is a pure conversion of its argument into a newly created model
    /// object.
    /// </summary>
    [Guid("1E55DB52-2D00-49E4-9F35-53565DEEBFBA")]
    internal static class ReportServiceToModelTypeConverter
    {
        /// <summary>
        /// The page arrives as a zip archive in CompresedXamlPage, and the XAML text is the content
        /// of the entry named "Data". Document id and page number are copied directly.
        /// </summary>
        internal static PageInfo ToModelType(this ReportService.PageInfo pageInfo)
        {
            var returnValue = new PageInfo {DocumentId = pageInfo.DocumentId, PageNumber = pageInfo.PageNumber};

            // Both the memory stream and the archive are disposed when reading ends. The
            // StreamReader uses its default UTF-8 decoding with byte-order-mark detection and
            // disposes the entry stream it wraps.
            using (var ms = new MemoryStream(pageInfo.CompresedXamlPage))
            using (var archive = new ZipArchive(ms))
            {
                // ZipArchive.GetEntry returns null when no entry has this name, so an archive
                // without "Data" fails at the Open call below.
                var entry = archive.GetEntry("Data");
                using (var sr = new StreamReader(entry.Open()))
                {
                    var xamlString = sr.ReadToEnd();
                    returnValue.XamlPage = xamlString;
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Copies every field one to one and converts only Direction and SearchType through the
        /// switches below. An unmapped value in either of them throws instead of producing a
        /// result.
        /// </summary>
        internal static SearchResult ToModelType(this ReportService.SearchResult searchResult)
        {
            var returnValue = new SearchResult
                {
                    ClientSideControl = searchResult.ClientSideControl,
                    ControlIndex = searchResult.ControlIndex,
                    Direction = ToModelType(searchResult.Direction),
                    EndPageIndex = searchResult.EndPageIndex,
                    FindText = searchResult.FindText,
                    FromBegining = searchResult.FromBegining,
                    Height = searchResult.Height,
                    PageIndex = searchResult.PageIndex,
                    SearchType = ToModelType(searchResult.SearchType),
                    TextFound = searchResult.TextFound,
                    Transformation = searchResult.Transformation,
                    Width = searchResult.Width,
                    X = searchResult.X,
                    Y = searchResult.Y
                };
            return returnValue;
        }

        /// <summary>
        /// Only Reporting and Shooter are mapped; any other value throws ArgumentException with the
        /// parameter name as message.
        /// </summary>
        internal static SearchTypeEnum ToModelType(this ReportService.SearchTypeEnum searchTypeEnum)
        {
            switch (searchTypeEnum)
            {
                case ReportService.SearchTypeEnum.Reporting:
                    return SearchTypeEnum.Reporting;
                case ReportService.SearchTypeEnum.Shooter:
                    return SearchTypeEnum.Shooter;

                default:
                    throw new ArgumentException("searchTypeEnum");
            }
        }

        /// <summary>
        /// Maps Backward and Forward by name; any other value throws.
        /// </summary>
        internal static SearchDirectionEnum ToModelType(this ReportService.SearchDirectionEnum searchDirectionEnum)
        {
            switch (searchDirectionEnum)
            {
                case ReportService.SearchDirectionEnum.Backward:
                    return SearchDirectionEnum.Backward;
                case ReportService.SearchDirectionEnum.Forward:
                    return SearchDirectionEnum.Forward;

                default:
                    throw new ArgumentException("searchDirectionEnum");
            }
        }

        /// <summary>
        /// Maps the three sort directions Ascending, Descending and None; any other value throws
        /// ArgumentException.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum ToModelType(this ReportService.SortDirectionEnum sortDirectionEnum)
        {
            switch (sortDirectionEnum)
            {
                case ReportService.SortDirectionEnum.Ascending:
                    return GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum.Ascending;
                case ReportService.SortDirectionEnum.Descending:
                    return GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum.Descending;
                case ReportService.SortDirectionEnum.None:
                    return GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum.None;

                default:
                    throw new ArgumentException("sortDirectionEnum");
            }
        }


        /// <summary>
        /// Carries over only the page number and the thumbnail image.
        /// </summary>
        internal static ThumbnailInfo ToModelType(this ReportService.ThumbnailInfo thumbnailInfo)
        {
            var returnValue = new ThumbnailInfo
                {
                    PageNumber = thumbnailInfo.PageNumber,
                    ThumbnailImage = thumbnailInfo.ThumbnailImage
                };
            return returnValue;
        }

        /// <summary>
        /// DataSourcePrompts and Parameters stay null when the service sent null. Otherwise ToArray
        /// turns the service collection into an array so the array overloads below can convert it.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.Model.ReportExecutionInfo ToModelType(this ReportService.ReportExecutionInfo executionInfo)
        {
            var returnValue = new GarteTo.ReportingServices.Viewer.WinRT.Model.ReportExecutionInfo
                {
                    CredentialsRequired = executionInfo.CredentialsRequired,
                    DataSourcePrompts = executionInfo.DataSourcePrompts == null ? null : executionInfo.DataSourcePrompts.ToArray().ToModelType(),
                    ExecutionDateTime = executionInfo.ExecutionDateTime,
                    ExecutionID = executionInfo.ExecutionID,
                    ExpirationDateTime = executionInfo.ExpirationDateTime,
                    HistoryID = executionInfo.HistoryID,
                    NeedProcessing = executionInfo.NeedProcessing,
                    Parameters = executionInfo.Parameters == null ? null : executionInfo.Parameters.ToArray().ToModelType(),
                    ParametersRequired = executionInfo.ParametersRequired,
                    ReportName = executionInfo.ReportName
                };
            return returnValue;
        }

        /// <summary>
        /// Returns null for null input; otherwise it converts each element in place order. For
        /// example, a three-element array gives a three-element model array with matching indexes.
        /// </summary>
        internal static GarteTo.WinRT.Viewer.Model.ReportParameter[] ToModelType(this ReportService.ReportParameter[] parameters)
        {
            if (parameters == null)
                return null;

            var returnValue = new GarteTo.WinRT.Viewer.Model.ReportParameter[parameters.Length];
            for (var i = 0; i < parameters.Length; i++)
            {
                returnValue[i] = parameters[i].ToModelType();
            }

            return returnValue;
        }

        /// <summary>
        /// State and Type go through the enum switches, so one unmapped value throws and aborts
        /// conversion of the whole parameter array. ValidValues are converted and wrapped in an
        /// ObservableCollection, while null stays null. DefaultValues and Dependencies are assigned
        /// directly without conversion.
        /// </summary>
        internal static GarteTo.WinRT.Viewer.Model.ReportParameter ToModelType(this ReportService.ReportParameter parameter)
        {
            var returnValue = new GarteTo.WinRT.Viewer.Model.ReportParameter
                {
                    AllowBlank = parameter.AllowBlank,
                    DefaultValues = parameter.DefaultValues,
                    Dependencies = parameter.Dependencies,
                    MultiValue = parameter.MultiValue,
                    Name = parameter.Name,
                    Nullable = parameter.Nullable,
                    Prompt = parameter.Prompt,
                    PromptUser = parameter.PromptUser,
                    State = ToModelType(parameter.State),
                    Type = ToModelType(parameter.Type),
                    ValidValues = parameter.ValidValues == null ? null : new System.Collections.ObjectModel.ObservableCollection<ValidValue>(parameter.ValidValues.ToArray().ToModelType()),
                    Visibility = parameter.Visibility
                };

            return returnValue;
        }

        /// <summary>
        /// Returns null for null input; otherwise it converts each valid value at the same index.
        /// </summary>
        internal static GarteTo.WinRT.Viewer.Model.ValidValue[] ToModelType(this ReportService.ValidValue[] validValues)
        {
            if (validValues == null) return null;
            
            var returnValue = new GarteTo.WinRT.Viewer.Model.ValidValue[validValues.Length];
            for (var i = 0; i < validValues.Length; i++)
            {
                returnValue[i] = validValues[i].ToModelType();
            }

            return returnValue;
        }

        /// <summary>
        /// Only Label and Value are copied.
        /// </summary>
        internal static GarteTo.WinRT.Viewer.Model.ValidValue ToModelType(this ReportService.ValidValue validValue)
        {
            var returnValue = new GarteTo.WinRT.Viewer.Model.ValidValue
                {
                    Label = validValue.Label,
                    Value = validValue.Value
                };

            return returnValue;
        }

        /// <summary>
        /// Maps the four parameter states by name; any other value throws ArgumentException.
        /// </summary>
        internal static ParameterStateEnum ToModelType(this ReportService.ParameterStateEnum state)
        {
            switch (state)
            {
                case ReportService.ParameterStateEnum.DynamicValuesUnavailable:
                    return ParameterStateEnum.DynamicValuesUnavailable;
                case ReportService.ParameterStateEnum.HasOutstandingDependencies:
                    return ParameterStateEnum.HasOutstandingDependencies;
                case ReportService.ParameterStateEnum.HasValidValue:
                    return ParameterStateEnum.HasValidValue;
                case ReportService.ParameterStateEnum.MissingValidValue:
                    return ParameterStateEnum.MissingValidValue;

                default:
                    throw new ArgumentException("state");
            }

        }

        /// <summary>
        /// Maps the five parameter types Boolean, DateTime, Float, Integer and String; any other
        /// value throws ArgumentException.
        /// </summary>
        internal static ParameterTypeEnum ToModelType(this ReportService.ParameterTypeEnum type)
        {
            switch (type)
            {
                case ReportService.ParameterTypeEnum.Boolean:
                    return ParameterTypeEnum.Boolean;
                case ReportService.ParameterTypeEnum.DateTime:
                    return ParameterTypeEnum.DateTime;
                case ReportService.ParameterTypeEnum.Float:
                    return ParameterTypeEnum.Float;
                case ReportService.ParameterTypeEnum.Integer:
                    return ParameterTypeEnum.Integer;
                case ReportService.ParameterTypeEnum.String:
                    return ParameterTypeEnum.String;

                default:
                    throw new ArgumentException("type");
            }
        }

        /// <summary>
        /// Returns null for null input; otherwise it converts each data source at the same index.
        /// </summary>
        internal static ReportDataSource[] ToModelType(this ReportService.ReportDataSource[] dataSources)
        {
            if (dataSources == null) return null;
            
            var returnValue = new ReportDataSource[dataSources.Length];
            for (var i = 0; i < dataSources.Length; i++)
            {
                returnValue[i] = dataSources[i].ToModelType();
            }

            return returnValue;
        }

        /// <summary>
        /// Only ID, name and prompt are set; every other model property keeps its default value.
        /// </summary>
        internal static ReportDataSource ToModelType(this ReportService.ReportDataSource datasource)
        {
            var returnValue = new ReportDataSource
                {
                    DataSourceID = datasource.DataSourceID,
                    Name = datasource.Name,
                    Prompt = datasource.Prompt
                };
            return returnValue;
        }

        /// <summary>
        /// Returns null for null input. An unmapped export value in any position throws and
        /// discards the whole array.
        /// </summary>
        internal static GarteTo.WinRT.Viewer.Model.ExportsEnum[] ToModelType(this ReportService.ExportsEnum[] exports)
        {
            if (exports == null) return null;

            var returnValue = new GarteTo.WinRT.Viewer.Model.ExportsEnum[exports.Length];
            for (var i = 0; i < exports.Length; i++)
			{
			    returnValue[i] = exports[i].ToModelType();
			}

            return returnValue;
        }

        /// <summary>
        /// Maps thirteen export formats one to one, including Null as an ordinary value. Any other
        /// value throws ArgumentException.
        /// </summary>
        internal static GarteTo.WinRT.Viewer.Model.ExportsEnum ToModelType(this ReportService.ExportsEnum exportsEnum)
        {
            switch (exportsEnum)
            {
                case ReportService.ExportsEnum.Csv:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Csv;
                case ReportService.ExportsEnum.Excel:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Excel;
                case ReportService.ExportsEnum.Html:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Html;
                case ReportService.ExportsEnum.Image:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Image;
                case ReportService.ExportsEnum.Mhtml:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Mhtml;
                case ReportService.ExportsEnum.Null:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Null;
                case ReportService.ExportsEnum.OpenXMLExcel:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.OpenXMLExcel;
                case ReportService.ExportsEnum.OpenXMLWord:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.OpenXMLWord;
                case ReportService.ExportsEnum.Pdf:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Pdf;
                case ReportService.ExportsEnum.Rtf:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Rtf;
                case ReportService.ExportsEnum.Word:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Word;
                case ReportService.ExportsEnum.Xml:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Xml;
                case ReportService.ExportsEnum.Xps:
                    return GarteTo.WinRT.Viewer.Model.ExportsEnum.Xps;

                default:
                    throw new ArgumentException("exportsEnum");
            }
        }

        /// <summary>
        /// PagesSizes stays null when the service sent null; otherwise each SizeF becomes a Size of
        /// double. Bookmark, margins, title and tree are copied directly.
        /// </summary>
        internal static GarteTo.WinRT.Viewer.Model.DocumentInfo ToModelType(this ReportService.DocumentInfo documentInfo)
        {
            var returnValue = new GarteTo.WinRT.Viewer.Model.DocumentInfo
                {
                    Bookmark = documentInfo.Bookmark,
                    MarginBottom = documentInfo.MarginBottom,
                    MarginLeft = documentInfo.MarginLeft,
                    MarginRight = documentInfo.MarginRight,
                    MarginTop = documentInfo.MarginTop,
                    PagesSizes = documentInfo.PagesSizes == null ? null : documentInfo.PagesSizes.ToArray().ToModelType(),
                    ThumbnailSize = documentInfo.ThumbnailSize.ToModelType(),
                    Title = documentInfo.Title,
                    Tree = documentInfo.Tree
                };

            return returnValue;
        }

        internal static Size<double> ToModelType(this ReportService.SizeF size)
        {
            // float widens to double exactly, so 210.5f becomes 210.5.
            return new Size<double> {Width = size.width, Height = size.height};
        }

        /// <summary>
        /// Returns null for null input; otherwise it converts each size at the same index.
        /// </summary>
        internal static Size<double>[] ToModelType(this ReportService.SizeF[] sizes)
        {
            if (sizes == null) return null;

            var returnValue = new Size<double>[sizes.Length];
            for (int i = 0; i < sizes.Length; i++)
            {
                returnValue[i] = sizes[i].ToModelType();
            }

            return returnValue;
        }

        /// <summary>
        /// Returns null for null input; otherwise it converts each thumbnail size at the same
        /// index.
        /// </summary>
        internal static Size<double>[] ToModelType(this ReportService.ThumbnailSize[] thumbnailSizes)
        {
            if (thumbnailSizes == null) return null;

            var returnValue = new Size<double>[thumbnailSizes.Length];
            for (int i = 0; i < thumbnailSizes.Length; i++)
            {
                returnValue[i] = thumbnailSizes[i].ToModelType();
            }

            return returnValue;
        }

        internal static Size<double> ToModelType(this ReportService.ThumbnailSize thumbnailSize)
        {
            var returnValue = new Size<double>
                {
                    Width = thumbnailSize.Width,
                    Height = thumbnailSize.Height
                };
            return returnValue;
        }

        /// <summary>
        /// Copies display name, filter name and picture field by field.
        /// </summary>
        internal static ExportFilter ToModelType(this ReportService.ExportFilter exportFilter)
        {
            var returnValue = new ExportFilter
            {
                DisplayName = exportFilter.DisplayName,
                ExportFilterName = exportFilter.ExportFilterName,
                Picture = exportFilter.Picture
            };

            return returnValue;
        }

        /// <summary>
        /// Returns null for null input; otherwise it converts each filter at the same index.
        /// </summary>
        internal static ExportFilter[] ToModelType(this ReportService.ExportFilter[] exportFilters)
        {
            if (exportFilters == null) return null;

            var returnValue = new ExportFilter[exportFilters.Length];
            for (var i = 0; i < exportFilters.Length; i++)
            {
                returnValue[i] = exportFilters[i].ToModelType();
            }

            return returnValue;
        }

        /// <summary>
        /// Tests the runtime type against five service detail types in order and wraps the detail
        /// in the matching model detail, passing the service object to its constructor. The first
        /// matching test wins. Any other type, including null (for which every is test is false),
        /// reaches the ArgumentException at the end.
        /// </summary>
        internal static ExceptionDetailBase ToModelType(this ReportService.ExceptionDetailBase exceptionDetails)
        {
            if (exceptionDetails is ReportService.ExecutionNotFoundExceptionDetail)
            {
                return new ExecutionNotFoundExceptionDetail(exceptionDetails);
            }

            if (exceptionDetails is ReportService.ExecutionOutOfCacheExceptionDetail)
            {
                return new ExecutionOutOfCacheExceptionDetail(exceptionDetails);
            }

            if (exceptionDetails is ReportService.NoCachedDocumentExceptionDetail)
            {
                return new NoCachedDocumentExceptionDetail(exceptionDetails);
            }

            if (exceptionDetails is ReportService.ProcessingExceptionDetail)
            {
                return new ProcessingExceptionDetail(exceptionDetails);
            }

            if (exceptionDetails is ReportService.ServiceTypeNotFoundExceptionDetail)
            {
                return new ServiceTypeNotFoundExceptionDetail(exceptionDetails);
            }

            throw new ArgumentException("Unexpected argument type");
        }
    }
}
