using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.ActiveDemos {
	/// <summary>
	/// A module with a grid filling its client panel: gridControl, whose main view is gridView
	/// until a subclass sets another. It offers the grid actions and exports for the main view
	/// (those IsActionSupported allows), keeps their buttons current when the main view changes,
	/// prints the grid and edits its styles.
	/// </summary>
	public class GridModuleBase : ModuleBase {
		protected GridControl gridControl;
		protected GridView gridView;

		public GridModuleBase() {
			gridControl = new GridControl();
			gridView = new GridView();
			((ISupportInitialize)gridControl).BeginInit();
			((ISupportInitialize)gridView).BeginInit();
			gridControl.Dock = DockStyle.Fill;
			gridControl.MainView = gridView;
			gridControl.Name = "gridControl";
			panelClient.Controls.Add(gridControl);
			((ISupportInitialize)gridView).EndInit();
			((ISupportInitialize)gridControl).EndInit();
			gridControl.MainViewChanged += delegate { if(Parent != null && Visible) UpdateActions(); };
			AddAction(new GridModuleAction_Grouping(this));
			AddAction(new GridModuleAction_Indicator(this));
			AddAction(new GridModuleAction_SummaryFooter(this));
			AddAction(new GridModuleAction_Headers(this));
			AddAction(new GridModuleAction_Bands(this));
			AddAction(new GridModuleAction_VerticalLines(this));
			AddAction(new GridModuleAction_HorizontalLines(this));
			AddAction(new GridModuleAction_AutoWidth(this));
			AddAction(new GridModuleAction_Preview(this));
			AddAction(new GridModuleAction_Collapse(this));
			AddAction(new GridModuleAction_Expand(this));
			AddAction(new GridModuleAction_Customization(this));
			AddAction(new GridModuleAction_Export(this, "exporttohtml", "HTML files (*.htm)|*.htm"));
			AddAction(new GridModuleAction_Export(this, "exporttoxml", "XML files (*.xml)|*.xml"));
			AddAction(new GridModuleAction_Export(this, "exporttoxls", "XLS files (*.xls)|*.xls"));
			AddAction(new GridModuleAction_Export(this, "exporttotxt", "Text files (*.txt)|*.txt"));
		}

		public GridControl GridControl { get { return gridControl; } }

		public override bool HasPrinting { get { return true; } }
		public override void PrintPreview() { gridControl.ShowPrintPreview(); }
		public override void Print() { gridControl.Print(); }
		public override bool HasStyleModifier { get { return true; } }

		/// <summary>The grid's named styles: pick one, change it in the property grid.</summary>
		public override void StyleModifier() {
			using(Form form = new Form()) {
				form.Text = "Styles of " + Caption;
				form.ClientSize = new Size(560, 400);
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = form.ShowInTaskbar = false;
				ListBox list = new ListBox();
				list.Dock = DockStyle.Left;
				list.Width = 160;
				list.Sorted = true;
				foreach(DictionaryEntry style in gridControl.Styles) list.Items.Add(style.Value);
				PropertyGrid properties = new PropertyGrid();
				properties.Dock = DockStyle.Fill;
				list.SelectedIndexChanged += delegate { properties.SelectedObject = list.SelectedItem; };
				properties.PropertyValueChanged += delegate { gridControl.Refresh(); };
				form.Controls.AddRange(new Control[] { properties, list });
				if(list.Items.Count > 0) list.SelectedIndex = 0;
				form.ShowDialog(FindForm());
			}
		}

		/// <summary>The column chooser, a window of its own, goes with the module.</summary>
		public override void DoHide() {
			GridView view = gridControl.MainView as GridView;
			if(view != null && view.CustomizationForm != null) view.CustomizationForm.Hide();
		}
	}
}
