// Stand-in for the vendor control library's design-time sample filler: puts a small folder
// tree with three columns into a tree list, so its options show.
namespace DevExpress.XtraTreeList.Design {
	public class XViews {
		public XViews(TreeList treeList) {
			treeList.Columns.Clear();
			treeList.Columns.AddRange(new string[] { "Name", "Type", "Size (KB)" });
			treeList.Rows.Clear();
			RowsControl.Row documents = new RowsControl.Row("Documents", "Folder", 96);
			documents.Children.Add(new RowsControl.Row("Report.doc", "Document", 64));
			documents.Children.Add(new RowsControl.Row("Budget.xls", "Spreadsheet", 32));
			RowsControl.Row pictures = new RowsControl.Row("Pictures", "Folder", 540);
			RowsControl.Row holiday = new RowsControl.Row("Holiday", "Folder", 420);
			holiday.Children.Add(new RowsControl.Row("Beach.jpg", "Image", 220));
			holiday.Children.Add(new RowsControl.Row("Hills.jpg", "Image", 200));
			pictures.Children.Add(holiday);
			pictures.Children.Add(new RowsControl.Row("Portrait.png", "Image", 120));
			treeList.Rows.AddRange(new RowsControl.Row[] { documents, pictures, new RowsControl.Row("Notes.txt", "Text", 2) });
			treeList.RowsChanged();
		}
	}
}
