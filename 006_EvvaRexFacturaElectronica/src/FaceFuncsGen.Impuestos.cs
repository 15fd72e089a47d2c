/*
 * Builds the UBL tax and billing-period parts of an electronic invoice from the document's loaded
 * data. A line's taxes are grouped into rubros by tax tag and rate. Each rubro becomes a
 * TaxSubtotalType, either percentage-based or as a fixed amount per unit, depending on its tax
 * type. Retention concepts under the CXPRETENCIONES parent are summed from the detail movements
 * into their own TaxTotalType entries. The tax builders read doc.Currency, which the currency
 * helpers set from tag codes, so those helpers need to run first. Missing tags are recorded on
 * doc.EstadoValidar instead of stopping the build.
 */
using NetVips;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using QRCoder;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
namespace EvvaRex.FacturaElectronica {
  public static partial class FaceFuncsGen {
    /// <summary>
    /// Returns one rubro per distinct tag and rate among this movement line's taxes, matched by
    /// NumIdTransaccion. The tag comes from the tax concept's classification, limited to the
    /// ImpuestoTiendaMuy tag group.
    /// </summary>
    public static async Task<List<RubroImpuesto>> CreateRubrosImpuestoAsync(IFaceDoc doc, Merlin_Movimientos line) {
      var imps = doc.DocInfo.Impuestos.Where(x => x.NumIdTransaccion == line.NumIdTransaccion).ToList();
      var tags = EvvaRexTagsInfo.Tags.Where(x => x.TagGroup == (int)EvvaRexTagsGroups.ImpuestoTiendaMuy).ToList();
      var rubros = new List<RubroImpuesto>();
      foreach (var impuesto in imps) {
        // The classification lookup uses First, so a tax concept with no entry in
        // ClasificacionImpuestos throws. A classification whose tag is outside the
        // ImpuestoTiendaMuy group yields null and takes the branch below.
        var tag = tags.Where(x => x.TagId == doc.DocInfo.ClasificacionImpuestos.Where(y => y.IdEntidad == impuesto.NumIdConcepto_Impuesto.ToString().Trim()).Select(s => s.IdTag).First()).FirstOrDefault();
        // The inconsistency is recorded on both the line and the document, and this tax is left
        // out of the result.
        if (tag is null) {
          var imp = doc.DocInfo.InfoComun.Items.Where(x => x.NumIdConcepto == impuesto.NumIdConcepto_Impuesto).First();
          line.EstadoValidar.AddInconsistencia($"", string.Format(Errores.FACE_ImpuestoSinEtiquetaDeTipo, imp.NumIdConcepto, imp.StrDescripcionConcepto));
          doc.EstadoValidar.AddInconsistencia($"", string.Format(Errores.FACE_ImpuestoSinEtiquetaDeTipo, imp.NumIdConcepto, imp.StrDescripcionConcepto));
          continue;
        }

        // Rubros are keyed by tag and rate together, so one tag at rates 19 and 5 gives two
        // separate rubros.
        var rubro = rubros.Where(x => x.Tag.TagId == tag.TagId && x.Porcentaje == impuesto.NumTasa).FirstOrDefault();
        var tmpCantidad = line.NumCantidad;
        // Aiu_U replaces NumValor as the base whenever it is nonzero.
        var tmpBaseImp = line.Aiu_U == 0 ? line.NumValor : line.Aiu_U;
        if (rubro is null) {
          // The unit-of-measure tag is resolved only when a rubro is first created. On a missing
          // tag the error is recorded, but the rubro is still added with a null TagUnidadMedida.
          var umTag = await FACE_CalcsHelper.GetTagUM(doc, line);
          doc.EstadoValidar.HandleError(umTag is null, Modelos.Shared.Base.Errors.FACE_UnidadDeMedidaSinEtiquetar, new object[] { line.IntIdUM });
          rubros.Add(new RubroImpuesto {
            Tag = tag,
            RubroCUFE = tag.Codigo,
            Cantidad = tmpCantidad,
            BaseImpuesto = tmpBaseImp,
            Porcentaje = impuesto.NumTasa,
            ValorImpuesto = impuesto.NumValorImpuesto,
            TipoImpuesto = doc.DocInfo.InfoComun.Items.Where(x => x.NumIdConcepto == impuesto.NumIdConcepto_Impuesto).First().IntIdTipoImpuesto.Value,
            ValorCUFE = impuesto.NumValorImpuesto.DecimalTrunked2DecImalsToString(),
            TagUnidadMedida = umTag!
          });
          continue;
        }
        // Each further tax matching this rubro adds the line's quantity and base again. For
        // example, with quantity 3, value 100 and two taxes of 10 and 9 under the same tag and
        // rate, the result is Cantidad 6, BaseImpuesto 200 and ValorImpuesto 19.
        rubro.Cantidad += tmpCantidad;
        rubro.BaseImpuesto += tmpBaseImp;
        rubro.ValorImpuesto += impuesto.NumValorImpuesto;
        // ValorCUFE is re-derived from the running total, so its formatting applies once to the
        // whole summed amount.
        rubro.ValorCUFE = rubro.ValorImpuesto.DecimalTrunked2DecImalsToString();
      }
      return rubros;
    }
    /// <summary>
    /// BitTieneValorFijo on the rubro's tax type picks the builder. First throws if that type is
    /// not in TiposDeImpuestos.
    /// </summary>
    async static Task<TaxSubtotalType> ApplyValueBase(IFaceDoc doc, Merlin_Movimientos det, RubroImpuesto imp) {
      var tipoImpuesto = doc.DocInfo.TiposDeImpuestos.Where(x => x.IntIdTipoImpuesto == imp.TipoImpuesto).First();
      TaxSubtotalType tax = tipoImpuesto.BitTieneValorFijo ? await ApplyValueFijo(doc, det, imp, tipoImpuesto) : ApplyValueNormal(doc, det, imp, tipoImpuesto);
      return tax;
    }

