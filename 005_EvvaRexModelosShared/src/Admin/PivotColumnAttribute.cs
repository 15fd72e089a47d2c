/*
 * An attribute placed on a model property to describe it as a pivot column: header text,
 * calculation function, position in the pivot, and, for formula columns, the named column
 * arguments. Each constructor that takes a calculation function assigns its values and ends by
 * calling ValidarFuuncArgs. For PercentOf that check demands exactly a Numerator and a Denominator
 * argument, then builds FormulaAggregatorFactory through OlapExtensions.PercentOf. An invalid
 * combination therefore throws when the attribute instance is created, which happens when it is
 * read through reflection.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Pivot;
using System;
using System.Collections.Generic;
using NReco.PivotData;


namespace EvvaRex.Modelos.Shared.Admin
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public class PivotColumnAttribute : Attribute
    {
        /// <summary>
        /// Only the parameterless constructor sets Dimension explicitly; the header-only and
        /// position-only constructors leave CalculationFunc at the enum's zero value.
        /// </summary>
        public PivotColumnAttribute()
        {
            CalculationFunc = PivotCalculationFuncs.Dimension;
        }
        public PivotColumnAttribute(string header)
        {
            Header = header;
        }
        /// <summary>
        /// With PercentOf this overload throws ArgumentException, because no formula arguments
        /// exist yet when validation runs.
        /// </summary>
        public PivotColumnAttribute(PivotCalculationFuncs calculationFunc)
        {
            CalculationFunc = calculationFunc;
            ValidarFuuncArgs();
        }
        public PivotColumnAttribute(PivotPosition position)
        {
            Position = position;
        }
        public PivotColumnAttribute(PivotCalculationFuncs calculationFunc, PivotPosition position)
        {
            CalculationFunc = calculationFunc;
            Position = position;
            ValidarFuuncArgs();
        }
        public PivotColumnAttribute(string header, PivotCalculationFuncs calculationFunc, PivotPosition position)
        {
            CalculationFunc = calculationFunc;
            Header = header;
            Position = position;
            ValidarFuuncArgs();
        }
        public PivotColumnAttribute(string header, PivotCalculationFuncs calculationFunc)
        {
            Header = header;
            CalculationFunc = calculationFunc;
            ValidarFuuncArgs();
        }
        /// <summary>
        /// This overload adds one formula argument, so combining it with PercentOf fails the count
        /// check (one instead of two) and throws.
        /// </summary>
        public PivotColumnAttribute(string header, PivotPosition position, PivotCalculationFuncs calculationFunc, ValidFormulaParms parm1, string columnName1)
        {
            Header = header;
            CalculationFunc = calculationFunc;
            Position = position;
            FormulaAggregatorParms = new FormulaAggregatorParms().Addparm(parm1, columnName1);
            IsFormula = true;
            ValidarFuuncArgs();
        }
        /// <summary>
        /// Forces Position to Measure. UtilidadBrutaOlapModel uses this overload with Numerator
        /// "UtilidadCostoUltimo" and Denominator "ValorVenta", which passes validation and yields
        /// PercentOf("Margen Ultimo Costo", "UtilidadCostoUltimo", "ValorVenta").
        /// </summary>
        public PivotColumnAttribute(string header, PivotCalculationFuncs calculationFunc, ValidFormulaParms parm1, string columnName1,  ValidFormulaParms parm2, string columnName2)
        {
            Header = header;
            CalculationFunc = calculationFunc;
            Position = PivotPosition.Measure;
            FormulaAggregatorParms = new FormulaAggregatorParms().Addparm(parm1, columnName1).Addparm(parm2, columnName2);
            IsFormula = true;
            ValidarFuuncArgs();
        }
        public string Header { get; set; }
        public PivotCalculationFuncs CalculationFunc { get; set; }
        public PivotPosition Position { get; set; }
        public FormulaAggregatorParms FormulaAggregatorParms { get; set; }
        public FormulaAggregatorFactory FormulaAggregatorFactory { get; set; }
        public bool IsFormula { get; set; }
        /// <summary>
        /// Every field must be assigned before this call, since validation reads CalculationFunc,
        /// FormulaAggregatorParms and Header. Only PercentOf is checked; any other function passes
        /// with no check.
        /// </summary>
        private void ValidarFuuncArgs()
        {
            ValidarFuncPercentOf();
        }

        private void ValidarFuncPercentOf()
        {
            if (CalculationFunc == PivotCalculationFuncs.PercentOf)
            {
                if (FormulaAggregatorParms == null)
                    throw new ArgumentException($"{CalculationFunc} requiere 2 paramaetros");
                if (FormulaAggregatorParms.Args.Count != 2)
                    throw new ArgumentException($"{CalculationFunc} requiere solo dos parametros, numerador y divisor");
                var ParamsValidos = new List<ValidFormulaParms>() { ValidFormulaParms.Numerator, ValidFormulaParms.Denominator };
                foreach (var item in FormulaAggregatorParms.Args)
                {
                    if (!ParamsValidos.Contains(item.Key))
                        throw new ArgumentException($"{CalculationFunc} {item.Key} No es un parámetro valido");
                }
                FormulaAggregatorFactory = OlapExtensions.PercentOf(Header, FormulaAggregatorParms.Args[ValidFormulaParms.Numerator], FormulaAggregatorParms.Args[ValidFormulaParms.Denominator]);
            }
        }
    }
}
