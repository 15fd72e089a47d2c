/*
 * Builds the individual payroll XML (NominaIndividualType). Generar loads NominaInfo when it is
 * absent, and throws only if EstadoValidar already holds problems, since Preproceso adds none.
 * BuildDocumentAsync then sets the payroll types, the document id from NominaInfo.Doc, the UUID,
 * the QR code and the currency. If inconsistencies appear at that point, they are saved to the
 * document's notification and nothing is built. Otherwise the payroll sections are filled from
 * FaceFuncs calls that receive this instance, the namespaces are set and a signature extension is
 * added.
 */
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Recursos.Lenguaje;
using System.Xml.Serialization;
using UblSharp;

using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Tools.Dapper;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.BussinessObjects.Notifications;

namespace EvvaRex.FacturaElectronica
{
    public class FACE_Doc_NominaIndividual : FACE_Doc_Base
    {
        /// <summary>
        /// These assignments repeat the base constructor. DocInfoComun keeps the value the base
        /// stored, and TipoDocumento stays at its Invoice default until BuildRequisitos runs.
        /// </summary>
        public FACE_Doc_NominaIndividual(string idDocumento, Modelos.Shared.Enums.Ambiente ambiente, FACEDocInfoComun infoComun, DapperContext context) : base(idDocumento, ambiente, infoComun, context)
        {
            Context = context;
            StrIdDocumento = idDocumento;
            EstadoValidar = new();
            Ambiente = ambiente;
        }


        private async Task BuildRequisitos()
        {

            // The payroll types are set only here, so code that reads them before
            // BuildDocumentAsync still sees the base defaults.
            TipoDocumentoEnvio = FaceTipoDocumentoEnvio.NominaIndividual;
            TipoDocumento = FACE_TipoDocumento.NominaIndividual;
            // The id comes from the payroll record's number and prefix rather than from DocInfo,
            // which this flow never loads.
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(NominaInfo.Doc.NumDocumento, NominaInfo.Doc.Prefijo);
            // UUID is set before the QR helper is created from this instance.
            UUID = await FaceFuncs.GetCune(this);
            QrCode = new Helpers.FACE_QrCodeHelper(this).GetQrCodeUrl();
            Currency = await FaceFuncsGen.GetCurrencyCode(this);
        }

        public override async Task Generar()
        {
            await Preproceso();

            if (EstadoValidar.TieneInconsistencias) throw new Exception(EstadoValidar.ToString());

            await BuildDocumentAsync();
        }

        /// <summary>
        /// A caller can preset NominaInfo to skip the database load.
        /// </summary>
        private async Task Preproceso()
        {
            if (NominaInfo == null)
                NominaInfo = await FaceFuncs.GetNominaInfo(StrIdDocumento, Context);
        }

        private async Task BuildDocumentAsync()
        {
            if (EstadoValidar.TieneInconsistencias) return;
            await BuildRequisitos();
            // Unlike Generar, this path does not throw. The inconsistencies are added to the
            // FACE_DocumentResult notification for this document and saved, and NominaIndividual
            // stays unset.
            if (EstadoValidar.TieneInconsistencias)
            {
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.Get(Modelos.Shared.CentroDeNotificaciones.Notification.FACE_DocumentResult, StrIdDocumento, Context), EstadoValidar));
                return;
            }
            // CodigoQR reuses the QrCode computed in BuildRequisitos. SchemaLocation is written as
            // an empty string.
            NominaIndividualType xmlNominaIndividual = new NominaIndividualType
            {
                SchemaLocation = "",
                UBLExtensions = new(),
                Novedad = await FaceFuncs.GetNovedad(this),
                Periodo = FaceFuncs.GetPeriodo(this),
                NumeroSecuenciaXML = FaceFuncs.GetSecuenciaXML(this),
                LugarGeneracionXML = await FaceFuncs.GetLugarGeneracionXML(this),
                ProveedorXML = await FaceFuncs.GetProveedorXML(this),
                CodigoQR = QrCode,
                InformacionGeneral = await FaceFuncs.GetInformacionGeneral(this),
                Empleador = await FaceFuncs.GetEmpleador(this),
                Trabajador = await FaceFuncs.GetTrabajador(this),
                Pago = FaceFuncs.GetPago(this),
                FechasPagos = FaceFuncs.GetFechasPago(this),
                Devengados = await FaceFuncs.GetDevengados(this),
                Deducciones = FaceFuncs.GetDeducciones(this),
                DevengadosTotal = FaceFuncs.GetDevengadosTotal(this),
                DeduccionesTotal = FaceFuncs.GetDeduccionesTotal(this),
                ComprobanteTotal = FaceFuncs.GetComprobanteTotal(this),
            };
            // NominaIndividual must be assigned before SetXmlNameSapaces, which dereferences it,
            // and before SignatureExtension.
            NominaIndividual = xmlNominaIndividual;
            SetXmlNameSapaces();
            FaceFuncsGen.SignatureExtension(this);
            return;
        }


        /// <summary>
        /// Payroll uses its own default namespace plus the ds, ext, xades and xades141 prefixes,
        /// without the cac, cbc, sts or xsi prefixes of the invoice.
        /// </summary>
        private void SetXmlNameSapaces()
        {
            NominaIndividual.Xmlns = null;
            NominaIndividual.Xmlns = new XmlSerializerNamespaces();
            NominaIndividual.Xmlns.Add("", Xmlns.NominaIndividual.NSpace);
            NominaIndividual.Xmlns.Add(Xmlns.ds.Prefix, Xmlns.ds.NSpace);
            NominaIndividual.Xmlns.Add(Xmlns.ext.Prefix, Xmlns.ext.NSpace);
            NominaIndividual.Xmlns.Add(Xmlns.xades.Prefix, Xmlns.xades.NSpace);
            NominaIndividual.Xmlns.Add(Xmlns.xades141.Prefix, Xmlns.xades141.NSpace);
        }


    }
}