    /// <summary>
    /// Percent is rounded with decimal.Round to two places using banker's rounding, so 19.005
    /// becomes 19.00 and 19.015 becomes 19.02.
    /// </summary>
    static TaxSubtotalType ApplyValueNormal(IFaceDoc doc, Merlin_Movimientos det, RubroImpuesto imp, Merlin_ConceptosFacturacionTipoImpuesto tipoImpuesto) {
      var tax = new TaxSubtotalType {
        TaxableAmount = new AmountType { Value = imp.BaseImpuesto, currencyID = doc.Currency },
        TaxAmount = new AmountType { Value = imp.ValorImpuesto, currencyID = doc.Currency },
        TaxCategory = new TaxCategoryType {
          Percent = (PercentType)decimal.Round(imp.Porcentaje, 2),
          TaxScheme = new TaxSchemeType {
            ID = (IdentifierType)imp.RubroCUFE!,
            Name = (NameType)GetTaxSchemeName(imp, tipoImpuesto)
          }
        }
      };
      return tax;
    }
    /// <summary>
    /// Fixed-value form: there is no taxable amount or percent. Porcentaje is read as the amount
    /// per unit, against a base measure of one unit of the line's UM. When the UM tag is missing,
    /// unitCode stays null after the error is recorded.
    /// </summary>
    async static Task<TaxSubtotalType> ApplyValueFijo(IFaceDoc doc, Merlin_Movimientos det, RubroImpuesto imp, Merlin_ConceptosFacturacionTipoImpuesto tipoImpuesto) {
      var umTag = await FACE_CalcsHelper.GetTagUM(doc, det);
      doc.EstadoValidar.HandleError(umTag is null, Modelos.Shared.Base.Errors.FACE_UnidadDeMedidaSinEtiquetar, new object[] { det.IntIdUM });
      var tax = new TaxSubtotalType {
        TaxAmount = new AmountType { Value = imp.ValorImpuesto, currencyID = doc.Currency },
        BaseUnitMeasure = new MeasureType { unitCode = umTag?.Codigo, Value = 1 },
        PerUnitAmount = new AmountType { Value = imp.Porcentaje, currencyID = doc.Currency },
        TaxCategory = new TaxCategoryType {
          TaxScheme = new TaxSchemeType {
            ID = (IdentifierType)imp.RubroCUFE!,
            Name = (NameType)GetTaxSchemeName(imp, tipoImpuesto)
          }
        }
      };
      return tax;
    }

