/*
 * Checks DbInterface against a real database file: insert and select of measurements, the product
 * and date filter, deletion, and the CSV line of a measurement. xUnit makes a new DbTests object
 * for every test. Each test therefore gets its own TempDb, opened in the field initializer and
 * deleted in Dispose.
 */
using System;
using System.Linq;
using MelviDex.Comm;
using MelviDex.Database;
using Xunit;

namespace MelviDex.Tests
{
    public class DbTests : IDisposable
    {
        private readonly TempDb temp = new TempDb();
        private DbInterface Db => temp.Db;

        public void Dispose() => temp.Dispose();

        private static Measurement Meas(double mass, string product, Measurement.Kind kind = Measurement.Kind.Net)
        {
            // A null product name gives a measurement with no Product at all.
            return new Measurement(mass, kind, product == null ? null : new Product() { name = product });
        }

        private int[] Ids(MeasurementsFilter filter) => Db.SelectMeasurements(filter).Select(m => m.id.Value).OrderBy(id => id).ToArray();

        [Fact]
        public void InsertedRowsComeBackWithTheirValuesAndUtcTime()
        {
            // A quote inside a product name must survive storing and reading back.
            var apples = Meas(1.25, "O'Brien");
            var none = Meas(-2.5, null);
            // Insert gives each measurement its id, used as the key below.
            Db.Insert(apples);
            Db.Insert(none);

            var rows = Db.SelectMeasurements(new MeasurementsFilter()).ToDictionary(m => m.id);
            Assert.Equal(2, rows.Count);
            Assert.Equal(1.25, rows[apples.id].Mass);
            Assert.Equal("O'Brien", rows[apples.id].Product.name);
            // A row stored without a product comes back with a Product whose name is null, not
            // with a null Product.
            Assert.Null(rows[none.id].Product.name);
            Assert.Equal(-2.5, rows[none.id].Mass);
            Assert.Equal(DateTimeKind.Utc, rows[apples.id].TimeStamp.Kind);
            // Times are compared through Format_DT, at the precision that format shows.
            Assert.Equal(apples.Format_DT(), rows[apples.id].Format_DT());
            // UsedProducts lists the missing product as an empty string.
            Assert.Equal(new[] { "", "O'Brien" }, Db.UsedProducts().OrderBy(p => p));
        }

        [Fact]
        public void RowsOfATableWithTextColumnsComeBackWithTheirValues()
        {
            // The table is remade with every column as TEXT, and reading must still parse mass and
            // time from text.
            Db.ExecuteNonQuery("drop table Measurements");
            Db.ExecuteNonQuery("create table Measurements (Id INTEGER PRIMARY KEY NOT NULL, Product TEXT NULL, DateTime TEXT NOT NULL, Mass TEXT NOT NULL, MassKind TEXT NOT NULL)");
            var m = Meas(1.25, "A");
            Db.Insert(m);

            var row = Db.SelectMeasurements(new MeasurementsFilter()).Single();
            Assert.Equal(1.25, row.Mass);
            Assert.Equal(DateTimeKind.Utc, row.TimeStamp.Kind);
            Assert.Equal(m.Format_DT(), row.Format_DT());
        }

        [Fact]
        public void FilterSelectsByProductAndFromInclusiveToExclusive()
        {
            var a = Meas(1, "A");
            var b = Meas(2, "B");
            Db.Insert(a);
            Db.Insert(b);
            // The bounds of t plus one minute assume b is inserted within a minute of a.
            DateTime t = a.TimeStamp;

            Assert.Equal(new[] { b.id.Value }, Ids(new MeasurementsFilter() { product = "B" }));
            // fromDate is inclusive: t equals a's time, and both rows are selected.
            Assert.Equal(new[] { a.id.Value, b.id.Value }, Ids(new MeasurementsFilter() { fromDate = t }));
            Assert.Empty(Ids(new MeasurementsFilter() { fromDate = t.AddMinutes(1) }));
            // toDate is exclusive: t leaves out a, and b, which is not earlier.
            Assert.Empty(Ids(new MeasurementsFilter() { toDate = t }));
            // Product and date bounds combine, so only the row named A before t plus one minute
            // remains.
            Assert.Equal(new[] { a.id.Value }, Ids(new MeasurementsFilter() { product = "A", toDate = t.AddMinutes(1) }));
        }

        [Fact]
        public void FilterBoundsInPolishTimeMeetTheUtcRowsOfThatTime()
        {
            var a = Meas(1, "A");
            Db.Insert(a);
            string tz = Environment.GetEnvironmentVariable("TZ");
            // TZ sets the process's local zone; clearing the cache makes TimeZoneInfo.Local pick
            // it up.
            Environment.SetEnvironmentVariable("TZ", "Europe/Warsaw");
            TimeZoneInfo.ClearCachedData();
            try
            {
                // The bound is given in Warsaw local time, so the filter must convert it to UTC
                // before comparing. a's own time then passes as a from bound and fails as a to
                // bound.
                DateTime local = a.TimeStamp.ToLocalTime();
                Assert.Equal(new[] { a.id.Value }, Ids(new MeasurementsFilter() { fromDate = local }));
                Assert.Empty(Ids(new MeasurementsFilter() { toDate = local }));
            }
            finally
            {
                // Restored in finally, so later tests see the original zone even when an assert
                // fails.
                Environment.SetEnvironmentVariable("TZ", tz);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void DeleteRemovesOnlyThatRow()
        {
            var a = Meas(1, "A");
            var b = Meas(2, "B");
            Db.Insert(a);
            Db.Insert(b);

            Db.DeleteMeasurement(a);

            Assert.Equal(new[] { b.id.Value }, Ids(new MeasurementsFilter()));
        }

        [Fact]
        public void CsvLineHasLocalTimeInvariantMassKindAndProduct()
        {
            var m = Meas(1234.5, "Jabłka");
            var g = Meas(0.25, null, Measurement.Kind.Gross);

            // Local time, mass with six decimals and a point, N for net or G for gross, then the
            // product, or (bez produktu) when there is none.
            Assert.Equal(m.TimeStamp.ToLocalTime() + ",1234.500000,N,Jabłka", m.ToCsvString());
            Assert.Equal(g.TimeStamp.ToLocalTime() + ",0.250000,G,(bez produktu)", g.ToCsvString());
        }
    }
}
