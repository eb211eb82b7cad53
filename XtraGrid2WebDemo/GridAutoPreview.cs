/*
 * Loads Employees and binds the grid to them. The view shows eight columns plus the Notes field as
 * a preview under each row, and AutoCalcPreviewLineCount sizes the preview to its text. If the
 * database is missing, the grid stays empty.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using DevExpress.ActiveDemos;

namespace XtraGrid2WebDemo {
	/// <summary>The employees, each row followed by a preview of its notes, as many lines as they take.</summary>
	public class GridAutoPreview : GridModuleBase {
		private DataSet dsEmployees;
		private DevExpress.XtraGrid.Columns.GridColumn colTitleOfCourtesy, colFirstName, colLastName, colTitle, colBirthDate, colHireDate, colCity, colCountry;
		private DevExpress.Utils.Frames.NotePanel pnlHint;

		public GridAutoPreview() {
			this.CreateWaitDialog();
			InitializeComponent();
			InitData();
			pnlHint.Caption = "Auto Preview shows a long text field under each row, across all its columns, in as many lines as the text needs. Here each employee is followed by the notes on him or her; the Preview button on the tool bar hides and shows them.";
		}

		private void InitializeComponent() {
			this.dsEmployees = new System.Data.DataSet();
			this.colTitleOfCourtesy = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFirstName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colLastName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBirthDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHireDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCity = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCountry = new DevExpress.XtraGrid.Columns.GridColumn();
			this.pnlHint = new DevExpress.Utils.Frames.NotePanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
																							this.colTitleOfCourtesy,
																							this.colFirstName,
																							this.colLastName,
																							this.colTitle,
																							this.colBirthDate,
																							this.colHireDate,
																							this.colCity,
																							this.colCountry});
			this.gridView.OptionsView.AutoCalcPreviewLineCount = true;
			this.gridView.OptionsView.ShowPreview = true;
			this.gridView.PreviewFieldName = "Notes";
			this.colTitleOfCourtesy.Caption = "Title Of Courtesy";
			this.colTitleOfCourtesy.FieldName = "TitleOfCourtesy";
			this.colTitleOfCourtesy.VisibleIndex = 0;
			this.colFirstName.Caption = "First Name";
			this.colFirstName.FieldName = "FirstName";
			this.colFirstName.VisibleIndex = 1;
			this.colLastName.Caption = "Last Name";
			this.colLastName.FieldName = "LastName";
			this.colLastName.VisibleIndex = 2;
			this.colTitle.Caption = "Title";
			this.colTitle.FieldName = "Title";
			this.colTitle.VisibleIndex = 3;
			this.colTitle.Width = 120;
			this.colBirthDate.Caption = "Birth Date";
			this.colBirthDate.DisplayFormat.FormatString = "d";
			this.colBirthDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colBirthDate.FieldName = "BirthDate";
			this.colBirthDate.VisibleIndex = 4;
			this.colHireDate.Caption = "Hire Date";
			this.colHireDate.DisplayFormat.FormatString = "d";
			this.colHireDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colHireDate.FieldName = "HireDate";
			this.colHireDate.VisibleIndex = 5;
			this.colCity.Caption = "City";
			this.colCity.FieldName = "City";
			this.colCity.VisibleIndex = 6;
			this.colCountry.Caption = "Country";
			this.colCountry.FieldName = "Country";
			this.colCountry.VisibleIndex = 7;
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
			// SELECT * brings in Notes, which no column shows; the preview reads it by
			// PreviewFieldName, so it must be in the table.
			new OleDbDataAdapter("SELECT * FROM Employees", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file).Fill(dsEmployees, "Employees");
			gridControl.DataSource = dsEmployees.Tables["Employees"];
		}
	}
}
