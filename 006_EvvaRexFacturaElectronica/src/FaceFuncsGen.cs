/*
 * Builds the line-level UBL segments of electronic invoices and credit and debit notes, the DIAN
 * control extensions, and the health-sector extension. The three detail builders drop empty rows
 * from the document detail, number the remaining rows from 1, and pass each one to a per-line
 * builder. The control-extension methods each fill a DIAN wrapper object, serialize it into an
 * XmlDocument and append its root element as a new UBLExtension on doc.UblDocument. The health
 * extension picks a reference appointment for the invoice and turns its payment, coverage and
 * collection tags into a fixed collection of named values. State is shared through the IFaceDoc
 * passed in, mainly its detail, EstadoValidar and UblDocument.
 */
namespace EvvaRex.FacturaElectronica
{
    #region Usings

    using EvvaRex.BussinessObjects;
    using EvvaRex.BussinessObjects.CacheInfo;
    using EvvaRex.BussinessObjects.CitasCalendario;
    using EvvaRex.BussinessObjects.DataRepository;
    using EvvaRex.BussinessObjects.DataRepository.Tags;
    using EvvaRex.BussinessObjects.Tasks;
    using EvvaRex.Common;
    using EvvaRex.FacturaElectronica.DianExtensions;
    using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;
    using EvvaRex.FacturaElectronica.DianExtensions.Salud;
    using EvvaRex.FacturaElectronica.Enums;
    using EvvaRex.Modelos.Shared;
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Shared.FACE;
    using EvvaRex.Modelos.Shared.Transaccional;
    using EvvaRex.Tools.Dapper;
    using System;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Xml;
    using System.Xml.Serialization;
    using UblSharp;
    using UblSharp.CommonAggregateComponents;
    using UblSharp.CommonExtensionComponents;
    using UblSharp.UnqualifiedDataTypes;
    using static EvvaRex.FacturaElectronica.FaceFuncsGen;
    using static EvvaRex.BussinessObjects.Salud.SaludFuncs;
    using XmlSerializerFactory = EvvaRex.FacturaElectronica.DianExtensions.XmlSerializerFactory;
    using Xmlns = EvvaRex.Modelos.Shared.FACE.Xmlns;
    using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
    #endregion

    public static partial class FaceFuncsGen
    {
        /// <summary>
        /// Retorna los datos de las líneas de detalle del UblFace enviado. 
        /// </summary>
        public static async Task<List<InvoiceLineType>> GetInvoiceDetail(this IFaceDoc doc)
        {
            // The counter is reset before any line is built, so it starts from zero on every
            // invoice detail build; the credit and debit note builders below leave it as it is.
            doc.AllowanceLineNumber = 0;
            // A row is dropped only when both quantity and value are zero. A row with quantity 0
            // and value 5, or quantity 2 and value 0, is kept.
            var items = doc.DocInfo.Detalle.Where(d => !(d.NumCantidad == 0 && d.NumValor == 0)).ToList();
            var detalle = new List<InvoiceLineType>();
            // lineId only advances for kept rows, so IDs stay consecutive. For rows A(2,100),
            // B(0,0), C(1,50), A gets ID 1 and C gets ID 2.
            int lineId = 1;
            foreach (var item in items)
            {
                // Each line is awaited before the next starts, so the output order matches the
                // detail order.
                detalle.Add(await GetInvoiceLine(doc, lineId, item));
                lineId++;
            }
            return detalle;
        }

        /// <summary>
        /// Retorna los datos de las líneas de detalle de la credit note. 
        /// </summary>
        public static async Task<List<CreditNoteLineType>> GetCreditNoteDetail(this IFaceDoc doc)
        {
            // Uses the same empty-row filter as the invoice detail, but does not reset
            // AllowanceLineNumber.
            var items = doc.DocInfo.Detalle.Where(d => !(d.NumCantidad == 0 && d.NumValor == 0)).ToList();
            var detalle = new List<CreditNoteLineType>();
            int lineId = 1;
            foreach (var item in items)
            {
                detalle.Add(await GetCreditNoteLine(doc, lineId, item));
                lineId++;
            }
            return detalle;
        }

