using System;
using System.IO;

namespace XtraGrid2WebDemo {
	/// <summary>
	/// One entry of a FileCollection: the Up entry (it leads to the parent of the folder it is made
	/// for), a folder or a file, with what the grid shows of it, read once when it is made.
	/// </summary>
	public class FileCollectionItem {
		FileCollectionItemType itemType;
		string fullName;
		object size;
		DateTime date;

		public FileCollectionItem(FileCollectionItemType itemType, string path) {
			this.itemType = itemType;
			this.fullName = itemType == FileCollectionItemType.Up ? Path.GetDirectoryName(path) : path;
			if(itemType == FileCollectionItemType.File) {
				FileInfo info = new FileInfo(path);
				// A broken link has no length.
				this.size = info.Exists ? info.Length : 0L;
				this.date = info.LastWriteTime;
			} else
				this.date = Directory.GetLastWriteTime(fullName);
		}

		public FileCollectionItemType ItemType { get { return itemType; } }
		/// <summary>The path the entry leads to: for Up the parent folder.</summary>
		public string FullName { get { return fullName; } }
		public string Name { get { return itemType == FileCollectionItemType.Up ? ".." : Path.GetFileName(fullName); } }
		public string Type {
			get {
				if(itemType == FileCollectionItemType.Up) return "";
				if(itemType == FileCollectionItemType.Directory) return "File Folder";
				string extension = Path.GetExtension(fullName).TrimStart('.').ToUpper();
				return extension.Length > 0 ? extension + " File" : "File";
			}
		}
		/// <summary>The length of a file in bytes; null for the others.</summary>
		public object Size { get { return size; } }
		public DateTime Date { get { return date; } }
	}
}