    /// <summary>
    /// Sets doc.Currency from the Codigo of the transaction currency's Moneda tag, fetched with a
    /// cloned context, and returns that currency record. First throws if the header's currency is
    /// not in Monedas.
    /// </summary>
    async static Task<Merlin_Monedas> GetCurrency(this IFaceDoc doc) {
      var monedaTrans = doc.DocInfo.Monedas.First(x => x.IntIdMoneda == doc.DocInfo.EncabezadoDoc.IntIdmoneda);
      doc.Currency = (await monedaTrans.GetTagByGroup(EvvaRexTagsGroups.Moneda, Cx.Clone(doc.Context)))?.Codigo!;
      doc.EstadoValidar.HandleError(string.IsNullOrWhiteSpace(doc.Currency), Errors.FACE_CurrencyEmpty);
      return monedaTrans;
    }

    /// <summary>
    /// doc.Currency is set as in GetCurrency. doc.CurrencyLocal, however, takes the local currency
    /// tag's NombreTag in upper case, not its Codigo. Both checks report the same
    /// FACE_CurrencyEmpty error.
    /// </summary>
    async static Task GetCurrencyLocal(this IFaceDoc doc) {
      var monedaTrans = doc.DocInfo.Monedas.First(x => x.IntIdMoneda == doc.DocInfo.EncabezadoDoc.IntIdmoneda);
      doc.Currency = (await monedaTrans.GetTagByGroup(EvvaRexTagsGroups.Moneda, Cx.Clone(doc.Context)))?.Codigo!;
      doc.EstadoValidar.HandleError(string.IsNullOrWhiteSpace(doc.Currency), Errors.FACE_CurrencyEmpty);
      monedaTrans = doc.DocInfo.Monedas.First(x => x.IntIdMoneda == doc.DocInfo.EncabezadoDoc.IntIdMonedaLocal);
      doc.CurrencyLocal = (await monedaTrans.GetTagByGroup(EvvaRexTagsGroups.Moneda, Cx.Clone(doc.Context)))?.NombreTag!.ToUpper();
      doc.EstadoValidar.HandleError(string.IsNullOrWhiteSpace(doc.CurrencyLocal), Errors.FACE_CurrencyEmpty);
    }

    /// <summary>
    /// With avoidZeros, rubros whose tax is zero or negative are skipped and null is returned if no
    /// other match exists. Only the first matching rubro is used, and its taxable amount is the
    /// document's taxable base (EngineTotals.BaseImpuestos), not the rubro's own base.
    /// </summary>
    public static TaxSubtotalType? GetTaxSubtotal(string rubro, IFaceDoc doc, bool avoidZeros = false) => doc.ImpuestosTotales.Where(x => x.RubroCUFE == rubro && (avoidZeros ? x.ValorImpuesto > 0 : true)).Select(x => new TaxSubtotalType {
      TaxableAmount = new AmountType { Value = NumberExtensions.DecimalTrunked2DecImals(doc.Totales.BaseImpuestos), currencyID = doc.Currency! },
      TaxAmount = new AmountType { Value = x.ValorImpuesto.DecimalTrunked2DecImals(), currencyID = doc.Currency! },
      TaxCategory = new TaxCategoryType {
        Percent = (PercentType)decimal.Round(x.Porcentaje, 2),
        TaxScheme = new TaxSchemeType {
          ID = x.Tag.Codigo,
          Name = (NameType)GetTaxSchemeName(x, doc.DocInfo.TiposDeImpuestos.FirstOrDefault(t => t.IntIdTipoImpuesto == x.TipoImpuesto))
        }
      }
    }).FirstOrDefault();

