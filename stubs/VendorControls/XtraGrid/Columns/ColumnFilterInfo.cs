// Stand-in for the vendor control library's column filter: the condition a column puts on its
// view's rows, e.g. "[UnitsOnOrder] < 50" (conditions joined by AND and OR, read by the filter
// parser), and the text the filter panel shows for it.
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraGrid.Filter.Parser;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns {
	public enum ColumnFilterType { None, Value, Custom }

	public class ColumnFilterInfo {
		public ColumnFilterInfo() : this(ColumnFilterType.None, null, "", "") { }
		public ColumnFilterInfo(ColumnFilterType type, object value, string filterString, string displayText) {
			Type = type;
			Value = value;
			FilterString = filterString ?? "";
			DisplayText = displayText ?? "";
		}

		public ColumnFilterType Type { get; private set; }
		public object Value { get; private set; }
		public string FilterString { get; private set; }
		public string DisplayText { get; private set; }

		/// <summary>Whether a row whose field values getValue gives passes the filter.</summary>
		internal bool Fits(Func<string, object> getValue) {
			if(Type == ColumnFilterType.None || FilterString.Length == 0) return true;
			Parser parser = new Parser(FilterString);
			ExpressionParser condition = null;
			Stack<bool> results = new Stack<bool>();
			foreach(string token in parser.Destination) {
				if(parser.IsOperation(token)) {
					bool right = results.Pop(), left = results.Pop();
					results.Push(token == "AND" ? left && right : left || right);
				} else {
					parser.CreateExpression(ref condition, token);
					results.Push(Fits(condition, getValue(condition.Property)));
				}
			}
			return results.Pop();
		}

		static bool Fits(ExpressionParser condition, object value) {
			bool empty = value == null || value is DBNull;
			if(condition.ExpressionOperator == ExpressionOperators.IsNull) return empty;
			if(condition.ExpressionOperator == ExpressionOperators.IsNotNull) return !empty;
			if(empty) return false;
			int result = ColumnView.CompareValues(value, Convert.ChangeType(condition.Constant, value.GetType(), CultureInfo.InvariantCulture));
			switch(condition.ExpressionOperator) {
				case ExpressionOperators.Equal: return result == 0;
				case ExpressionOperators.NotEqual: return result != 0;
				case ExpressionOperators.More: return result > 0;
				case ExpressionOperators.MoreOrEqual: return result >= 0;
				case ExpressionOperators.Less: return result < 0;
				default: return result <= 0;
			}
		}
	}
}
