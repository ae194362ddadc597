// Stand-in for Aspose.Word.MailMerge (part of the Aspose.Word library, which no registry serves):
// fills an HTML template's merge fields from data.
//   Field:  «Name»  (also &laquo;Name&raquo;, &#171;Name&#187;)  or  {MERGEFIELD Name}
//   Region: «TableStart:Orders» ... «TableEnd:Orders» repeats once per row of the table "Orders".
//           When both markers stand inside table rows (<tr>...</tr>), the whole rows repeat.
// Fields outside regions take the first row of the first table with a column of that name.
// Values are HTML-encoded; fields nothing matches stay as written.
using System;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Aspose.Word
{
	public class MailMerge
	{
		private static readonly Regex FieldPattern = new Regex(
			@"(?:«|&laquo;|&#171;)\s*(?<name>[^«»<>&]+?)\s*(?:»|&raquo;|&#187;)" +
			@"|\{\s*MERGEFIELD\s+""?(?<name>[^{}<>""\s]+)""?[^{}]*\}",
			RegexOptions.IgnoreCase);

		private Document document;

		internal MailMerge(Document document)
		{
			this.document = document;
		}

		public void ExecuteWithRegions(DataSet dataSet)
		{
			string html = document.Html;
			foreach (DataTable table in dataSet.Tables)
				html = MergeRegions(html, table);
			document.Html = FillLoneFields(html, dataSet.Tables);
		}

		// The reader's rows act as a table named tableName.
		public void ExecuteWithRegions(IDataReader reader, string tableName)
		{
			DataSet dataSet = new DataSet();
			DataTable table = new DataTable(tableName);
			table.Load(reader);
			dataSet.Tables.Add(table);
			ExecuteWithRegions(dataSet);
		}

		private static string MergeRegions(string html, DataTable table)
		{
			int from = 0;
			while (true)
			{
				Match start = FindField(html, "TableStart:" + table.TableName, from);
				if (start == null)
					return html;
				Match end = FindField(html, "TableEnd:" + table.TableName, start.Index + start.Length);
				if (end == null)
					throw new InvalidOperationException("Mail merge region " + table.TableName + " has no TableEnd.");

				int blockStart = start.Index;
				int blockEnd = end.Index + end.Length;
				int rowStart = RowStart(html, start.Index);
				int rowEnd = RowEnd(html, blockEnd);
				if (rowStart >= 0 && rowEnd >= 0)
				{
					blockStart = rowStart;
					blockEnd = rowEnd;
				}
				string block = html.Substring(blockStart, start.Index - blockStart)
					+ html.Substring(start.Index + start.Length, end.Index - start.Index - start.Length)
					+ html.Substring(end.Index + end.Length, blockEnd - end.Index - end.Length);

				StringBuilder result = new StringBuilder();
				foreach (DataRow row in table.Rows)
					result.Append(FillRow(block, row));
				html = html.Substring(0, blockStart) + result + html.Substring(blockEnd);
				from = blockStart + result.Length;
			}
		}

		private static Match FindField(string html, string name, int from)
		{
			for (Match m = FieldPattern.Match(html, from); m.Success; m = m.NextMatch())
				if (string.Equals(m.Groups["name"].Value, name, StringComparison.OrdinalIgnoreCase))
					return m;
			return null;
		}

		private static string FillRow(string text, DataRow row)
		{
			return FieldPattern.Replace(text, delegate(Match m)
			{
				string name = m.Groups["name"].Value;
				return row.Table.Columns.Contains(name) ? Encode(row[name]) : m.Value;
			});
		}

		private static string FillLoneFields(string html, DataTableCollection tables)
		{
			return FieldPattern.Replace(html, delegate(Match m)
			{
				string name = m.Groups["name"].Value;
				foreach (DataTable table in tables)
					if (table.Columns.Contains(name))
						return table.Rows.Count > 0 ? Encode(table.Rows[0][name]) : "";
				return m.Value;
			});
		}

		private static string Encode(object value)
		{
			string text = HttpUtility.HtmlEncode(Convert.ToString(value));
			return text.Replace("\r\n", "<br>").Replace("\n", "<br>");
		}

		// Where the <tr> that holds position pos begins, or -1 when pos is not inside a row.
		private static int RowStart(string html, int pos)
		{
			int open = LastTag(html, "<tr", pos);
			int close = LastTag(html, "</tr", pos);
			return open > close ? open : -1;
		}

		// Where the row that holds position pos ends (just past its "</tr>"), or -1.
		private static int RowEnd(string html, int pos)
		{
			int close = NextTag(html, "</tr", pos);
			int open = NextTag(html, "<tr", pos);
			if (close < 0 || (open >= 0 && open < close))
				return -1;
			int gt = html.IndexOf('>', close);
			return gt < 0 ? -1 : gt + 1;
		}

		private static int LastTag(string html, string tag, int before)
		{
			int i = before;
			while (i > 0 && (i = html.LastIndexOf(tag, i - 1, StringComparison.OrdinalIgnoreCase)) >= 0)
			{
				if (IsTagEnd(html, i + tag.Length))
					return i;
			}
			return -1;
		}

		private static int NextTag(string html, string tag, int from)
		{
			int i = from;
			while ((i = html.IndexOf(tag, i, StringComparison.OrdinalIgnoreCase)) >= 0)
			{
				if (IsTagEnd(html, i + tag.Length))
					return i;
				i += tag.Length;
			}
			return -1;
		}

		private static bool IsTagEnd(string html, int i)
		{
			return i < html.Length && (html[i] == '>' || html[i] == '/' || char.IsWhiteSpace(html[i]));
		}
	}
}
