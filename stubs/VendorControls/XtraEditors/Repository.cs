// Stand-in for the vendor control library's editor settings ("repository items"): a real
// object that the code and the property grid change, each change reaching the editor at once.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository {
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RepositoryItem : Component, ISupportInitialize {
		BaseEdit ownerEdit;
		int initCount;
		BorderStyles borderStyle = BorderStyles.Default;
		bool readOnly;

		[Browsable(false)]
		public BaseEdit OwnerEdit { get { return ownerEdit; } }

		internal void SetOwnerEdit(BaseEdit edit) { ownerEdit = edit; }

		/// <summary>The name a grid layout refers to this item by.</summary>
		[DefaultValue("")]
		public string Name { get; set; } = "";

		[Browsable(false)]
		public bool IsLoading { get { return initCount > 0; } }

		[DefaultValue(BorderStyles.Default)]
		public BorderStyles BorderStyle {
			get { return borderStyle; }
			set { borderStyle = value; OnPropertiesChanged(); }
		}

		/// <summary>Kept for the code that sets them: whether the editor sizes its height to its font, and whether a grid cell with it can be focused.</summary>
		[DefaultValue(true)]
		public bool AutoHeight { get; set; } = true;
		[DefaultValue(true)]
		public bool AllowFocused { get; set; } = true;

		[DefaultValue(false)]
		public bool ReadOnly {
			get { return readOnly; }
			set { readOnly = value; OnPropertiesChanged(); }
		}

		public virtual void BeginInit() { initCount++; }

		public virtual void EndInit() {
			if(initCount > 0 && --initCount == 0) OnPropertiesChanged();
		}

		protected internal virtual void OnPropertiesChanged() {
			if(IsLoading) return;
			if(ownerEdit != null) ownerEdit.OnPropertiesChanged();
		}

		/// <summary>The text the editor shows for a value, e.g. in a grid cell; format may be null.</summary>
		public virtual string GetDisplayText(FormatInfo format, object value) {
			if(format != null) return format.GetDisplayText(value);
			return value == null || value is DBNull ? "" : value.ToString();
		}

		/// <summary>The image the editor shows beside a value's text, or null.</summary>
		public virtual Image GetDisplayImage(object value) { return null; }

		/// <summary>Paints a value as the editor shows it where it is not open: its image, then its text.</summary>
		public virtual void DrawValue(Graphics graphics, Rectangle bounds, object value, string text, ViewStyleEx style) {
			Image image = GetDisplayImage(value);
			if(image != null) {
				graphics.DrawImage(image, bounds.X + 1, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
				bounds = new Rectangle(bounds.X + image.Width + 3, bounds.Y, bounds.Width - image.Width - 3, bounds.Height);
			}
			style.DrawString(graphics, text, bounds);
		}

		/// <summary>A new editor of this item's kind (RepositoryItemSpinEdit: SpinEdit, RepositoryItemComboBox: ComboBoxEdit) with this item as its Properties.</summary>
		internal BaseEdit CreateEditor() {
			string kind = "DevExpress.XtraEditors." + GetType().Name.Substring("RepositoryItem".Length);
			Type type = GetType().Assembly.GetType(kind) ?? GetType().Assembly.GetType(kind + "Edit");
			BaseEdit editor = (BaseEdit)Activator.CreateInstance(type);
			editor.SetProperties(this);
			return editor;
		}

		public override string ToString() { return GetType().Name; }
	}

	public class RepositoryItemTextEdit : RepositoryItem {
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit {
		readonly EditorButtonCollection buttons = new EditorButtonCollection();

		public RepositoryItemButtonEdit() {
			buttons.CollectionChanged += delegate { OnPropertiesChanged(); };
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public EditorButtonCollection Buttons { get { return buttons; } }
	}

	public class RepositoryItemPopupBase : RepositoryItemButtonEdit {
	}

	public class RepositoryItemDateEdit : RepositoryItemPopupBase {
	}
}
