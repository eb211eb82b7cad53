// Stand-in for the vendor control library's format conditions: the grid's named style laid
// over the cells of a column, or over whole rows, whose value in that column meets a condition.
using System;
using System.Collections;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid {
	public enum FormatConditionEnum { None, Equal }

	public class StyleFormatCondition {
		public StyleFormatCondition(FormatConditionEnum condition, object tag, string styleName, object value1, object value2, GridColumn column, bool applyToRow) {
			Condition = condition;
			Tag = tag;
			StyleName = styleName;
			Value1 = value1;
			Value2 = value2;
			Column = column;
			ApplyToRow = applyToRow;
		}

		public FormatConditionEnum Condition { get; set; }
		public object Tag { get; set; }
		public string StyleName { get; set; }
		public object Value1 { get; set; }
		/// <summary>Kept for the code that sets it; Equal takes no second value.</summary>
		public object Value2 { get; set; }
		public GridColumn Column { get; set; }
		/// <summary>True lays the style over the whole row; false over the column's cell alone.</summary>
		public bool ApplyToRow { get; set; }

		/// <summary>Whether a value meets the condition; Equal is the one the stand-in evaluates.</summary>
		internal bool Fits(object value) {
			if(Condition != FormatConditionEnum.Equal || value == null || value is DBNull) return false;
			return ColumnView.CompareValues(value, Value1 is IConvertible && value is IConvertible ? Convert.ChangeType(Value1, value.GetType()) : Value1) == 0;
		}

		/// <summary>A copy of style with what over says it sets (StyleOptions) taken from over.</summary>
		internal static ViewStyleEx Combine(ViewStyleEx style, ViewStyleEx over) {
			if((over.Options & StyleOptions.StyleEnabled) == 0) return style;
			ViewStyleEx result = new ViewStyleEx(over.StyleName, over.StyleCreator);
			style.AssignTo(result);
			if((over.Options & StyleOptions.UseBackColor) != 0) {
				result.BackColor = over.BackColor;
				result.BackColor2 = over.BackColor2;
				result.GradientMode = over.GradientMode;
			}
			if((over.Options & StyleOptions.UseFont) != 0) result.Font = over.Font;
			if((over.Options & StyleOptions.UseForeColor) != 0) result.ForeColor = over.ForeColor;
			return result;
		}
	}

	public class StyleFormatConditionCollection : CollectionBase {
		public StyleFormatCondition this[int index] { get { return (StyleFormatCondition)List[index]; } }

		public int Add(StyleFormatCondition condition) { return List.Add(condition); }

		public void AddRange(StyleFormatCondition[] conditions) {
			foreach(StyleFormatCondition condition in conditions) Add(condition);
		}
	}
}
