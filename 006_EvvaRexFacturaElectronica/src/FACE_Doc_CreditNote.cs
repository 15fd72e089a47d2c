/*
 * Builds an electronic credit note as a UBL 2.1 CreditNoteType on top of FACE_Doc_Base. Generar
 * sets the send and document types and runs Preproceso, which merges signature-prerequisite checks
 * into EstadoValidar and loads document info. It throws if any inconsistency was recorded;
 * otherwise BuildDocumentAsync fills the ID, UUID, QR code and currency, then assembles the
 * document from FaceFuncsGen and helper calls. Each helper receives this, so the shared inherited
 * state carries data between steps. The result goes into UblDocument, gets its XML namespaces, and
 * then passes through notes control and the signature extension.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Logging;
using EvvaRex.Tools.Dapper;
using Serilog;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using UblSharp.UnqualifiedDataTypes;

namespace EvvaRex.FacturaElectronica
{    
    public class FACE_Doc_CreditNote : FACE_Doc_Base
    {        
        #region "Constructores"
        /// <summary>
        /// Constructor de la clase FACE_Doc_CreditNote
        /// </summary>
        /// <param name="idDocumento">IdDocumento a generar</param>
        /// <param name="ambiente">Ambiente de ejecución</param>  
        /// <param name="infoComun">Los datos en común de encabezado</param>
        /// <param name="context">base de datos</param>    
        public FACE_Doc_CreditNote(string idDocumento, Ambiente ambiente, FACEDocInfoComun infoComun, DapperContext context) : base(idDocumento, ambiente, infoComun, context)
        {

        }
        #endregion             

        /// <summary>
        /// Genera un documento en el estandar fe NC
        /// </summary>        
        public override async Task Generar()
        {
            // Each phase below is timed as a child of this step and completed after its await
            // returns.
            var stepId = StepProfiler.ChildStep(Log.Logger, "Generar Nota Crédito Electrónica");
            // These are set before any helper runs, so the helpers that receive this see the
            // credit-note type.
            TipoDocumentoEnvio = FaceTipoDocumentoEnvio.NotasElectronicas;
            TipoDocumento = FACE_TipoDocumento.NotaCredito;

           
            var detailStep = StepProfiler.GetChild(stepId, "Preproceso()");
            await Preproceso();
            StepProfiler.CompleteStep(detailStep);
            

            // Problems found during preprocessing end generation here with an exception carrying
            // EstadoValidar's text, so BuildDocumentAsync is never reached.
            if (EstadoValidar.TieneInconsistencias)
                throw new Exception(EstadoValidar.ToString());
            
            detailStep = StepProfiler.GetChild(stepId, "BuildDocumentAsync()");
            await BuildDocumentAsync();
            StepProfiler.CompleteStep(detailStep);
            
        }

        #region "Requisitos"
        /// <summary>
        /// Nos da los requisitos fuera del UBLExtension
        /// </summary>
        /// <returns>Task</returns>
        private async Task BuildRequisitos()
        {
            // IdDocumentoFACE and Currency are stored on the instance and read back by
            // BuildDocumentAsync for ID and DocumentCurrencyCode.
            IdDocumentoFACE = FaceFuncsGen.GetDocumentId(this);
            // The result is cast to string for the UUID property here, while BuildDocumentAsync
            // calls GetUUID again and assigns it uncast to the UBL UUID.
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
            TipoDocumento = FACE_TipoDocumento.NotaCredito;
            
            
            // Signature-prerequisite results are merged into EstadoValidar instead of throwing;
            // Generar checks the combined state afterwards.
            EstadoValidar.JoinSimple(await FACE_Validar.VerificarRequisitosFirma(Context));
            
            await ConsultarDocInfo(DocInfoComun);            
        }

        /// <summary>
        /// Método para construir el documento        
        /// </summary>
        private async Task BuildDocumentAsync()
        {
            // The guard returns quietly, without an exception, and it is repeated after
            // BuildRequisitos so that anything added to EstadoValidar there also stops the build.
            if (EstadoValidar.TieneInconsistencias)
                return;

            await BuildRequisitos();
            if (EstadoValidar.TieneInconsistencias)
                return;


            // The initializer runs its expressions in the order written, so the awaited helper
            // calls run one after another from top to bottom. UBLExtensions starts empty and is
            // filled later by the signature step. Unlike the debit note, this sets
            // CreditNoteTypeCode and LegalMonetaryTotal.
            CreditNoteType creditNote = new()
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
                
                CreditNoteTypeCode = new FACE_CreditNoteTypeHelper(this).GetCreditNoteType(),

                Note = FaceFuncsGen.GetNotes(this),

                DocumentCurrencyCode = Currency,

                LineCountNumeric = FaceFuncsGen.GetLines(this),

                DiscrepancyResponse = await new FACE_DiscrepancyResponseHelper(this).GetResponsesAsync(),
                BillingReference = new FACE_BillingReferenceHelper(this).GetBillingReferences(),

                AccountingSupplierParty = await FaceFuncsGen.GetSupplierParty(this),                
                AccountingCustomerParty = await FaceFuncsGen.GetCustomerParty(this),

                TaxRepresentativeParty = await FaceFuncsGen.GetTaxRepresentativeParty(this),

                PaymentMeans = await FaceFuncsGen.GetPaymentMeans(this),

                PaymentExchangeRate = await FaceFuncsGen.GetExchangeRate(this),

                TaxTotal = await FaceFuncsGen.GetTaxtTotal(this),

                LegalMonetaryTotal = FaceFuncsGen.GetLegalMonetaryTotal(this),              

                CreditNoteLine = await FaceFuncsGen.GetCreditNoteDetail(this),

            };

            // The document must be stored before the namespace, notes and signature steps, which
            // work from UblDocument or from this.
            UblDocument = creditNote;
            SetXmlNameSapaces(UblDocument);

            // Notes control and the signature extension run only after the full document and its
            // namespaces exist, and the signature comes last.
            await FaceFuncsGen.SetNotesControl(this);

            
            FaceFuncsGen.SignatureExtension(this);

        }

        /// <summary>
        /// Establece los namespaces al documento ubl
        /// </summary>
        /// <param name="document">Documento</param>
        private void SetXmlNameSapaces(IBaseDocument document)
        {
            // Any document that is not a CreditNoteType is left unchanged.
            if (document is CreditNoteType invoiceDocument)
            {
                // The existing map is replaced entirely. The empty-string key sets the default
                // namespace to the credit-note spec, and each other entry maps a prefix to its
                // namespace.
                invoiceDocument.Xmlns = null;
                invoiceDocument.Xmlns = new()
                {
                    {"", Xmlns.CrNoteSpec2.NSpace },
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
