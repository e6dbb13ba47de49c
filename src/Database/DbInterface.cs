using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using System.Data.Common;

using MelviDex.Comm;

namespace MelviDex.Database
{
    /// <summary>
    /// Thin wrapper over one SQLite connection; Open must be called before any query, since
    /// commands are built on the current connection field. Open creates the Measurements table
    /// when the database does not have it.
    /// </summary>
    class DbInterface
    {
        private SQLiteConnection connection = null;

        // Stored times are UTC, so they are read back marked as UTC.
        const string connStr = "Data Source=MelviDex.db;DateTimeKind=Utc";

        public void Open()
        {
            connection = new SQLiteConnection(connStr);
            connection.Open();
            ExecuteNonQuery("create table if not exists Measurements (Id INTEGER PRIMARY KEY NOT NULL, Product TEXT NULL, "
                + "DateTime DATETIME NOT NULL, Mass REAL NOT NULL, MassKind TEXT NOT NULL)");
        }

        /// <summary>
        /// Swallows close errors and leaves the field null, so a second call does nothing.
        /// </summary>
        public void Close()
        {
            try
            {
                if (connection != null) connection.Close();
                connection = null;
            }
            catch (Exception) {}
        }

        private DbCommand CreateCommand(string sql)
        {
            return new SQLiteCommand(sql, connection);
        }

        public DbDataReader ExecuteReader(string sql)
        {
            return CreateCommand(sql).ExecuteReader();
        }

        public int ExecuteNonQuery(string sql)
        {
            return CreateCommand(sql).ExecuteNonQuery();
        }

        /// <summary>
        /// Produces a quoted SQL literal, e.g. 2024-01-05 13:07:09 becomes '2024-01-05 13:07:09';
        /// the fixed format sorts and compares correctly as text.
        /// </summary>
        public static string FormatDateTime(DateTime dt)
        {
            // https://www.sqlite.org/lang_datefunc.html
            return "'" + dt.ToString("yyyy-MM-dd HH:mm:ss") + "'";
        }

        /// <summary>
        /// A DATETIME column gives a DateTime; one declared TEXT gives its string, read as UTC.
        /// </summary>
        public static DateTime ParseDateTime(object value)
        {
            return (value is DateTime dt) ? dt : DateTime.Parse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
        }

        /// <summary>
        /// Invariant culture keeps the decimal point a dot, e.g. 12.5 stays "12.5" instead of
        /// "12,5", which would split the value list on the comma.
        /// </summary>
        public static string FormatDouble(double d)
        {
            return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A REAL column gives a double; one declared TEXT gives its string in invariant culture.
        /// </summary>
        public static double ParseDouble(object value)
        {
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Values come pre-quoted from InitialFields and are joined verbatim, so each must already
        /// be a valid SQL literal. The trailing select returns the new row id in the same batch.
        /// </summary>
        public void Insert(Measurement meas)
        {
            List<KeyValuePair<string,string>> fields = meas.InitialFields();

            string fnames = string.Join(",", fields.Select((par) => par.Key));
            string fvalues = string.Join(",", fields.Select((par) => par.Value));

            string query = "insert into Measurements (" + fnames + ") values (" + fvalues + "); select last_insert_rowid() as Id";
            using (DbDataReader rdr = this.ExecuteReader(query))
            {
                if (! rdr.Read()) throw new Exception("last_insert_rowid() error");
                // SQLite returns the rowid as a 64-bit integer; it is unboxed as long before narrowing
                // to int.
                meas.id = (int)((long)rdr["Id"]);
            }
        }

        public void DeleteMeasurement(Measurement meas)
        {
            string query = string.Format("delete from Measurements where Id={0}", meas.id);
            ExecuteNonQuery(query);
        }

        /// <summary>
        /// Iterated lazily: the reader, and the query, run only while the caller enumerates, and
        /// are disposed when enumeration ends.
        /// </summary>
        public IEnumerable<Measurement> SelectMeasurements(MeasurementsFilter filter)
        {
            using (DbDataReader rdr = ExecuteReader("select * from Measurements " + filter.Format() + " order by DateTime asc"))
            {
                while (rdr.Read())
                {
                    yield return new Measurement(rdr);
                }
            }
        }

        public IEnumerable<string> UsedProducts()
        {
            using (DbDataReader rdr = ExecuteReader("select distinct Product from Measurements"))
            {
                while (rdr.Read())
                {
                    yield return rdr[0].ToString();
                }
            }
        }
    }

    /// <summary>
    /// Builds a where clause from the set fields only; with none set it returns an empty string so
    /// the select has no filter.
    /// </summary>
    class MeasurementsFilter
    {
        public string product;
        public DateTime? fromDate;
        public DateTime? toDate;

        public string Format()
        {
            List<string> criterions = new List<string>();
            // Single quotes are doubled so a product name like O'Brien stays inside the literal.
            if (product != null) criterions.Add("Product='" + product.Replace("'", "''") + "'");
            if (fromDate.HasValue)
            {
                // Stored times are UTC, so both bounds are converted to UTC before comparing.
                criterions.Add("DateTime>=" + DbInterface.FormatDateTime(fromDate.Value.ToUniversalTime()));
            }
            if (toDate.HasValue)
            {
                // Upper bound is exclusive, so toDate itself is not included; fromDate is
                // inclusive.
                criterions.Add("DateTime<" + DbInterface.FormatDateTime(toDate.Value.ToUniversalTime()));
            }
            if (criterions.Count > 0)
            {
                return "where " + string.Join(" and ", criterions);
            }
            else return "";
        }
    }
}
