/*
 * Converts between DateTime values and text in the layout "ddd, dd MMM yyyy HH:mm:ss +0000". Both
 * directions use the invariant culture, so day and month names stay English. Writing formats
 * DateTime or nullable DateTime and turns anything else into an empty string. Reading turns an
 * empty string, a float or any non-string into a null DateTime?, and parses other text exactly
 * against FormatString.
 */
namespace TORVATRA.Unity.Api
{
    using System;
    using System.ComponentModel;
    using System.Globalization;

    using Json;

    /// <summary>
    /// Jsonの日付型を変更するやつ
    /// </summary>
    class TorvatraDateTimeConverter : TypeConverter
    {
        /// <summary>
        /// Json側で使われている形式
        /// </summary>
        public virtual string FormatString { get; set; }

        public TorvatraDateTimeConverter()
        {
            // The +0000 is literal text, not a zone specifier. Formatting prints the stored time
            // fields unchanged, and parsing only requires those characters to be present.
            FormatString = "ddd, dd MMM yyyy HH:mm:ss +0000";
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
        {
            return destinationType == typeof(string);
        }

        /// <summary>
        /// The culture argument is ignored, and output always uses InvariantCulture. A null value
        /// falls through to the last branch and yields an empty string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
        {
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(FormatString, CultureInfo.InvariantCulture);
            }
            else if (value is DateTime?)
            {
                var dt = (DateTime?)value;

                if (dt.HasValue)
                {
                    return ((DateTime)dt).ToString(FormatString, CultureInfo.InvariantCulture);
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType)
        {
            return sourceType == typeof(string);
        }

        /// <summary>
        /// A float yields null here rather than an error, and so does any type other than string.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is float)
            {
                return (DateTime?)null;
            }
            else if (value is string)
            {
                if (((string)value) == "")
                {
                    return (DateTime?)null;
                }
                else
                {
                    // Throws FormatException when the text does not match. AssumeUniversal reads
                    // zone-less text as UTC, and AdjustToUniversal keeps the result in UTC.
                    return DateTime.ParseExact((string)value, FormatString, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal); ;
                }
            }
            else
            {
                return (DateTime?)null;
            }
        }
    }
}
