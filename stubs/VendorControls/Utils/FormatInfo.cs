// Stand-in for the vendor control library's display formats: how a column or editor turns a
// value into text.
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Utils {
	public enum FormatType { None, Numeric, DateTime, Custom }

	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FormatInfo {
		string formatString = "";

		public FormatType FormatType { get; set; }

		public string FormatString {
			get { return formatString; }
			set { formatString = value ?? ""; }
		}

		public string GetDisplayText(object value) {
			if(value == null || value is DBNull) return "";
			if(FormatType == FormatType.None || formatString.Length == 0) return value.ToString();
			if(formatString.Contains("{")) return string.Format(CultureInfo.CurrentCulture, formatString, value);
			IFormattable formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(formatString, CultureInfo.CurrentCulture) : value.ToString();
		}
	}
}