        /// <summary>
        /// Retorna los datos de las líneas de detalle de la debit note. 
        /// </summary>
        public static async Task<List<DebitNoteLineType>> GetDebitNoteDetail(this IFaceDoc doc)
        {
            var items = doc.DocInfo.Detalle.Where(d => !(d.NumCantidad == 0 && d.NumValor == 0)).ToList();
            var detalle = new List<DebitNoteLineType>();
            int lineId = 1;
            foreach (var item in items)
            {
                detalle.Add(await GetDebitNoteLine(doc, lineId, item));
                lineId++;
            }
            return detalle;
        }

        #region AllowanceCharge (descuentos en línea)

        /// <summary>Construye los cargos o descuentos de la línea si corresponde.</summary>
        /// <param name="doc">Información de la factura a consultar</param>
        /// <param name="det">Linea de detalle del documento</param>
        private static List<AllowanceChargeType> GetLineAllowanceCharge(IFaceDoc doc, Merlin_Movimientos det)
        {
            // The list starts empty, so a line with no discount and no moderator fee yields an
            // empty list rather than null.
            List<AllowanceChargeType> chargeTypes = new List<AllowanceChargeType>();
            // Discounts are added before moderator amounts, and that order is kept in the returned
            // list.
            AddDiscountFromMovimiento(doc, det, chargeTypes);
            AddModeradorasFromMovimiento(doc, det, chargeTypes);
            return chargeTypes;
        }

        #endregion

        #region TaxTotal

        /// <summary>Construye los totales de impuestos de la línea.</summary>
        /// <param name="doc">Información de la factura a consultar</param>
        /// <param name="line">Linea de detalle del documento a consular los impuestos</param>
        private static async Task<List<TaxTotalType>> GetLineTaxTotal(IFaceDoc doc, Merlin_Movimientos line)
        {
            // Line taxes come from the tax headings computed for the line; this method only groups
            // the headings that CreateRubrosImpuestoAsync returns and does not compute rates itself.
            var rubrosImp = await CreateRubrosImpuestoAsync(doc, line);
            // Only tax codes that have at least one positive heading produce a TaxTotal. Distinct
            // keeps the first occurrence of each code, so the sorted order survives.
            var tipos = rubrosImp.Where(x => x.ValorImpuesto > 0).Select(s => s.RubroCUFE).OrderBy(o => o).Distinct().ToList();
            List<TaxTotalType> impuestos = new List<TaxTotalType>();
            foreach (var tipo in tipos)
            {
                // TaxAmount adds up ValorImpuesto over every heading with this code, while the
                // subtotals below take only the positive ones. For example, two IVA headings of 19
                // and 5 give one TaxTotal with an amount of 24 and two subtotals.
                var newTaxTotalType = new TaxTotalType
                {
                    TaxAmount = new AmountType { Value = rubrosImp.Where(x => x.RubroCUFE == tipo).Sum(s => s.ValorImpuesto), currencyID = doc.Currency },
                    RoundingAmount = new AmountType { Value = 0.00M, currencyID = doc.Currency },
                    TaxSubtotal = new List<TaxSubtotalType>()
                };

                // Each positive heading becomes its own subtotal through ApplyValueBase, in the
                // order of rubrosImp.
                foreach (var imp in rubrosImp.Where(x => x.RubroCUFE == tipo && x.ValorImpuesto > 0).ToList())
                {
                    newTaxTotalType.TaxSubtotal.Add(await ApplyValueBase(doc, line, imp));
                }
                impuestos.Add(newTaxTotalType);
            }
            return impuestos;
        }

        #endregion

        #region Line common segments

