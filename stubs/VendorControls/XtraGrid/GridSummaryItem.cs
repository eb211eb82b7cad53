// Stand-in for the vendor control library's grid summaries: what a footer cell or a group row
// computes over its rows (count, sum, average, minimum, maximum, or what the view's custom-summary
// handler gives) and the text it shows.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridSummaryItem {
		string fieldName = "", displayFormat = "";

		public GridSummaryItem() { SummaryType = SummaryItemType.None; }
		public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat) {
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
		}

		public SummaryItemType SummaryType { get; set; }

		/// <summary>The field summed up; a column's own summary uses the column's field when empty.</summary>
		public string FieldName {
			get { return fieldName; }
			set { fieldName = value ?? ""; }
		}

		/// <summary>A composite format for the result, e.g. "SUM={0:c}"; "Sum={0}" and the like when empty.</summary>
		public string DisplayFormat {
			get { return displayFormat; }
			set { displayFormat = value ?? ""; }
		}

		/// <summary>The result over data rows first to first + count - 1 of the view, in the field given.</summary>
		internal object Calculate(ColumnView view, string field, int first, int count) {
			if(SummaryType == SummaryItemType.Custom) return ((Views.Grid.GridView)view).CalculateCustomSummary(this, field, first, count);
			int values = 0;
			decimal sum = 0;
			object min = null, max = null;
			for(int row = first; row < first + count; row++) {
				object value = view.GetRowCellValue(row, field);
				if(value == null || value is DBNull) continue;
				values++;
				if(SummaryType == SummaryItemType.Sum || SummaryType == SummaryItemType.Average) sum += Convert.ToDecimal(value, CultureInfo.InvariantCulture);
				if(min == null || ColumnView.CompareValues(value, min) < 0) min = value;
				if(max == null || ColumnView.CompareValues(value, max) > 0) max = value;
			}
			switch(SummaryType) {
				case SummaryItemType.Count: return count;
				case SummaryItemType.Sum: return sum;
				case SummaryItemType.Average: return values == 0 ? null : (object)(sum / values);
				case SummaryItemType.Min: return min;
				case SummaryItemType.Max: return max;
				default: return null;
			}
		}

		internal string GetDisplayText(object value) {
			return string.Format(CultureInfo.CurrentCulture, displayFormat.Length > 0 ? displayFormat : SummaryType + "={0}", value);
		}
	}

	public class GridGroupSummaryItem : GridSummaryItem {
		public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat) : base(summaryType, fieldName, displayFormat) {
			ShowInGroupColumnFooter = showInGroupColumnFooter;
		}

		/// <summary>The column the summary belongs to; the stand-in shows every group summary in the group row.</summary>
		public GridColumn ShowInGroupColumnFooter { get; set; }
	}

	public class GridGroupSummaryItemCollection : CollectionBase {
		public GridSummaryItem this[int index] { get { return (GridSummaryItem)List[index]; } }

		public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter) {
			return Add(summaryType, fieldName, showInGroupColumnFooter, "");
		}

		public GridGroupSummaryItem Add(SummaryItemType summaryType, string fieldName, GridColumn showInGroupColumnFooter, string displayFormat) {
			GridGroupSummaryItem item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, displayFormat);
			List.Add(item);
			return item;
		}

		public void AddRange(GridSummaryItem[] items) {
			foreach(GridSummaryItem item in items) List.Add(item);
		}
	}
}
