/*
 * Builds the UBL invoice lines for an electronic document from its detail movements, reading all
 * data from the shared Documento. GetInvoiceDetail picks the non-withholding movements and calls
 * GetLine for each one. GetLine fills in the quantity, amounts, note, allowances, taxes, period,
 * item and price. Each movement's taxes are merged by tag and rate in ConsolidarImpuestos, then
 * grouped by CUFE code in GetLineTaxTotal, and each group becomes percentage or fixed-value
 * subtotals. Problems found along the way are recorded in EstadoValidar.
 */
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dto = EvvaRex.Modelos.Shared.Transaccional;
using Enu = EvvaRex.Modelos.Shared.Enums;
using Fce = EvvaRex.Modelos.Shared.Extensions;
using Mrsh = EvvaRex.Modelos.Shared.Base;
using Tra = EvvaRex.Modelos.Shared.Transaccional;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UtSharp = UblSharp.UnqualifiedDataTypes;
using UctSharp = UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica.Helpers
{
    class FACE_DocSoporteInvioceLineHelper //68 Supporting_Document_Invoice_Line
    {
        /// <summary>
        /// Every method reads Documento, so its DocInfo (detail, taxes, items, tags) must be loaded
        /// before GetInvoiceDetail is called.
        /// </summary>
        public FACE_DocSoporteInvioceLineHelper(IFaceDoc doc)
        {
            Documento = doc;
        }
                
        #region properties

        public IFaceDoc Documento { get; set; }

        #endregion

        #region Nivel 1

        /// <summary>
        /// Supplies the ID of each allowance within one line. GetLineAllowanceCharge resets it to
        /// zero, so numbering starts again for every line.
        /// </summary>
        private int AllowanceLineNumber { get; set; }

        /// <summary>
        /// The discount is added first, so when a line has a discount its allowance gets ID 1.
        /// </summary>
        private List<AllowanceChargeType> GetLineAllowanceCharge(Merlin_Movimientos det)
        {
            AllowanceLineNumber = 0;
            List<AllowanceChargeType> allowances = new List<AllowanceChargeType>();

            GetAllowanceChargeDiscount(det, allowances);
            GetAllowanceChargeRetenciones(det, allowances);

            return allowances;
        }
        private void GetAllowanceChargeRetenciones(Merlin_Movimientos det, List<AllowanceChargeType> chargeTypes)
        {
            Documento.EstadoValidar.AddInconsistencia($@"", $"Pag:69  FACE_InvoiceLineHelper.GetAllowanceChargeRetenciones(); No implementado ", TipoInconsistencia.ErrorCritico, GrupoInconsistencias.FElectronica, null);
        }
        private void GetAllowanceChargeDiscount(Merlin_Movimientos det, List<AllowanceChargeType> container)
        {
            // The counter goes up even when no discount entry is made, so a following entry on the
            // same line would start at 2.
            AllowanceLineNumber++;
            // An entry is made only for a positive commercial discount, and ChargeIndicator false
            // marks it as an allowance. BaseAmount is the entered unit price times the quantity,
            // e.g. 50 × 4 = 200.
            AllowanceChargeType chargeType = det.NumValorDescuentoComercial > 0 ? new AllowanceChargeType
            {
                ID = AllowanceLineNumber.ToString(),
                ChargeIndicator = new UtSharp.IndicatorType() { Value = false },
                AllowanceChargeReason = new List<UtSharp.TextType>() { Labels.GENERAL_DescuentoComercial },
                MultiplierFactorNumeric = det.NumPorcentajeDescuento,
                Amount = new UtSharp.AmountType { currencyID = Documento.Currency, Value = det.NumValorDescuentoComercial },
                BaseAmount = new UtSharp.AmountType { currencyID = Documento.Currency, Value = det.NumValorFacturacionDigitado.Value * det.NumCantidad }
            } : null;
            if (chargeType != null)
                container.Add(chargeType);
        }
        /// <summary>
        /// Returns one TaxTotal per distinct CUFE code that has a positive tax value. For example,
        /// rubros IVA 19% (190) and IVA 5% (50) give a single TaxTotal of 240 with two subtotals.
        /// </summary>
        private async Task<List<TaxTotalType>> GetLineTaxTotal(Merlin_Movimientos line)
        {
            List<RubroImpuesto> rubros = await ConsolidarImpuestos(line);
            List<string> tipos = rubros.Where(x => x.ValorImpuesto > 0).Select(s => s.RubroCUFE).Distinct().ToList();
            List<TaxTotalType> impuestos = new List<TaxTotalType>();
            foreach (string tipo in tipos)
            {
                // TaxAmount sums every rubro with this code, while subtotals are made only for the
                // rubros with a positive value.
                impuestos.Add(new TaxTotalType()
                {
                    TaxAmount = new UtSharp.AmountType() { Value = rubros.Where(x => x.RubroCUFE == tipo).Sum(s => s.ValorImpuesto), currencyID = Documento.Currency },
                    RoundingAmount = new UtSharp.AmountType() { Value = 0, currencyID = Documento.Currency },
                    TaxSubtotal = new List<TaxSubtotalType>(),
                });
                foreach (RubroImpuesto imp in rubros.Where(x => x.RubroCUFE == tipo && x.ValorImpuesto > 0).ToList())
                {
                    // Adds to the TaxTotal appended just above, which is the last item in the
                    // list.
                    impuestos[impuestos.Count - 1].TaxSubtotal.Add(await ProcesarImpuesto(line, imp));
                }
            }
            return impuestos;
        }
        /// <summary>
        /// Takes the document's tax rows for this movement's transaction id and merges them into
        /// rubros, one per tag and rate.
        /// </summary>
        private async Task<List<RubroImpuesto>> ConsolidarImpuestos(Merlin_Movimientos detalle)
        {
            List<Merlin_Movimientos_Impuestos> imps = Documento.DocInfo.Impuestos.Where(x => x.NumIdTransaccion == detalle.NumIdTransaccion).ToList();
            var tags = EvvaRexTagsInfo.Tags.Where(x => x.TagGroup == (int)EvvaRexTagsGroups.FACERUBROSCUFE).ToList();
            List<RubroImpuesto> rubros = new List<RubroImpuesto>();
            foreach (var impuesto in imps)
            {
                // First() needs every tax concept to have an entry in ClasificacionImpuestos. The
                // tag itself can be missing from the CUFE rubro group, and then it is null.
                TagInfo tag = tags.Where(x => x.TagId == Documento.DocInfo.ClasificacionImpuestos.Where(y => y.IdEntidad == impuesto.NumIdConcepto_Impuesto.ToString().Trim()).Select(s => s.IdTag).First()).FirstOrDefault();
                // A tax without a tag is reported as a non-critical error on both the movement and
                // the document, then skipped, so it adds nothing to the rubros.
                if (tag == null)
                {
                    Merlin_ConceptosFacturacion ret = Documento.DocInfo.InfoComun.Items.Where(x => x.NumIdConcepto == impuesto.NumIdConcepto_Impuesto).First();
                    detalle.EstadoValidar.AddInconsistencia($"", string.Format(Errores.FACE_ImpuestoSinEtiquetaDeTipo, ret.NumIdConcepto, ret.StrDescripcionConcepto), TipoInconsistencia.ErrorNoCritico, GrupoInconsistencias.FElectronica, null);
                    Documento.EstadoValidar.AddInconsistencia($"", string.Format(Errores.FACE_ImpuestoSinEtiquetaDeTipo, ret.NumIdConcepto, ret.StrDescripcionConcepto), TipoInconsistencia.ErrorNoCritico, GrupoInconsistencias.FElectronica, null);
                    continue;
                }
                else
                {
                    // The key is tag plus rate, so the same tag at two different rates gives two
                    // separate rubros.
                    RubroImpuesto rubro = rubros.Where(x => x.Tag.TagId == tag.TagId && x.Porcentaje == impuesto.NumTasa).FirstOrDefault();

                    decimal tmpCantidad = detalle.NumCantidad;
                    // The tax base is Aiu_U when it is nonzero, otherwise NumValor.
                    decimal tmpBaseImp = detalle.Aiu_U == 0 ? detalle.NumValor : detalle.Aiu_U;

                    // On the first occurrence of a key, the unit-of-measure tag is looked up and a
                    // missing one is reported through HandleError. The item's
                    // IntIdTipoImpuesto.Value is then used to choose between fixed-value and
                    // percentage later on.
                    if (rubro == null)
                    {
                        EvvaRex_Tags tagUM = await FACE_CalcsHelper.GetTagUM(Documento, detalle);
                        Documento.EstadoValidar.HandleError(tagUM == null, Modelos.Shared.Base.Errors.FACE_UnidadDeMedidaSinEtiquetar, new object[] { detalle.IntIdUM });
                        var impItem = Documento.DocInfo.InfoComun.Items.First(x => x.NumIdConcepto == impuesto.NumIdConcepto_Impuesto);
                        rubros.Add(new RubroImpuesto()
                        {
                            Tag = tag,
                            RubroCUFE = tag.Codigo,
                            Cantidad = tmpCantidad,
                            BaseImpuesto = tmpBaseImp,
                            Porcentaje = impuesto.NumTasa,
                            ValorImpuesto = impuesto.NumValorImpuesto,
                            TipoImpuesto = impItem.IntIdTipoImpuesto.Value,
                            ValorCUFE = impuesto.NumValorImpuesto.DecimalTrunked2DecImalsToString(),
                            TagUnidadMedida = tagUM
                        });
                        continue;
                    }

                    // Repeated keys add up quantity, base and tax, and ValorCUFE is rebuilt from
                    // the total so it always matches the accumulated value.
                    rubro.Cantidad += tmpCantidad;
                    rubro.BaseImpuesto += tmpBaseImp;
                    rubro.ValorImpuesto += impuesto.NumValorImpuesto;
                    rubro.ValorCUFE = rubro.ValorImpuesto.DecimalTrunked2DecImalsToString();
                }
            }
            return rubros;
        }
        private async Task<InvoiceLineType> GetLine(Merlin_Movimientos line, int lineId)
        {
            // When the document's tax types include id 3, the note of every line gets the AIU
            // service-contract prefix.
            string note = Documento.DocInfo.TiposDeImpuestos.FirstOrDefault(x => x.IntIdTipoImpuesto == 3) != null ? $"Contrato de servicios AIU por concepto de: {line.StrObservacionConcepto.Trim()}" : $"{line.StrObservacionConcepto.Trim()}";
            // Left null when the movement has no unit-of-measure tag, so both quantities go out
            // without a unit code.
            string unidadDeMedida = (await FACE_CalcsHelper.GetTagUM(Documento, line))?.Codigo;
            // With no discount the billed unit price is used. With a discount the gross unit price
            // is rebuilt, e.g. (900 + 100) / 3 = 333.33.
            decimal precio = line.NumValorDescuentoComercial == 0 ? line.NumValorFacturacion : Math.Round((line.NumValor + line.NumValorDescuentoComercial) / line.NumCantidad, 2);

            // LineExtensionAmount is NumValor plus the discount, the same gross figure used for
            // the price. Initializer members run in order, so allowances are built before the
            // taxes and the period are awaited.
            InvoiceLineType lineType = new InvoiceLineType
            {
                ID = lineId.ToString().Trim(),
                InvoicedQuantity = new UtSharp.QuantityType
                {
                    Value = line.NumCantidad,
                    unitCode = unidadDeMedida
                },
                LineExtensionAmount = new UtSharp.AmountType
                {
                    Value = line.NumValor + line.NumValorDescuentoComercial,
                    currencyID = Documento.Currency
                },
                Note = new List<UtSharp.TextType>() { note },
                AllowanceCharge = GetLineAllowanceCharge(line),
                TaxTotal = await GetLineTaxTotal(line),
                InvoicePeriod = await GetPeriod(),
                Item = GetItemSegment(line),
                Price = new UctSharp.PriceType
                {
                    PriceAmount = new UtSharp.AmountType
                    {
                        Value = precio,
                        currencyID = Documento.Currency
                    },
                    BaseQuantity = new UtSharp.QuantityType
                    {
                        unitCode = unidadDeMedida,
                        Value = line.NumCantidad,
                    }
                }
            };
            // A zero-price line also gets a PricingReference with an alternative price of 0 and
            // code "01".
            if (precio == 0)
                lineType.PricingReference = new UctSharp.PricingReferenceType()
                {
                    AlternativeConditionPrice = new List<UctSharp.PriceType>() {
                        new UctSharp.PriceType()
                        {
                            PriceAmount = new UtSharp.AmountType()
                            {
                                Value = 0,
                                currencyID=Documento.Currency,
                            },
                            PriceTypeCode = "01",
                        }
                    }
                };

            return lineType;
        }
        /// <summary>
        /// Takes no line argument, so every line gets the same period. The contract is found by the
        /// header's contract id.
        /// </summary>
        private async Task<List<PeriodType>> GetPeriod()
        {
            Merlin_Contratos contrato = Documento.DocInfo.Terceros.Where(x => x.NumIdContrato == Documento.DocInfo.EncabezadoDoc.NumIdContrato).FirstOrDefault();
            EvvaRex_Tags tag = await contrato.GetTagByGroup(EvvaRexTagsGroups.FACEFormasDeGeneracionYTransmision, Documento.Context);

            // If the contract has no tag in the generation and transmission group, the
            // PorOperacion tag is used.
            EvvaRexTags FACEFormasDeGeneracionYTransmision = (EvvaRexTags)(tag?.IdTag ?? (int)Tags.FACEFormaGeneracionyTransmisionDocSoporte.PorOperacion);
            TagInfo tagInfo = EvvaRexTagsInfo.GetTagInfo(FACEFormasDeGeneracionYTransmision);
            return new List<PeriodType>()
            {
                new PeriodType
                {
                    // Only a start date, the document date, is set, and no end date is given.
                    StartDate = Documento.DocInfo.EncabezadoDoc.DatFechaDocumento,
                    DescriptionCode = new UtSharp.CodeType()
                    {
                        Value = tagInfo.Codigo.Trim(),
                    },
                    Description = new UtSharp.TextType()
                    {
                        Value = (tagInfo.TagName.Trim())
                    },
                },
            };
        }
        /// <summary>
        /// The concept must be present in InfoComun.Items, because First() is used.
        /// </summary>
        private ItemType GetItemSegment(Merlin_Movimientos det)
        {
            Merlin_ConceptosFacturacion item = Documento.DocInfo.InfoComun.Items.Where(x => x.NumIdConcepto == det.NumIdConcepto).First();
            // BrandName (company name) and ModelName (the concept's short export name) are filled
            // only for DocumentoSoporte and are null for other types.
            ItemType newItemType = new ItemType
            {
                Description = new List<UtSharp.TextType>() { det.StrObservacionConcepto },
                BrandName = Documento.TipoDocumento == FACE_TipoDocumento.DocumentoSoporte ? new List<UtSharp.NameType>() { new UtSharp.NameType() { Value = Documento.DocInfo.Empresa.StrRazonSocial.Trim() } } : null,
                ModelName = Documento.TipoDocumento == FACE_TipoDocumento.DocumentoSoporte ? new List<UtSharp.NameType>() { new UtSharp.NameType() { Value = Documento.DocInfo.InfoComun.ItemsInfoExportaciones.Where(x => x.NumIdConcepto == item.NumIdConcepto).FirstOrDefault().StrNombreResumido.Trim() } } : null,
                SellersItemIdentification = new UctSharp.ItemIdentificationType
                {
                    ID = item.NumIdConcepto.ToString().Trim(),
                    ExtendedID = item.StrItemCodigo.Trim()
                },
                ManufacturersItemIdentification = !string.IsNullOrEmpty(item.StrReferencia) && !string.IsNullOrWhiteSpace(item.StrReferencia) ? new List<UctSharp.ItemIdentificationType>() { new UctSharp.ItemIdentificationType { ID = item.StrReferencia.Trim() } } : new List<UctSharp.ItemIdentificationType>(),
                StandardItemIdentification = FaceFuncsGen.GetStandardIdentification(item)
            };
            return newItemType;
        }
        #endregion

        /// <summary>
        /// Entry point. A movement is kept only if its concept is in Items and flagged as not a
        /// withholding, so movements with unknown concepts are dropped too.
        /// </summary>
        public async Task<List<InvoiceLineType>> GetInvoiceDetail()
        {
            List<Merlin_Movimientos> items = Documento.DocInfo.Detalle.Where(x => Documento.DocInfo.InfoComun.Items.Where(z => z.BitEsretencion == false).Select(s => s.NumIdConcepto).Contains(x.NumIdConcepto)).ToList();
            var detalle = new List<InvoiceLineType>();
            int lineId = 1;
            // Lines are built one after another, with IDs 1, 2, 3 in detail order. Sequential
            // awaits keep the shared AllowanceLineNumber consistent between lines.
            foreach (var item in items)
            {
                detalle.Add(await GetLine(item, lineId));
                lineId++;
            }
            return detalle;
        }
        /// <summary>
        /// The tax type is matched by the rubro's TipoImpuesto and must exist in TiposDeImpuestos.
        /// Its BitTieneValorFijo flag chooses the subtotal form.
        /// </summary>
        private async Task<TaxSubtotalType> ProcesarImpuesto(Merlin_Movimientos det, RubroImpuesto imp) //77.- TaxSubtotalbType()
        {
            Merlin_ConceptosFacturacionTipoImpuesto tipoImpuesto = Documento.DocInfo.TiposDeImpuestos.Where(x => x.IntIdTipoImpuesto == imp.TipoImpuesto).First();
            TaxSubtotalType tax = tipoImpuesto.BitTieneValorFijo ? await ImpuestoValorFijo(det, imp) : ImpuestoPorcentaje(det, imp);
            return tax;
        }
        /// <summary>
        /// Percentage form: the accumulated base and tax, with the rate rounded to two decimals.
        /// </summary>
        private TaxSubtotalType ImpuestoPorcentaje(Merlin_Movimientos det, RubroImpuesto imp)
        {
            TaxSubtotalType taxSubtotal = new TaxSubtotalType
            {
                TaxableAmount = new UtSharp.AmountType { Value = imp.BaseImpuesto, currencyID = Documento.Currency },
                TaxAmount = new UtSharp.AmountType { Value = imp.ValorImpuesto, currencyID = Documento.Currency },
                TaxCategory = new UctSharp.TaxCategoryType
                {
                    Percent = Math.Round(imp.Porcentaje, 2),
                    TaxScheme = new UctSharp.TaxSchemeType
                    {
                        ID = imp.RubroCUFE,
                        Name = imp.Tag.TagName.Trim()
                    }
                }
            };
            return (taxSubtotal);
        }
        /// <summary>
        /// Fixed-value form: it has no TaxableAmount. The rubro's Porcentaje (the movement's
        /// NumTasa) goes out as the per-unit amount over a base of 1 in the line's unit code.
        /// </summary>
        private async Task<TaxSubtotalType> ImpuestoValorFijo(Merlin_Movimientos det, RubroImpuesto imp)
        {
            TaxSubtotalType taxSubtotal = new TaxSubtotalType
            {
                TaxAmount = new UtSharp.AmountType { Value = imp.ValorImpuesto, currencyID = Documento.Currency },
                BaseUnitMeasure = new UtSharp.MeasureType
                {
                    unitCode = (await FACE_CalcsHelper.GetTagUM(Documento, det))?.Codigo,
                    Value = 1
                },
                PerUnitAmount = new UtSharp.AmountType { Value = imp.Porcentaje, currencyID = Documento.Currency },
                TaxCategory = new UctSharp.TaxCategoryType
                {
                    TaxScheme = new UctSharp.TaxSchemeType
                    {
                        ID = imp.RubroCUFE,
                        Name = imp.Tag.TagName.Trim(),
                    }
                }
            };
            return (taxSubtotal);
        }
    }
}