        /// <summary>Construye el segmento de la línea item</summary>
        private static ItemType GetItemSegment(IFaceDoc doc, Merlin_Movimientos det)
        {
            // First throws if no common item has this line's NumIdConcepto, so every detail row
            // needs a matching entry in InfoComun.Items.
            var item = doc.DocInfo.InfoComun
                .Items
                .First(x => x.NumIdConcepto == det.NumIdConcepto);

            // The condition is true only for an export invoice whose item has no
            // ItemsInfoExportaciones row. The item is reported as "id-description", for example
            // "15-Consulta".
            doc.EstadoValidar.HandleError(
                doc.TipoDocumento == FACE_TipoDocumento.Factura_Electrónica_Exportación &&
                (
                    doc.DocInfo.InfoComun.ItemsInfoExportaciones == null ||
                    doc.DocInfo.InfoComun.ItemsInfoExportaciones
                    .Where(x => x.NumIdConcepto == item.NumIdConcepto)
                    .FirstOrDefault() == null
                ),
                Errors.EXPORTACIONES_FaltaInformacionExportacionesItem,
                new object[] { string.Format("{0}-{1}", item.NumIdConcepto, item.StrDescripcionConcepto) }
            );

            // HasError is checked on the document-wide EstadoValidar and not on this item's
            // condition alone, so the result depends on what that object holds when the check
            // runs.
            if (doc.EstadoValidar.HasError(Errors.EXPORTACIONES_FaltaInformacionExportacionesItem))
                return null;


            // Description comes from the line's observation and not from the item. BrandName and
            // ModelName are set only for export invoices, and the ModelName lookup relies on the
            // export row checked above. A null or blank StrReferencia gives an empty manufacturer
            // identification list.
            ItemType info = new ItemType
            {
                Description = new List<TextType>() { det.StrObservacionConcepto },
                SellersItemIdentification = new ItemIdentificationType { ID = item.NumIdConcepto.ToString().Trim(), ExtendedID = item.StrItemCodigo.Trim() },
                BrandName = doc.TipoDocumento != FACE_TipoDocumento.Factura_Electrónica_Exportación ? null : new List<NameType>
                {
                    new NameType{Value = doc.DocInfo.Empresa.StrRazonSocial.Trim()}
                },
                ModelName = doc.TipoDocumento != FACE_TipoDocumento.Factura_Electrónica_Exportación ? null : new List<NameType>
                {
                    new NameType{Value = doc.DocInfo.InfoComun
                        .ItemsInfoExportaciones
                        .Where(x => x.NumIdConcepto == item.NumIdConcepto)
                        .FirstOrDefault().StrNombreResumido.Trim()}
                },
                ManufacturersItemIdentification = !string.IsNullOrEmpty(item.StrReferencia) && !string.IsNullOrWhiteSpace(item.StrReferencia) ?
                    new List<ItemIdentificationType>() { new ItemIdentificationType { ID = item.StrReferencia.Trim() } } : new List<ItemIdentificationType>(),
                StandardItemIdentification = GetStandardIdentification(item)
            };
            return info;
        }

        #endregion

        /// <summary>
        /// Aplica la extensión de la dian al documento de eventos
        /// </summary>
        public static async Task SetEventsControl(this IFaceDoc doc, string documentBaseUUID)
        {
            // Only ApplicationResponse documents get this extension; for any other document type
            // the method does nothing.
            if (doc.UblDocument is ApplicationResponseType d)
            {
                var serializer = XmlSerializerFactory.Default.GetSerializer(DianVersion.V2_1);
                // The control data is produced from the base document UUID before serialization
                // starts.
                var dian = await GenerarInvoiceControl(doc, documentBaseUUID);
                var xmlDoc = new XmlDocument();
                // The serialized XML is written straight into xmlDoc. The writer must be closed by
                // the using block before DocumentElement is read, because the content is committed
                // only when the writer closes.
                using (var writer = xmlDoc.CreateNavigator().AppendChild())
                {
                    var ns = new XmlSerializerNamespaces();
                    // Only the cbc and sts prefixes are declared for the serialized wrapper.
                    ns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                    ns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                    serializer.Serialize(writer, dian, ns);
                }

                var ext = new UBLExtensionType
                {
                    ExtensionContent = xmlDoc.DocumentElement
                };

                // The extension is appended to the existing collection, so each call adds one more
                // extension.
                doc.UblDocument.UBLExtensions.Add(ext);
            }
        }

        public static async Task SetNotesControl(this IFaceDoc doc, string documentBaseUUID = null)
        {
            // Applies to credit and debit notes only; other document types are left unchanged.
            if (doc.UblDocument is CreditNoteType || doc.UblDocument is DebitNoteType)
            {
                var serializer = XmlSerializerFactory.Default.GetSerializer(DianVersion.V2_1);
                // The wrapper is built with a null base UUID, whatever value documentBaseUUID
                // holds.
                var dian = await GenerarInvoiceControlNc(doc, null);
                var xmlDoc = new XmlDocument();
                using (var writer = xmlDoc.CreateNavigator().AppendChild())
                {
                    var ns = new XmlSerializerNamespaces();
                    ns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                    ns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                    serializer.Serialize(writer, dian, ns);
                }

                var ext = new UBLExtensionType
                {
                    ExtensionContent = xmlDoc.DocumentElement
                };
                doc.UblDocument.UBLExtensions.Add(ext);
            }
        }

