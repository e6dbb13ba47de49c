/*
 * Prints the report through the PrintDocument this class owns. BeginPrint asks the server for a
 * fresh enumerator and reads the first row. Each PrintPage call then draws the header and as many
 * rows as fit inside the margins. The enumerator and hasRow carry over between pages until the
 * rows run out.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using MelviDex.Comm;

namespace MelviDex.Visuals
{
    /// <summary>
    /// Prints the rows of an IReportRowsServer as fixed-pitch text lines under Measurement's
    /// header, as many pages as they take.
    /// </summary>
    class ReportPrinter : IDisposable
    {
        private readonly IReportRowsServer rowsServer;
        private readonly Font font = new Font(FontFamily.GenericMonospace, 10.0F);
        /// <summary>
        /// Shared by BeginPrint and PrintPage, so each page resumes at the row the previous page
        /// could not fit.
        /// </summary>
        private IEnumerator<Measurement> rows;
        /// <summary>
        /// True while rows.Current holds a row not yet printed; when false, a page draws only the
        /// header and the print ends.
        /// </summary>
        private bool hasRow;

        public PrintDocument PrintDocument { get; } = new PrintDocument();

        public ReportPrinter(IReportRowsServer rowsServer)
        {
            this.rowsServer = rowsServer;
            PrintDocument.BeginPrint += PrintDocument_BeginPrint;
            PrintDocument.PrintPage += PrintDocument_PrintPage;
        }

        /// <summary>
        /// Each print, the preview's and the printer's, starts again from the first row.
        /// </summary>
        private void PrintDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // A preview followed by a real print would otherwise leave the first, half-used
            // enumerator undisposed.
            rows?.Dispose();
            rows = rowsServer.ReportRows().GetEnumerator();
            hasRow = rows.MoveNext();
        }

        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            float lineHeight = font.GetHeight(e.Graphics);
            float y = e.MarginBounds.Top;
            e.Graphics.DrawString(Measurement.FormatHeader(), font, Brushes.Black, e.MarginBounds.Left, y);
            // Moves past the header line and one blank line.
            y += 2 * lineHeight;

            while (hasRow && y + lineHeight <= e.MarginBounds.Bottom)
            {
                e.Graphics.DrawString(rows.Current.FormatLine(), font, Brushes.Black, e.MarginBounds.Left, y);
                y += lineHeight;
                hasRow = rows.MoveNext();
            }
            e.HasMorePages = hasRow;
        }

        public void Dispose()
        {
            rows?.Dispose();
            font.Dispose();
            PrintDocument.Dispose();
        }
    }
}
