using EvvaRex.Modelos.Shared.Admin;
using NReco.PivotData;

namespace EvvaRex.Modelos.Shared.Pivot
{
    /// <summary>
    /// One pivot column of an Olap model, as OlapExtensions.GetOlapModel reads it from a property
    /// marked with PivotColumnAttribute: the property name, what it computes and where it goes.
    /// </summary>
    public class PivotColum
    {
        public PivotColum(string name, PivotCalculationFuncs calculationFunc, string header, PivotPosition position)
        {
            Name = name;
            CalculationFunc = calculationFunc;
            Header = header;
            Position = position;
        }
        public string Name { get; set; }
        public PivotCalculationFuncs CalculationFunc { get; set; }
        public string Header { get; set; }
        public PivotPosition Position { get; set; }
        public FormulaAggregatorParms FormulaAggregatorParms { get; set; }
        public FormulaAggregatorFactory FormulaAggregatorFactory { get; set; }
        public bool IsFormula { get; set; }
    }
}