        public static async Task SetInvoiceControlExtension(this IFaceDoc doc)
        {
            // Applies to invoices only; notes and events go through the two methods above.
            if (doc.UblDocument is InvoiceType)
            {
                #region Extensiones Dian InvoiceType

                var serializer = XmlSerializerFactory.Default.GetSerializer(DianVersion.V2_1);
                // The wrapper starts empty and SetInvoiceControlTypeAsync fills it. That call has
                // to finish before serialization, or an empty wrapper would be written.
                var dian = new DianExtensionWrapperType();
                await SetInvoiceControlTypeAsync(doc, dian);
                var xmlDoc = new XmlDocument();
                using (var writer = xmlDoc.CreateNavigator().AppendChild())
                {
                    var ns = new XmlSerializerNamespaces();
                    ns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                    ns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                    serializer.Serialize(writer, dian, ns);
                }
                var ext = new UBLExtensionType
                {
                    ExtensionContent = xmlDoc.DocumentElement
                };
                doc.UblDocument.UBLExtensions.Add(ext);

                #endregion

            }
        }

        public static async Task<CustomTagGeneralType> GetSaludExtension(this IFaceDoc doc)
        {
            // The cloned context is disposed when the using block ends, so every lookup below has
            // to run inside it.
            using (var dpCx = Cx.Clone(doc.Context))
            {
                // The document ID is trimmed before the lookups; a null ID stays null.
                string strIdDocumento = doc.DocInfo.EncabezadoDoc.StrIdDocumento?.Trim();
                List<Merlin_Citas_Encabezado> citas = await RipsFuncs.GetCitasByFacturaAsync(strIdDocumento, dpCx);
                // If the RIPS lookup finds no appointments, a single appointment lookup by invoice
                // is tried as a fallback.
                if (citas.Count == 0)
                {
                    Merlin_Citas_Encabezado single = await CitasFuncs.GetCitaByFacturaAsync(strIdDocumento, dpCx);
                    if (single != null)
                        citas.Add(single);
                }
                // Without a reference appointment no health extension is produced, and the caller
                // gets null.
                Merlin_Citas_Encabezado cita = await ResolveReferenceCitaAsync(citas, dpCx);
                if (cita == null)
                    return null;

                // A missing tag gives null, which is passed on as a null code and name to
                // BuildSchemeTag.
                EvvaRex_Tags modalidadPago = await cita.GetTagByGroup(EvvaRexTagsGroups.Salud_ModalidadPago, dpCx);
                EvvaRex_Tags coberturaPlan = await cita.GetTagByGroup(EvvaRexTagsGroups.Salud_CoberturaPlanBeneficios, dpCx);
                EvvaRex_Tags conceptoRecaudo = await cita.GetTagByGroup(EvvaRexTagsGroups.Salud_ConceptoRecaudo, dpCx);
                // A missing or "1" coverage code is sent as "16".
                string coberturaCodigo = NormalizeCoberturaPlanCodigo(coberturaPlan?.Codigo);
                string coberturaNombre = coberturaPlan?.NombreTag?.Trim() ?? string.Empty;
                string numeroContrato = ResolveNumeroContrato(cita);

                // The year and provider code come from cached parameters. The policy number is
                // always empty, and copay, moderator fee, recovery fee and shared payments are
                // always "0.00".
                var dian = new CustomTagGeneralType
                {
                    AnioActoAdministrativo = await Cache.GetParmAsync<string>("FACE_SaludAnioActoAdministrativo", dpCx)
                   ,
                    Interoperabilidad = new InteroperabilidadType
                    {
                        Group = new GroupType
                        {
                            Collection = new CollectionType
                            {
                                CodigoPrestador = new AdditionalInformationType
                                {
                                    Name = "CODIGO_PRESTADOR",
                                    Value = new SaludValueType
                                    {
                                        Value = await Cache.GetParmAsync<string>("StrCodigoIPS", dpCx),
                                    }
                                },
                                ModalidadPago = BuildSchemeTag(
                                    "MODALIDAD_PAGO",
                                    "salud_modalidad_pago.gc",
                                    modalidadPago?.Codigo,
                                    modalidadPago?.NombreTag),
                                CoberturaPlanBeneficios = BuildSchemeTag(
                                    "COBERTURA_PLAN_BENEFICIOS",
                                    "salud_cobertura.gc",
                                    coberturaCodigo,
                                    coberturaNombre),
                                NumeroContrato = new AdditionalInformationType
                                {
                                    Name = "NUMERO_CONTRATO",
                                    Value = new SaludValueType { Value = numeroContrato }
                                },
                                NumeroPoliza = new AdditionalInformationType
                                {
                                    Name = "NUMERO_POLIZA",
                                    Value = new SaludValueType { Value = string.Empty }
                                },
                                ConceptoRecaudo = BuildSchemeTag(
                                    "CONCEPTO_RECAUDO",
                                    "salud_concepto_recaudo.gc",
                                    conceptoRecaudo?.Codigo,
                                    conceptoRecaudo?.NombreTag),
                                Copago = BuildAmountTag("COPAGO", "0.00"),
                                CuotaModeradora = BuildAmountTag("CUOTA_MODERADORA", "0.00"),
                                CuotaRecuperacion = BuildAmountTag("CUOTA_RECUPERACION", "0.00"),
                                PagosCompartidos = BuildAmountTag("PAGOS_COMPARTIDOS", "0.00")
                            }
                        }
                    }
                };
                return dian;
            }
        }

