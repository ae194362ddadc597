// Stand-in for ChartDirector: DBTable, the rows of a query result read into columns for a chart.
namespace ChartDirector
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;

	public class DBTable
	{
		readonly List<object[]> rows = new List<object[]>();

		// Reads every row; the caller still closes the reader.
		public DBTable(IDataReader reader)
		{
			while (reader.Read())
			{
				object[] row = new object[reader.FieldCount];
				reader.GetValues(row);
				rows.Add(row);
			}
		}

		// The column as numbers; an empty value or one that is no number gives NaN, which is not drawn.
		public double[] getCol(int column)
		{
			double[] col = new double[rows.Count];
			for (int i = 0; i < col.Length; i++)
			{
				object v = rows[i][column];
				double d;
				if (v is string)
					col[i] = double.TryParse((string)v, NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : double.NaN;
				else if (v is IConvertible && !(v is DBNull) && !(v is DateTime))
					col[i] = Convert.ToDouble(v, CultureInfo.InvariantCulture);
				else
					col[i] = double.NaN;
			}
			return col;
		}

		public string[] getColAsString(int column)
		{
			string[] col = new string[rows.Count];
			for (int i = 0; i < col.Length; i++)
				col[i] = rows[i][column] is DBNull ? "" : Convert.ToString(rows[i][column], CultureInfo.CurrentCulture);
			return col;
		}
	}
}
