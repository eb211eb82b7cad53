// Stand-in for the vendor control library's table view, continued: in-place editing (the focused
// cell's editor, made from its column's repository item, shown over the cell; Enter or leaving it
// writes its value to the data source, Escape drops it), the keys that move the focus and open
// the editor, the indicator's width and the event that sets each data row's height.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid {
	public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

	public class RowHeightEventArgs : EventArgs {
		public RowHeightEventArgs(int rowHandle, int rowHeight) {
			RowHandle = rowHandle;
			RowHeight = rowHeight;
		}

		public int RowHandle { get; private set; }
		/// <summary>The height of the row's cells, which the handler may change.</summary>
		public int RowHeight { get; set; }
	}

	public partial class GridView {
		readonly Dictionary<RepositoryItem, BaseEdit> editors = new Dictionary<RepositoryItem, BaseEdit>();
		int indicatorWidth = -1, editingRow;
		GridColumn editingColumn;

		public event RowHeightEventHandler CalcRowHeight;

		/// <summary>The indicator's width; -1 for the default.</summary>
		public int IndicatorWidth {
			get { return indicatorWidth; }
			set { indicatorWidth = value; LayoutChanged(); }
		}

		/// <summary>The editor open over the focused cell, or null.</summary>
		public BaseEdit ActiveEditor { get; private set; }

		internal int GetRowHeight(int rowHandle, int height) {
			RowHeightEventArgs e = new RowHeightEventArgs(rowHandle, height);
			RaiseEvent("CalcRowHeight", e);
			return e.RowHeight;
		}

		/// <summary>Whether the column stays at the left while the others scroll sideways.</summary>
		internal virtual bool IsFixed(GridColumn column) { return false; }

		/// <summary>Opens the editor of the focused data cell over it, with the cell's value; a read-only item opens none.</summary>
		public void ShowEditor() {
			GridColumn column = FocusedColumn;
			if(ActiveEditor != null || GridControl == null || FocusedRowHandle < 0 || column == null || viewInfo.GetColumnBounds(column).IsEmpty) return;
			RepositoryItem item = column.RealColumnEdit;
			if(item.ReadOnly) return;
			BaseEdit editor;
			if(!editors.TryGetValue(item, out editor)) {
				editor = item.CreateEditor();
				editor.KeyDown += delegate(object sender, KeyEventArgs e) {
					if(e.KeyCode == Keys.Enter) CloseEditor();
					else if(e.KeyCode == Keys.Escape) HideEditor();
				};
				editor.Leave += delegate {
					PopupBaseEdit popup = editor as PopupBaseEdit;
					if(popup == null || !popup.IsPopupOpen) CloseEditor();
				};
				editors.Add(item, editor);
			}
			editingRow = FocusedRowHandle;
			editingColumn = column;
			editor.EditValue = GetRowCellValue(editingRow, column);
			ActiveEditor = editor;
			UpdateEditorBounds();
			GridControl.Controls.Add(editor);
			editor.Visible = true;
			editor.Focus();
		}

		/// <summary>Opens the editor of a clicked cell that was focused already, and hands the click on to it.</summary>
		void ShowEditor(MouseEventArgs e) {
			ShowEditor();
			if(ActiveEditor != null) ActiveEditor.SendMouseDown(new MouseEventArgs(e.Button, e.Clicks, e.X - ActiveEditor.Left, e.Y - ActiveEditor.Top, e.Delta));
		}

		/// <summary>Writes the editor's value to its cell (a value the field cannot take is dropped) and closes it.</summary>
		public void CloseEditor() {
			BaseEdit editor = ActiveEditor;
			if(editor == null) return;
			HideEditor();
			try { SetRowCellValue(editingRow, editingColumn, editor.EditValue); }
			catch(FormatException) { }
			catch(InvalidCastException) { }
			catch(OverflowException) { }
			catch(ArgumentException) { }
		}

		/// <summary>Closes the editor without writing its value.</summary>
		public void HideEditor() {
			BaseEdit editor = ActiveEditor;
			if(editor == null) return;
			ActiveEditor = null;
			if(editor.ContainsFocus) GridControl.Focus();
			editor.Visible = false;
			LayoutChanged();
		}

		void UpdateEditorBounds() {
			if(ActiveEditor == null) return;
			foreach(KeyValuePair<int, Rectangle> row in viewInfo.Rows)
				if(row.Key == editingRow && !viewInfo.GetColumnBounds(editingColumn).IsEmpty) ActiveEditor.Bounds = viewInfo.GetCellBounds(editingColumn, row.Value.Y, viewInfo.GetLineHeight(editingRow));
		}

		/// <summary>The keys while no editor is open: the arrows and Page Up/Down move the focused cell (Left/Right on a group row fold it), Enter and F2 open the editor.</summary>
		internal bool ProcessKey(Keys key) {
			if(ActiveEditor != null) return false;
			List<GridColumn> columns = GetHeaderColumns();
			int row = VisibleRows.IndexOf(FocusedRowHandle), column = columns.IndexOf(FocusedColumn);
			switch(key) {
				case Keys.Enter: case Keys.F2: ShowEditor(); return true;
				case Keys.Up: row--; break;
				case Keys.Down: row++; break;
				case Keys.PageUp: row -= VScrollPage; break;
				case Keys.PageDown: row += VScrollPage; break;
				case Keys.Left: case Keys.Right:
					if(FocusedRowHandle < 0) {
						SetRowExpanded(FocusedRowHandle, key == Keys.Right);
						return true;
					}
					column += key == Keys.Left ? -1 : 1;
					break;
				default: return false;
			}
			if(VisibleRows.Count == 0) return true;
			row = Math.Max(0, Math.Min(VisibleRows.Count - 1, row));
			if(columns.Count > 0) FocusedColumn = columns[Math.Max(0, Math.Min(columns.Count - 1, column))];
			FocusedRowHandle = VisibleRows[row];
			if(row < TopPosition) TopPosition = row;
			else if(row >= TopPosition + VScrollPage) TopPosition = row - VScrollPage + 1;
			Rectangle bounds = viewInfo.GetColumnBounds(FocusedColumn);
			if(!IsFixed(FocusedColumn) && bounds.Right > viewInfo.Bounds.Right) LeftPosition += bounds.Right - viewInfo.Bounds.Right;
			else if(!IsFixed(FocusedColumn) && bounds.Left < viewInfo.FixedRight) LeftPosition -= viewInfo.FixedRight - bounds.Left;
			LayoutChanged();
			return true;
		}
	}
}
