// Stand-in for the vendor control library's grid demo menu: picks the look-and-feel style, the
// view's paint style and a colour scheme for the grid's styles, and shows an About box with the
// caption it was given. Made again for the same form, it refills the menu it made before.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Menu {
	public class GridAppearanceMenu {
		const string MenuName = "gridAppearanceMenu";
		// Per scheme: panels (headers, group rows, footer, card captions), rows, group panel.
		static readonly string[] SchemeNames = { "Classic", "Desert", "Ocean" };
		static readonly Color[][] SchemeColors = {
			null,
			new[] { Color.FromArgb(222, 206, 165), Color.FromArgb(255, 248, 231), Color.FromArgb(160, 120, 70) },
			new[] { Color.FromArgb(176, 196, 222), Color.FromArgb(235, 243, 252), Color.FromArgb(70, 110, 160) }
		};
		readonly UserLookAndFeel lookAndFeel;
		readonly BaseView view;
		readonly ColumnView columnView;

		/// <param name="menu">The menu to add to; null uses the form's own (made on first use).</param>
		/// <param name="showStyleSchemes">Whether the "Styles" menu with the colour schemes is there.</param>
		/// <param name="view">The view whose PaintStyleName the "Paint Style" menu sets.</param>
		/// <param name="columnView">The view whose grid's styles the "Styles" menu colours.</param>
		public GridAppearanceMenu(Form form, MenuStrip menu, DefaultLookAndFeel defaultLookAndFeel, string about, BaseView view, bool showStyleSchemes, ColumnView columnView) {
			this.lookAndFeel = defaultLookAndFeel != null ? defaultLookAndFeel.LookAndFeel : UserLookAndFeel.Default;
			this.view = view;
			this.columnView = columnView;
			if(menu == null) {
				menu = form.MainMenuStrip;
				if(menu != null && menu.Name == MenuName) menu.Items.Clear();
				else {
					menu = new MenuStrip();
					menu.Name = MenuName;
					form.Height += menu.PreferredSize.Height;
					form.Controls.Add(menu);
					form.MainMenuStrip = menu;
				}
			}
			ToolStripMenuItem styles = new ToolStripMenuItem("&Look and Feel");
			foreach(LookAndFeelStyle style in Enum.GetValues(typeof(LookAndFeelStyle)))
				AddItem(styles, style.ToString(), style, delegate(object tag) { lookAndFeel.Style = (LookAndFeelStyle)tag; }, delegate(object tag) { return lookAndFeel.Style.Equals(tag); });
			ToolStripMenuItem paintStyles = new ToolStripMenuItem("&Paint Style");
			AddItem(paintStyles, "Default", "Default", SetPaintStyle, IsPaintStyle);
			foreach(LookAndFeelStyle style in Enum.GetValues(typeof(LookAndFeelStyle)))
				AddItem(paintStyles, style.ToString(), style.ToString(), SetPaintStyle, IsPaintStyle);
			menu.Items.AddRange(new ToolStripItem[] { styles, paintStyles });
			if(showStyleSchemes) {
				ToolStripMenuItem schemes = new ToolStripMenuItem("&Styles");
				for(int i = 0; i < SchemeNames.Length; i++)
					AddItem(schemes, SchemeNames[i], i, ApplyScheme, null);
				menu.Items.Add(schemes);
			}
			ToolStripMenuItem help = new ToolStripMenuItem("&Help");
			help.DropDownItems.Add("&About", null, delegate { AboutBox.Show(form, "About", about); });
			menu.Items.Add(help);
		}

		static void AddItem(ToolStripMenuItem parent, string text, object tag, Action<object> click, Func<object, bool> isChecked) {
			ToolStripMenuItem item = new ToolStripMenuItem(text);
			item.Tag = tag;
			item.Click += delegate { click(tag); };
			parent.DropDownItems.Add(item);
			if(isChecked != null) parent.DropDownOpening += delegate { item.Checked = isChecked(tag); };
		}

		void SetPaintStyle(object name) { view.PaintStyleName = (string)name; }

		bool IsPaintStyle(object name) { return view.PaintStyleName == (string)name; }

		void ApplyScheme(object scheme) {
			GridControl grid = columnView.GridControl;
			if(grid == null) return;
			grid.BeginUpdate();
			grid.ResetStyles();
			Color[] colors = SchemeColors[(int)scheme];
			if(colors != null) {
				foreach(string name in new[] { "HeaderPanel", "BandPanel", "GroupRow", "FooterPanel", "CardCaption" }) grid.Styles[name].BackColor = colors[0];
				foreach(string name in new[] { "Row", "Empty", "Preview", "FieldCaption", "FieldValue" }) grid.Styles[name].BackColor = colors[1];
				foreach(string name in new[] { "GroupPanel", "EmptySpace" }) grid.Styles[name].BackColor = colors[2];
			}
			grid.EndUpdate();
		}
	}
}
