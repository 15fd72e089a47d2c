/*
 * Turns PivotColumn-marked properties into PivotColum descriptors, builds NReco formula
 * aggregators for percentage measures, and chains formula parameters.
 */
using NReco.PivotData;
using EvvaRex.Modelos.Shared.Pivot;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Admin
{
    public static class OlapExtensions
    {
        /// <summary>
        /// Reflects over the runtime type rather than T, so properties declared on both a derived
        /// model and OlapModelBase are included. Column order follows GetProperties, which
        /// reflection does not guarantee.
        /// </summary>
        public static List<PivotColum> GetOlapModel<T>(this T model) where T : IOlapDataModel
        {
            var pivotColumns = new List<PivotColum>();
            var properties = model.GetType().GetProperties().Where(prop => Attribute.IsDefined(prop, typeof(PivotColumnAttribute))).ToArray();
            foreach (var item in properties)
            {
                // Only the first PivotColumnAttribute found on a property is used. Its header,
                // function, position and formula settings are copied into the column.
                var attr = item.GetCustomAttributes(typeof(PivotColumnAttribute), false).FirstOrDefault();
                if (attr is PivotColumnAttribute pAttr)
                {
                    var column = new PivotColum(item.Name, pAttr.CalculationFunc, pAttr.Header, pAttr.Position)
                    {
                        FormulaAggregatorParms = pAttr.FormulaAggregatorParms,
                        FormulaAggregatorFactory = pAttr.FormulaAggregatorFactory,
                        IsFormula = pAttr.IsFormula
                    };
                    pivotColumns.Add(column);
                }
            }

            return pivotColumns;
        }

        public static FormulaAggregatorFactory PercentOf(string title, string numerator, string denominator)
        {
            IAggregatorFactory[] argFactories = new IAggregatorFactory[]
            {
                new SumAggregatorFactory(numerator),
                new SumAggregatorFactory(denominator)
            };
            // Sums both columns and returns numerator divided by denominator times 100. When the
            // denominator is zero or negative the result is 0, so 3 approved out of 4 sent gives
            // 75.
            var aggregatorFactory = new FormulaAggregatorFactory(title, argValues =>
            {
                var send = Convert.ToDecimal(argValues[0].Value);
                var sent = Convert.ToDecimal(argValues[1].Value);
                return (sent > decimal.Zero ? (send / sent) : decimal.Zero) * 100;
            }, argFactories);
            return aggregatorFactory;
        }

        /// <summary>
        /// Returns the same instance so calls can chain. Dictionary.Add throws if the same parmId
        /// is added twice.
        /// </summary>
        public static FormulaAggregatorParms Addparm(this FormulaAggregatorParms parms, ValidFormulaParms parmId, string columnName)
        {
            parms.Args.Add(parmId, columnName);
            return parms;
        }
    }
}
