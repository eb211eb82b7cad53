// Stand-in for the vendor control library's export engine: small writers that put a report's
// rows (its title, then its lines) into real HTML, MHT, PDF, XLS, RTF, text and image files.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Security;
using System.Text;

namespace DevExpress.XtraPrinting {
	internal static class Export {
		const string Boundary = "----=_NextPart_Report";

		static string Html(string name, string[] rows) {
			StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(name) + "</title></head><body>\r\n");
			for(int i = 0; i < rows.Length; i++)
				html.AppendFormat(i == 0 ? "<h1>{0}</h1>\r\n" : "<p>{0}</p>\r\n", WebUtility.HtmlEncode(rows[i]));
			return html.Append("</body></html>\r\n").ToString();
		}

		public static void WriteHtml(string path, string name, string[] rows) {
			File.WriteAllText(path, Html(name, rows));
		}

		/// <summary>A web archive: one MIME message whose only part is the HTML page.</summary>
		public static void WriteMht(string path, string name, string[] rows) {
			File.WriteAllText(path, "MIME-Version: 1.0\r\nSubject: " + name +
				"\r\nContent-Type: multipart/related; boundary=\"" + Boundary + "\"; type=\"text/html\"\r\n\r\n--" + Boundary +
				"\r\nContent-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: 8bit\r\nContent-Location: file:///" + name + ".htm\r\n\r\n" +
				Html(name, rows) + "\r\n--" + Boundary + "--\r\n");
		}

		/// <summary>One row a line; with quoting on, a row holding the separator or a quote is put in quotes.</summary>
		public static void WriteText(string path, string[] rows, string separator, bool quoteStringsWithSeparators) {
			StringBuilder text = new StringBuilder();
			foreach(string row in rows) {
				bool quote = quoteStringsWithSeparators && (row.Contains(separator) || row.Contains("\""));
				text.Append(quote ? "\"" + row.Replace("\"", "\"\"") + "\"" : row).Append("\r\n");
			}
			File.WriteAllText(path, text.ToString());
		}

		public static void WriteRtf(string path, string name, string[] rows) {
			StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Verdana;}}{\info{\title " + Rtf(name) + "}}\r\n");
			for(int i = 0; i < rows.Length; i++)
				rtf.Append(i == 0 ? @"\b\fs32 " + Rtf(rows[i]) + @"\b0\fs20\par" : Rtf(rows[i]) + @"\par").Append("\r\n");
			File.WriteAllText(path, rtf.Append("}\r\n").ToString(), Encoding.ASCII);
		}

		static string Rtf(string text) {
			StringBuilder rtf = new StringBuilder();
			foreach(char c in text) {
				if(c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
				else if(c > 127) rtf.Append(@"\u" + (short)c + "?");
				else rtf.Append(c);
			}
			return rtf.ToString();
		}

		/// <summary>A SpreadsheetML workbook: one sheet named after the report, a row per row.</summary>
		public static void WriteXls(string path, string name, string[] rows, bool showGridLines) {
			StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?>\r\n<?mso-application progid=\"Excel.Sheet\"?>\r\n" +
				"<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">\r\n" +
				"<Worksheet ss:Name=\"" + SecurityElement.Escape(name) + "\"><Table>\r\n");
			foreach(string row in rows)
				xml.Append("<Row><Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(row) + "</Data></Cell></Row>\r\n");
			xml.Append("</Table>");
			if(!showGridLines) xml.Append("<WorksheetOptions xmlns=\"urn:schemas-microsoft-com:office:excel\"><DoNotDisplayGridlines/></WorksheetOptions>");
			File.WriteAllText(path, xml.Append("</Worksheet></Workbook>\r\n").ToString());
		}

		/// <summary>A one-page PDF in the standard Helvetica font, with the report's name as its title.</summary>
		public static void WritePdf(string path, string name, string[] rows) {
			StringBuilder content = new StringBuilder("BT /F1 18 Tf 50 790 Td");
			for(int i = 0; i < rows.Length; i++)
				content.Append(i == 0 ? "" : i == 1 ? " /F1 11 Tf 0 -30 Td" : " 0 -16 Td").Append(" (" + Pdf(rows[i]) + ") Tj");
			content.Append(" ET");
			string[] objects = {
				"<< /Type /Catalog /Pages 2 0 R >>",
				"<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
				"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
				"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
				"<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream",
				"<< /Title (" + Pdf(name) + ") >>"
			};
			StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
			List<int> offsets = new List<int>();
			for(int i = 0; i < objects.Length; i++) {
				offsets.Add(pdf.Length);
				pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
			}
			int xref = pdf.Length;
			pdf.Append("xref\n0 " + (objects.Length + 1) + "\n0000000000 65535 f \n");
			foreach(int offset in offsets) pdf.Append(offset.ToString("D10") + " 00000 n \n");
			pdf.Append("trailer\n<< /Size " + (objects.Length + 1) + " /Root 1 0 R /Info 6 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
			byte[] bytes = new byte[pdf.Length];
			for(int i = 0; i < pdf.Length; i++) bytes[i] = (byte)pdf[i];
			File.WriteAllBytes(path, bytes);
		}

		/// <summary>A PDF string's text: backslash and brackets escaped, what one byte cannot hold as '?'.</summary>
		static string Pdf(string text) {
			StringBuilder pdf = new StringBuilder();
			foreach(char c in text) {
				if(c == '\\' || c == '(' || c == ')') pdf.Append('\\');
				pdf.Append(c > 255 ? '?' : c);
			}
			return pdf.ToString();
		}

		public static void WriteImage(string path, string[] rows, ImageFormat format) {
			using(Bitmap bitmap = new Bitmap(PrintingSystem.PageWidth + 1, PrintingSystem.PageHeight(rows) + 1)) {
				using(Graphics graphics = Graphics.FromImage(bitmap))
					PrintingSystem.DrawPage(graphics, new Rectangle(0, 0, PrintingSystem.PageWidth, PrintingSystem.PageHeight(rows)), rows);
				bitmap.Save(path, format);
			}
		}
	}
}
