/*
 * Builds a DIAN extension block for a UBL document and attaches it to that document's
 * UBLExtensions. The public Set methods first check the runtime type of Documento.UblDocument and
 * then await a private builder. They serialize the builder's wrapper with the V2_1 serializer into
 * a fresh XmlDocument and append its root element as a new extension. Invoices get the
 * InvoiceControl section taken from the resolution data. Credit and debit notes get the same
 * source-country, software-provider, security-code, authorization-provider and QR-code sections
 * without it. Both builders await a country lookup through a Dapper context created from
 * Documento.Context.
 */
using System;
using System.Linq;
using System.Xml;
using System.CodeDom;

using System.Xml.Serialization;
using System.Threading.Tasks;

using UblSharp;
using static EvvaRex.Tools.Dapper.ConnectionHelper;
using UblSharp.UnqualifiedDataTypes;
using UblSharp.CommonExtensionComponents;
using UblSharp.CommonAggregateComponents;

using EvvaRex.BussinessObjects.Facturacion;

using EvvaRex.Modelos.Transaccional;

using EvvaRex.FacturaElectronica.Enums;

using EvvaRex.FacturaElectronica.DianExtensions;
using EvvaRex.FacturaElectronica.DianExtensions.InvoiceControl;

namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Holds a single IFaceDoc, and every method reads and mutates that shared document.
    /// </summary>
    public class FACE_InvoiceControlHelper
    {
        #region Tools
        /// <summary>
        /// Only stores the document; no work happens until one of the Set methods is awaited.
        /// </summary>
        public FACE_InvoiceControlHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        /// <summary>
        /// Read at call time, so assigning a different document here changes which document the
        /// next Set call extends.
        /// </summary>
        public IFaceDoc Documento { get; set; }

        
        /// <summary>
        ///Set an extension with the control data of credit and debit notes for DIAN  regulations in Colombia 
        /// </summary>
        public async Task SetNotesControl()
        {
            // Only credit and debit notes are handled; for any other UBL type the method completes
            // without touching the document.
            if (Documento.UblDocument is CreditNoteType || Documento.UblDocument is DebitNoteType)
            {
                // The serializer is fetched for DianVersion.V2_1, which is the shape the wrapper
                // classes are serialized in.
                XmlSerializer serializer = DianExtensions.XmlSerializerFactory.Default.GetSerializer(DianVersion.V2_1);

                // BuildCreditNotesControl serves both credit and debit notes; the name
                // notwithstanding, it is the same block for both.
                DianExtensionWrapperType dian = await BuildCreditNotesControl();

                XmlDocument doc = new XmlDocument();
                // The writer from AppendChild writes straight into doc; the using block must close
                // it before DocumentElement is read below, or the appended content is not
                // committed.
                using (XmlWriter writer = doc.CreateNavigator().AppendChild())
                {
                    // Registering these two prefixes makes the cbc and sts namespaces appear with
                    // those prefixes instead of generated ones.
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                    ns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                    serializer.Serialize(writer, dian, ns);
                }

                var ext = new UBLExtensionType { ExtensionContent = doc.DocumentElement };
                // Add appends without checking for an earlier extension, so calling this twice
                // yields two DIAN extensions.
                Documento.UblDocument.UBLExtensions.Add(ext);
            }
        }

        /// <summary>
        /// Set an extension with InvoiceControl for DIAN  regulations in Colombia 
        /// </summary>
        public async Task SetInvoiceControl()
        {
            // Only InvoiceType documents get InvoiceControl; notes are handled by SetNotesControl,
            // and any other type is left unchanged.
            if (Documento.UblDocument is InvoiceType)
            {
                XmlSerializer serializer = DianExtensions.XmlSerializerFactory.Default.GetSerializer(DianVersion.V2_1);

                DianExtensionWrapperType dian = await BuildInvoiceControlExtension();

                XmlDocument doc = new XmlDocument();
                using (XmlWriter writer = doc.CreateNavigator().AppendChild())
                {
                    XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                    ns.Add(Xmlns.cbc.Prefix, Xmlns.cbc.NSpace);
                    ns.Add(Xmlns.sts.Prefix, Xmlns.sts.NSpace);
                    serializer.Serialize(writer, dian, ns);
                }

                // The root element of the serialized wrapper becomes the extension content, so the
                // whole DIAN block sits inside one UBLExtension.
                var ext = new UBLExtensionType { ExtensionContent = doc.DocumentElement };
                Documento.UblDocument.UBLExtensions.Add(ext);
            }
        }
        #endregion



        #region Bulilders Features
        private async Task<DianExtensionWrapperType> BuildInvoiceControlExtension() 
        {
            // The resolution supplies the authorization code, the validity period and the From/To
            // consecutive range placed in InvoiceControl.
            var resInfo = Documento.DocInfo.Resolucion;
            // The fiscal identifier type of the company becomes the schemeName of the software
            // provider ID.
            var tipoIdFiscal = FACE_CalcsHelper.TipoIdentificadorFiscal(Documento, Documento.DocInfo.Empresa.IntIdTipoIdentificacion);
            var dianInvCtrExt = new DianExtensionWrapperType();


            // When FACE_IdProveedorTecnologico equals "000", the provider ID and check digit come
            // from the company's own StrNit and IntDigitoVerificacion (a digit of 7 becomes "7").
            // Otherwise they come from FACE_SoftwareProviderId and FACE_SoftwareProviderIdDv.
            string nitPt = (Documento.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000") ? Documento.DocInfo.Empresa.StrNit : Documento.DocInfo.Empresa.FACE_SoftwareProviderId;
            // Both branches must yield a non-null string because dvPt is trimmed when the provider
            // ID is built.
            string dvPt = (Documento.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000") ? Documento.DocInfo.Empresa.IntDigitoVerificacion.ToString() : Documento.DocInfo.Empresa.FACE_SoftwareProviderIdDv;

            // Set InvoiceControl section from DIAN
            dianInvCtrExt.InvoiceControl = new InvoiceControlType
            {

                InvoiceAuthorization = new IdentifierType {
                    Value = (resInfo.StrCodigoAutorizacion).Trim()
                },

                AuthorizationPeriod = new PeriodType {
                    StartDate = resInfo.DatFechaResolucion,
                    EndDate = resInfo.DatFechaCaducidad ?? null
                },

                AuthorizedInvoices = new AuthorizedInvoicesType
                {
                    Prefix = (Documento.DocInfo.TipoDocumento.StrPrefijoDocumento).Trim(),
                    From = resInfo.NumConsecutivoInicialResolucion,
                    To = resInfo.NumConsecutivoFinalResolucion
                }
            };


            //SET COUNTRY SOURCE
            var personVal = new FACE_PersonValidator(DapperContextFromEfFactory.Invoke(Documento.Context));
            // Resolves the company's StrCodigoGeo to an ISO 3166-1 country label; the result and
            // its Codigo must be non-null because Codigo is trimmed.
            var geoTag = await personVal.GetEtiquetaPaisISO31661(Documento.DocInfo.Empresa.StrCodigoGeo);
           
            // The sections after this are built from the same Documento: the software provider IDs
            // under the DIAN scheme agency, the security code from FACE_SecurityCodeHelper, the
            // authorization provider from the company's government control entity fields, and the
            // QR code URL from FACE_QrCodeHelper.
            dianInvCtrExt.InvoiceSource = new InvoiceSourceType {
                CountryCode = (geoTag.Codigo).Trim()
            };

            //SOFTWARE PROVIDER
            dianInvCtrExt.SoftwareProvider = new SoftwareProviderType {
                ProviderID = new IdentifierType { 
                    Value = nitPt.Trim(), 
                    schemeID = dvPt.Trim(),
                    schemeName = tipoIdFiscal,
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                },
                SoftwareID = new IdentifierType {
                    Value = (Documento.DocInfo.Empresa.FACE_IdDelSoftware).Trim(),
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                }
            };


            //SOFTWARE SecurityCode
            dianInvCtrExt.SoftwareSecurityCode = new FACE_SecurityCodeHelper(Documento).GetSecurityCode();


            //AUTHORIZATION CODE
            dianInvCtrExt.AuthorizationProvider = new AuthorizationProviderType {
                AuthorizationProviderID = new IdentifierType {
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                    schemeAgencyID= Agencias.Dian.SchemeId,
                    schemeID = (Documento.DocInfo.Empresa.FACE_DigitoVerificacionNitEntidadControlGuv).Trim(),
                    schemeName = (Documento.DocInfo.Empresa.FACE_TipoDocControlGuvernamental).Trim(),
                    Value = (Documento.DocInfo.Empresa.FACE_NitEntidadControlGuvernamental).Trim()
                }
            };

            //QRCode
            dianInvCtrExt.QRCode = new FACE_QrCodeHelper(Documento).GetQrCodeUrl(); 

            // The wrapper is returned unserialized; SetInvoiceControl turns it into XML.
            return dianInvCtrExt;
        }

        /// <summary>
        /// Same sections as BuildInvoiceControlExtension except InvoiceControl, so the resolution
        /// data is never read here.
        /// </summary>
        private async Task<DianExtensionWrapperType> BuildCreditNotesControl()
        {
            var tipoIdFiscal = FACE_CalcsHelper.TipoIdentificadorFiscal(Documento, Documento.DocInfo.Empresa.IntIdTipoIdentificacion);
            var dianInvCtrExt = new DianExtensionWrapperType();

            // The same "000" rule as in the invoice builder picks between the company's own NIT
            // fields and the configured software provider fields.
            string nitPt = (Documento.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000") ? Documento.DocInfo.Empresa.StrNit : Documento.DocInfo.Empresa.FACE_SoftwareProviderId;
            string dvPt = (Documento.DocInfo.Empresa.FACE_IdProveedorTecnologico == "000") ? Documento.DocInfo.Empresa.IntDigitoVerificacion.ToString() : Documento.DocInfo.Empresa.FACE_SoftwareProviderIdDv;


            //SET COUNTRY SOURCE
            var personVal = new FACE_PersonValidator(DapperContextFromEfFactory.Invoke(Documento.Context));
            // The country lookup is awaited before any section is assigned, so a failing lookup
            // leaves no partial wrapper for the caller.
            var geoTag = await personVal.GetEtiquetaPaisISO31661(Documento.DocInfo.Empresa.StrCodigoGeo);

            dianInvCtrExt.InvoiceSource = new InvoiceSourceType
            {
                CountryCode = (geoTag.Codigo).Trim()
            };

            //SOFTWARE PROVIDER
            dianInvCtrExt.SoftwareProvider = new SoftwareProviderType
            {
                ProviderID = new IdentifierType {
                    Value = nitPt.Trim(),
                    schemeID = dvPt.Trim(),
                    schemeName = tipoIdFiscal,
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                },
                SoftwareID = new IdentifierType {
                    Value = (Documento.DocInfo.Empresa.FACE_IdDelSoftware).Trim(),
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName
                }
            };


            //SOFTWARE SecurityCode
            dianInvCtrExt.SoftwareSecurityCode = new FACE_SecurityCodeHelper(Documento).GetSecurityCode();

            //AUTHORIZATION CODE
            dianInvCtrExt.AuthorizationProvider = new AuthorizationProviderType
            {
                AuthorizationProviderID = new IdentifierType
                {
                    schemeAgencyName = Agencias.Dian.SchemeAgencyName,
                    schemeAgencyID = Agencias.Dian.SchemeId,
                    schemeID = (Documento.DocInfo.Empresa.FACE_DigitoVerificacionNitEntidadControlGuv).Trim(),
                    schemeName = (Documento.DocInfo.Empresa.FACE_TipoDocControlGuvernamental).Trim(),
                    Value = (Documento.DocInfo.Empresa.FACE_NitEntidadControlGuvernamental).Trim()
                }
            };

            //QRCode
            dianInvCtrExt.QRCode = new FACE_QrCodeHelper(Documento).GetQrCodeUrl();

            // Returned to SetNotesControl, which serializes it with the same namespace prefixes as
            // the invoice block.
            return dianInvCtrExt;
        }
        #endregion
    }


}