        /// <summary>
        /// Picks the appointment that supplies the health tags when an invoice has several
        /// appointments.
        /// </summary>
        private static async Task<Merlin_Citas_Encabezado> ResolveReferenceCitaAsync(
            List<Merlin_Citas_Encabezado> citas, DapperContext dpCx)
        {
            // An empty or null list yields null; a single appointment is returned without loading
            // any tags.
            if (citas == null || citas.Count == 0)
                return null;
            if (citas.Count == 1)
                return citas[0];

            // Tags are loaded one appointment at a time in list order, and the loop stops at the
            // first package or integral-set modality.
            foreach (Merlin_Citas_Encabezado cita in citas)
            {
                EvvaRex_Tags modalidad = await cita.GetTagByGroup(EvvaRexTagsGroups.Salud_ModalidadPago, dpCx);
                if (IsPaqueteOConjuntoIntegralModalidad(modalidad))
                    return cita;
            }

            // If no appointment qualifies, the one with the lowest NumIdCita wins. For IDs 30 and
            // 12, neither a package, the result is 12.
            return citas.OrderBy(x => x.NumIdCita).First();
        }

        /// <summary>
        /// Recognizes package or integral-set payment modalities by name or by code.
        /// </summary>
        private static bool IsPaqueteOConjuntoIntegralModalidad(EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags modalidadPago)
        {
            if (modalidadPago == null)
                return false;

            string nombre = modalidadPago.NombreTag?.Trim() ?? string.Empty;
            // The name match is case-insensitive and matches substrings, so "PAQUETE integral"
            // counts.
            if (nombre.IndexOf("Paquete", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;
            if (nombre.IndexOf("Conjunto integral", StringComparison.OrdinalIgnoreCase) >= 0)
                return true;

            // Without a name match, only the trimmed codes "04" and "05" qualify; for example " 05
            // " returns true.
            string codigo = modalidadPago.Codigo?.Trim();
            return codigo == "04" || codigo == "05";
        }

        private static string NormalizeCoberturaPlanCodigo(string codigo)
        {
            // Trimming first means a whitespace-only code is also treated as empty and becomes
            // "16". Any other value is returned trimmed, so " 3 " becomes "3".
            string normalizado = codigo?.Trim();
            if (string.IsNullOrEmpty(normalizado) || normalizado == "1")
                return "16";
            return normalizado;
        }

        private static string ResolveNumeroContrato(Merlin_Citas_Encabezado cita)
        {
            // An appointment with an insurer ID gets an empty contract number. With no insurer, or
            // a null appointment, the fixed "Factura sin contrato" text is used.
            if (cita?.NumIdTerceroAseguradora != null)
                return string.Empty;
            return "Factura sin contrato";
        }
    }
}