    /// <summary>
    /// Builds one TaxTotalType per tax concept whose parent is the CXPRETENCIONES item and that has
    /// at least one detail movement.
    /// </summary>
    public async static Task<List<TaxTotalType>> GetTaxTotalRetenciones(IFaceDoc doc) {
      List<TaxTotalType> taxTotals = new();
      // First throws if no item has the code CXPRETENCIONES. The lookup sits inside the predicate,
      // so it runs again for each item tested.
      foreach (var item in doc.DocInfo.Items.Where(x => x.BitEsImpuesto && x.NumPadre == doc.DocInfo.Items.First(x => x.StrItemCodigo?.Trim() == "CXPRETENCIONES").NumIdConcepto).ToList()) {
        var detalleRetencion = doc.DocInfo.Detalle.Where(x => x.NumIdConcepto == item.NumIdConcepto);
        // A concept with no movements adds nothing to the list.
        if (!detalleRetencion.Any()) continue;

        taxTotals.Add(await GetTaxTotalRetencion(item, detalleRetencion));
      }
      return taxTotals;

      async Task<TaxTotalType> GetTaxTotalRetencion(Merlin_ConceptosFacturacion concepto, IEnumerable<Merlin_Movimientos> detalle) {
        var impuestoTag = await concepto.GetTagByGroup(EvvaRexTagsGroups.Impuesto_UHL, doc.Context);
        doc.EstadoValidar.Join(await concepto.ValidarEtiquetas(doc.Context, new() { EvvaRexTagsGroups.Impuesto_UHL }, forceMultiplicity: "="));
        // When the Impuesto_UHL tag is missing, the joined validation result carries the problem,
        // and an empty TaxTotalType is still added to the list.
        if (impuestoTag == null) return new TaxTotalType();
        TaxTotalType taxTotal = new() {
          TaxAmount = new AmountType { Value = detalle.Sum(s => s.NumValor), currencyID = doc.Currency },
          TaxSubtotal = new List<TaxSubtotalType> {
            new TaxSubtotalType {
              // For retention movements, NumCantidad is summed as the taxable amount and NumValor
              // as the tax. The percent comes from the first movement's NumValorFacturacion.
              TaxableAmount = new AmountType { Value = detalle.Sum(s => s.NumCantidad), currencyID = doc.Currency },
              TaxAmount = new AmountType { Value = detalle.Sum(s => s.NumValor), currencyID = doc.Currency },
              TaxCategory = new TaxCategoryType {
                Percent = new PercentType { Value = detalle.First().NumValorFacturacion },
                TaxScheme = new TaxSchemeType {
                  ID = impuestoTag.Codigo.Trim(),
                  Name = impuestoTag.NombreTag.Trim()
                }
              }
            }
          }
        };
        return taxTotal;
      }
    }

    /// <summary>
    /// Same mapping as the retention total, for a single movement. IsSegRetencion switches the tag
    /// group from Impuesto to Impuesto_UHL. The tag read uses a cloned context, while the
    /// validation uses doc.Context directly.
    /// </summary>
    private async static Task<TaxSubtotalType> GetTaxSubtotalRetenciones(IFaceDoc doc, Merlin_Movimientos? mov, bool IsSegRetencion = false) {
      var impuestoTag = await doc.DocInfo.Items.First(x => x.NumIdConcepto == mov.NumIdConcepto).GetTagByGroup(IsSegRetencion ? EvvaRexTagsGroups.Impuesto_UHL : EvvaRexTagsGroups.Impuesto, Cx.Clone(doc.Context));
      doc.EstadoValidar.Join(await doc.DocInfo.Items.First(x => x.NumIdConcepto == mov.NumIdConcepto).ValidarEtiquetas(doc.Context, new() { IsSegRetencion ? EvvaRexTagsGroups.Impuesto_UHL : EvvaRexTagsGroups.Impuesto }, forceMultiplicity: "="));
      // When the tag is missing, the result is an empty subtotal rather than null.
      if (impuestoTag == null) return new TaxSubtotalType();
      return new TaxSubtotalType {
        TaxAmount = new AmountType { Value = mov.NumValor, currencyID = doc.Currency },
        TaxableAmount = new AmountType { Value = mov.NumCantidad, currencyID = doc.Currency },
        TaxCategory = new TaxCategoryType {
          Percent = mov.NumValorFacturacion,
          TaxScheme = new TaxSchemeType {
            ID = impuestoTag.Codigo.Trim(),
            Name = impuestoTag.NombreTag.Trim()
          }
        }
      };
    }

