/*
 * Holds one weighing: mass, net or gross kind, an optional product, and a UTC timestamp. The
 * timestamp is taken at construction or read back from a Measurements row. The class renders
 * itself as fixed-width text, a CSV line, SQL literal values for DbInterface.Insert, or
 * keystrokes. The id field stays null until Insert stores the new row id.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Data.Common;
using MelviDex.Database;

namespace MelviDex.Comm
{
    class Measurement
    {
        public enum Kind { Net, Gross };

        DateTime dateTime;
        double mass;
        Kind kind;
        Product product;

        // Table 'Measurements' structure:
        // Id INTEGER PRIMARY KEY NOT NULL,
        // Product TEXT NULL,
        // DateTime DATETIME NOT NULL, -- DateTime already in UTC, display should convert to local time and or use datetime(DateTime,'Localtime')
        // Mass REAL NOT NULL,
        // MassKind TEXT NOT NULL      -- 'N' | 'G'
        public int? id;

        /// <summary>
        /// Stamps UtcNow; the Format_DT and ToCsvString methods convert to local time for display.
        /// </summary>
        public Measurement(double mass, Kind kind, Product product)
        {
            dateTime = DateTime.UtcNow;
            this.mass = mass;
            this.kind = kind;
            this.product = product;
        }

        public Measurement(DbDataReader rdr)
        {
            // SQLite hands back INTEGER values boxed as long. Unboxing straight to int would throw
            // InvalidCastException, so the value is unboxed to long first and then narrowed.
            id = ((int)(long)rdr["Id"]);

            product = new Product();
            object oprod = rdr["Product"];
            // A NULL column still produces a Product object, just without its name assigned.
            if (!(oprod is DBNull)) product.name = (string)oprod;

            dateTime = DbInterface.ParseDateTime(rdr["DateTime"]);

            mass = DbInterface.ParseDouble(rdr["Mass"]);

            // Any stored value other than "N", including "G", is read as Gross.
            kind = ((string)rdr["MassKind"] == "N") ? Kind.Net : Kind.Gross;
        }

        public static string CsvHeader()
        {
            return "Data,Masa,Typ,Produkt";
        }

        public string FormatLine()
        {
            // Each column is left-aligned and padded to 23, 12 and 10 characters. The kind is not
            // shown, and FormatHeader uses the same widths.
            string f = "{0,-23}{1,-12}{2,-10}";
            return String.Format(f, Format_DT(), Format_Mass(), (product != null) ? product.name : "");
        }

        public static string FormatHeader()
        {
            string f = "{0,-23}{1,-12}{2,-10}";
            return String.Format(f, "Data", "Masa", "Produkt");

        }

        public string Format_DT() => dateTime.ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss");

        /// <summary>
        /// The unit is appended without a space, e.g. 12.5 with "kg" gives "12.500kg". The decimal
        /// separator follows the current culture.
        /// </summary>
        public string Format_Mass(string unit = null) => mass.ToString("F3") + unit;

        public List<KeyValuePair<string, string>> InitialFields()
        {
            List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
            // The pairs are SQL literal text: strings are wrapped in single quotes with inner
            // quotes doubled, so a'b becomes 'a''b'. A null ToString result is stored as ''.
            if (product != null) fields.Add(new KeyValuePair<string, string>("Product", string.Format("'{0}'", (product.ToString() ?? "").Replace("'", "''"))));
            fields.Add(new KeyValuePair<string, string>("DateTime", DbInterface.FormatDateTime(dateTime)));
            fields.Add(new KeyValuePair<string, string>("Mass", DbInterface.FormatDouble(mass)));
            fields.Add(new KeyValuePair<string, string>("MassKind", (kind == Kind.Net) ? "'N'" : "'G'"));
            return fields;
        }

        public DateTime TimeStamp
        {
            get
            {
                return dateTime;
            }
        }

        public Product Product
        {
            get
            {
                return product;
            }
        }

        public double Mass
        {
            get
            {
                return mass;
            }
        }

        public string ToCsvString()
        {
            string kindStr = (kind == Kind.Net) ? "N" : "G";
            string productStr = (product != null) ? product.ToString() : "(bez produktu)";
            // The mass uses invariant culture, so its decimal point never clashes with the comma
            // delimiter. The date uses the current culture's default format, and the product is
            // written unquoted.
            return string.Format("{0},{1},{2},{3}", dateTime.ToLocalTime(), mass.ToString("F6", CultureInfo.InvariantCulture), kindStr, productStr);
        }

        public void ToKeyboard()
        {
            try
            {
                // Uses the current culture, so the typed decimal separator follows the system
                // locale. Failures are only written to the console.
                KeyboardLib.Keyboard.PressString(mass.ToString("F6", CultureInfo.CurrentCulture));
                KeyboardLib.Keyboard.PressReturn();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.ToString());
            }
        }
    }
}
