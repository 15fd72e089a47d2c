/*
 * Builds the UBL blocks that describe the invoiced counterparty (its tax scheme and legal entity)
 * and the DIAN extension block that carries software-provider, security-code, authorization and QR
 * data. The party methods read the counterparty record (tercero), its tags, and two helpers on
 * doc: the verification digit and the fiscal identifier type. The extension methods read company
 * configuration from doc.DocInfo.Empresa, look up an ISO 3166-1 country tag through
 * FACE_PersonValidator, and have FACE_QrCodeHelper build a QR URL from the supplied UUID. Each
 * method returns a newly built object.
 */
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.FacturaElectronica.DianExtensions;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncsGen
    {


        #region Informacion legal / Validaciones DIAN

        /// <summary>
        /// 22/01/25
        /// Crea la información de la persona como PartyTaxScheme (información fiscal)
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="tercero"></param>
        /// <returns></returns>
        public static async Task<List<PartyTaxSchemeType>> GenerarPartyTaxScheme(IFaceDoc doc, Modelos.Shared.Transaccional.Merlin_Contratos tercero)
        {
            // The cloned context serves every tag lookup in this method and is disposed when the
            // using block ends. All awaited lookups finish before that happens, so the returned
            // list holds no reference to the context.
            using (DapperContext dpCx = Cx.Clone(doc.Context))
            {
                var vlrMonedaLocal = doc.Totales.ValorTotal * doc.DocInfo.EncabezadoDoc.NumValorTrm;
                var valorUvtMinimo = doc.DocInfo.Empresa.FACE_CantUvtReportAdquirienteExportaciones * doc.DocInfo.Empresa.FACE_ValorUVT;

                /// Obtención de Información Tributaria
                var tagTaxScheme =
                    await tercero.GetTagByGroup(EvvaRexTagsGroups.DIAN_TributeAdobeCommerceDocumentExtension, dpCx); // Agrupación de Codigos DIAN "TributeCode" Códigos que representan el grupo de impuestos en la factura

                // If the counterparty has no tag in the tribute group, TaxScheme stays null and is
                // still assigned below. If a tag is found, a null Codigo or NombreTag throws on
                // Trim.
                var taxScheme = tagTaxScheme is null ? null : new TaxSchemeType()
                {
                    ID = tagTaxScheme.Codigo.Trim(),
                    Name = tagTaxScheme.NombreTag.Trim(),
                    TaxTypeCode = null,
                    CurrencyCode = null
                };

                //Obtengo los codigos de los grupos de impuestos
                var partyTax = new List<PartyTaxSchemeType>
                {
                    new PartyTaxSchemeType
                    {
                        // This name is taken from StrNombreUsuario, as in the legal entity block.
                        // Each Trim throws if its field is null, so these fields
                        // must be filled before the document is generated.
                        RegistrationName = tercero.StrNombreUsuario.Trim(),
                        CompanyID = new IdentifierType
                        {
                            Value = tercero.StrNitUsuario.Trim(),
                            schemeAgencyID = Agencias.Dian.SchemeId,
                            schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                            schemeID = await doc.GetDigitoVerificacion(),
                            schemeName = await doc.TipoIdentificadorFiscal(tercero.IntIdTipoIdentificacion)
                        },
                        TaxLevelCode = new CodeType
                        {
                            Value =
                                ListHelper.StringListToString(await
                                    tercero.GetTagCodesByGroup(
                                        EvvaRexTagsGroups.DIAN_PartyTaxSchemeTypeTaxLevelCode, dpCx), false, "'",
                                    ";"),
                            listName =
                                ListHelper.StringListToString(await
                                    tercero.GetTagCodesByGroup(EvvaRexTagsGroups.DIAN_ResponsabilidadRut, dpCx),
                                    false, "'", ";")
                        },
                        RegistrationAddress = await doc.GetAddresType(tercero.StrCodigoGeo, tercero.StrDireccion, tercero.PostalZone),
                        TaxScheme = taxScheme
                    }
                };
                // The list always has exactly one entry. Its TaxLevelCode value and listName are
                // the counterparty's tag codes from two groups, each joined by
                // ListHelper.StringListToString with "'" and ";".
                return partyTax;
            }
        }

        /// <summary>
        /// 22/01/25
        /// Obtiene la ente legal de la persona con la que se está facturando
        /// </summary>
        /// <returns></returns>
        public static async Task<List<PartyLegalEntityType>> GenerarPartyLegalEntityTax(IFaceDoc doc, Modelos.Shared.Transaccional.Merlin_Contratos tercero)
        {
            // Repeats the name and CompanyID values used in GenerarPartyTaxScheme: trimmed NIT,
            // verification digit, fiscal identifier type and DIAN agency fields. It has no address
            // or tax scheme. Change both methods together so the two blocks stay consistent.
            var partyLegalEntity = new List<PartyLegalEntityType>
            {
                new PartyLegalEntityType
                {
                    // Throws if StrNombreUsuario or StrNitUsuario is null, because Trim is called
                    // on each.
                    RegistrationName = tercero.StrNombreUsuario.Trim(),
                    CompanyID = new IdentifierType
                    {
                        schemeID = await doc.GetDigitoVerificacion(),
                        schemeAgencyID = Agencias.Dian.SchemeId,
                        schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                        schemeName = await doc.TipoIdentificadorFiscal(tercero.IntIdTipoIdentificacion),
                        Value = tercero.StrNitUsuario.Trim()
                    }
                }
            };
            // Single-element list, matching the shape returned by GenerarPartyTaxScheme.
            return partyLegalEntity;
        }

        #endregion

        #region DianExtension
        /// <summary>
        /// Fills a DianExtensionWrapperType for the document. The result depends on company
        /// configuration, so the Empresa fields read here must be set before the call.
        /// documentBaseUUID is used only to build the QR URL.
        /// </summary>
        public static async Task<DianExtensionWrapperType> GenerarInvoiceControl(IFaceDoc doc, string documentBaseUUID)
        {
            // The company's own fiscal identifier type becomes ProviderID.schemeName, even when
            // nitPt comes from a separate provider's configuration.
            var tipoIdFiscal = await doc.TipoIdentificadorFiscal(doc.DocInfo.Empresa.IntIdTipoIdentificacion);

            // The wrapper starts empty. It is filled in order: invoice source, software provider,
            // security code, authorization provider, and finally the QR code.
            var dianInvCtrExt = new DianExtensionWrapperType();

            // Configuración del proveedor de facturación electrónica
            string nitPt = doc.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000" ? doc.DocInfo.Empresa.StrNit : doc.DocInfo.Empresa.FACE_SoftwareProviderId;
            // A provider ID of "000" means the company acts as its own technology provider. In
            // that case nitPt is StrNit and dvPt comes from GetDigitoVerificacion(true). Any other
            // value, for example "001", takes FACE_SoftwareProviderId and
            // FACE_SoftwareProviderIdDv. Both results are trimmed later, so a null here throws.
            string dvPt = doc.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000" ? await doc.GetDigitoVerificacion(true) : doc.DocInfo.Empresa.FACE_SoftwareProviderIdDv;

            // The validator is built on doc.Context itself, not on a clone.
            var personVal = new FACE_PersonValidator(doc.Context);
            // If no country tag matches StrCodigoGeo, geoTag is null and the next Codigo access
            // throws.
            var geoTag = await personVal.GetEtiquetaPaisISO31661(doc.DocInfo.Empresa.StrCodigoGeo);

            // Fuente de la factura
            dianInvCtrExt.InvoiceSource = new InvoiceSourceType
            {
                CountryCode = geoTag.Codigo.Trim()
            };

            // Proveedor de software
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
                SoftwareID = new IdentifierType
                {
                    Value = doc.GetSoftwareId(),
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                }
            };

            // Código de seguridad del software
            dianInvCtrExt.SoftwareSecurityCode = doc.GetSecurityCode();

            // Autorización y QR
            dianInvCtrExt.AuthorizationProvider = new AuthorizationProviderType
            {
                AuthorizationProviderID = new IdentifierType()
                {
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeID = doc.DocInfo.Empresa.FACE_DigitoVerificacionNitEntidadControlGuv.Trim(),
                    schemeName = doc.DocInfo.Empresa.FACE_TipoDocControlGuvernamental.Trim(),
                    Value = doc.DocInfo.Empresa.FACE_NitEntidadControlGuvernamental.Trim()
                }
            };

            // The QR URL is built last, by a helper constructed from the whole doc plus the
            // document UUID.
            dianInvCtrExt.QRCode = new FACE_QrCodeHelper(doc).GetQrCodeUrl(documentBaseUUID);

            // Every block assigned above is set on the wrapper. Only the ProviderID scheme fields
            // and the authorization fields come directly from configuration strings.
            return dianInvCtrExt;
        }

        // Versión para notas de crédito/débito
        public static async Task<DianExtensionWrapperType> GenerarInvoiceControlNc(IFaceDoc doc, string documentBaseUUID)
        {
            // The body is identical, line for line, to GenerarInvoiceControl. Nothing here differs
            // for credit or debit notes, so a change to one method must be repeated in the other.
            var tipoIdFiscal = await doc.TipoIdentificadorFiscal(doc.DocInfo.Empresa.IntIdTipoIdentificacion);

            // As in GenerarInvoiceControl, the wrapper starts empty and each block is assigned
            // once.
            var dianInvCtrExt = new DianExtensionWrapperType();

            // Configuración del proveedor de facturación electrónica
            string nitPt = doc.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000" ? doc.DocInfo.Empresa.StrNit : doc.DocInfo.Empresa.FACE_SoftwareProviderId;
            // The same "000" rule applies: self-provider NIT and computed digit, otherwise the
            // configured provider ID and its digit.
            string dvPt = doc.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000" ? await doc.GetDigitoVerificacion(true) : doc.DocInfo.Empresa.FACE_SoftwareProviderIdDv;

            // Uses doc.Context directly, as in GenerarInvoiceControl.
            var personVal = new FACE_PersonValidator(doc.Context);
            // A null tag here throws on Codigo, as in the invoice version.
            var geoTag = await personVal.GetEtiquetaPaisISO31661(doc.DocInfo.Empresa.StrCodigoGeo);

            // Fuente de la factura
            dianInvCtrExt.InvoiceSource = new InvoiceSourceType
            {
                CountryCode = geoTag.Codigo.Trim()
            };

            // Proveedor de software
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
                SoftwareID = new IdentifierType
                {
                    Value = doc.GetSoftwareId(),
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                }
            };

            // Código de seguridad del software
            dianInvCtrExt.SoftwareSecurityCode = doc.GetSecurityCode();

            // Autorización y QR
            dianInvCtrExt.AuthorizationProvider = new AuthorizationProviderType
            {
                AuthorizationProviderID = new IdentifierType()
                {
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeID = doc.DocInfo.Empresa.FACE_DigitoVerificacionNitEntidadControlGuv.Trim(),
                    schemeName = doc.DocInfo.Empresa.FACE_TipoDocControlGuvernamental.Trim(),
                    Value = doc.DocInfo.Empresa.FACE_NitEntidadControlGuvernamental.Trim()
                }
            };

            // The QR URL comes from the same helper and the same UUID parameter as for invoices.
            dianInvCtrExt.QRCode = new FACE_QrCodeHelper(doc).GetQrCodeUrl(documentBaseUUID);

            // Returns a newly built wrapper on each call.
            return dianInvCtrExt;
        }

        #endregion
    }
}
