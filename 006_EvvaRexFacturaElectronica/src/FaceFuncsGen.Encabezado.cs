/*
 * Builds the header-level UBL elements of an electronic tax document from an IFaceDoc. These
 * include item and document identifiers, the SHA-384 security code and UUID, profile and
 * customization ids, dates, currency, exchange rate, tax totals and the order reference. Most
 * builders branch on doc.TipoDocumento, and some first fold the health document types into their
 * base types through AjustarTipoDocumentoSalud. Missing currency tags and unhandled operation
 * types are recorded in doc.EstadoValidar and yield null, while GetProfileId throws for a type it
 * cannot name. Parameter, tag and database reads each run on a clone of doc.Context made by
 * Cx.Clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UblSharp.CommonAggregateComponents;

using UblSharp.UnqualifiedDataTypes;
using MODS = EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Helpers;
using System.Threading.Tasks;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.FacturaElectronica.Helpers;
using System.Security.Cryptography;
using System.Text;
using UblSharp;
using Dapper;
using System.Data.SqlClient;
using EvvaRex.Modelos.Shared.Extensions;
using System.Runtime.CompilerServices;


namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {
        /// <summary>
        /// Chooses between a GTIN identification built from the barcode and the concept's numeric
        /// id under the "999" scheme. A barcode shorter than 14 characters after trimming is
        /// left-padded with zeros, so "7701234567890" (13) becomes "07701234567890". One of 14 or
        /// more characters is only trimmed.
        /// </summary>
        public static ItemIdentificationType GetStandardIdentification(Merlin_ConceptosFacturacion item)
        {
            // The negated IsNullOrWhiteSpace test decides the branch, so a barcode of only spaces
            // falls to the numeric-id branch.
            return !string.IsNullOrEmpty(item.StrCodBarras) && !string.IsNullOrWhiteSpace(item.StrCodBarras)
                ? new ItemIdentificationType
                {
                    ID = new IdentifierType
                    {
                        Value = item.StrCodBarras.Trim().Length < 14 ? item.StrCodBarras.Trim().PadLeft(14, '0') : item.StrCodBarras.Trim(),
                        schemeID = "010",
                        schemeName = "GTIN",
                        schemeAgencyID = "9"
                    }
                }
                : new ItemIdentificationType
                {
                    ID = new IdentifierType
                    {
                        Value = item.NumIdConcepto.ToString().Trim(),
                        schemeID = "999",
                        schemeName = "Estándar de adopción del contribuyente"
                    }
                };
        }

        /// <summary>
        /// A rubro whose tag code is "ZZ" takes its name from the tax type's description. Any other
        /// code uses the tag's own name. For a "ZZ" rubro the tipo argument must be non-null.
        /// </summary>
        public static string GetTaxSchemeName(RubroImpuesto item, Merlin_ConceptosFacturacionTipoImpuesto tipo)
            => item.Tag.Codigo == "ZZ" ? tipo.StrDescripcionTipoImpuesto.Trim() : item.Tag.TagName.Trim();


        /// <summary>
        /// The code is the lowercase SHA-384 hex of software id, software PIN and document id
        /// concatenated with no separator. It is tagged with the DIAN agency scheme.
        /// </summary>
        public static IdentifierType GetSecurityCode(this IFaceDoc doc)
        {
            // The id and PIN both come from the company settings, and each switches to the
            // FACE_DocEq_* pair only for Documentoequivalente_facturaelectronica_Pventa.
            string idSoft = GetSoftwareId(doc);
            string pinSoft = GetSoftwarePin(doc);
            string idDoc = doc.IdDocumentoFACE.Trim();
            return new IdentifierType
            {
                Value = GetSHA384(idSoft + pinSoft + idDoc),
                schemeAgencyID = DianExtensions.Agencias.Dian.SchemeId,
                schemeAgencyName = DianExtensions.Agencias.Dian.SchemeAgencyName
            };
        }

        /// <summary>
        /// Each non-POS document type shares one software id, and the point-of-sale equivalent
        /// document uses a separate one. GetSecurityCode depends on this choice matching
        /// GetSoftwarePin.
        /// </summary>
        public static string GetSoftwareId(this IFaceDoc doc)
        {
            return doc.TipoDocumento != MODS::FACE.FACE_TipoDocumento.Documentoequivalente_facturaelectronica_Pventa
                ? doc.DocInfo.Empresa.FACE_IdDelSoftware.Trim()
                : doc.DocInfo.Empresa.FACE_DocEq_IdDelSoftware.Trim();
        }

        /// <summary>
        /// Mirrors GetSoftwareId so the id and PIN hashed together always come from the same
        /// credential pair.
        /// </summary>
        public static string GetSoftwarePin(this IFaceDoc doc)
        {
            return doc.TipoDocumento != MODS::FACE.FACE_TipoDocumento.Documentoequivalente_facturaelectronica_Pventa
                ? doc.DocInfo.Empresa.FACE_SoftwarePin.Trim()
                : doc.DocInfo.Empresa.FACE_DocEq_SoftwarePin.Trim();
        }

        /// <summary>
        /// Routes each document type to the helper that yields its operation-type identifier.
        /// Ninguno, FacturaContingencia and both ApplicationResponse types return null without
        /// recording anything.
        /// </summary>
        public static async Task<IdentifierType> GetCustomizationId(this IFaceDoc doc)
        {
            switch (doc.TipoDocumento)
            {
                case MODS::FACE.FACE_TipoDocumento.FacturaElectronica: return await GetCUDETipoOperacion(doc);
                case MODS::FACE.FACE_TipoDocumento.NotaCredito: return await GetCUFETipoNotaCredito(doc);
                case MODS::FACE.FACE_TipoDocumento.FacturaElectronica_Exportacion: return await GetCUDETipoOperacion(doc);
                case MODS::FACE.FACE_TipoDocumento.DocumentoSoporte: return await GetCUDETipoOperacion(doc);
                case MODS::FACE.FACE_TipoDocumento.NotaDebito: return await GetCUDTTipoOperacion(doc);
                case MODS::FACE.FACE_TipoDocumento.Documentoequivalente_facturaelectronica_Pventa: return await GetCUDETipoOperacion(doc);
                case MODS::FACE.FACE_TipoDocumento.DocumentoSoporteNotaAjuste: return await GetCUDETipoOperacion(doc);
                case MODS::FACE.FACE_TipoDocumento.FacturaSalud: return await GetTipoOperacionContrato(doc);
                case MODS::FACE.FACE_TipoDocumento.Ninguno:
                case MODS::FACE.FACE_TipoDocumento.FacturaContingencia:
                case MODS::FACE.FACE_TipoDocumento.ApplicationResponse_FacturaElectronica:
                case MODS::FACE.FACE_TipoDocumento.ApplicationResponse_NotaCredito: break;
                // Unlisted types fall back to GetCUFETipoOperacion. Only when that also returns
                // null is an inconsistency added to doc.EstadoValidar and null returned.
                default:
                    {
                        var tipoPos = await GetCUFETipoOperacion(doc);
                        if (tipoPos != null) return tipoPos;
                        doc.EstadoValidar.AddInconsistencia("", $"FACE_CustomizationHelper.SetCustomizationId(): Tipo de operacion no implementado para {doc.TipoDocumento}");
                        break;
                    }
            }
            return null;
        }

        public static async Task<string> GetProfileId(this IFaceDoc doc)
        {
            // When the FACE_AnexoTecnico parameter is below 1.8, every type gets the bare "DIAN
            // 2.1" profile. For example, 1.7 returns it before the type switch runs.
            if (await Cache.GetParmAsync<decimal>("FACE_AnexoTecnico", Cx.Clone(doc.Context), false) < 1.8m)
                return "DIAN 2.1";

            // FacturaSalud is matched as FacturaElectronica here, and NotaConSalud as the POS
            // equivalent document.
            var tipoDoc = doc.AjustarTipoDocumentoSalud();
            switch (tipoDoc)
            {
                case MODS::FACE.FACE_TipoDocumento.FacturaElectronica: return "DIAN 2.1: Factura Electrónica de Venta";
                case MODS::FACE.FACE_TipoDocumento.FacturaElectronica_Exportacion: return "DIAN 2.1: Factura Electrónica de Venta";
                case MODS::FACE.FACE_TipoDocumento.NotaCredito: return "DIAN 2.1: Nota Crédito de Factura Electrónica de Venta";
                case MODS::FACE.FACE_TipoDocumento.NotaDebito: return "DIAN 2.1: Nota Débito de Factura Electrónica de Venta";
                case MODS::FACE.FACE_TipoDocumento.DocumentoSoporte: return "DIAN 2.1: documento soporte en adquisiciones efectuadas a no obligados a facturar.";
                case MODS::FACE.FACE_TipoDocumento.DocumentoSoporteNotaAjuste: return "DIAN 2.1: Nota de ajuste al documento soporte en adquisiciones efectuadas a sujetos no obligados a expedir factura o documento equivalente";
                case MODS::FACE.FACE_TipoDocumento.ApplicationResponse_FacturaElectronica: return "DIAN 2.1: ApplicationResponse de la Factura Electrónica de Venta";
                default:
                    // The set test uses the unadjusted doc.TipoDocumento, not tipoDoc. Types
                    // outside that set throw NotImplementedException instead of recording an
                    // inconsistency.
                    if (DocumentosEquivalentesOperacionUnica.Contains(doc.TipoDocumento)) return "DIAN 2.1: Documento Equivalente POS";
                    else throw new NotImplementedException($"FACE_CalcsHelper.GetProfileId({doc.TipoDocumento}) no implementado para ese tipo de documento");
            }
        }

        public static MODS::FACE.FACE_TipoDocumento AjustarTipoDocumentoSalud(this IFaceDoc doc)
        {
            var tipoDoc = AjustarTipoDocumentoSalud(doc.TipoDocumento);
            return tipoDoc;
        }

        /// <summary>
        /// Maps only the two health types and returns every other value unchanged. GetProfileId and
        /// GetTipoDocumento use it so that health documents report their base type's profile and
        /// code.
        /// </summary>
        public static MODS::FACE.FACE_TipoDocumento AjustarTipoDocumentoSalud(MODS::FACE.FACE_TipoDocumento tipoDoc)
        {
            if (tipoDoc == MODS::FACE.FACE_TipoDocumento.FacturaSalud) tipoDoc = MODS::FACE.FACE_TipoDocumento.FacturaElectronica;
            if (tipoDoc == MODS::FACE.FACE_TipoDocumento.NotaConSalud) tipoDoc = MODS::FACE.FACE_TipoDocumento.Documentoequivalente_facturaelectronica_Pventa;
            return tipoDoc;
        }

        /// <summary>
        /// Emits the Ambiente enum's underlying integer as text, so a value of 2 becomes "2".
        /// </summary>
        public static string GetProfileExecutionID(this IFaceDoc doc) => ((int)doc.Ambiente).ToString().Trim();

        /// <summary>
        /// Takes the prefix of the first document type whose IntIdDocumento matches the header's,
        /// then joins it with the document number.
        /// </summary>
        public static string GetDocumentId(this IFaceDoc doc)
        {
            var prefijo = doc.DocInfo.InfoComun.TiposDocumentos
                        .Where(x => x.IntIdDocumento == doc.DocInfo.EncabezadoDoc.IntIdDocumento)
                        .Select(s => s.StrPrefijoDocumento)
                        .FirstOrDefault();
            return GetDocumentId(doc.DocInfo.EncabezadoDoc.NumDocumentonumero, prefijo);
        }

        /// <summary>
        /// Strips '-', '_' and spaces from the prefix before appending the number. For example,
        /// "FE-01" with 1234 gives "FE011234". prefijo must be non-null, since Replace is called on
        /// it directly.
        /// </summary>
        public static string GetDocumentId(decimal nuMDoc, string prefijo)
        {
            prefijo = prefijo.Replace("-", "").Replace("_", "").Replace(" ", "");
            return prefijo.Trim() + nuMDoc.ToString("G0").Trim();
        }

        /// <summary>
        /// Same composition for a stored billing header, with the prefix resolved from
        /// StrIdDocumentoFinal through TipoDocFuncs.
        /// </summary>
        public static string GetDocumentId(this MODS::Transaccional.Merlin_MovimientoDocumentosFacturacion_Enc doc)
        {
            var prefijoDoc = TipoDocFuncs.GetPrefijoDocFromId(doc.StrIdDocumentoFinal);
            var idDoc = FaceFuncsGen.GetDocumentId(doc.NumDocumentonumero, prefijoDoc);
            return idDoc;
        }

        /// <summary>
        /// Picks the hash routine and scheme name per type. Invoices, export and health invoices
        /// use CalcularUUID under CUFE. Debit notes, credit notes and
        /// TransporteSaludRecobroProveedor use CalcularNotaDebCUFE under CUDE. Support documents
        /// and their adjustment notes use ObtenerCuds under CUDS.
        /// </summary>
        public static async Task<IdentifierType> GetUUID(this IFaceDoc doc)
        {
            switch (doc.TipoDocumento)
            {
                case MODS::FACE.FACE_TipoDocumento.FacturaElectronica:
                    {
                        return GetUUIDIdentifier(doc, await CalcularUUID(doc), "CUFE-SHA384");
                    }
                case MODS::FACE.FACE_TipoDocumento.FacturaElectronica_Exportacion:
                    {
                        return GetUUIDIdentifier(doc, await CalcularUUID(doc), "CUFE-SHA384");
                    }
                case MODS::FACE.FACE_TipoDocumento.NotaDebito:
                    {
                        return GetUUIDIdentifier(doc, await CalcularNotaDebCUFE(doc), "CUDE-SHA384");
                    }
                case MODS::FACE.FACE_TipoDocumento.NotaCredito:
                    {
                        return GetUUIDIdentifier(doc, await CalcularNotaDebCUFE(doc), "CUDE-SHA384");
                    }
                case MODS::FACE.FACE_TipoDocumento.DocumentoSoporte:
                    {
                        return GetUUIDIdentifier(doc, await ObtenerCuds(doc), "CUDS-SHA384");
                    }
                case MODS::FACE.FACE_TipoDocumento.DocumentoSoporteNotaAjuste:
                    {
                        return GetUUIDIdentifier(doc, await ObtenerCuds(doc), "CUDS-SHA384");
                    }
                case MODS::FACE.FACE_TipoDocumento.FacturaSalud:
                    {
                        return GetUUIDIdentifier(doc, await CalcularUUID(doc), "CUFE-SHA384");
                    }
                case MODS::FACE.FACE_TipoDocumento.TransporteSaludRecobroProveedor:
                    {
                        return GetUUIDIdentifier(doc, await CalcularNotaDebCUFE(doc), "CUDE-SHA384");
                    }
                default:
                    {
                        // Equivalent documents in DocumentosEquivalentesOperacionUnica use
                        // CalcularUUIDVersion2 under CUDE. Any other type ends with null.
                        if (DocumentosEquivalentesOperacionUnica.Contains(doc.TipoDocumento))
                        {
                            return GetUUIDIdentifier(doc, await CalcularUUIDVersion2(doc), "CUDE-SHA384");
                        }
                        break;
                    }
            }
            return null;
        }

        public static string HoraDocumento(this IFaceDoc doc)
        {
            // Formats the time of FechaDocumentoUtf in the fixed "SA Pacific Standard Time" zone
            // rather than the company's FACE_ZonaHoraria.
            var result = HoraConZonaHoraria(doc.FechaDocumentoUtf, "SA Pacific Standard Time");
            return result;
        }

        /// <summary>
        /// sep is passed through as the date separator, so the default "" yields the date parts
        /// with no separators, in the same fixed zone as HoraDocumento.
        /// </summary>
        public static string FechaDocumento(IFaceDoc doc, string sep = "")
        {
            var result = doc.FechaDocumentoUtf.ToAnsiPlain(DatePart.Date, timeZone: "SA Pacific Standard Time", dateSep: sep);
            return result;
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of seed and returns 96 lowercase hex characters (48 bytes).
        /// BitConverter's "AB-CD" style output has its dashes removed and is lowercased to "abcd".
        /// </summary>
        public static string GetSHA384(string seed)
        {
            string result = null;
            using (var sha384 = new SHA384Managed())
            {
                var data = sha384.ComputeHash(Encoding.UTF8.GetBytes(seed));
                result = BitConverter.ToString(data).Replace("-", "").ToLower();
            }
            return result;
        }

        /// <summary>
        /// Converts the header's DatFechaDocumento into UTC using the company's FACE_ZonaHoraria.
        /// The nullable date must have a value, or .Value throws.
        /// </summary>
        public static DateTime GetDueDate(this IFaceDoc doc)
        {
            var fechaVencimientoUtf = FechasHelper.UtfDate(doc.DocInfo.EncabezadoDoc.DatFechaDocumento.Value, doc.DocInfo.Empresa.FACE_ZonaHoraria.Trim());
            return fechaVencimientoUtf;
        }

        /// <summary>
        /// Health types are first folded into their base types, and then the enum's integer becomes
        /// a two-character code.
        /// </summary>
        public static string GetTipoDocumento(this IFaceDoc doc)
        {
            var tipoDoc = doc.AjustarTipoDocumentoSalud();
            return GetTipoDocumento((int)tipoDoc);
        }

        public static string GetTipoDocumento(int tipoDoc)
        {
            // Values below 10 get a leading zero: 1 becomes "01", while 91 stays "91".
            var result = tipoDoc < 10 ? "0" + tipoDoc.ToString().Trim() : tipoDoc.ToString().Trim();
            return result;
        }

        public static List<UblSharp.UnqualifiedDataTypes.TextType> GetNotes(this IFaceDoc doc)
        {
            // Trimming first turns a whitespace-only observation into "", so both null and blank
            // observations produce no notes. Other text goes to StringToTextType with a limit of
            // 5000.
            var observacion = doc.DocInfo.EncabezadoDoc.StrObservacionDocumento?.Trim();
            var notes = string.IsNullOrEmpty(observacion) && string.IsNullOrWhiteSpace(observacion)
                ? null : FACE_CalcsHelper.StringToTextType(observacion, 5000);
            return notes;
        }

        public static async Task<CodeType> GetCurrencyCode(this IFaceDoc doc)
        {
            CodeType code = null;
            // First() throws if IntIdMonedaConvertida has no entry in InfoComun.Monedas, so the
            // currency list must hold the transaction currency.
            var monedaTrans = doc.DocInfo.InfoComun.Monedas.Where(x => x.IntIdMoneda == doc.DocInfo.EncabezadoDoc.IntIdMonedaConvertida).First();
            var tagMonTrans = await monedaTrans.GetTagByGroup(EvvaRexTagsGroups.ies_CodigoISOmonedas, Cx.Clone(doc.Context));
            // An untagged currency yields a null code plus an inconsistency. Its task info carries
            // the currency's tag entity id and type so the ADMINISTRATIVO_Etiquetar task can open
            // on it.
            if (tagMonTrans == null)
            {
                var info = new MerlinTaskInfo(Labels.TAGS_Titulo)
                {
                    TaskId = "ADMINISTRATIVO_Etiquetar",
                    Parameters = new List<string>()
                    {
                        monedaTrans.TagIdEntidad.ToString(),
                        monedaTrans.TagTipoEntidad.ToString()
                    }
                };
                doc.EstadoValidar.AddInconsistencia("", Errores.FACE_MonedaSinEtiquetar + " (" + monedaTrans.StrNombreMoneda + ")", taskInfo: new[] { info });
            }
            else code = new CodeType() { Value = tagMonTrans.Codigo.Trim() };

            return code;
        }

        /// <summary>
        /// Returns null when the transaction and local currencies are the same, so no exchange-rate
        /// element is produced for single-currency documents.
        /// </summary>
        public static async Task<ExchangeRateType> GetExchangeRate(this IFaceDoc doc)
        {
            ExchangeRateType exchangeRate = null;
            var monedaTrans = doc.DocInfo.InfoComun.Monedas.Where(x => x.IntIdMoneda == doc.DocInfo.EncabezadoDoc.IntIdMonedaConvertida).First();
            var monedaLocal = doc.DocInfo.InfoComun.Monedas.Where(x => x.IntIdMoneda == doc.DocInfo.EncabezadoDoc.IntIdMonedaLocal).First();
            if (monedaTrans.IntIdMoneda != monedaLocal.IntIdMoneda)
            {
                // Both currencies are checked into a local EstadoProceso before being joined into
                // doc.EstadoValidar. This reports both missing tags together, and no rate is built
                // while either tag is missing.
                var estado = new EstadoProceso();
                var tagMonTrans = await monedaTrans.GetTagByGroup(EvvaRexTagsGroups.ies_CodigoISOmonedas, Cx.Clone(doc.Context));
                var tagMonLocal = await monedaLocal.GetTagByGroup(EvvaRexTagsGroups.ies_CodigoISOmonedas, Cx.Clone(doc.Context));
                if (tagMonTrans == null) estado.AddInconsistencia("", Errores.FACE_MonedaSinEtiquetar + " (" + monedaTrans.StrNombreMoneda + ")", taskInfo: new[] { GetEtiquetarMonedaTaskInfo(monedaTrans) });
                if (tagMonLocal == null) estado.AddInconsistencia("", Errores.FACE_MonedaSinEtiquetar + " (" + monedaLocal.StrNombreMoneda + ")", taskInfo: new[] { GetEtiquetarMonedaTaskInfo(monedaLocal) });
                // Both base rates are fixed at 1.00, and the factor comes from the header's
                // NumValorTrm, dated with the document's UTC date.
                if (estado.TieneInconsistencias) doc.EstadoValidar.JoinSimple(estado);
                else exchangeRate = new ExchangeRateType()
                    {
                        SourceCurrencyCode = new CodeType() { Value = tagMonTrans.Codigo.Trim() },
                        SourceCurrencyBaseRate = new RateType() { Value = 1.00m },
                        TargetCurrencyCode = new CodeType() { Value = tagMonLocal.Codigo.Trim() },
                        TargetCurrencyBaseRate = new RateType() { Value = 1.00m },
                        CalculationRate = new RateType() { Value = doc.DocInfo.EncabezadoDoc.NumValorTrm },
                        Date = new DateType() { Value = doc.FechaDocumentoUtf }
                    };
            }
            return exchangeRate;
        }

        /// <summary>The task that tags a currency with its ISO code (ADMINISTRATIVO_Etiquetar).</summary>
        private static MerlinTaskInfo GetEtiquetarMonedaTaskInfo(Merlin_Monedas moneda) => new MerlinTaskInfo(Labels.TAGS_Titulo)
        {
            TaskId = "ADMINISTRATIVO_Etiquetar",
            Parameters = new List<string>() { moneda.TagIdEntidad.ToString(), moneda.TagTipoEntidad.ToString() }
        };

        /// <summary>
        /// Builds one TaxTotal per distinct TipoImpuesto with one TaxSubtotal per entry of that
        /// type. For example, IVA entries of 19 on base 100 and 10 on base 200 give a TaxAmount of
        /// 29 with two subtotals.
        /// </summary>
        public static async Task<List<TaxTotalType>> GetTaxtTotal(this IFaceDoc doc)
        {
            var impuestos = new List<TaxTotalType>();
            // Must run before ImpuestosTotales is read, since the grouping and sums below come
            // from what it totalizes on doc.
            await FACE_CalcsHelper.TotalizarImpuestos(doc);
            // Every amount in the result is stamped with this same currency code, and
            // RoundingAmount is always 0.00.
            var currencyCode = (string)doc.Currency;
            var rubros = doc.ImpuestosTotales.Select(x => x.TipoImpuesto).Distinct().ToList();
            foreach (var rubro in rubros)
            {
                var newTaxTotal = new TaxTotalType()
                {
                    TaxAmount = new AmountType()
                    {
                        Value = doc.ImpuestosTotales.Where(x => x.TipoImpuesto == rubro).Sum(x => x.ValorImpuesto),
                        currencyID = currencyCode
                    },
                    RoundingAmount = new AmountType() { Value = 0.00M, currencyID = currencyCode },
                    TaxSubtotal = new List<TaxSubtotalType>()
                };
                var descripcionTipoImpuestos = doc.ImpuestosTotales.Where(x => x.TipoImpuesto == rubro).ToList();
                foreach (var item in descripcionTipoImpuestos)
                {
                    // The tax type is looked up per subtotal and may be null; the percent is the
                    // item's own (0 when it is 0).
                    var tipoImpuesto = doc.DocInfo.TiposDeImpuestos.Where(x => x.IntIdTipoImpuesto == item.TipoImpuesto).FirstOrDefault();
                    var tax = new TaxSubtotalType()
                    {
                        TaxableAmount = new AmountType()
                        {
                            Value = item.BaseImpuesto,
                            currencyID = currencyCode
                        },
                        TaxAmount = new AmountType()
                        {
                            Value = item.ValorImpuesto,
                            currencyID = currencyCode
                        },
                        Percent = item.Porcentaje,
                        TaxCategory = new TaxCategoryType()
                        {
                            TaxScheme = new TaxSchemeType()
                            {
                                ID = new IdentifierType() { Value = item.Tag.Codigo.Trim(), schemeName = item.Tag.StrDescripcion?.Trim(), schemeAgencyID = "195", schemeAgencyName = "CO, DIAN (Dirección de Impuestos y Aduanas Nacionales)" },
                                Name = new NameType() { Value = GetTaxSchemeName(item, tipoImpuesto) }
                            }
                        }
                    };
                    // Sets BaseUnitMeasure to 0.0 on each subtotal after its initializer.
                    tax.BaseUnitMeasure = 0.0M;
                    newTaxTotal.TaxSubtotal.Add(tax);
                }
                impuestos.Add(newTaxTotal);
            }
            return impuestos;
        }

        public static async Task<List<TaxTotalType>> GetWithholdingTaxTotal(this IFaceDoc doc)
        {
            return null;
        }

        public static async Task<OrderReferenceType> GetOrderReference(this IFaceDoc doc)
        {
            // The cloned connection is disposed when the lookup ends.
            using (var dpCx = Cx.Clone(doc.Context))
            {
                // A null order id is replaced with a fixed string so the query always runs.
                var idPedido = doc.DocInfo.EncabezadoDoc.StrIdDocumentoPedido ?? "0000000000000000000000000";
                var infoOrdenCompra = await dpCx.Select<MODS::Transaccional.Merlin_MovimientoDocumentos_Pedidos_Enc>().WithNoLock()
                    .Where(x => x.StrIdDocumento == idPedido)
                    .FirstOrDefaultAsync();
                // A null result from the query takes the doc.OrderReferenceSinPedido path, and a
                // found order header is passed to OrderReferenceConPedido.
                return infoOrdenCompra == null ? doc.OrderReferenceSinPedido() : OrderReferenceConPedido(infoOrdenCompra);
            }
        }
    }
}