    /// <summary>
    /// Only documents of prefix FV get a billing period; every other type gets an empty list.
    /// </summary>
    public async static Task<List<PeriodType>> GetFACASInvoicePeriod(IFaceDoc doc) {
      List<PeriodType> Period = new();
      if (doc.DocInfo.TipoDocumento?.StrPrefijoDocumento?.Trim() == "FV") await GetPeriodDates(doc, Period);
      return Period;
    }

    /// <summary>
    /// Only documents with prefix FAI get a period, built from their billing cycle. Every other
    /// prefix gets an empty list.
    /// </summary>
    public async static Task<List<PeriodType>> GetFACAINvoicePeriod(IFaceDoc doc) {
      List<PeriodType> Period = new();
      if (doc.DocInfo.TipoDocumento?.StrPrefijoDocumento?.Trim() == "FAI") await GetPeriodFAI(doc, Period);
      return Period;
    }

    public async static Task GetPeriodDates(IFaceDoc doc, List<PeriodType> Period) {
      // The date range is looked up by the document's StrIdDocumento. Times are produced through
      // UtfDate with the company's FACE_ZonaHoraria.
      var range = await FACERepository.GetPeridoFactByDocIdAsync(doc.DocInfo.EncabezadoDoc.StrIdDocumento, doc.Context);
      // The period is added only when a start date exists; EndTime is left empty when there is
      // no end date.
      if (range.StartDate != null) 
        Period.Add(new PeriodType {
          StartDate = range.StartDate != null ? (DateType)range.StartDate.Value : null,
          StartTime = (TimeType)range.StartDate!.Value.UtfDate(doc.DocInfo.Empresa.FACE_ZonaHoraria),
          EndDate = range.EndDate != null ? (DateType)range.EndDate.Value : null,
          EndTime = range.EndDate != null ? (TimeType)range.EndDate.Value.UtfDate(doc.DocInfo.Empresa.FACE_ZonaHoraria) : null
        });
    }

    /// <summary>
    /// Same range and mapping as GetPeriodDates, without the prefix check, and it returns the list
    /// it builds.
    /// </summary>
    public async static Task<List<PeriodType>> GetPeriodNC(IFaceDoc doc) {
      List<PeriodType> Period = new();
      var range = await FACERepository.GetPeridoFactByDocIdAsync(doc.DocInfo.EncabezadoDoc.StrIdDocumento, doc.Context);
      if (range.StartDate != null)
        Period.Add(new PeriodType {
          StartDate = range.StartDate != null ? (DateType)range.StartDate.Value : null,
          StartTime = (TimeType)range.StartDate!.Value.UtfDate(doc.DocInfo.Empresa.FACE_ZonaHoraria),
          EndDate = range.EndDate != null ? (DateType)range.EndDate.Value : null,
          EndTime = range.EndDate != null ? (TimeType)range.EndDate.Value.UtfDate(doc.DocInfo.Empresa.FACE_ZonaHoraria) : null
        });
      return Period;
    }

    private async static Task GetPeriodFAI(IFaceDoc doc, List<PeriodType> Period) {
      // The range is looked up by IdCicloFacturaESP, and the period is added unconditionally. Both
      // StartDate and EndDate are expected to be present, because StartTime and EndTime read
      // .Value without a check.
      var range = await FACERepository.GetPeridoFactByCicloAsync(doc.DocInfo.EncabezadoDoc.IdCicloFacturaESP, doc.Context);
      Period.Add(new PeriodType {
        StartDate = range.StartDate != null ? (DateType)range.StartDate.Value : null,
        StartTime = (TimeType)range.StartDate!.Value.UtfDate(doc.DocInfo.Empresa.FACE_ZonaHoraria),
        EndDate = range.EndDate != null ? (DateType)range.EndDate.Value : null,
        EndTime = (TimeType)range.EndDate.Value.UtfDate(doc.DocInfo.Empresa.FACE_ZonaHoraria)
      });
    }
  }
}
