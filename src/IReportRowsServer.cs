/*
 * Source of the measurements that a report lists as rows.
 */
using System.Collections.Generic;
using MelviDex.Comm;


namespace MelviDex
{
    interface IReportRowsServer
    {
        IEnumerable<Measurement> ReportRows();
    }
}
