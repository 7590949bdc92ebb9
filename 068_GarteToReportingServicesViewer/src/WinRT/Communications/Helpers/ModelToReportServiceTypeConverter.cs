/*
 * Turns client-side model objects into the report service proxy types that the communication layer
 * sends, using extension methods that are nearly all named ToReportServiceProxyType and are picked
 * by argument type. Composite objects are rebuilt with object initializers that call the element,
 * array and enum overloads for their nested members. Arrays are converted index by index into new
 * arrays of the same length and order, and are then wrapped in ObservableCollection where the
 * proxy property needs one. A null array gives null, and a null nested collection stays null.
 * Nothing is shared between calls, since each call builds fresh proxy objects.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;

namespace GarteTo.ReportingServices.Viewer.WinRT.Communications.Helpers
{
    internal static class ModelToReportServiceTypeConverter
    {
        /// <summary>
        /// Maps the export-format array by casting each element, which converts by underlying
        /// numeric value, not by name. The model and proxy enums must therefore keep matching
        /// numbers. A value with no proxy counterpart passes through as a bare number without
        /// error, unlike the switch-based enum overloads further down.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ExportsEnum[] ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ExportsEnum[] exports)
        {
            // Null input gives null output, and an empty array gives an empty proxy array.
            if (exports == null)
            {
                return null;
            }

            // The result has the same length and order as the input, so index i here always
            // corresponds to index i of the model array.
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ExportsEnum[exports.Length];
            for (int i = 0; i < exports.Length; i++)
            {
                rez[i] = (GarteTo.ReportingServices.Viewer.WinRT.ReportService.ExportsEnum)exports[i];
            }
            return rez;
        }

        /// <summary>
        /// Copies the scalar execution fields directly and routes the prompt and parameter arrays
        /// through their array overloads. The source type comes from the
        /// GarteTo.ReportingServices.Viewer.WinRT.Model namespace, while most others come from
        /// GarteTo.WinRT.Viewer.Model. execInfo itself is not checked, so a null argument fails
        /// with a NullReferenceException on the first member access.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportExecutionInfo ToReportServiceProxyType(
            this GarteTo.ReportingServices.Viewer.WinRT.Model.ReportExecutionInfo execInfo)
        {
            // The explicit null tests before each ObservableCollection are needed because that
            // collection's constructor throws ArgumentNullException on a null source. Checking
            // first lets a missing list arrive on the proxy as null instead of failing the whole
            // conversion.
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportExecutionInfo()
            {
                CredentialsRequired = execInfo.CredentialsRequired,
                DataSourcePrompts =
                    execInfo.DataSourcePrompts == null
                        ? null
                        :
                            new ObservableCollection<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSource>
                                (ToReportServiceProxyType(execInfo.DataSourcePrompts)),
                ExecutionDateTime = execInfo.ExecutionDateTime,
                ExecutionID = execInfo.ExecutionID,
                ExpirationDateTime = execInfo.ExpirationDateTime,
                HistoryID = execInfo.HistoryID,
                NeedProcessing = execInfo.NeedProcessing,
                Parameters = execInfo.Parameters == null
                        ? null
                        :
                            new ObservableCollection<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameter>
                                (ToReportServiceProxyType(execInfo.Parameters)),
                ParametersRequired = execInfo.ParametersRequired,
                ReportName = execInfo.ReportName
            };
            return rez;
        }

        /// <summary>
        /// Converts each parameter through the single-parameter overload below. A null element
        /// inside the array throws there, because that overload reads members without a null check.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameter[] ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ReportParameter[] parameters)
        {
            if (parameters == null)
            {
                return null;
            }

            // The array is sized from the input, so a three-parameter model array yields a
            // three-element proxy array filled in the same order.
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameter[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                rez[i] = ToReportServiceProxyType(parameters[i]);
            }
            return rez;
        }

        /// <summary>
        /// Most fields are assigned as they are. State and Type go through the switch overloads, so
        /// an enum value those switches do not list makes the whole parameter conversion throw
        /// ArgumentException.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameter ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ReportParameter parameters)
        {
            // ValidValues is null-checked before ToArray is called, since that System.Linq call
            // would throw on null. ToArray produces the array shape that the ValidValue array
            // overload accepts, and the result is then wrapped in an ObservableCollection.
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameter()
            {
                AllowBlank = parameters.AllowBlank,
                DefaultValues = parameters.DefaultValues,
                Dependencies = parameters.Dependencies,
                MultiValue = parameters.MultiValue,
                Name = parameters.Name,
                Nullable = parameters.Nullable,
                Prompt = parameters.Prompt,
                PromptUser = parameters.PromptUser,
                State = ToReportServiceProxyType(parameters.State),
                Type = ToReportServiceProxyType(parameters.Type),
                ValidValues = parameters.ValidValues == null
                        ? null
                        :
                            new ObservableCollection<GarteTo.ReportingServices.Viewer.WinRT.ReportService.ValidValue>
                                (ToReportServiceProxyType(parameters.ValidValues.ToArray())),
                Visibility = parameters.Visibility
            };
            return rez;
        }

        /// <summary>
        /// Maps each parameter state by name, so the two enums may differ in numeric values. Any
        /// value outside the four listed cases throws ArgumentException whose message is the text
        /// "state".
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterStateEnum ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ParameterStateEnum state)
        {
            switch (state)
            {
                case GarteTo.WinRT.Viewer.Model.ParameterStateEnum.DynamicValuesUnavailable:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterStateEnum.DynamicValuesUnavailable;
                case GarteTo.WinRT.Viewer.Model.ParameterStateEnum.HasOutstandingDependencies:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterStateEnum.HasOutstandingDependencies;
                case GarteTo.WinRT.Viewer.Model.ParameterStateEnum.HasValidValue:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterStateEnum.HasValidValue;
                case GarteTo.WinRT.Viewer.Model.ParameterStateEnum.MissingValidValue:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterStateEnum.MissingValidValue;
                default: throw new ArgumentException("state");
            }
        }

        /// <summary>
        /// Supports exactly five parameter types: Boolean, DateTime, Float, Integer and String. Any
        /// other value, including one added to the model enum later, throws ArgumentException with
        /// message "type".
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterTypeEnum ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ParameterTypeEnum type)
        {
            switch (type)                 
            {
                case GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Boolean:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterTypeEnum.Boolean;
                case GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.DateTime:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterTypeEnum.DateTime;
                case GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Float:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterTypeEnum.Float;
                case GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.Integer:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterTypeEnum.Integer;
                case GarteTo.WinRT.Viewer.Model.ParameterTypeEnum.String:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.ParameterTypeEnum.String;
                default: throw new ArgumentException("type");
            }


        }

        /// <summary>
        /// Builds each data source inline instead of through a per-element overload, and only
        /// DataSourceID, Name and Prompt are carried over. A null element throws when its members
        /// are read.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSource[] ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ReportDataSource[] dataSources)
        {
            if (dataSources == null)
            {
                return null;
            }
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSource[dataSources.Length];
            for (int i = 0; i < dataSources.Length; i++)
            {
                rez[i] = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSource()
                {
                    DataSourceID = dataSources[i].DataSourceID,
                    Name = dataSources[i].Name,
                    Prompt = dataSources[i].Prompt
                };
            }
            return rez;
        }

        /// <summary>
        /// Only Backward maps to Backward, and every other direction value, including any unnamed
        /// numeric one, becomes Forward. StartLocation is converted by whichever overload matches
        /// its type, so its null handling is that overload's.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.FindOptions ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.FindOptions findOptions)
        {
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.FindOptions()
            {
                Direction = findOptions.Direction == GarteTo.WinRT.Viewer.Model.SearchDirectionEnum.Backward
                    ? GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchDirectionEnum.Backward
                    : GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchDirectionEnum.Forward,
                FindText = findOptions.FindText,
                FromBegining = findOptions.FromBegining,
                StartLocation = ToReportServiceProxyType(findOptions.StartLocation)
            };
            return rez;
        }

        /// <summary>
        /// Converts a search hit field by field. Direction uses the same two-way rule as
        /// FindOptions: Backward stays Backward, anything else becomes Forward. SearchType is
        /// handled the same way, so only Reporting maps to Reporting and every other value becomes
        /// Shooter.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchResult ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.SearchResult searchResult)
        {
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchResult()
            {
                ClientSideControl = searchResult.ClientSideControl,
                ControlIndex = searchResult.ControlIndex,
                Direction = searchResult.Direction == GarteTo.WinRT.Viewer.Model.SearchDirectionEnum.Backward
                    ? GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchDirectionEnum.Backward
                    : GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchDirectionEnum.Forward,
                EndPageIndex = searchResult.EndPageIndex,
                FindText = searchResult.FindText,
                FromBegining = searchResult.FromBegining,
                Height = searchResult.Height,
                PageIndex = searchResult.PageIndex,
                SearchType = searchResult.SearchType == GarteTo.WinRT.Viewer.Model.SearchTypeEnum.Reporting
                    ? GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchTypeEnum.Reporting
                    : GarteTo.ReportingServices.Viewer.WinRT.ReportService.SearchTypeEnum.Shooter,
                TextFound = searchResult.TextFound,
                Transformation = searchResult.Transformation,
                Width = searchResult.Width,
                X = searchResult.X,
                Y = searchResult.Y
            };
            return rez;
        }

        /// <summary>
        /// Null gives null. Otherwise each element goes through the single ValidValue overload, and
        /// a null element throws there.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ValidValue[] ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ValidValue[] validValues)
        {
            if (validValues == null)
            {
                return null;
            }

            var valValues = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ValidValue[validValues.Length];
            for (int i = 0; i < validValues.Length; i++)
            {
                valValues[i] = ToReportServiceProxyType(validValues[i]);
            }
            return valValues;
        }

        /// <summary>
        /// Copies only Label and Value.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ValidValue ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ValidValue validValue)
        {
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ValidValue()
            {
                Label = validValue.Label,
                Value = validValue.Value,
            };
            return rez;
        }

        /// <summary>
        /// Null gives null. Otherwise each element is converted in order by the single-value
        /// overload, so a null element throws.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameterValue[] ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ReportParameterValue[] reportParameterValues)
        {
            if (reportParameterValues == null)
            {
                return null;
            }

            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameterValue[reportParameterValues.Length];
            for (int i = 0; i < reportParameterValues.Length; i++)
            {
                rez[i] = ToReportServiceProxyType(reportParameterValues[i]);
            }
            return rez;
        }

        /// <summary>
        /// Copies Label, Name and Value unchanged.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameterValue ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ReportParameterValue reportParameterValue)
        {
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportParameterValue()
            {
                Label = reportParameterValue.Label,
                Name = reportParameterValue.Name,
                Value = reportParameterValue.Value
            };
            return rez;
        }

        /// <summary>
        /// Copies margins, title, bookmark and tree directly. Page sizes go through the
        /// Size&lt;double&gt; array overload, and the thumbnail goes through the separately named
        /// thumbnail method. The null test on PagesSizes keeps ObservableCollection from receiving
        /// null.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.DocumentInfo ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.DocumentInfo documentInfo)
        {
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.DocumentInfo()
            {
                Bookmark = documentInfo.Bookmark,
                MarginBottom = documentInfo.MarginBottom,
                MarginLeft = documentInfo.MarginLeft,
                MarginRight = documentInfo.MarginRight,
                MarginTop = documentInfo.MarginTop,
                PagesSizes = documentInfo.PagesSizes == null
                        ? null
                        :
                            new ObservableCollection<GarteTo.ReportingServices.Viewer.WinRT.ReportService.SizeF>
                                (ToReportServiceProxyType(documentInfo.PagesSizes)),
                ThumbnailSize = ToReportServiceThumbnailProxyType(documentInfo.ThumbnailSize),
                Title = documentInfo.Title,
                Tree = documentInfo.Tree
            };
            return rez;
        }

        /// <summary>
        /// This method needs its own name because the SizeF overload also takes a
        /// Size&lt;double&gt;, and C# cannot overload on return type alone. The int casts truncate
        /// toward zero, so a width of 120.7 becomes 120 and a height of 0.9 becomes 0.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ThumbnailSize ToReportServiceThumbnailProxyType(
            this GarteTo.WinRT.Viewer.Model.Size<double> thumbSize)
        {
            return new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ThumbnailSize()
            {
                Height = (int)thumbSize.Height,
                Width = (int)thumbSize.Width
            };
        }

        /// <summary>
        /// Null gives null. Otherwise each size becomes a SizeF at the same index through the
        /// overload below.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.SizeF[] ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.Size<double>[] sizes)
        {
            if (sizes == null)
            {
                return null;
            }

            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.SizeF[sizes.Length];
            for (int i = 0; i < sizes.Length; i++)
            {
                rez[i] = ToReportServiceProxyType(sizes[i]);
            }
            return rez;
        }

        /// <summary>
        /// Narrows double to float and writes to the proxy's lowercase height and width members.
        /// Values such as 8.5 survive exactly, while 0.1 is rounded to the nearest float.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.SizeF ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.Size<double> size)
        {
            return new GarteTo.ReportingServices.Viewer.WinRT.ReportService.SizeF()
            {
                height = (float)size.Height,
                width = (float)size.Width
            };
        }

        /// <summary>
        /// Copies the page number and the thumbnail image member as they are.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ThumbnailInfo ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ThumbnailInfo thumbnailInfo)
        {
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ThumbnailInfo()
            {
                PageNumber = thumbnailInfo.PageNumber,
                ThumbnailImage = thumbnailInfo.ThumbnailImage
            };
            return rez;
        }

        /// <summary>
        /// The source enum here comes from the GarteTo.ReportingServices.Viewer.WinRT.Model
        /// namespace. Ascending, Descending and None are mapped by name, and any other value throws
        /// ArgumentException with message "sortDirectionEnum".
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.SortDirectionEnum ToReportServiceProxyType(
            this GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum sortDirectionEnum)
        {
            switch (sortDirectionEnum)
            {
                case GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum.Ascending:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.SortDirectionEnum.Ascending;
                case GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum.Descending:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.SortDirectionEnum.Descending;
                case GarteTo.ReportingServices.Viewer.WinRT.Model.SortDirectionEnum.None:
                    return GarteTo.ReportingServices.Viewer.WinRT.ReportService.SortDirectionEnum.None;
                default: throw new ArgumentException("sortDirectionEnum");
            }
        }

        /// <summary>
        /// Copies the language, culture, DPI, history and target-client fields directly. The
        /// credential and parameter-value arrays go through their array overloads. The shortened
        /// ReportService.X names resolve through the enclosing namespaces to the same
        /// GarteTo.ReportingServices.Viewer.WinRT.ReportService types used elsewhere.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.FullRequestParameters ToReportServiceProxyType(
            this GarteTo.ReportingServices.Viewer.WinRT.Model.FullRequestParameters fullRequestParameters)
        {
            // Both collection members are null-checked before wrapping, so a request built without
            // credentials or parameter values reaches the proxy with those members null rather
            // than empty.
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.FullRequestParameters()
            {
                AcceptLanguage = fullRequestParameters.AcceptLanguage,
                ReportName = fullRequestParameters.ReportName,
                HistoryId = fullRequestParameters.HistoryId,
                ParametersLanguage = fullRequestParameters.ParametersLanguage,
                Culture = fullRequestParameters.Culture,
                UserLanguage = fullRequestParameters.UserLanguage,
                XamlTargetClient = fullRequestParameters.XamlTargetClient,
                XDpi = fullRequestParameters.XDpi,
                YDpi = fullRequestParameters.YDpi,
                DataSourceCredentials = fullRequestParameters.DataSourceCredentials == null 
                ? null
                : new ObservableCollection<ReportService.ReportDataSourceCredential>(ToReportServiceProxyType(
                    fullRequestParameters.DataSourceCredentials)),
                ReportParameterValues = fullRequestParameters.ReportParameterValues == null
                ? null
                : new ObservableCollection<ReportService.ReportParameterValue>(ToReportServiceProxyType(
                    fullRequestParameters.ReportParameterValues))
            };
            return rez;
        }

        /// <summary>
        /// Null gives null. Otherwise each credential is converted in order by the
        /// single-credential overload below.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSourceCredential[] ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ReportDataSourceCredential[] credentials)
        {
            if (credentials == null)
            {
                return null;
            }

            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSourceCredential[credentials.Length];
            for (int i = 0; i < credentials.Length; i++)
            {
                rez[i] = ToReportServiceProxyType(credentials[i]);
            }
            return rez;
        }

        /// <summary>
        /// Carries DataSourceName, UserName and Password over unchanged into the proxy credential,
        /// and a null credential throws on member access.
        /// </summary>
        internal static GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSourceCredential ToReportServiceProxyType(
            this GarteTo.WinRT.Viewer.Model.ReportDataSourceCredential credential)
        {
            var rez = new GarteTo.ReportingServices.Viewer.WinRT.ReportService.ReportDataSourceCredential()
                {
                    DataSourceName = credential.DataSourceName,
                    Password = credential.Password,
                    UserName = credential.UserName
                };
            return rez;
        }
    }
}
