// Stand-in for the vendor control library's pop-up container editor: its pop-up shows the
// control that Properties.PopupControl names; when the pop-up closes accepted (ClosePopup or a
// click outside), QueryResultValue asks for the value, which becomes EditValue and the text.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors {
	public class PopupContainerEdit : PopupBaseEdit {
		PopupContainerControl shown;

		protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }

		public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

		public event QueryResultValueEventHandler QueryResultValue;

		protected override Control GetPopupContent() {
			shown = Properties.PopupControl;
			if(shown != null) shown.OwnerEdit = this;
			return shown;
		}

		protected override void OnPopupClosed(bool accept) {
			if(shown != null) shown.OwnerEdit = null;
			if(!accept) return;
			QueryResultValueEventArgs e = new QueryResultValueEventArgs(EditValue);
			if(QueryResultValue != null) QueryResultValue(this, e);
			EditValue = e.Value;
		}
	}
}

namespace DevExpress.XtraEditors.Controls {
	public class QueryResultValueEventArgs : EventArgs {
		public QueryResultValueEventArgs(object value) { Value = value; }

		/// <summary>The editor's value: the handler sets the one the pop-up gives.</summary>
		public object Value { get; set; }
	}

	public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
}

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase {
		PopupContainerControl popupControl;

		[DefaultValue(null)]
		public PopupContainerControl PopupControl {
			get { return popupControl; }
			set { popupControl = value; OnPropertiesChanged(); }
		}
	}
}
