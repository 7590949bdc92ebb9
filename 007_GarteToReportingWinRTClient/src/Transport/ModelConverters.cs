/*
 * Extension methods that convert between the service-reference transport types and the viewer
 * model types. Inbound converters cover errors, exports, document and page info, thumbnails,
 * search results, export filters and parameters. Outbound converters cover find options, search
 * direction and search result. Enum values are matched by member name. Only the exception
 * converter accepts a null source; the others read members of their argument directly.
 */
namespace GarteTo.Reporting.WinRT.Client.Transport
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using GarteTo.Reporting.WinRT.Client.Model;
    using GarteTo.WinRT.Viewer.Model;
    using SearchResult = GarteTo.WinRT.Viewer.Model.SearchResult;

    internal static class ModelConverters
    {
        /// <summary>
        /// Recurses down the InnerException chain until it reaches null. A non-empty Details is
        /// used in preference to Message, so Details "" or null falls back to Message.
        /// </summary>
        public static ExceptionDetailBase ToCommonModelType(this ServiceReference.ExceptionDetailBase exception)
        {
            if (exception == null) return null;

            return new ExceptionDetailBase
            {
                Message = string.IsNullOrEmpty(exception.Details) ? exception.Message : exception.Details,
                InnerException = exception.InnerException.ToCommonModelType()
            };
        }

        public static ExportResult ToCommonModelType(this ServiceReference.ExportResult exportResult, string fileName)
        {
            // ExceptionDetails may be null; the converter above then yields null for the error
            // part.
            return new ExportResult(exportResult.ExportBytes, exportResult.ExceptionDetails.ToCommonModelType(), fileName, exportResult.MimeType);
        }


        /// <summary>
        /// Each page size is copied from the lowercase width and height members into a
        /// Size&lt;Double&gt;, keeping page order.
        /// </summary>
        public static DocumentInfo ToCommonModelType(this ServiceReference.DocumentInfo documentInfo)
        {
            return new DocumentInfo
            {
                Tree = documentInfo.Tree,
                PagesSizes = documentInfo.PagesSizes.Select(c => new Size<Double> { Width = c.width, Height = c.height }).ToArray(),
                ThumbnailSize = new Size<double> { Width = documentInfo.ThumbnailSize.Width, Height = documentInfo.ThumbnailSize.Height },
                Title = documentInfo.Title
            };
        }

        public static PageInfo ToCommonModelType(this ServiceReference.PageInfo pageInfo)
        {
            return new PageInfo 
            {
                DocumentId = pageInfo.DocumentId,
                PageNumber = pageInfo.PageNumber,
                XamlPage = DecompressXaml(pageInfo.CompresedXamlPage),
                AdditionalImages = pageInfo.AdditionalResources
            };
        }

        /// <summary>
        /// The bytes must form a zip archive with an entry named "Data" holding the XAML text. If
        /// that entry is absent, GetEntry returns null and entry.Open throws
        /// NullReferenceException.
        /// </summary>
        private static string DecompressXaml(byte[] compressedXaml)
        {
            using (MemoryStream ms = new MemoryStream(compressedXaml))
            {
                ZipArchive zip = new ZipArchive(ms);
                var entry = zip.GetEntry("Data");
                using(StreamReader sr = new StreamReader(entry.Open()))
                {
                    return sr.ReadToEnd();
                }
            }
        }

        public static ThumbnailInfo ToCommonModelType(this ServiceReference.ThumbnailInfo thumbnail)
        {
            return new ThumbnailInfo
                {
                    PageNumber = thumbnail.PageNumber,
                    ThumbnailImage = thumbnail.ThumbnailImage
                };
        }

        /// <summary>
        /// The service result has no search context, so the caller's find text, direction and
        /// started-from-beginning flag are attached here, and the model result carries everything
        /// needed for a following search.
        /// </summary>
        public static SearchResult ToCommonModelType(this ServiceReference.SearchResult options, string findText, SearchDirectionEnum searchDirection, bool startedFromBeginnign)
        {
            return new SearchResult
            {
                ControlIndex = options.ControlIndex,
                Height = options.Height,
                PageIndex = options.PageIndex,
                TextFound = options.TextFound,
                OtherResultsOnCurrentPage = options.OtherResultsOnCurrentPage,
                Width = options.Width,
                X = options.X,
                Y = options.Y,
                FindText = findText,
                Direction = searchDirection,
                FromBegining = startedFromBeginnign
            };
        }

        public static List<ExportFilter> ToCommonModelType(this System.Collections.ObjectModel.ObservableCollection<ServiceReference.ExportFilterDefinition> exportFilters)
        {
            var filters = exportFilters.Select(x => new ExportFilter(x.FilterName, x.DisplayName)).ToList();
            return filters;
        }

        /// <summary>
        /// AllowBlank, MultiValue and Nullable are always false and Visibility always true. Only
        /// name, prompt, type, panel display and validation state come from the service data.
        /// </summary>
        public static ReportParameter ToCommonModelType(this ServiceReference.ParameterInfo parameterInfo)
        {
            var reportParameter = new ReportParameter
            {
                AllowBlank = false,
                MultiValue = false,
                Name = parameterInfo.Name,
                Nullable = false,
                Prompt = parameterInfo.DisplayName,
                Type = parameterInfo.Type.ToCommonModelType(),
                PromptUser = parameterInfo.ShowOnPanel,
                Visibility = true,
                IsInvalid = !parameterInfo.IsValid,
                ValidationErrorMessage = parameterInfo.ValidationErrorMessage,
            };

            // An empty or null DefaultValue counts as having no default and leaves DefaultValues
            // untouched.
            if (!String.IsNullOrEmpty(parameterInfo.DefaultValue))
                reportParameter.DefaultValues = new System.Collections.ObjectModel.ObservableCollection<string>() { parameterInfo.DefaultValue };

            // Values must not be null. An empty list leaves ValidValues unset rather than setting
            // an empty collection.
            if (parameterInfo.Values.Count > 0)
            {
                reportParameter.ValidValues = new System.Collections.ObjectModel.ObservableCollection<ValidValue>(parameterInfo.Values
                    .Select(x => new ValidValue
                    {
                        Label = x.Label,
                        Value = x.Value
                    }));
            }
            return reportParameter;
        }

        public static ParameterTypeEnum ToCommonModelType(this ServiceReference.ParameterType parameterType)
        {
            // The conversion goes through the member name, so a service value named X becomes the
            // model member named X. A name with no match makes Enum.Parse throw ArgumentException.
            return (ParameterTypeEnum)Enum.Parse(typeof (ParameterTypeEnum), parameterType.ToString());
        }
        
        public static ReportParametersInfo ToModelType(this ServiceReference.ReportParametersInfo parametersInfo)
        {
            // AddRange below assumes the ReportParametersInfo constructor has already created the
            // Parameters list.
            ReportParametersInfo toReturn = new ReportParametersInfo();
            toReturn.AllParametersValidatedSuccessfully = parametersInfo.AllParametersValidatedSuccessfully;
            toReturn.Parameters.AddRange(parametersInfo.Parameters.Select(x => x.ToCommonModelType()));
            return toReturn;
        }

        /// <summary>
        /// StartLocation goes through the SearchResult converter at the end, so only its position
        /// fields reach the service.
        /// </summary>
        public static ServiceReference.FindOptions ToCommonModelType(this FindOptions options)
        {
            return new ServiceReference.FindOptions
            {
                Direction = options.Direction.ToCommonModelType(),
                FindText = options.FindText,
                StartLocation = options.StartLocation.ToCommonModelType()
            };
        }

        public static ServiceReference.SearchDirection ToCommonModelType(this SearchDirectionEnum options)
        {
            ServiceReference.SearchDirection direction;
            // TryParse matches names case-sensitively here. A name missing from the transport enum
            // is reported as InvalidCastException, naming the value.
            if (Enum.TryParse(options.ToString(), out direction))
                return direction;

            throw new InvalidCastException(String.Format("Cannot convert '{0}' value of SearchDirection to transport enum value", options));
        }

        /// <summary>
        /// OtherResultsOnCurrentPage, FindText, Direction and FromBegining are not copied, so the
        /// transport result carries location and size only.
        /// </summary>
        public static ServiceReference.SearchResult ToCommonModelType(this SearchResult options)
        {
            return new ServiceReference.SearchResult
                {
                    ControlIndex = options.ControlIndex,
                    Height = options.Height,
                    PageIndex = options.PageIndex,
                    TextFound = options.TextFound,
                    Width = options.Width,
                    X = options.X,
                    Y = options.Y
                };
        }
    }
}
