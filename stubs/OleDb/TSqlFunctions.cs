// Stand-in: part of the replacement of System.Data.OleDb. The T-SQL functions that the program's
// SQL calls (GETDATE, DATEDIFF, DATEPART, DATENAME, DATEADD), registered with SQLite.
namespace System.Data.OleDb
{
	using System;
	using System.Globalization;
	using Mono.Data.Sqlite;

	/// <summary>
	/// Only these parts are known: millisecond and the finer parts, which SQL Server accepts, throw
	/// an ArgumentException here.
	/// </summary>
	internal static class TSqlDates
	{
		public static void Register()
		{
			SqliteFunction.RegisterFunction(typeof(GetDateFunction));
			SqliteFunction.RegisterFunction(typeof(DateDiffFunction));
			SqliteFunction.RegisterFunction(typeof(DatePartFunction));
			SqliteFunction.RegisterFunction(typeof(DateNameFunction));
			SqliteFunction.RegisterFunction(typeof(DateAddFunction));
		}

		/// <summary>A stored or typed date; null for NULL or text that is no date.</summary>
		public static DateTime? ToDate(object value)
		{
			if (value == null || value is DBNull) return null;
			if (value is DateTime) return (DateTime)value;
			string s = Convert.ToString(value, CultureInfo.InvariantCulture);
			if (s.Trim() == "") return new DateTime(1900, 1, 1);
			string iso = TSql.NormalizeDate(s);
			DateTime d;
			if (iso != null) return DateTime.ParseExact(iso, TSql.DateFormat, CultureInfo.InvariantCulture);
			if (DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) return d;
			// Text that is no date gives null here, so every function below answers NULL, where
			// SQL Server fails the statement with a conversion error.
			return null;
		}

		public static string Part(object p)
		{
			switch (Convert.ToString(p).ToLowerInvariant())
			{
				case "yy": case "yyyy": case "year": return "year";
				case "qq": case "q": case "quarter": return "quarter";
				case "mm": case "m": case "month": return "month";
				case "dy": case "y": case "dayofyear": return "dayofyear";
				case "dd": case "d": case "day": return "day";
				case "wk": case "ww": case "week": return "week";
				case "dw": case "w": case "weekday": return "weekday";
				case "hh": case "hour": return "hour";
				case "mi": case "n": case "minute": return "minute";
				case "ss": case "s": case "second": return "second";
				default: throw new ArgumentException("date part " + p);
			}
		}

		public static int DatePart(string part, DateTime d)
		{
			switch (part)
			{
				case "year": return d.Year;
				case "quarter": return (d.Month + 2) / 3;
				case "month": return d.Month;
				case "dayofyear": return d.DayOfYear;
				case "day": return d.Day;
				case "week": return (d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1;
				case "weekday": return (int)d.DayOfWeek + 1;
				case "hour": return d.Hour;
				case "minute": return d.Minute;
				default: return d.Second;
			}
		}
	}

	[SqliteFunction(Name = "GETDATE", Arguments = 0, FuncType = FunctionType.Scalar)]
	internal class GetDateFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			// Answers text in TSql.DateFormat, where SQL Server's GETDATE returns a datetime
			// value; DATEADD below also answers text.
			return DateTime.Now.ToString(TSql.DateFormat, CultureInfo.InvariantCulture);
		}
	}

	/// <summary>DATEDIFF(part, start, end): the part's boundaries crossed from start to end.</summary>
	[SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
	internal class DateDiffFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			DateTime? a = TSqlDates.ToDate(args[1]), b = TSqlDates.ToDate(args[2]);
			if (a == null || b == null) return DBNull.Value;
			DateTime x = a.Value, y = b.Value;
			switch (TSqlDates.Part(args[0]))
			{
				case "year": return (long)(y.Year - x.Year);
				case "quarter": return (long)((y.Year - x.Year) * 4 + (y.Month + 2) / 3 - (x.Month + 2) / 3);
				case "month": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
				case "week": return (long)Math.Floor(((y.Date - x.Date).Days + (int)x.DayOfWeek) / 7.0);
				case "hour": return (long)Math.Floor((y - x.Date.AddHours(x.Hour)).TotalHours);
				case "minute": return (long)Math.Floor((y - x.Date.AddHours(x.Hour).AddMinutes(x.Minute)).TotalMinutes);
				case "second": return (long)Math.Floor((y - x.AddMilliseconds(-x.Millisecond)).TotalSeconds);
				default: return (long)(y.Date - x.Date).Days;
			}
		}
	}

	[SqliteFunction(Name = "DATEPART", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class DatePartFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			DateTime? d = TSqlDates.ToDate(args[1]);
			if (d == null) return DBNull.Value;
			return (long)TSqlDates.DatePart(TSqlDates.Part(args[0]), d.Value);
		}
	}

	/// <summary>DATENAME(part, date) as a Chinese-language server answers it: numbers as text, 星期X for weekday.</summary>
	[SqliteFunction(Name = "DATENAME", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal class DateNameFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			DateTime? d = TSqlDates.ToDate(args[1]);
			if (d == null) return DBNull.Value;
			string part = TSqlDates.Part(args[0]);
			if (part == "weekday") return CultureInfo.GetCultureInfo("zh-CN").DateTimeFormat.GetDayName(d.Value.DayOfWeek);
			return TSqlDates.DatePart(part, d.Value).ToString(CultureInfo.InvariantCulture);
		}
	}

	[SqliteFunction(Name = "DATEADD", Arguments = 3, FuncType = FunctionType.Scalar)]
	internal class DateAddFunction : SqliteFunction
	{
		public override object Invoke(object[] args)
		{
			DateTime? d = TSqlDates.ToDate(args[2]);
			if (d == null || args[1] == null || args[1] is DBNull) return DBNull.Value;
			// A fractional double is rounded by Convert.ToInt32 here, where SQL Server's DATEADD
			// truncates the fraction.
			int n = Convert.ToInt32(args[1], CultureInfo.InvariantCulture);
			DateTime r;
			switch (TSqlDates.Part(args[0]))
			{
				case "year": r = d.Value.AddYears(n); break;
				case "quarter": r = d.Value.AddMonths(3 * n); break;
				case "month": r = d.Value.AddMonths(n); break;
				case "week": r = d.Value.AddDays(7 * n); break;
				case "hour": r = d.Value.AddHours(n); break;
				case "minute": r = d.Value.AddMinutes(n); break;
				case "second": r = d.Value.AddSeconds(n); break;
				default: r = d.Value.AddDays(n); break;
			}
			return r.ToString(TSql.DateFormat, CultureInfo.InvariantCulture);
		}
	}
}
