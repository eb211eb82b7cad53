/*
 * Holds one row of data: a category label fixed at construction, and three product slots of type
 * object that can be read and replaced afterward.
 */
namespace DevExpress.XtraGrid.Demos.GridMultiEditors {
	public class Record {
		string category;
		object product1;
		object product2;
		object product3;
		public Record(string category, object product1, object product2, object product3) {
			this.category = category;
			this.product1 = product1;
			this.product2 = product2;
			this.product3 = product3;
		}
		/// <summary>
		/// Has no setter, so only the constructor assigns the category.
		/// </summary>
		public string Category { get { return category; } }
		public object Product1 { get { return product1; } set { product1 = value; } }
		public object Product2 { get { return product2; } set { product2 = value; } }
		public object Product3 { get { return product3; } set { product3 = value; } }
	}
}
