/*
 * Shows the employees in a grid where each row grows to fit its wrapped notes. The CalcRowHeight
 * handler measures the notes at the Notes column's width. The CustomDrawCell handler draws them
 * wrapped in the same cell, inset 3 pixels on each side, so the measured and the drawn text agree.
 * The adapter's Fill creates the Employees table, and the grid is bound to it only afterwards
 * because the DataSet starts with no tables.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.ActiveDemos;
using DevExpress.XtraGrid.Views.Grid;

namespace XtraGrid2WebDemo {
	/// <summary>The employees, each row as tall as its notes need: the view's row-height event measures them.</summary>
	public class GridRowHeight : GridModuleBase {
		private DataSet dsEmployees;
		private DevExpress.XtraGrid.Columns.GridColumn colFirstName, colLastName, colTitle, colHireDate, colNotes;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridRowHeight() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "Rows need not all be the same height: here the view's CalcRowHeight event makes each employee's row as tall as the notes in it.";
		}

		private void InitializeComponent() {
			this.dsEmployees = new System.Data.DataSet();
			this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHireDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNotes = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colFirstName,
																							this.colLastName,
																							this.colTitle,
																							this.colHireDate,
																							this.colNotes});
			this.gridView.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(this.gridView_CalcRowHeight);
			this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView_CustomDrawCell);
			this.colFirstName.Caption = "First Name";
			this.colFirstName.FieldName = "FirstName";
			this.colFirstName.VisibleIndex = 0;
			this.colLastName.Caption = "Last Name";
			this.colLastName.FieldName = "LastName";
			this.colLastName.VisibleIndex = 1;
			this.colTitle.Caption = "Title";
			this.colTitle.FieldName = "Title";
			this.colTitle.VisibleIndex = 2;
			this.colTitle.Width = 120;
			this.colHireDate.Caption = "Hire Date";
			this.colHireDate.DisplayFormat.FormatString = "d";
			this.colHireDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colHireDate.FieldName = "HireDate";
			this.colHireDate.VisibleIndex = 3;
			this.colNotes.Caption = "Notes";
			this.colNotes.FieldName = "Notes";
			this.colNotes.VisibleIndex = 4;
			this.colNotes.Width = 300;
			// 
			// pnlHint
			// 
			this.pnlHint.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHint.MaxRows = 3;
			// 
			// panelClient
			// 
			this.panelClient.Controls.Add(this.pnlHint);
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			this.ResumeLayout(false);
		}

		void InitData() {
			string file = ModuleBase.FindingFileName(Application.StartupPath, @"Data\nwind.mdb");
			if(file == "") return;
			SetWaitDialogCaption("Loading Employees...");
			new OleDbDataAdapter("SELECT * FROM Employees", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(dsEmployees, "Employees");
			gridControl.DataSource = dsEmployees.Tables["Employees"];
		}

		/// <summary>The notes wrapped to the width of their column, and the row at least one line high.</summary>
		private void gridView_CalcRowHeight(object sender, DevExpress.XtraGrid.Views.Grid.RowHeightEventArgs e) {
			// Convert.ToString turns a null or DBNull note into an empty string, so the measuring
			// below never gets null.
			string notes = Convert.ToString(gridView.GetRowCellValue(e.RowHandle, colNotes));
			// The width is 6 less, matching the 3-pixel inset on each side in CustomDrawCell; the
			// height of 0 leaves room for as many wrapped lines as needed.
			Size size = TextRenderer.MeasureText(notes, gridControl.Styles["Row"].Font, new Size(colNotes.VisibleWidth - 6, 0), TextFormatFlags.WordBreak);
			// For example, notes measuring 45 pixels give a 51-pixel row, and short notes never
			// make a row lower than the height the view proposed.
			e.RowHeight = Math.Max(e.RowHeight, size.Height + 6);
		}

		/// <summary>The notes are drawn in lines that wrap, where other cells take one line.</summary>
		private void gridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			if(e.Column != colNotes) return;
			e.Style.FillRectangle(e.Graphics, e.Bounds);
			TextRenderer.DrawText(e.Graphics, e.DisplayText, e.Style.Font, Rectangle.Inflate(e.Bounds, -3, -3), e.Style.ForeColor, TextFormatFlags.WordBreak);
			e.Handled = true;
		}
	}
}
