using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Base;
using NReco.PivotData;

namespace EvvaRex.Modelos.Shared.Pivot
{
    /// <summary>
    /// A pivot of the rows an Olap model's query returned: its columns (dimensions on rows or columns and
    /// measures) start from the model, ReBuild aggregates Data into PivotResult, which the report writers save
    /// as an Excel pivot table or an HTML table under Title to SavePath.
    /// </summary>
    public class Pivot : Validable
    {
        public Pivot(IOlapDataModel model, DataTable data)
        {
            Model = model;
            Data = data;
            Columns = model.GetColumns();
        }

        public IOlapDataModel Model { get; }
        public List<PivotColum> Columns { get; }
        public DataTable Data { get; set; }
        public IPivotTable PivotResult { get; private set; }
        public string SavePath { get; set; }
        public string Title { get; set; }
        public string SheetDataname { get; set; }
        public string SheetDynTableName { get; set; }

        public void AddToRows(string name) => Place(name, PivotPosition.Row);
        public void AddToMeasures(string name) => Place(name, PivotPosition.Measure);

        /// <summary>A column the model does not hold is added by name; a measure added so is summed.</summary>
        private void Place(string name, PivotPosition position)
        {
            var column = Columns.FirstOrDefault(x => x.Name == name);
            if (column == null)
                Columns.Add(column = new PivotColum(name, position == PivotPosition.Measure ? PivotCalculationFuncs.Sumatory : PivotCalculationFuncs.Dimension, name, position));
            column.Position = position;
        }

        /// <summary>
        /// Aggregates Data by the row and column dimensions: one measure gives its own aggregator, several a
        /// composite one, none a count of rows.
        /// </summary>
        public Task ReBuild() => Task.Run(() =>
        {
            string[] Dims(PivotPosition p) => Columns.Where(x => x.Position == p).Select(x => x.Name).ToArray();
            var rows = Dims(PivotPosition.Row);
            var columns = Dims(PivotPosition.Column);
            var measures = Columns.Where(x => x.Position == PivotPosition.Measure).Select(Aggregator).ToArray();
            IAggregatorFactory factory = measures.Length == 0 ? new CountAggregatorFactory(null)
                : measures.Length == 1 ? measures[0] : new CompositeAggregatorFactory(measures);

            var pivotData = new PivotData(rows.Concat(columns).ToArray(), factory, true);
            pivotData.ProcessData(Data.Rows.Cast<DataRow>(), (r, f) => ((DataRow)r)[f] is var v && v != System.DBNull.Value ? v : null);
            PivotResult = new PivotTable(rows, columns, pivotData);
        });

        private static IAggregatorFactory Aggregator(PivotColum column)
        {
            if (column.IsFormula && column.FormulaAggregatorFactory != null) return column.FormulaAggregatorFactory;
            if (column.CalculationFunc == PivotCalculationFuncs.Average) return new AverageAggregatorFactory(column.Name);
            return new SumAggregatorFactory(column.Name);
        }
    }
}
