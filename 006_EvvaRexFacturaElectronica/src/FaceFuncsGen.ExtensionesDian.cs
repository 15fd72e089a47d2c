/*
 * Builds the DIAN-specific UBL extensions and monetary totals for an electronic document held in
 * an IFaceDoc, and rescales a foreign-currency document into local currency. The SetDianExtensions
 * entry points first await SetInvoiceControlExtension, then add a placeholder signature element,
 * then pass one or more custom extension objects through AddExtension, which serializes each one
 * or turns a null payload into an empty slot. Invoice-control data is put together from the
 * company, resolution and document-type records in doc.DocInfo. GetFaceDocTotal derives line and
 * tax totals from doc.DocInfo.Detalle and doc.Totales, and the two LegalMonetaryTotal builders map
 * those totals into MonetaryTotalType. ConvertirMonedaExtranjera changes Detalle, Totales and the
 * header in place, so it has to run before the totals are computed if they are to come out in
 * local currency.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.FacturaElectronica.DianExtensions;
using EvvaRex.FacturaElectronica.DianExtensions.BeneficiosComprador;
using EvvaRex.FacturaElectronica.DianExtensions.FabricanteSoftware;
using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;
using EvvaRex.FacturaElectronica.DianExtensions.PuntoVenta;
using EvvaRex.FacturaElectronica.DianExtensions.Salud;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using Serilog;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.CommonExtensionComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {
        #region Extensiones generales

        /// <summary>
        /// Wraps a name plus a scheme-qualified value as additional information. SchemeID and Value
        /// are trimmed, and a null for either becomes an empty string. SchemeName is passed through
        /// unchanged and may stay null.
        /// </summary>
        private static AdditionalInformationType BuildSchemeTag(string name, string schemeName, string schemeId,
            string value) => new AdditionalInformationType
            {
                Name = name,
                Value = new SaludValueType
                {
                    SchemeName = schemeName,
                    SchemeID = schemeId?.Trim() ?? string.Empty,
                    Value = value?.Trim() ?? string.Empty
                }
            };

        /// <summary>
        /// Amount variant of BuildSchemeTag. It sets no scheme fields, and the amount string is
        /// stored exactly as given, without trimming or null handling.
        /// </summary>
        private static AdditionalInformationType BuildAmountTag(string name, string amount) =>
            new AdditionalInformationType {Name = name, Value = new SaludValueType {Value = amount}};

        /// <summary>
        /// Appends exactly one UBLExtension to doc.UblDocument for each call, so the order of calls
        /// decides where each extension sits in the list. It writes only to UblDocument, never to
        /// the payroll documents, and it does not create the UBLExtensions list itself. It
        /// therefore relies on an earlier step such as SignatureExtension having done so.
        /// </summary>
        private static void AddExtension<T>(this IFaceDoc doc, T data)
        {
            // Si no hay contenido para agregar, se agrega un contenido vacío
            if (data == null)
            {
                // A null payload still takes up a slot, because an empty extension is appended.
                // Callers that get null back, such as GetPuntoVentaExtension when there is no cash
                // movement, keep the positions of the later extensions unchanged.
                var emptyUblExtension = new UBLExtensionType();
                doc.UblDocument.UBLExtensions.Add(emptyUblExtension);
            }
            else
            {
                // Serializes T with its own XmlSerializer attributes into an in-memory string. No
                // XML declaration is written, because only the element is wanted as extension
                // content.
                var serializer = new XmlSerializer(typeof(T));
                var settings = new XmlWriterSettings {OmitXmlDeclaration = true, Indent = true};
                var sb = new System.Text.StringBuilder();
                using (var writer = XmlWriter.Create(sb, settings))
                {
                    serializer.Serialize(writer, data);
                }

                var doc2 = new XmlDocument();
                // Removes every empty default-namespace declaration that the serializer writes on
                // elements without a namespace, so those elements are not explicitly pulled out of
                // the namespace of the surrounding document. The cleaned text is then re-parsed
                // into a DOM.
                doc2.LoadXml(sb.ToString().Replace(" xmlns=\"\"", string.Empty));
                // Only the root element of the serialized object is kept as the extension content.
                // The temporary XmlDocument merely serves to produce that element.
                var ublExtension = new UBLExtensionType {ExtensionContent = doc2.DocumentElement};
                doc.UblDocument.UBLExtensions.Add(ublExtension);
            }
        }

        /// <summary>
        /// Health-sector sequence. The extensions end up in this order: whatever
        /// SetInvoiceControlExtension adds, then the signature placeholder, then the health
        /// extension. Moving the calls reorders the UBLExtensions list.
        /// </summary>
        public static async Task SetDianExtensionsSalud(this IFaceDoc doc)
        {
            await doc.SetInvoiceControlExtension();

            doc.SignatureExtension();

            //Agregar 1 sola vez
            var extension = await doc.GetSaludExtension();
            // If GetSaludExtension returns null, an empty extension is added in its place rather
            // than nothing.
            doc.AddExtension(extension);
        }

        /// <summary>
        /// Equivalent-document sequence. After the invoice control and the signature placeholder
        /// come three custom extensions in a fixed order: software manufacturer, point of sale,
        /// buyer benefits. Each of them appends one entry, even when its payload is null.
        /// </summary>
        public static async Task SetDianExtensionsDocEquivalente(this IFaceDoc doc)
        {
            await doc.SetInvoiceControlExtension();

            doc.SignatureExtension();

            //Agregar 1 sola vez
            doc.AddExtension(doc.GetFabricanteSoftwareExtension());
            // This is the only async payload in the sequence. It is awaited inline so that it is
            // appended after the manufacturer extension and before the buyer benefits.
            doc.AddExtension(await doc.GetPuntoVentaExtension());
            // GetBeneficiosComprador throws if no third party matches the header's contract id,
            // and in that case the extensions added before it stay on the document.
            doc.AddExtension(doc.GetBeneficiosComprador());
        }

        /// <summary>
        /// Firma digital vacia para que la DIAN no devuelva error
        /// </summary>
        /// <param name="doc"></param>
        public static void SignatureExtension(this IFaceDoc doc)
        {
            //Esto se le debe poner para que al validar el documento en la DIAN no devuelva el error de que falta la firma digital
            var extSigDoc = new XmlDocument();
            // The placeholder is a bare element with no content. The same instance is added to
            // exactly one document, the first non-null one in the chain below.
            extSigDoc.LoadXml("<SignatureDummie></SignatureDummie>");

            var extSig = new UBLExtensionType {ExtensionContent = extSigDoc.DocumentElement};

            // Only one target is chosen, in priority order: the UBL document, then the individual
            // payroll, then the payroll adjustment. If all three are null, no placeholder is added
            // and the method does nothing.
            if (doc.UblDocument != null)
            {
                // Creates the list when it is missing. This is why the later AddExtension calls,
                // which do not check for null, can append to UblDocument.UBLExtensions.
                doc.UblDocument.UBLExtensions = doc.UblDocument.UBLExtensions ?? new List<UBLExtensionType>();
                doc.UblDocument.UBLExtensions.Add(extSig);
            }
            else if (doc.NominaIndividual != null)
            {
                doc.NominaIndividual.UBLExtensions =
                    doc.NominaIndividual.UBLExtensions ?? new List<UBLExtensionType>();
                doc.NominaIndividual.UBLExtensions.Add(extSig);
            }
            else if (doc.NominaIndividualDeAjuste != null)
            {
                doc.NominaIndividualDeAjuste.UBLExtensions =
                    doc.NominaIndividualDeAjuste.UBLExtensions ?? new List<UBLExtensionType>();
                doc.NominaIndividualDeAjuste.UBLExtensions.Add(extSig);
            }
        }

        #endregion

        #region Seccion Configuracion de numero de facturación

        /// <summary>
        /// Fills the DIAN invoice-control wrapper: the authorization resolution, the range of
        /// authorized numbers, the invoice origin country, the software provider and its security
        /// code, the authorization provider and the QR code. The wrapper is changed in place and
        /// nothing is returned.
        /// </summary>
        private static async Task SetInvoiceControlTypeAsync(this IFaceDoc doc, IDianExtensionsWraperBase dianInvCtrExt)
        {
            // Finds the resolution whose id equals the header's resolution id. resInfo is
            // dereferenced further down without a null check, so the header's resolution has to be
            // present in Resoluciones.
            var resInfo = doc.DocInfo.InfoComun.Resoluciones
                .Where(x => x.IntIdResolucion == doc.DocInfo.EncabezadoDoc.IntIdResolucion)
                .FirstOrDefault();
            var tipoIdFiscal = await doc.TipoIdentificadorFiscal(doc.DocInfo.Empresa.IntIdTipoIdentificacion);
            // When FACE_IdProveedorTecnologico is the literal "000", the company's own NIT is
            // reported as the provider id. Any other value makes the configured
            // FACE_SoftwareProviderId be used instead.
            var nitPt = doc.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000"
                ? doc.DocInfo.Empresa.StrNit
                : doc.DocInfo.Empresa.FACE_SoftwareProviderId;
            // The check digit follows the same switch as the NIT. With "000" it is computed
            // through GetDigitoVerificacion(true); otherwise the stored FACE_SoftwareProviderIdDv
            // is used, so the id and its digit always come from the same source.
            var dvPt = doc.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000"
                ? await doc.GetDigitoVerificacion(true)
                : doc.DocInfo.Empresa.FACE_SoftwareProviderIdDv;
            // The prefix comes from the document type that matches the header's document id. It is
            // trimmed below without a null check, so that document type must exist.
            var prefijo = doc.DocInfo.InfoComun.TiposDocumentos
                .Where(x => x.IntIdDocumento == doc.DocInfo.EncabezadoDoc.IntIdDocumento)
                .Select(s => s.StrPrefijoDocumento).FirstOrDefault();

            // EndDate is left null when the resolution has no expiry date. The From and To
            // consecutive numbers are copied straight from the resolution.
            dianInvCtrExt.InvoiceControl = new InvoiceControlType
            {
                InvoiceAuthorization = new IdentifierType {Value = resInfo.StrCodigoAutorizacion.Trim()},
                AuthorizationPeriod = new PeriodType
                {
                    StartDate = resInfo.DatFechaResolucion,
                    EndDate = resInfo.DatFechaCaducidad.HasValue ? (DateType) resInfo.DatFechaCaducidad.Value : null
                },
                AuthorizedInvoices = new AuthorizedInvoicesType
                {
                    Prefix = prefijo.Trim(),
                    From = resInfo.NumConsecutivoInicialResolucion,
                    To = resInfo.NumConsecutivoFinalResolucion
                }
            };

            // The ISO 3166-1 country label is looked up from the company's geographic code. Its
            // Codigo is trimmed, so the lookup has to return a result.
            var personVal = new FACE_PersonValidator(doc.Context);
            var geoTag = await personVal.GetEtiquetaPaisISO31661(doc.DocInfo.Empresa.StrCodigoGeo);

            // Only the country code is set on the invoice source.
            dianInvCtrExt.InvoiceSource = new InvoiceSourceType
            {
                CountryCode = geoTag.Codigo.Trim()
            };

            dianInvCtrExt.SoftwareProvider = new SoftwareProviderType
            {
                ProviderID = new IdentifierType
                {
                    Value = nitPt.Trim(),
                    schemeID = dvPt.Trim(),
                    schemeName = tipoIdFiscal,
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                },
                SoftwareID =
                    new IdentifierType
                    {
                        Value = doc.GetSoftwareId(),
                        schemeAgencyID = Agencias.Dian.SchemeId,
                        schemeAgencyName = Agencias.Dian.SchemeAgencyName
                    }
            };

            dianInvCtrExt.SoftwareSecurityCode = doc.GetSecurityCode();

            dianInvCtrExt.AuthorizationProvider = new AuthorizationProviderType
            {
                AuthorizationProviderID = new IdentifierType
                {
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeID = doc.DocInfo.Empresa.FACE_DigitoVerificacionNitEntidadControlGuv.Trim(),
                    schemeName = doc.DocInfo.Empresa.FACE_TipoDocControlGuvernamental.Trim(),
                    Value = doc.DocInfo.Empresa.FACE_NitEntidadControlGuvernamental.Trim()
                }
            };

            // The QR code URL is built by FACE_QrCodeHelper from the whole document and a null
            // argument.
            dianInvCtrExt.QRCode = new FACE_QrCodeHelper(doc).GetQrCodeUrl(null);
        }

        #endregion Seccion Configuracion de numero de facturación

        #region Extensiones del documento equivalente

        /// <summary>
        /// Returns null when the document has no cash movements. AddExtension then writes an empty
        /// extension in its place. Only the first cash movement is used, even when there are
        /// several.
        /// </summary>
        private static async Task<PuntoVentaType> GetPuntoVentaExtension(this IFaceDoc doc)
        {
            var idCaja = doc.DocInfo.MovCaja.FirstOrDefault();
            if (idCaja == null) return null;
            // Loads the cash register record from the cache by the movement's register id. Its
            // StrEstacionAsociada is trimmed, so the record has to be found.
            var caja = await Cache.GetAsync<Merlin_cajas>(idCaja.IntIdCaja, doc.Context);
            return new PuntoVentaType
            {
                InformacionCajaVenta = new InformacionCajaVentaType
                {
                    PlacaCaja = caja.StrEstacionAsociada.Trim(),
                    UbicacionCaja = await doc.GetMunicipioDeCaja(),
                    Cajero = await doc.GetUsuarioDeCaja(),
                    TipoCaja = "Sistema POS",
                    CodigoVenta = doc.IdDocumentoFACE,
                    SubTotal = doc.GetSubTotalPuntoVenta()
                }
            };
        }

        /// <summary>
        /// Both NombreApellido and RazonSocial take the same company field,
        /// FACE_DocEq_RazonSocialProveedorSoftware. The software name comes from
        /// FACE_DocEq_NombreComercialSofware, and all three values are trimmed.
        /// </summary>
        private static FabricanteSoftwareType GetFabricanteSoftwareExtension(this IFaceDoc doc) =>
            new FabricanteSoftwareType
            {
                InformacionDelFabricanteDelSoftware = new InformacionDelFabricanteDelSoftwareType
                {
                    NombreApellido = doc.DocInfo.Empresa.FACE_DocEq_RazonSocialProveedorSoftware.Trim(),
                    RazonSocial = doc.DocInfo.Empresa.FACE_DocEq_RazonSocialProveedorSoftware.Trim(),
                    NombreSoftware = doc.DocInfo.Empresa.FACE_DocEq_NombreComercialSofware.Trim()
                }
            };

        /// <summary>
        /// Reports the contract's user as the buyer. Puntos is always the literal "0".
        /// </summary>
        private static BeneficiosCompradorType GetBeneficiosComprador(this IFaceDoc doc)
        {
            // First() takes the first third party whose contract id equals the header's. With no
            // such match it throws InvalidOperationException. Duplicate matches are ignored after
            // the first one.
            var contrato = doc.DocInfo.Terceros
                .Where(x => x.NumIdContrato == doc.DocInfo.EncabezadoDoc.NumIdContrato).First();
            var extension = new BeneficiosCompradorType
            {
                InformacionBeneficiosComprador = new InformacionBeneficiosCompradorType
                {
                    Codigo = contrato.StrNitUsuario.Trim(),
                    NombresApellidos = contrato.StrNombreUsuario.Trim(),
                    Puntos = "0"
                }
            };
            return extension;
        }

        #endregion Extensiones del documento equivalente

        /// <summary>
        /// A new list of six document types is created on every read, so a caller that changes the
        /// returned list has no effect on other callers.
        /// </summary>
        public static List<FACE_TipoDocumento> DocumentosEquivalentesOperacionUnica => new List<FACE_TipoDocumento>
        {
            FACE_TipoDocumento.Invoice, FACE_TipoDocumento.POSInvoice, FACE_TipoDocumento.InvoicePymes,
            FACE_TipoDocumento.InvoiceCommunity, FACE_TipoDocumento.InvoiceDiplomatic,
            FACE_TipoDocumento.InvoiceExterior
        };
        #region Seccion Totales

        /// <summary>
        /// Metodo estandar para MERLIN
        /// </summary>
        /// <returns></returns>
        public static MonetaryTotalType GetLegalMonetaryTotal(this IFaceDoc doc)
        {
            // Standard totals builder. All amounts come from GetFaceDocTotal, which also records
            // two inconsistency entries on the document each time it runs, and every amount is
            // tagged with doc.Currency.
            var totales = GetFaceDocTotal(doc);


            var legalMonetaryTotal = new MonetaryTotalType
            {
                // la suma de los subtotales de las líneas del documento (invoice line o creditnote line o debitnote line o DocumentReference o PrepaidPaymentReference)
                // Conjunto de información que expresa el total de los importes netos (antes de impuestos) de las líneas del documento XML, es decir, las cantidades correspondientes al primer campo de información del
                // apartado "Importe bruto/neto de línea " de los campos de información referentes a una línea del documento
                // OBL -- Obligatorio
                LineExtensionAmount = new AmountType {Value = totales.LineExtensionAmount, currencyID = doc.Currency},

                // Cantidad total del documento sin incluir impuestos. En los casos en los que el documento tenga asociados impuestos y/o retenciones, el valor de este campo
                // será igual al valor de los campos BG-22
                // OBL -- Obligatorio
                TaxExclusiveAmount = new AmountType {Value = totales.TaxExclusiveAmount, currencyID = doc.Currency},

                // Cantidad total del documento incluyendo los impuestos asociados. En los casos en los que el documento no tenga ningún impuesto o retención asociado, el valor de este campo será igual al valor de los campos BG-22
                // OBL -- Obligatorio
                TaxInclusiveAmount = new AmountType {Value = totales.TaxInclusiveAmount, currencyID = doc.Currency},

                //cargos
                ChargeTotalAmount = new AmountType {Value = totales.ChargeTotalAmount, currencyID = doc.Currency},

                // anticipos
                PrepaidAmount = new AmountType {Value = totales.PrePaidAmount, currencyID = doc.Currency},

                // Total de la factura con o sin redondeo de acuerdo con las reglas del comercio o la DIAN
                // OBL -- Condicional
                PayableRoundingAmount = new AmountType
                    {Value = totales.PayableRoundingAmount, currencyID = doc.Currency},

                // Este es el campo que debe reportar a la DIAN el valor TOTAL de la factura, incluidos cargos o decuentos
                // OBL -- Condicional
                // Cantidad total a pagar después de calcular impuestos, retenciones, cargos y descuentos
                // Este valor debe aplicarse el redondeo de la factura y sumar todos los cargos y restar todos los descuentos
                PayableAmount = new AmountType {Value = totales.PayableAmount, currencyID = doc.Currency}
            };

            // Conjunto de información que expresa el total consolidado de los descuentos (excepto el descuento a nivel de línea) expresado en moneda monetaria
            // OPC -- Opcional
            if (totales.AllowanceTotalAmount > 0)
                legalMonetaryTotal.AllowanceTotalAmount =
                    new AmountType {Value = totales.AllowanceTotalAmount, currencyID = doc.Currency};

            // AllowanceTotalAmount is only set when it is greater than zero, so with no document
            // discount the property stays unset and is not output.
            return legalMonetaryTotal;
        }

        /// <summary>
        /// Debit-note totals. Unlike GetLegalMonetaryTotal, AllowanceTotalAmount is always set
        /// here, even when it is zero, and PayableRoundingAmount is never set, although
        /// GetFaceDocTotal calculates it.
        /// </summary>
        public static MonetaryTotalType GetDebitNoteLegalMonetaryTotal(this IFaceDoc doc)
        {
            var totales = GetFaceDocTotal(doc);

            var legalMonetaryTotal = new MonetaryTotalType
            {
                // la suma de los subtotales de las líneas del documento (invoice line o creditnote line o debitnote line o DocumentReference o PrepaidPaymentReference)
                // Conjunto de información que expresa el total de los importes netos (antes de impuestos) de las líneas del documento XML, es decir, las cantidades correspondientes al primer campo de información del
                // apartado "Importe bruto/neto de línea " de los campos de información referentes a una línea del documento
                // OBL -- Obligatorio
                LineExtensionAmount = new AmountType {Value = totales.LineExtensionAmount, currencyID = doc.Currency},

                // Cantidad total del documento sin incluir impuestos. En los casos en los que el documento tenga asociados impuestos y/o retenciones, el valor de este campo
                // será igual al valor de los campos BG-22
                // OBL -- Obligatorio
                TaxExclusiveAmount = new AmountType {Value = totales.TaxExclusiveAmount, currencyID = doc.Currency},

                // Cantidad total del documento incluyendo los impuestos asociados. En los casos en los que el documento no tenga ningún impuesto o retención asociado, el valor de este campo será igual al valor de los campos BG-22
                // OBL -- Obligatorio
                TaxInclusiveAmount = new AmountType {Value = totales.TaxInclusiveAmount, currencyID = doc.Currency},

                //descuento a nivel de documento
                AllowanceTotalAmount = new AmountType {Value = totales.AllowanceTotalAmount, currencyID = doc.Currency},

                //cargos
                ChargeTotalAmount = new AmountType {Value = totales.ChargeTotalAmount, currencyID = doc.Currency},

                // anticipos
                PrepaidAmount = new AmountType {Value = totales.PrePaidAmount, currencyID = doc.Currency},

                // Este es el campo que debe reportar a la DIAN el valor TOTAL de la factura, incluidos cargos o decuentos
                // OBL -- Condicional
                // Cantidad total a pagar después de calcular impuestos, retenciones, cargos y descuentos
                // Este valor debe aplicarse el redondeo de la factura y sumar todos los cargos y restar todos los descuentos
                PayableAmount = new AmountType {Value = totales.PayableAmount, currencyID = doc.Currency}
            };

            return legalMonetaryTotal;
        }

        /// <summary>
        /// Works out the monetary totals from the detail lines and doc.Totales. Each value is
        /// rounded to doc.DecimalDigits with MidpointRounding.AwayFromZero, so with 0 digits 12.5
        /// becomes 13, where the default banker's rounding would give 12. The values reflect
        /// whatever currency Detalle and Totales are in when the method is called.
        /// </summary>
        public static FACE_Totals GetFaceDocTotal(IFaceDoc doc)
        {
            // Every call adds these two inconsistencies, with an empty first argument, to
            // EstadoValidar. Calling this method several times, for example through both totals
            // builders, adds them again each time.
            doc.EstadoValidar.AddInconsistencia("", $"Falta incluir descuentos {nameof(doc.Totales.ChargeTotalAmount)}");
            doc.EstadoValidar.AddInconsistencia("", $"Falta incluir descuentos {nameof(doc.Totales.PrePaidAmount)}");
            // Module 13 differs only in LineExtensionAmount. There the total quantity of all lines
            // is multiplied by the first line's billing value, and the document discount is
            // subtracted. Example: quantities 2 and 3, first line value 1000, discount 500 gives
            // 5*1000-500=4500. First() throws on an empty Detalle.
            FACE_Totals totales = doc.DocInfo.EncabezadoDoc.IntIdModulo == 13
                ? new FACE_Totals
                {
                    LineExtensionAmount =
                        Math.Round(doc.DocInfo.Detalle.Sum(x => x.NumCantidad)
                                   * doc.DocInfo.Detalle.First().NumValorFacturacion
                                   - doc.Totales.AllowanceTotalAmount
                                   , (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                    ,
                    TaxExclusiveAmount =
                        Math.Round(doc.DocInfo.Detalle.Sum(x => x.NumCantidad * (x.NumValorFacturacion))
                            ,
                            (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                    ,
                    TaxInclusiveAmount =
                        Math.Round((doc.DocInfo.Detalle.Sum(x =>
                            {
                                // TotalImpuestos is used as a fractional rate in (1 + rate).
                                // Example: quantity 2, value 100, TotalImpuestos 0.19 gives
                                // 2*119=238 for the line. The document discount is then subtracted
                                // once from the sum of all lines.
                                var tmp = x.TotalImpuestos;
                                return x.NumCantidad * (x.NumValorFacturacion * (1 + tmp));
                            }))
                            - doc.Totales.AllowanceTotalAmount,
                            (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                    ,
                    AllowanceTotalAmount =
                        Math.Round(doc.Totales.AllowanceTotalAmount
                            , (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                    ,
                    ChargeTotalAmount =
                        Math.Round(doc.Totales.ChargeTotalAmount, (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                    ,
                    PrePaidAmount =
                        Math.Round(doc.Totales.PrePaidAmount, (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                    ,
                    PayableRoundingAmount =
                        ObtenerValorRedondeoFaltanteSobrante(doc)
                    ,
                    PayableAmount =
                        Math.Round((
                            doc.Totales.PayableAmount
                        ), (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                } :
                new FACE_Totals
                {
                    LineExtensionAmount =
                        Math.Round(doc.DocInfo.Detalle.Sum(x => x.NumCantidad * x.NumValorFacturacion),
                            (int) doc.DecimalDigits, MidpointRounding.AwayFromZero),
                    TaxExclusiveAmount =
                        Math.Round(doc.DocInfo.Detalle.Sum(x => x.NumCantidad * (x.NumValorFacturacion)),
                            (int) doc.DecimalDigits, MidpointRounding.AwayFromZero),
                    TaxInclusiveAmount =
                        Math.Round((doc.DocInfo.Detalle.Sum(x =>
                            {
                                // Same tax-inclusive formula as in the module-13 branch. A line
                                // with quantity 2, value 100 and rate 0.19 adds 238, and after the
                                // lines are summed, AllowanceTotalAmount is subtracted once.
                                var tmp = x.TotalImpuestos;
                                return x.NumCantidad * (x.NumValorFacturacion * (1 + tmp));
                            })) - doc.Totales.AllowanceTotalAmount,
                            (int) doc.DecimalDigits, MidpointRounding.AwayFromZero),
                    AllowanceTotalAmount =
                        Math.Round(doc.Totales.AllowanceTotalAmount, (int) doc.DecimalDigits, MidpointRounding.AwayFromZero),
                    ChargeTotalAmount =
                        Math.Round(doc.Totales.ChargeTotalAmount, (int) doc.DecimalDigits, MidpointRounding.AwayFromZero),
                    PrePaidAmount =
                        Math.Round(doc.Totales.PrePaidAmount, (int) doc.DecimalDigits, MidpointRounding.AwayFromZero),
                    PayableRoundingAmount =
                        ObtenerValorRedondeoFaltanteSobrante(doc),

                    PayableAmount =
                        Math.Round((
                            doc.Totales.PayableAmount
                        ), (int) doc.DecimalDigits, MidpointRounding.AwayFromZero)
                };
            // PayableRoundingAmount is taken as returned by ObtenerValorRedondeoFaltanteSobrante,
            // with no rounding applied here. PayableAmount is taken from doc.Totales and only
            // rounded, not recomputed from the lines.
            return totales;
        }

        #endregion Seccion Totales

        #region Cáuculos adicionales.

        /// <summary>
        /// Converts a foreign-currency document into local currency in place by multiplying its
        /// amounts by the header's NumValorTrm. Currency abbreviations in the text fields are
        /// swapped for the local one. Only the fields listed here are changed.
        /// </summary>
        public static async Task ConvertirMonedaExtranjera(this IFaceDoc doc)
        {
            // The conversion is switched on by a parameter that defaults to false when it is not
            // set. The number of decimals for the converted amounts is a second parameter.
            var convertir =
                await Cache.GetParmAsync<bool>("FACE_ReportarFacturaMonedaExtranjeraEnPesos", doc.Context, false);
            var empresa = doc.DocInfo.Empresa;
            var decimalPlaces =
                await Cache.GetParmAsync<int>("FACE_DecimalesReportarFacturaMonedaExtranjeraEnPesos", doc.Context);
            var encabezado = doc.DocInfo.EncabezadoDoc;
            var detalle = doc.DocInfo.Detalle;
            var totales = doc.Totales;
            // Nothing happens unless the parameter is on and the document currency id differs from
            // the local currency id. The currency ids are not changed afterwards, so this
            // condition stays true if the method is called again.
            if (convertir && doc.DocInfo.EncabezadoDoc.IntIdMonedaLocal != doc.DocInfo.EncabezadoDoc.IntIdmoneda)
            {
                #region Conversion montos detalle

                // Each converted detail amount is rounded with Math.Round and no midpoint mode,
                // which means banker's rounding, unlike the AwayFromZero rounding used in
                // GetFaceDocTotal. Example: a value of 10.5 at a TRM of 4000 becomes 42000.
                foreach (var merlinDet in detalle)
                {
                    merlinDet.NumPrecioConsumidorFinal =
                        Math.Round(merlinDet.NumPrecioConsumidorFinal * encabezado.NumValorTrm, decimalPlaces);
                    merlinDet.NumValorDescuentoItem =
                        Math.Round(merlinDet.NumValorDescuentoItem * encabezado.NumValorTrm, decimalPlaces);
                    merlinDet.NumValorIva = Math.Round(merlinDet.NumValorIva * encabezado.NumValorTrm, decimalPlaces);
                    merlinDet.NumValorImpuestoConsumo =
                        Math.Round(merlinDet.NumValorImpuestoConsumo * encabezado.NumValorTrm, decimalPlaces);
                    merlinDet.NumValorFacturacion =
                        Math.Round(merlinDet.NumValorFacturacion * encabezado.NumValorTrm, decimalPlaces);
                    // Discount and tax values inside each line are scaled by the same TRM and
                    // rounded to the same number of decimals as the line amounts.
                    merlinDet.Descuentos.ForEach(x =>
                        x.NumValor = Math.Round(x.NumValor * encabezado.NumValorTrm, decimalPlaces));
                    merlinDet.Impuestos.ToList().ForEach(x =>
                        x.NumValor = Math.Round(x.NumValor * encabezado.NumValorTrm, decimalPlaces));
                    merlinDet.SubTotal = Math.Round(merlinDet.SubTotal * encabezado.NumValorTrm, decimalPlaces);

                    // The amount-in-words texts are not recomputed. Only the foreign currency
                    // abbreviation inside them is replaced with the local abbreviation, so the
                    // written number itself stays as it was.
                    merlinDet.NumValorIvaPalabras =
                        merlinDet.NumValorIvaPalabras.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                            encabezado.StrAbreviaturaMonedaLocal);
                    merlinDet.NumValorImpuestoConsumoPalabras =
                        merlinDet.NumValorImpuestoConsumoPalabras.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                            encabezado.StrAbreviaturaMonedaLocal);
                    merlinDet.NumSubTotalPalabras =
                        merlinDet.NumSubTotalPalabras.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                            encabezado.StrAbreviaturaMonedaLocal);
                    merlinDet.NumPrecioConsumidorFinalPalabras =
                        merlinDet.NumPrecioConsumidorFinalPalabras.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                            encabezado.StrAbreviaturaMonedaLocal);
                    merlinDet.NumValorUnitarioPalabras =
                        merlinDet.NumValorUnitarioPalabras.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                            encabezado.StrAbreviaturaMonedaLocal);
                }

                #endregion Conversion montos detalle

                #region totales generales

                // The document-level totals are scaled with the same TRM and number of decimals as
                // the lines, so that they stay consistent with the converted Detalle that
                // GetFaceDocTotal later sums.
                totales.AllowanceTotalAmount =
                    Math.Round(totales.AllowanceTotalAmount * encabezado.NumValorTrm, decimalPlaces);
                totales.IvaTotal = Math.Round(totales.IvaTotal * encabezado.NumValorTrm, decimalPlaces);
                totales.ImpuestoConsumo =
                    Math.Round(totales.ImpuestoConsumo * encabezado.NumValorTrm, decimalPlaces);
                totales.ValorBruto = Math.Round(totales.ValorBruto * encabezado.NumValorTrm, decimalPlaces);
                totales.VentaTotal = Math.Round(totales.VentaTotal * encabezado.NumValorTrm, decimalPlaces);
                totales.ReteIcatotal = Math.Round(totales.ReteIcatotal * encabezado.NumValorTrm, decimalPlaces);
                totales.ReteFuenteTotal =
                    Math.Round(totales.ReteFuenteTotal * encabezado.NumValorTrm, decimalPlaces);
                totales.ReteIvaTotal = Math.Round(totales.ReteIvaTotal * encabezado.NumValorTrm, decimalPlaces);
                totales.NumAnticipo = Math.Round(totales.NumAnticipo * encabezado.NumValorTrm, decimalPlaces);
                totales.ImpuestosTotal = Math.Round(totales.ImpuestosTotal * encabezado.NumValorTrm, decimalPlaces);
                totales.Credito = Math.Round(totales.Credito * encabezado.NumValorTrm, decimalPlaces);
                totales.OtrosCargos = Math.Round(totales.OtrosCargos * encabezado.NumValorTrm, decimalPlaces);
                totales.PayableAmount = Math.Round(totales.PayableAmount * encabezado.NumValorTrm, decimalPlaces);

                // As with the lines, the total texts only have their currency abbreviation
                // replaced, and their wording stays the same.
                totales.StrAllowanceTotalAmount =
                    totales.StrAllowanceTotalAmount.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                        encabezado.StrAbreviaturaMonedaLocal);
                totales.StrIvaTotal = totales.StrIvaTotal.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                    encabezado.StrAbreviaturaMonedaLocal);
                totales.StrImpuestoConsumo = totales.StrImpuestoConsumo.Replace(
                    encabezado.StrAbreviaturaMonedaExtranjera, encabezado.StrAbreviaturaMonedaLocal);
                totales.StrValorBruto = totales.StrValorBruto.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                    encabezado.StrAbreviaturaMonedaLocal);
                totales.StrVentaTotal = totales.StrVentaTotal.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                    encabezado.StrAbreviaturaMonedaLocal);
                totales.StrReteIcatotal = totales.StrReteIcatotal.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                    encabezado.StrAbreviaturaMonedaLocal);
                totales.StrReteFuenteTotal =
                    totales.StrReteFuenteTotal.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                        encabezado.StrAbreviaturaMonedaLocal);
                totales.StrReteIvaTotal =
                    totales.StrReteIvaTotal.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                        encabezado.StrAbreviaturaMonedaLocal);
                totales.StrAnticipo = totales.StrAnticipo.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                    encabezado.StrAbreviaturaMonedaLocal);
                totales.StrImpuestosTotal =
                    totales.StrImpuestosTotal.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                        encabezado.StrAbreviaturaMonedaLocal);
                totales.StrCredito = totales.StrCredito.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                    encabezado.StrAbreviaturaMonedaLocal);
                totales.StrOtrosCargos = totales.StrOtrosCargos.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                    encabezado.StrAbreviaturaMonedaLocal);
                totales.StrPayableAmount =
                    totales.StrPayableAmount.Replace(encabezado.StrAbreviaturaMonedaExtranjera,
                        encabezado.StrAbreviaturaMonedaLocal);

                #endregion totales generales

                #region valores en el encabezado

                // The header's local-currency value is always rounded to 2 decimals, not to the
                // configured number.
                encabezado.NumValorFacturaMonedaLocal =
                    Math.Round(encabezado.NumValorFacturaMonedaLocal * encabezado.NumValorTrm, 2);
                // Setting TRM to 1 has to come last, because every multiplication above uses the
                // original rate. It also means that a repeat call, which the unchanged currency
                // ids still allow, multiplies by 1 and leaves the amounts in local currency
                // instead of converting them twice.
                encabezado.NumValorTrm = 1;

                #endregion valores en el encabezado
            }
        }

        #endregion Cáuculos adicionales.
    }
}
