// Stand-in for the vendor control library's list of editor settings that a grid or list
// control holds for its columns.
using System.Collections;

namespace DevExpress.XtraEditors.Repository {
	public class RepositoryItemCollection : CollectionBase {
		public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }

		public int Add(RepositoryItem item) { return List.Add(item); }

		public void AddRange(RepositoryItem[] items) {
			foreach(RepositoryItem item in items) Add(item);
		}

		public RepositoryItem this[string name] {
			get {
				foreach(RepositoryItem item in List)
					if(item.Name == name) return item;
				return null;
			}
		}
	}
}
