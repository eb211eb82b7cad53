/*
 * Builds, in code, a data set of three tables with the columns and types the demos fill from the
 * database: Suppliers, Products and Order Details. A relation links each product to its order
 * details by ProductID. Order Details also gets a SubTotal column that the data set computes. The
 * three properties look the tables up by name in Tables at each call.
 */
using System.Data;

namespace XtraGrid2WebDemo {
	/// <summary>
	/// The data set the Custom Draw module shows: suppliers, their products and the products'
	/// order details, related under the name the grid's LevelDefaults gives the order details.
	/// </summary>
	public class dsNWindSupplier : DataSet {
		public dsNWindSupplier() {
			DataTable suppliers = Tables.Add("Suppliers");
			suppliers.Columns.Add("SupplierID", typeof(int));
			suppliers.Columns.Add("CompanyName", typeof(string));
			suppliers.Columns.Add("ContactName", typeof(string));
			suppliers.Columns.Add("Country", typeof(string));
			suppliers.Columns.Add("Phone", typeof(string));
			DataTable products = Tables.Add("Products");
			products.Columns.Add("ProductID", typeof(int));
			products.Columns.Add("ProductName", typeof(string));
			products.Columns.Add("SupplierID", typeof(int));
			products.Columns.Add("CategoryID", typeof(int));
			products.Columns.Add("QuantityPerUnit", typeof(string));
			products.Columns.Add("UnitPrice", typeof(decimal));
			products.Columns.Add("UnitsInStock", typeof(short));
			products.Columns.Add("UnitsOnOrder", typeof(short));
			products.Columns.Add("ReorderLevel", typeof(short));
			products.Columns.Add("Discontinued", typeof(bool));
			DataTable orderDetails = Tables.Add("Order Details");
			orderDetails.Columns.Add("OrderID", typeof(int));
			orderDetails.Columns.Add("ProductID", typeof(int));
			orderDetails.Columns.Add("UnitPrice", typeof(decimal));
			orderDetails.Columns.Add("Quantity", typeof(short));
			orderDetails.Columns.Add("Discount", typeof(float));
			// Expression column, read-only and never filled by an adapter: a price of 10.00,
			// quantity 3 and discount 0.1 give 10.00 * 3 * 0.9 = 27.00.
			orderDetails.Columns.Add("SubTotal", typeof(decimal), "UnitPrice * Quantity * (1 - Discount)");
			// Adding the relation also creates a unique constraint on Products.ProductID and a
			// foreign key on Order Details. While constraints are enforced, a duplicate product
			// ID, or an order detail whose product ID has no product, makes adding that row fail.
			Relations.Add("ProductsOrder_x0020_Details", products.Columns["ProductID"], orderDetails.Columns["ProductID"]);
		}

		public DataTable Suppliers { get { return Tables["Suppliers"]; } }
		public DataTable Products { get { return Tables["Products"]; } }
		public DataTable Order_Details { get { return Tables["Order Details"]; } }
	}
}
