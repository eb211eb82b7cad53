// Stand-in for the vendor control library's editor settings ("repository items"): a real
// object that the code and the property grid change, each change reaching the editor at once.
using System;
using System.ComponentModel;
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

		[Browsable(false)]
		public bool IsLoading { get { return initCount > 0; } }

		[DefaultValue(BorderStyles.Default)]
		public BorderStyles BorderStyle {
			get { return borderStyle; }
			set { borderStyle = value; OnPropertiesChanged(); }
		}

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
