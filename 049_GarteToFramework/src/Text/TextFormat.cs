using System.ComponentModel;
using System.Globalization;
using GarteTo.Framework.ComponentModel;
using GarteTo.Framework.Serialization;
using System.Collections.Generic;

namespace GarteTo.Framework.Text
{
    /// <summary>
    /// Provides formatting for the text.
    /// </summary>
    [Editor(typeof(GarteTo.Framework.Text.Design.FormatEditor),
        typeof(System.Drawing.Design.UITypeEditor))]
    [ExcludeDocumentation]
    public class TextFormat : Atom
    {
        #region fields
        /// <summary>
        /// Style starts as General, which formats with the value's own ToString and ignores every
        /// other setting here.
        /// </summary>
        private TextFormatStyle style = TextFormatStyle.General;
        /// <summary>
        /// Masks the Date style keeps as they are; on switching to Date, any other mask is replaced
        /// by "d".
        /// </summary>
        private List<string> dateTextFormat = new List<string>() {"d", "D", "f", "F", "dd/MM/yy", "dd/MM/yyyy"};
        /// <summary>
        /// Masks the Time style keeps as they are; on switching to Time, any other mask is replaced
        /// by "t".
        /// </summary>
        private List<string> timeTextFormat = new List<string>() { "t", "T", "H:mm", "hh:mm" };
        private string formatMask = string.Empty;
        private int decimalPlaces = 2;
        /// <summary>
        /// The separators, currency symbol and patterns below apply only when UseCultureSettings is
        /// false.
        /// </summary>
        private string groupSeparator = " ";
        private string decimalSeparator = ".";
        private string dateSeparator = ".";
        private string currencySymbol = "$";
        private int currencyPositivePattern = 0;
        private int currencyNegativePattern = 0;
        private int percentPositivePattern = 0;
        private int percentNegativePattern = 0;
        private int numberNegativePattern = 0;
        private bool useCultureSettings = true;
        private bool useGroupSeparator = true;
        #endregion
        #region properties
        /// <summary>
        /// Gets or sets the TextFormatStyle enumeration.
        /// </summary>
        [DefaultValue(TextFormatStyle.General)]
        [XSerializable]
        public TextFormatStyle FormatStyle
        {
            get
            {
                return style;
            }
            set
            {
                // Only a real change of style touches the mask, and only for Date and Time; the
                // other styles leave it as it is.
                if (style != value)
                {
                    style = value;
                    switch (style)
                    {
                        case TextFormatStyle.Date:
                            if (dateTextFormat.IndexOf(formatMask) == -1)
                            {
                                formatMask = "d";
                            }
                            break;
                        case TextFormatStyle.Time:
                            if (timeTextFormat.IndexOf(formatMask) == -1)
                            {
                                formatMask = "t";
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets a string, containing a format mask string.
        /// </summary>
        [XSerializable]
        [DefaultValue("")]
        public string FormatMask
        {
            get { return formatMask; }
            set { formatMask = value; }
        }

        /// <summary>
        /// Gets the format string that corresponds to the current formatting style.
        /// </summary>
        [XSerializable]
        [DefaultValue("")]
        public string FormatStringMask
        {
            get
            {
                string result = string.Empty;
                // Number and Percentage carry the precision in the mask, so DecimalPlaces 3 gives
                // "n3" and "p3". Currency uses plain "c", so its digits come from
                // CurrencyDecimalDigits, which follows DecimalPlaces only when culture settings
                // are off. General gives an empty string.
                switch (style)
                {
                    case TextFormatStyle.Number:
                        result = "n" + DecimalPlaces;
                        break;
                    case TextFormatStyle.Currency:
                        result = "c";
                        break;
                    case TextFormatStyle.Percentage:
                        result = "p" + DecimalPlaces;
                        break;
                    case TextFormatStyle.Date:
                        result = formatMask;
                        break;
                    case TextFormatStyle.Time:
                        result = formatMask;
                        break;
                    case TextFormatStyle.Custom:
                        result = formatMask;
                        break;
                }
                return result;
            }
            // The assigned value is discarded; the mask is always derived from FormatStyle and
            // FormatMask.
            set { }
        }

        /// <summary>
        /// Gets or sets a number of decimal places.
        /// </summary>
        [DefaultValue(2)]
        [XSerializable]
        public int DecimalPlaces
        {
            get { return decimalPlaces; }
            set { decimalPlaces = value; }
        }

        /// <summary>
        /// Gets or sets a string, containing a thousand delimiter.
        /// </summary>
        [DefaultValue(" ")]
        [XSerializable]
        public string GroupSeparator
        {
            get { return groupSeparator; }
            set { groupSeparator = value; }
        }

        /// <summary>
        /// Gets or sets a string, containing a double delimiter.
        /// </summary>
        [XSerializable]
        [DefaultValue(".")]
        public string DecimalSeparator
        {
            get { return decimalSeparator; }
            set { decimalSeparator = value; }
        }

        /// <summary>
        /// Gets or sets a string, containing a date delimiter.
        /// </summary>
        [DefaultValue(".")]
        [XSerializable]
        public string DateSeparator
        {
            get { return dateSeparator; }
            set { dateSeparator = value; }
        }

        /// <summary>
        /// Gets or sets a string, containing a currency symbol.
        /// </summary>
        [DefaultValue("$")]
        [XSerializable]
        public string CurrencySymbol
        {
            get { return currencySymbol; }
            set { currencySymbol = value; }
        }

        /// <summary>
        /// Gets or sets a boolean value. If the parameter equals true,
        /// the culture settings are used for formatting.
        /// </summary>
        [DefaultValue("true")]
        [XSerializable]
        public bool UseCultureSettings
        {
            get { return useCultureSettings; }
            set { useCultureSettings = value; }
        }

        /// <summary>
        ///Gets or sets a boolean value. If the paramter equals true, 
        /// a group separator will be used in number formatting.
        /// </summary>
        [DefaultValue("true")]
        [XSerializable]
        public bool UseGroupSeparator
        {
            get { return useGroupSeparator; }
            set { useGroupSeparator = value; }
        }

        /// <summary>
        /// Gets or sets an integer value that is the pattern for positive results 
        /// in the currency-formatted string. 
        /// </summary>
        [XSerializable]
        [DefaultValue(0)]
        public int CurrencyPositivePattern
        {
            get { return currencyPositivePattern; }
            set { currencyPositivePattern = value; }
        }

        /// <summary>
        /// Gets or sets an integer value byte that is the pattern for 
        /// negative values in the currency-formatted string. 
        /// </summary>
        [XSerializable]
        [DefaultValue(0)]
        public int CurrencyNegativePattern
        {
            get { return currencyNegativePattern; }
            set { currencyNegativePattern = value; }
        }

        /// <summary>
        /// Gets or sets an integer value that is the pattern for positive values in the 
        /// percentage-formatted string. 
        /// </summary>
        [DefaultValue(0)]
        [XSerializable]
        public int PercentPositivePattern
        {
            get { return percentPositivePattern; }
            set { percentPositivePattern = value; }
        }

        /// <summary>
        /// Gets or sets an integer value that is the pattern for negative values in the 
        /// percentage-formatted string. 
        /// </summary>
        [XSerializable]
        [DefaultValue(0)]
        public int PercentNegativePattern
        {
            get { return percentNegativePattern; }
            set { percentNegativePattern = value; }
        }

        /// <summary>
        /// Gets or sets an integer value that is the pattern for negative numbers in the 
        /// number-formatted string.
        /// </summary>
        [DefaultValue(0)]
        [XSerializable]
        public int NumberNegativePattern
        {
            get { return numberNegativePattern; }
            set { numberNegativePattern = value; }
        }

        #endregion
        #region methods

        private NumberFormatInfo GetNumberFormatInfo()
        {
            // CurrentInfo is read-only, so the overrides are written to a clone.
            NumberFormatInfo formatInfo = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            if (!UseCultureSettings)
            {
                // Example with culture settings off and the default values: 1234.5 in Number style
                // with two places gives "1 234.50".
                formatInfo.NumberDecimalDigits = DecimalPlaces;
                if (UseGroupSeparator)
                {
                    // Digits are grouped in threes. An empty GroupSeparator keeps the culture's
                    // own separator.
                    formatInfo.NumberGroupSizes = new int[] { 3 };
                    formatInfo.CurrencyGroupSizes = new int[] { 3 };
                    formatInfo.PercentGroupSizes = new int[] { 3 };
                    if (GroupSeparator.Length != 0)
                    {
                        formatInfo.NumberGroupSeparator = GroupSeparator;
                        formatInfo.CurrencyGroupSeparator = GroupSeparator;
                        formatInfo.PercentGroupSeparator = GroupSeparator;
                    }
                }
                else
                {
                    // A group size of zero turns digit grouping off.
                    formatInfo.NumberGroupSizes = new int[] { 0 };
                    formatInfo.CurrencyGroupSizes = new int[] { 0 };
                    formatInfo.PercentGroupSizes = new int[] { 0 };
                }
                // NumberFormatInfo throws on an empty separator, on a digit count outside 0 to 99
                // and on pattern numbers outside its ranges. FormatValue then shows the exception
                // message instead of the value.
                formatInfo.NumberDecimalSeparator = DecimalSeparator;
                formatInfo.PercentDecimalDigits = DecimalPlaces;
                formatInfo.PercentDecimalSeparator = DecimalSeparator;
                formatInfo.CurrencySymbol = CurrencySymbol;
                formatInfo.CurrencyDecimalDigits = DecimalPlaces;
                formatInfo.CurrencyDecimalSeparator = DecimalSeparator;
                formatInfo.CurrencyPositivePattern = CurrencyPositivePattern;
                formatInfo.CurrencyNegativePattern = CurrencyNegativePattern;
                formatInfo.NumberNegativePattern = NumberNegativePattern;
                formatInfo.PercentPositivePattern = PercentPositivePattern;
                formatInfo.PercentNegativePattern = PercentNegativePattern;
            }
            return formatInfo;
        }

        private DateTimeFormatInfo GetDateTimeFormatInfo()
        {
            // This is a clone for the same reason: the current culture's instance is read-only.
            DateTimeFormatInfo formatInfo = (DateTimeFormatInfo)DateTimeFormatInfo.CurrentInfo.Clone();
            if (!UseCultureSettings)
            {
                // The "/" placeholder in masks such as "dd/MM/yy" is rendered with this string.
                formatInfo.DateSeparator = DateSeparator;
            }
            return formatInfo;
        }

        /// <summary>
        /// Gets a culture-dependent information about the format.
        /// </summary>
        /// <returns>Returns a culture-dependent information about the format.</returns>
        public System.IFormatProvider GetFormatInfo()
        {
            // General and Custom return null, so the value's ToString falls back to the current
            // culture.
            System.IFormatProvider formatInfo = null;
            switch (FormatStyle)
            {
                case TextFormatStyle.Number:
                case TextFormatStyle.Currency:
                case TextFormatStyle.Percentage:
                    formatInfo = GetNumberFormatInfo();
                    break;
                case TextFormatStyle.Date:
                case TextFormatStyle.Time:
                    formatInfo = GetDateTimeFormatInfo();
                    break;
                case TextFormatStyle.General:
                    break;
                case TextFormatStyle.Custom:
                    break;
            }
            return formatInfo;
        }
        /// <summary>
        /// Converts a string value to a specific type.
        /// </summary>
        /// <param name="inputString">The parameter contains a string.</param>
        /// <returns> Returns the object after converting a string value to a specific type.</returns>
        public object ParseStringValue(string inputString)
        {
            object value = inputString;
            switch (style)
            {
                case TextFormatStyle.Number:
                case TextFormatStyle.Percentage:
                    double resultDouble;
                    // Text is read with invariant rules, so "1234.5" parses with a point whatever
                    // the culture or DecimalSeparator. Text that fails to parse is returned
                    // unchanged as a string. A percentage is read as a fraction: "0.25" is later
                    // shown as 25 percent by the "p" mask.
                    if (double.TryParse(inputString, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out resultDouble))
                    {
                        value = resultDouble;
                    }
                    break;
                case TextFormatStyle.Currency:
                    decimal resultDecimal;
                    if (decimal.TryParse(inputString, NumberStyles.Any, NumberFormatInfo.InvariantInfo, out resultDecimal))
                    {
                        value = resultDecimal;
                    }
                    break;
                case TextFormatStyle.Date:
                case TextFormatStyle.Time:
                    System.DateTime resultTime;
                    // Date and time text is also read with invariant rules, and surrounding white
                    // space is allowed.
                    if (System.DateTime.TryParse(inputString, DateTimeFormatInfo.InvariantInfo, DateTimeStyles.AllowWhiteSpaces, out resultTime))
                    {
                        value = resultTime;
                    }
                    break;
            }
            return value;
        }

        /// <summary>
        /// Formats the value according to this formatting style.
        /// </summary>
        /// <param name="value"> Value for formatting. </param>
        /// <returns>Returns a string with the formatted value.</returns>

        public string FormatValue(object value)
        {
            try
            {
                if (value == null)
                {
                    return string.Empty;
                }
                // General formats the raw value, so a string is not parsed first.
                if (FormatStyle == TextFormatStyle.General)
                {
                    return value.ToString();
                }

                // A string that fails to parse stays a string. It is not IFormattable, so it is
                // returned as given.
                if (value is string)
                {
                    value = ParseStringValue(value as string);                    
                }
                System.IFormattable formattableValue = value as System.IFormattable;
                if (formattableValue != null)
                {
                    switch (style)
                    {
                        case TextFormatStyle.Number:
                        case TextFormatStyle.Currency:
                        case TextFormatStyle.Date:
                        case TextFormatStyle.Time:
                        case TextFormatStyle.Percentage:
                        case TextFormatStyle.Custom:
                            // A mask that does not fit the value's type, such as "n2" on a
                            // DateTime, throws here.
                            return formattableValue.ToString(FormatStringMask, GetFormatInfo());
                        default:
                            return formattableValue.ToString();
                    }
                }
                return value.ToString();
            }
            catch (System.Exception e)
            {
                // Any failure while formatting becomes the display text instead of being thrown.
                return e.Message;
            }
        }

        /// <summary>
        /// Gets a string with a description of this instance.
        /// </summary>
        /// <returns>Returns a string with a description of this instance.</returns>
        public override string ToString()
        {
            // For example "Number: n2".
            return FormatStyle.ToString()+": "+this.FormatStringMask;
        }

        /// <summary>
        /// Returns clone of object.
        /// </summary>
        public override object Clone()
        {
            // FormatStyle is assigned before FormatMask, so the style setter cannot replace the
            // copied mask.
            return new TextFormat()
            {
                CurrencyNegativePattern = this.CurrencyNegativePattern,
                CurrencyPositivePattern = this.CurrencyPositivePattern,
                CurrencySymbol = this.CurrencySymbol,
                DateSeparator = this.DateSeparator,
                DecimalPlaces = this.DecimalPlaces,
                DecimalSeparator = this.DecimalSeparator,
                FormatStyle = this.FormatStyle,
                FormatMask = this.FormatMask,
                GroupSeparator = this.GroupSeparator,
                NumberNegativePattern = this.NumberNegativePattern,
                PercentNegativePattern = this.PercentNegativePattern,
                PercentPositivePattern = this.PercentPositivePattern,
                UseCultureSettings = this.UseCultureSettings,
                UseGroupSeparator = this.UseGroupSeparator
            };
        }
        #endregion
    }
}
