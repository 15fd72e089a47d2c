/*
 * Builds the payroll adjustment note (NominaIndividualDeAjusteType), following the same steps as
 * the individual payroll class. The adjustment kind given to the constructor is kept in
 * TipoNotaAjusteNomina. The body holds only TipoNota, Reemplazar and Eliminar, all computed by
 * FaceFuncs from this instance. When inconsistencies appear after BuildRequisitos, the method
 * simply returns without recording a notification.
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
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.FacturaElectronica
{
    public class FACE_Doc_NominaIndividualDeAjuste : FACE_Doc_Base
    {
        /// <summary>
        /// The tipo argument is stored, and GetTipoNota and the replace and delete builders receive
        /// it through this instance.
        /// </summary>
        public FACE_Doc_NominaIndividualDeAjuste(string idDocumento, Modelos.Shared.Enums.Ambiente ambiente, FACEDocInfoComun infoComun, TipoNotaAjusteNomina tipo, DapperContext context) : base(idDocumento, ambiente, infoComun, context)
        {
            Context = context;
            StrIdDocumento = idDocumento;
            EstadoValidar = new();
            Ambiente = ambiente;
            TipoNotaAjusteNomina = tipo;
        }


        private async Task BuildRequisitos()
        {

            // The send type and document type are set only when building, so they keep the base
            // defaults until then.
            TipoDocumentoEnvio = FaceTipoDocumentoEnvio.NominaIndividualAjuste;
            TipoDocumento = FACE_TipoDocumento.NotaIndividualDeAjusteAlDocumentosoportedenominainddividual_102;
            // The id is taken from the number and prefix of the payroll record loaded in
            // Preproceso.
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(NominaInfo.Doc.NumDocumento, NominaInfo.Doc.Prefijo);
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
        /// NominaIndividualDeAjuste is left for BuildDocumentAsync. Only NominaInfo is loaded here,
        /// and only if it is still null.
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
            // On this return NominaIndividualDeAjuste stays null, and no exception or notification
            // reports it.
            if (EstadoValidar.TieneInconsistencias) return;
            NominaIndividualDeAjusteType xmlNominaIndividualDeAjuste = new NominaIndividualDeAjusteType
            {
                SchemaLocation = "",
                UBLExtensions = new(),
                TipoNota = FaceFuncs.GetTipoNota(this),
                Reemplazar = await FaceFuncs.GetReemplazarNomina(this),
                Eliminar = await FaceFuncs.GetEliminarNomina(this)
            };
            // The assignment must come before SetXmlNameSapaces and SignatureExtension, which work
            // on the stored adjustment.
            NominaIndividualDeAjuste = xmlNominaIndividualDeAjuste;
            SetXmlNameSapaces();
            FaceFuncsGen.SignatureExtension(this);
            return;
        }


        /// <summary>
        /// Registers the adjustment default namespace and the same four signature-related prefixes
        /// used for individual payroll.
        /// </summary>
        private void SetXmlNameSapaces()
        {
            NominaIndividualDeAjuste.Xmlns = null;
            NominaIndividualDeAjuste.Xmlns = new XmlSerializerNamespaces();
            NominaIndividualDeAjuste.Xmlns.Add("", Xmlns.NominaIndividualDeAjuste.NSpace);
            NominaIndividualDeAjuste.Xmlns.Add(Xmlns.ds.Prefix, Xmlns.ds.NSpace);
            NominaIndividualDeAjuste.Xmlns.Add(Xmlns.ext.Prefix, Xmlns.ext.NSpace);
            NominaIndividualDeAjuste.Xmlns.Add(Xmlns.xades.Prefix, Xmlns.xades.NSpace);
            NominaIndividualDeAjuste.Xmlns.Add(Xmlns.xades141.Prefix, Xmlns.xades141.NSpace);
        }
    }
}
