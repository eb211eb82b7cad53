// Stand-in for the vendor control library's lookup editor: the value is a key (ValueMember) of
// a row in DataSource and shows as that row's DisplayMember; the drop-down lists the rows.
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class LookUpEdit : PopupBaseEdit {
		PopupListView list;

		public LookUpEdit() { Properties.Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }

		public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

		public override string GetDisplayText(object value) { return Properties.GetDisplayText(null, value); }

		protected override void OnEditorTextChanged(string text) { }

		protected override void LayoutEditor() {
			base.LayoutEditor();
			// The box takes no typing in this stub, so rows cannot be found by typing as they can
			// in the library's lookup editor.
			if(TextBox != null) TextBox.ReadOnly = true;
		}

		protected override Control GetPopupContent() {
			if(list == null) list = new PopupListView(this);
			return list;
		}

		/// <summary>Lists the rows with the visible lookup columns, or the display member alone.</summary>
		protected override void OnPopupShowing() {
			list.Columns.Clear();
			list.Items.Clear();
			ArrayList columns = new ArrayList();
			foreach(LookUpColumnInfo column in Properties.Columns)
				if(column.Visible) columns.Add(column);
			// For an empty Columns collection the library makes a column for each field of the
			// data source, while this stub shows only the display member.
			if(columns.Count == 0) columns.Add(new LookUpColumnInfo(Properties.DisplayMember, Properties.DisplayMember, Math.Max(Width - 24, 96), FormatType.None, "", true, HorzAlignment.Near));
			foreach(LookUpColumnInfo column in columns)
				list.Columns.Add(column.Caption, column.Width, column.Alignment == HorzAlignment.Far ? HorizontalAlignment.Right : column.Alignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left);
			IList rows = Properties.Rows;
			for(int i = 0; rows != null && i < rows.Count; i++) {
				ListViewItem item = new ListViewItem();
				item.Tag = Properties.GetRowValue(rows[i], Properties.ValueMember);
				for(int c = 0; c < columns.Count; c++) {
					LookUpColumnInfo column = (LookUpColumnInfo)columns[c];
					string text = column.Format.GetDisplayText(Properties.GetRowValue(rows[i], column.FieldName));
					if(c == 0) item.Text = text;
					else item.SubItems.Add(text);
				}
				list.Items.Add(item);
			}
			list.ShowValue(EditValue);
		}

		protected override void Dispose(bool disposing) {
			if(disposing && list != null) list.Dispose();
			base.Dispose(disposing);
		}
	}
}

namespace DevExpress.XtraEditors.Controls {
	public class LookUpColumnInfo {
		public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment) {
			FieldName = fieldName;
			Caption = caption;
			Width = width;
			Format = new FormatInfo { FormatType = formatType, FormatString = formatString };
			Visible = visible;
			Alignment = alignment;
		}

		public string FieldName { get; set; }
		public string Caption { get; set; }
		public int Width { get; set; }
		public FormatInfo Format { get; private set; }
		public bool Visible { get; set; }
		public HorzAlignment Alignment { get; set; }
	}

	public class LookUpColumnInfoCollection : CollectionBase {
		public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }

		public int Add(LookUpColumnInfo column) { return List.Add(column); }

		public void AddRange(LookUpColumnInfo[] columns) {
			foreach(LookUpColumnInfo column in columns) Add(column);
		}
	}
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemLookUpEdit : RepositoryItemPopupBase {
		readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
		object dataSource;
		string displayMember = "", valueMember = "";

		public LookUpColumnInfoCollection Columns { get { return columns; } }

		public object DataSource {
			get { return dataSource; }
			set { dataSource = value; OnPropertiesChanged(); }
		}

		public string DisplayMember {
			get { return displayMember; }
			set { displayMember = value ?? ""; OnPropertiesChanged(); }
		}

		public string ValueMember {
			get { return valueMember; }
			set { valueMember = value ?? ""; OnPropertiesChanged(); }
		}

		internal IList Rows { get { return dataSource == null ? null : ListBindingHelper.GetList(dataSource) as IList; } }

		internal object GetRowValue(object row, string field) {
			PropertyDescriptor property = TypeDescriptor.GetProperties(row).Find(field, true);
			return property != null ? property.GetValue(row) : null;
		}

		/// <summary>The display member of the row whose value member equals the value.</summary>
		public override string GetDisplayText(FormatInfo format, object value) {
			IList rows = Rows;
			if(rows != null && value != null && !(value is DBNull)) {
				foreach(object row in rows)
					if(Equals(GetRowValue(row, valueMember), value)) return Convert.ToString(GetRowValue(row, displayMember));
			}
			// A null value gives an empty string here, where the library's lookup editor shows its
			// NullText.
			return "";
		}
	}
}
