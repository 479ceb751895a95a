/*
 * Converts between DateTime and text in the fixed "yyyy-MM-dd HH:mm:ss" layout. Both directions go
 * through ConvertFrom, which picks the direction from the runtime type of the value: strings are
 * parsed into DateTime, and DateTime or DateTime? values are formatted into strings. ConvertTo
 * returns null and same-type values unchanged and hands everything else to ConvertFrom.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace TORVATRA.Unity.Api {
	/// <summary>
	/// Dmm日付コンバーター
	/// <br>日付(文字列・<see cref="System.DateTime" />)の相互変換を行う。</br>
	/// </summary>
	[System.Obsolete("use TORVATRA.Unity.RestApiHelper instead.")]
	class TorvatraDateTimeConverter : TypeConverter {
		public TorvatraDateTimeConverter() {
			FormatString = "yyyy-MM-dd HH:mm:ss";
		}

		public virtual string FormatString { get; set; }

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			if (destinationType == typeof(string) || destinationType == typeof(DateTime) || destinationType == typeof(DateTime?)) {
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string) || sourceType == typeof(DateTime) || sourceType == typeof(DateTime?)) {
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if (value is string) {
				// Passing null as the provider applies the current culture's rules. Text that does
				// not match FormatString throws FormatException.
				return DateTime.ParseExact(value as string, FormatString, null);
			}
			if (value is DateTime) {
				return ((DateTime)value).ToString(FormatString);
			}
			if (value is DateTime?) {
				var dt = (DateTime?)value;
				// A DateTime? without a value gives null instead of an empty string.
				return (dt.HasValue ? dt.Value.ToString(FormatString) : null);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (value == null) {
				return value;
			}
			// Checked before any conversion, so asking for a string from a string, or a DateTime
			// from a DateTime, returns the input object itself.
			if (destinationType == value.GetType()) {
				return value;
			}
			if (CanConvertTo(context, destinationType)) {
				return ConvertFrom(context, culture, value);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
