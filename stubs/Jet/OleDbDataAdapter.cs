// Stand-in for the Jet OLE DB provider, which Mono does not have: compiled as source into the
// parts that read the sample database, this OleDbDataAdapter takes the place of the framework's.
// It answers "SELECT * FROM Table" (the name may be [bracketed]) from the file named by the
// connection string's "Data Source=", which holds the tables as an XML data set.
using System.Text.RegularExpressions;

namespace System.Data.OleDb {
	internal class OleDbDataAdapter {
		readonly string selectCommandText, connectionString;

		public OleDbDataAdapter(string selectCommandText, string selectConnectionString) {
			this.selectCommandText = selectCommandText;
			this.connectionString = selectConnectionString;
		}

		/// <summary>Copies the rows of the table the query names into dataSet's table srcTable; returns their number.</summary>
		public int Fill(DataSet dataSet, string srcTable) {
			Match query = Regex.Match(selectCommandText, @"^\s*SELECT\s+\*\s+FROM\s+(\[(?<name>[^\]]+)\]|(?<name>\w+))\s*;?\s*$", RegexOptions.IgnoreCase);
			if(!query.Success) throw new NotSupportedException("Only SELECT * FROM <table> is supported: " + selectCommandText);
			Match source = Regex.Match(connectionString, @"Data Source\s*=\s*(?<file>[^;]+)", RegexOptions.IgnoreCase);
			DataSet file = new DataSet();
			file.ReadXml(source.Groups["file"].Value.Trim(), XmlReadMode.ReadSchema);
			DataTable table = file.Tables[query.Groups["name"].Value];
			if(table == null) throw new ArgumentException("No table " + query.Groups["name"].Value + " in " + source.Groups["file"].Value);
			file.Tables.Remove(table);
			table.TableName = srcTable;
			DataTable target = dataSet.Tables[srcTable];
			if(target == null) dataSet.Tables.Add(table);
			else target.Merge(table);
			return table.Rows.Count;
		}
	}
}
