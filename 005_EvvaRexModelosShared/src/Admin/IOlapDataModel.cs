/*
 * A contract for an OLAP data source that exposes its query text, the pivot columns it yields, a
 * parameter object built from a start and end date, and an asynchronous quality analysis.
 */
using EvvaRex.Modelos.Shared.Pivot;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Admin
{
    public interface IOlapDataModel
    {
        string Query { get; set; }
        List<PivotColum>GetColumns();
        string GetQuery(bool getAll);
        object GetParms(DateTime startDate, DateTime endDate);
        Task QualityAnalysis();
    }
}
