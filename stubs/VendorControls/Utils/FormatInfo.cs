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

		[DefaultValue(FormatType.None)]
		public FormatType FormatType { get; set; }

		[DefaultValue("")]
		public string FormatString {
			get { return formatString; }
			set { formatString = value ?? ""; }
		}

		/// <summary>The text for a value: "" for null, the format applied when there is one.</summary>
		public string GetDisplayText(object value) {
			if(value == null || value is DBNull) return "";
			if(FormatType == FormatType.None || formatString.Length == 0) return value.ToString();
			if(formatString.Contains("{")) return string.Format(CultureInfo.CurrentCulture, formatString, value);
			IFormattable formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(formatString, CultureInfo.CurrentCulture) : value.ToString();
		}
	}
}
