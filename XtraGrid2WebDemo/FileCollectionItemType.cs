/*
 * Classifies a file collection entry as Up, File or Directory, using the explicit values 0 to 2.
 */
namespace XtraGrid2WebDemo {
	public enum FileCollectionItemType {
		Up = 0,
		File = 1,
		Directory = 2
	}
}
