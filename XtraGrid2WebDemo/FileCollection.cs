/*
 * Loads a folder's entries into a list for a grid: setting the path reloads an Up entry, then
 * subdirectories, then files. The grid's sort request stores its sort columns only for one Sort
 * call, which uses this collection itself as the comparer.
 */
using System;
using System.IO;
using System.Collections;
using System.Data;
using DevExpress.Data;

namespace XtraGrid2WebDemo {
	internal class FileCollection : ArrayList, IXtraSortableEx, IComparer {
		string filePath;
		SortColumnInfoCollection sortColumnInfos;

		public FileCollection(string filePath) {
			FilePath = filePath;
			this.sortColumnInfos = null;
		}

		public string FilePath {
			get { return filePath; }
			set {
				// Assigning the same path returns early, so the list is not reloaded.
				if(FilePath == value) return;
				Clear();
				filePath = value;
				// A path with an empty last segment, such as a drive root, gets no Up entry.
				if(Path.GetFileName(value) != string.Empty) 
					Add(new FileCollectionItem(FileCollectionItemType.Up, value));
				// Any exception while listing ends loading silently, keeping whatever entries were
				// already added.
				try {
					string[] dirs = Directory.GetDirectories(filePath);
					for(int i = 0; i < dirs.Length; i ++) Add(new FileCollectionItem(FileCollectionItemType.Directory, dirs[i]));
					string[] files = Directory.GetFiles(filePath);
					for(int i = 0; i < files.Length; i ++) Add(new FileCollectionItem(FileCollectionItemType.File, files[i]));
				}catch {}
			}
		}
		public FileCollectionItem this[int index] {
			get { return base[index] as FileCollectionItem; }
		}
		public int IndexOf(string path) {
			for(int i = 0; i < Count; i ++) 
				if(path.Equals(this[i].FullName)) return i;
			return -1;
		}

		#region IXtraSortableEx Members
		public SortColumnInfoCollection SortColumnInfos
		{
			get { return this.sortColumnInfos; }
		}

		#region IXtraSortableEx Members

		SortColumnInfoCollection IXtraSortableEx.SortCollection
		{
			get
			{
				return null;
			}
			set
			{
				// The columns are set, used by Sort, then reset to null, so the getter below reads
				// them only during this sort.
				this.sortColumnInfos = value;
				Sort(this);
				this.sortColumnInfos = null;
			}
		}

		#endregion

		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
			FileCollectionItem xr = x as FileCollectionItem;
			FileCollectionItem yr = y as FileCollectionItem;

			// Item type outranks every column: Up first, then directories, then files, whatever
			// the sort direction.
			if (xr.ItemType != yr.ItemType)
			{
				if (xr.ItemType == FileCollectionItemType.Up)
					return -1;
				if (yr.ItemType == FileCollectionItemType.Up)
					return 1;
				if (xr.ItemType == FileCollectionItemType.Directory)
					return -1;
				if (yr.ItemType == FileCollectionItemType.Directory)
					return 1;
			}
			if ((SortColumnInfos == null))
				return 0;
			for (int i = 0; i < SortColumnInfos.Count; i++)
			{
				SortColumnInfo si = SortColumnInfos[i];
				object xValue = si.PropertyDescriptor.GetValue(xr);
				object yValue = si.PropertyDescriptor.GetValue(yr);
				int res = Comparer.Default.Compare(xValue, yValue);
				// Descending flips the sign; the first column that differs decides the order.
				if (si.Order == ColumnSortOrder.Descending)
					res *= -1;
				if (res != 0)
					return res;
			}
			return 0;
		}

		#endregion

		#endregion

		#region IXtraSortableEx Members


		bool IXtraSortableEx.CanSortColumn(System.ComponentModel.PropertyDescriptor p)
		{
			return true;
		}

		#endregion

		#region IXtraSortableEx Members

		bool IXtraSortableEx.SupportsSorting
		{
			get { return true; }
		}

		#endregion
	}
}
