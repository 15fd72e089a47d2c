/*
 * Builds an electronic debit note as a UBL 2.1 DebitNoteType, following the same flow as the
 * credit note but without step profiling. Generar sets the send and document types and runs
 * Preproceso, which merges signature checks into EstadoValidar and loads document info. It throws
 * on any recorded inconsistency; otherwise BuildDocumentAsync stores the ID, UUID, QR code and
 * currency on the instance and assembles the document through FaceFuncsGen and helpers that
 * receive this. The document is then stored in UblDocument, given its namespaces, and passed
 * through notes control and the signature extension.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Tools.Dapper;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{    
    public class FACE_Doc_DebitNote : FACE_Doc_Base
    {        
        #region "Constructores"
        /// <summary>
        /// Constructor de la clase FACE_Doc_DebitNote
        /// </summary>
        /// <param name="idDocumento">IdDocumento a generar</param>
        /// <param name="ambiente">Ambiente de ejecución</param>  
        /// <param name="infoComun">Los datos en común de encabezado</param>
        /// <param name="context">base de datos</param>    
        public FACE_Doc_DebitNote(string idDocumento, Ambiente ambiente, FACEDocInfoComun infoComun, DapperContext context) : base(idDocumento, ambiente, infoComun, context)
        {

        }
        #endregion

        /// <summary>
        /// Genera un documento en el estandar fe ND
        /// </summary>        
        public override async Task Generar()
        {          
            // These must be set before Preproceso and the helpers run, since they read the
            // document type from this.
            TipoDocumentoEnvio = FaceTipoDocumentoEnvio.NotasDebito;
            TipoDocumento = FACE_TipoDocumento.NotaDébitoElectrónica;
            await Preproceso();           

            // Any inconsistency from Preproceso aborts generation with EstadoValidar's text as the
            // exception message.
            if (EstadoValidar.TieneInconsistencias)
                throw new Exception(EstadoValidar.ToString());            

            await BuildDocumentAsync();
        }

        #region "Requisitos"
        /// <summary>
        /// Nos da los requisitos fuera del UBLExtension
        /// </summary>
        /// <returns>Task</returns>
        private async Task BuildRequisitos()
        {
            // IdDocumentoFACE and Currency are kept on the instance for the ID and
            // DocumentCurrencyCode fields built next.
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);
            UUID = (string)await FaceFuncsGen.GetUUID(this);

            QrCode = new FACE_QrCodeHelper(this).GetQrCodeUrl();

            Currency = await FaceFuncsGen.GetCurrencyCode(this);
        }
        #endregion    

        #region "Construir Documento"        
        /// <summary>
        /// Método para validar el documento antes del proceso
        /// </summary>
        private async Task Preproceso()
        {
            TipoDocumento = FACE_TipoDocumento.NotaDébitoElectrónica;

            // Failures are accumulated in EstadoValidar rather than thrown, and Generar inspects
            // them after this returns.
            EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));
            await ConsultarDocInfo(DocInfoComun);            
        }

        /// <summary>
        /// Método para construir el documento        
        /// </summary>
        private async Task BuildDocumentAsync()
        {
            // This returns silently when inconsistencies exist, and it checks again after
            // BuildRequisitos so that problems recorded there also stop the build.
            if (EstadoValidar.TieneInconsistencias)
                return;

            await BuildRequisitos();
            if (EstadoValidar.TieneInconsistencias)
                return;

            // The helper calls are awaited in sequence in the order written. A debit note uses
            // RequestedMonetaryTotal from the debit-specific helper and DebitNoteLine, and it has
            // no type code. UBLExtensions starts empty for the signature step.
            DebitNoteType debitNote = new()
            {
                UBLExtensions = [],

                UBLVersionID = new IdentifierType("UBL 2.1"),

                CustomizationID = await FaceFuncsGen.GetCustomizationId(this),
                ProfileID = (await FaceFuncsGen.GetProfileId(this)),
                ProfileExecutionID = FaceFuncsGen.GetProfileExecutionID(this),

                ID = new IdentifierType(IdDocumentoFACE),

                UUID = await FaceFuncsGen.GetUUID(this),

                IssueDate = FechaDocumentoUtf,
                IssueTime = FaceFuncsGen.HoraDocumento(this),

                Note = FaceFuncsGen.GetNotes(this),

                DocumentCurrencyCode = Currency,

                LineCountNumeric =  FaceFuncsGen.GetLines(this),

                DiscrepancyResponse = await new FACE_DiscrepancyResponseHelper(this).GetResponsesAsync(),
                BillingReference = new FACE_BillingReferenceHelper(this).GetBillingReferences(),

                AccountingSupplierParty = await FaceFuncsGen.GetSupplierParty(this),
                AccountingCustomerParty = await FaceFuncsGen.GetCustomerParty(this),

                TaxRepresentativeParty = await FaceFuncsGen.GetTaxRepresentativeParty(this),
                PaymentMeans = await FaceFuncsGen.GetPaymentMeans(this),
                PaymentExchangeRate = await FaceFuncsGen.GetExchangeRate(this),
                TaxTotal = await FaceFuncsGen.GetTaxtTotal(this),
                RequestedMonetaryTotal = FaceFuncsGen.GetDebitNoteLegalMonetaryTotal(this),

                DebitNoteLine = await FaceFuncsGen.GetDebitNoteDetail(this),
            };

            // The document is stored before the namespace, notes and signature steps run against
            // it, and the signature extension runs last.
            UblDocument = debitNote;
            SetXmlNameSapaces(UblDocument);

            await FaceFuncsGen.SetNotesControl(this);
           
            FaceFuncsGen.SignatureExtension(this);
        }

        /// <summary>
        /// Establece los namespaces al documento ubl
        /// </summary>
        /// <param name="document">Documento</param>
        private void SetXmlNameSapaces(IBaseDocument document)
        {
            // Documents of any other type pass through untouched.
            if (document is DebitNoteType invoiceDocument)
            {
                // The map is rebuilt from scratch. The empty-string key makes the debit-note spec
                // the default namespace, and the other entries bind each prefix to its namespace.
                invoiceDocument.Xmlns = null;
                invoiceDocument.Xmlns = new()
                {
                    {"", Xmlns.DbNoteSpec2.NSpace },
                    { Xmlns.cac.Prefix, Xmlns.cac.NSpace },
                    { Xmlns.cbc.Prefix, Xmlns.cbc.NSpace },
                    { Xmlns.ds.Prefix, Xmlns.ds.NSpace },
                    { Xmlns.ext.Prefix, Xmlns.ext.NSpace },
                    { Xmlns.sts.Prefix, Xmlns.sts.NSpace },
                    { Xmlns.xades.Prefix, Xmlns.xades.NSpace },
                    { Xmlns.xades141.Prefix, Xmlns.xades141.NSpace },
                    { Xmlns.xsi.Prefix, Xmlns.xsi.NSpace }
                };

            }
        }

        #endregion
    }
}
