// Stand-in for the vendor control library's view with columns, continued: the main view takes
// its rows from the binding context's currency manager over the grid's data source and member,
// so the focused row and the position of the editors bound to the same data follow each other;
// values edited in the grid are written to the data source.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base {
	public abstract partial class ColumnView {
		readonly Dictionary<PropertyDescriptor, object[]> sortValues = new Dictionary<PropertyDescriptor, object[]>();
		CurrencyManager currencyManager;

		/// <summary>A field's value in a row of the data source, read once for each sort.</summary>
		object GetSortValue(PropertyDescriptor property, int index) {
			object[] values;
			if(!sortValues.TryGetValue(property, out values)) {
				values = new object[list.Count];
				foreach(int row in rows) values[row] = property.GetValue(list[row]);
				sortValues.Add(property, values);
			}
			return values[index];
		}

		/// <summary>A detail's list, or the main view's: the list of the currency manager over the data source and member once the grid has a binding context.</summary>
		object GetList(object source) {
			if(currencyManager != null) {
				currencyManager.PositionChanged -= new EventHandler(OnPositionChanged);
				currencyManager.ItemChanged -= new ItemChangedEventHandler(OnCurrencyItemChanged);
			}
			currencyManager = null;
			if(source == null || DetailSource != null) return source == null ? null : ListBindingHelper.GetList(source);
			string member = GridControl.DataMember;
			if(GridControl.BindingContext == null) return member.Length == 0 ? ListBindingHelper.GetList(source) : null;
			currencyManager = GridControl.BindingContext[source, member] as CurrencyManager;
			if(currencyManager == null) return ListBindingHelper.GetList(source, member);
			currencyManager.PositionChanged += new EventHandler(OnPositionChanged);
			currencyManager.ItemChanged += new ItemChangedEventHandler(OnCurrencyItemChanged);
			return currencyManager.List;
		}

		/// <summary>The grid got its binding context, or another one.</summary>
		internal void OnBindingContextChanged() {
			object source = GridControl.DataSource;
			if(source != null && GridControl.BindingContext != null && GridControl.BindingContext[source, GridControl.DataMember] != currencyManager) OnDataSourceChanged();
		}

		void OnPositionChanged(object sender, EventArgs e) {
			int rowHandle = rows.IndexOf(currencyManager.Position);
			if(GridControl != null && rowHandle >= 0 && rowHandle != FocusedRowHandle) FocusedRowHandle = rowHandle;
		}

		/// <summary>A list of related rows is replaced when its parent row changes.</summary>
		void OnCurrencyItemChanged(object sender, ItemChangedEventArgs e) {
			if(GridControl != null && currencyManager.List != list) OnDataSourceChanged();
		}

		void OnFocusedRowChanged() {
			if(currencyManager != null && FocusedRowHandle >= 0 && FocusedRowHandle < rows.Count && currencyManager.Position != rows[FocusedRowHandle]) currencyManager.Position = rows[FocusedRowHandle];
		}

		/// <summary>Writes a value, as the field's type, to a data row and ends the row's edit; the focus stays on the row.</summary>
		public void SetRowCellValue(int rowHandle, GridColumn column, object value) {
			PropertyDescriptor property = properties == null || column == null ? null : properties.Find(column.FieldName, true);
			if(property == null || property.IsReadOnly || rowHandle < 0 || rowHandle >= rows.Count) return;
			object row = list[rows[rowHandle]];
			Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
			if(value == null || value is DBNull) value = row is DataRowView ? DBNull.Value : null;
			else if(!type.IsInstanceOfType(value) && value is IConvertible) value = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
			bool focused = rowHandle == FocusedRowHandle;
			property.SetValue(row, value);
			IEditableObject editable = row as IEditableObject;
			if(editable != null) editable.EndEdit();
			// Mono's currency manager passes a changed row on to its bindings only while it edits the row itself.
			if(currencyManager != null && currencyManager.Bindings.Count > 0) currencyManager.Refresh();
			int index = list.IndexOf(row);
			if(focused && rows.Contains(index)) FocusedRowHandle = rows.IndexOf(index);
			LayoutChanged();
		}
	}
}
