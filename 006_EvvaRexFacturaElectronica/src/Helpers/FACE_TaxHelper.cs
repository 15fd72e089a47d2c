/*
 * Produces the single UBL tax-total block for the wrapped IFaceDoc. After the document's tax lines
 * are totalized, the overall amount sums every line, while only lines with a positive value become
 * subtotals. Each subtotal is built either as a percentage tax or as a fixed per-unit tax, chosen
 * by the matching tax type's fixed-value flag. The currency is captured into a property first
 * because both subtotal builders read it.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Tags;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_TaxHelper
    {
        public FACE_TaxHelper(IFaceDoc doc)
        {
            this.Documento = doc;
        }

        public IFaceDoc Documento { get; set; }
        private TaxTotalType TaxObject { get; set; }
        private string CurrencyCode { get; set; }

        public async System.Threading.Tasks.Task<List<TaxTotalType>> GetTaxtTotal()
        {
            // Set before the subtotals are built, since ImpuestoPorcentaje and ImpuestoValorFijo
            // both read CurrencyCode.
            CurrencyCode = Documento.Currency;
            // ImpuestosTotales is read only after this awaited call completes.
            await FACE_CalcsHelper.TotalizarImpuestos(Documento);
            // The total sums all lines, including zero and negative ones, while subtotals keep
            // only positive lines; lines of 100 and -10 give a total of 90 with a single subtotal
            // of 100.
            TaxObject = new TaxTotalType()
            {
                TaxAmount = new AmountType()
                {
                    Value = Documento.ImpuestosTotales.Sum(s => s.ValorImpuesto),
                    currencyID = CurrencyCode
                }
            };
            TaxObject.TaxSubtotal = new List<TaxSubtotalType>();
            foreach (var item in Documento.ImpuestosTotales.Where(x => x.ValorImpuesto > 0))
            {
                // A positive line with no matching tax type yields null here, and ProcesarImpuesto
                // then fails reading BitTieneValorFijo.
                var tipoImpuesto = Documento.DocInfo.TiposDeImpuestos.Where(x => x.IntIdTipoImpuesto == item.TipoImpuesto).FirstOrDefault();
                TaxObject.TaxSubtotal.Add(ProcesarImpuesto(tipoImpuesto, item));
            }

            // All subtotals sit under one TaxTotalType, returned as a one-element list.
            List<TaxTotalType> impuestos = new List<TaxTotalType>() { TaxObject };
            return impuestos;
        }

        /// <summary>
        /// The tax type's fixed-value flag picks the builder: true gives a per-unit subtotal, false
        /// a percentage subtotal.
        /// </summary>
        private TaxSubtotalType ProcesarImpuesto(Merlin_ConceptosFacturacionTipoImpuesto tipoImpuesto, Enums.RubroImpuesto item)
        {
            var subtotal = tipoImpuesto.BitTieneValorFijo ?
                ImpuestoValorFijo(item) :
                ImpuestoPorcentaje(item);

            return subtotal;
        }

        private TaxSubtotalType ImpuestoPorcentaje(Enums.RubroImpuesto item)
        {
            // The percentage form reports the line's taxable base and tax value in the document
            // currency, with the rate in TaxCategory.Percent.
            var subtotal = new TaxSubtotalType()
            {
                TaxableAmount = new AmountType()
                {
                    Value = item.BaseImpuesto,
                    currencyID = CurrencyCode
                },
                TaxAmount = new AmountType()
                {
                    Value = item.ValorImpuesto,
                    currencyID = CurrencyCode
                },
                TaxCategory = new TaxCategoryType()
                {
                    Percent = item.Porcentaje,
                    TaxScheme = new TaxSchemeType()
                    {
                        ID = item.RubroCUFE,
                        Name = item.Tag.TagName.Trim(),
                    }
                }
            };
            return subtotal;
        }

        private TaxSubtotalType ImpuestoValorFijo(Enums.RubroImpuesto item)
        {
            // Every fixed-amount line also adds this note to EstadoValidar, as a warning that
            // leaves the document valid.
            Documento.EstadoValidar.AddInconsistencia("", $"FACE_TaxHelper.BaseUnitMeasure():  Con valor fijo 1 ", TipoInconsistencia.Advertencia);
            // In the fixed form Porcentaje is sent as a per-unit amount, TaxableAmount carries the
            // quantity with no currency, and the base unit measure is one unit of the line's
            // unit-of-measure tag code.
            var subtotal = new TaxSubtotalType()
            {
                TaxableAmount = new AmountType()
                {
                    Value = item.Cantidad,
                },
                TaxAmount = new AmountType()
                {
                    Value = item.ValorImpuesto,
                    currencyID = CurrencyCode
                },
                PerUnitAmount = new AmountType()
                {
                    Value = item.Porcentaje,
                    currencyID = CurrencyCode
                },
                TaxCategory = new TaxCategoryType()
                {
                    TaxScheme = new TaxSchemeType()
                    {
                        ID = item.RubroCUFE,
                        Name = item.Tag.TagName.Trim(),
                    }
                },
                BaseUnitMeasure = new MeasureType()
                {
                    unitCode = item.TagUnidadMedida.Codigo,
                    Value = 1
                }
            };
            return subtotal;
        }
    }
}
