/*
 * Picks the UBL CustomizationID, the operation type code, for an electronic document.
 * SetCustomizationId dispatches on TipoDocumento. Invoices, credit notes and debit notes each look
 * up the document's tag in their own operation-type group through GetOperationTag. When no tag is
 * found, they fall back to a fixed default tag code. A missing tag still records an error-level
 * inconsistency in EstadoValidar, so the fallback fills the value without hiding the gap; every
 * other document type yields null.
 */
using EvvaRex.FacturaElectronica.Enums;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UblSharp.UnqualifiedDataTypes;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_CustomizationHelper
    {

        public FACE_CustomizationHelper(IFaceDoc doc)
        {
            Documento = doc;
        }

        private IFaceDoc Documento { get; set; }

        public async Task<IdentifierType> SetCustomizationId()
        {
            switch (Documento.TipoDocumento)
            {
                case FACE_TipoDocumento.Invoice: return await GetInvoiceCustomizationId();

                case FACE_TipoDocumento.CreditNote: return await GetCreditNoteCustomizationId();

                case FACE_TipoDocumento.DebitNote: return await GetDebitNoteCustomizationId();

                // These types return null without recording anything. A type outside every listed
                // case adds an inconsistency naming the type, and it also returns null.
                case FACE_TipoDocumento.NotAsigned:
                case FACE_TipoDocumento.InvoiceExport:
                case FACE_TipoDocumento.ContingenceInvoice:
                case FACE_TipoDocumento.ApplicationResponse:
                case FACE_TipoDocumento.AttachedDocument:
                    break;

                default:
                    Documento.EstadoValidar.AddInconsistencia("", "FACE_CustomizationHelper.SetCustomizationId(): Tipo de operacion no implementado para " + Documento.TipoDocumento.ToString());
                    break;
            }

            return null;
        }

        private async Task<IdentifierType> GetDebitNoteCustomizationId()
        {
            var tag = await GetOperationTag(EvvaRexTagsGroups.FACE_TipoOperacionNotaDebito);

            // tag?.Codigo is null when GetOperationTag found no tag, so ?? resolves the default
            // debit-note code through the document's context. The inconsistency already recorded
            // stays in place. The invoice and credit-note methods below follow the same pattern
            // with their own groups and defaults.
            return new IdentifierType
            {
                Value = tag?.Codigo.Trim() ??
                (await Tags.FACE_TipoOperacionNotaDebito.NotaDebitoQueReferenciaUnaFacturaElectronica.GetTagCode(Documento.Context))
            };

        }

        private async Task<IdentifierType> GetInvoiceCustomizationId()
        {
            var tag = await GetOperationTag(EvvaRexTagsGroups.FACE_TipoOperacionFactura);

            return new IdentifierType
            {
                Value = tag?.Codigo.Trim() ??
                (await EvvaRexTags.FACE_TipoOperacionFactura_FacturaDeVenta.GetTagCode(Documento.Context))
            };
        }

        private async Task<IdentifierType> GetCreditNoteCustomizationId()
        {
            var tag = await GetOperationTag(EvvaRexTagsGroups.FACE_TipoOperacionNotaCredito);

            return new IdentifierType
            {
                Value = tag?.Codigo.Trim() ??
                (await Tags.FACE_TipoOperacionNotaCredito.NotaCreditoQueReferenciaUnaFacturaElectronica.GetTagCode(Documento.Context))
            };

        }

        /// <summary>
        /// Looks up the document's tag in the given group and returns it; when there is none, it
        /// logs an error inconsistency and returns null.
        /// </summary>
        private async Task<EvvaRex_Tags> GetOperationTag(EvvaRexTagsGroups tipoEtiqueta)
        {
            using (DapperContext dpCx = ConnectionHelper.DapperContextFromEfFactory(Documento.Context))
            {
                // A bare entity holding only StrIdDocumento is used for the tag query. Its
                // TagIdEntidad and TagTipoEntidad also feed the task parameters below.
                var doc = new Merlin_MovimientoDocumentosFacturacion_Enc { StrIdDocumento = Documento.StrIdDocumento };

                // Task descriptor attached to the inconsistency. Its parameters are the entity id,
                // the entity type and the group's numeric value, so a group value of 5 is passed
                // as "5".
                Modelos.Shared.Base.MerlinTaskInfo info = new Modelos.Shared.Base.MerlinTaskInfo
                {
                    TaskId = "ADMINISTRATIVO_Etiquetar",
                    Parameters = new List<string>
                    {
                            (doc.TagIdEntidad).ToString(),
                            doc.TagTipoEntidad.ToString(),
                            ((int)tipoEtiqueta).ToString()
                    }
                };


                var tag = await doc.GetTagByGroup(tipoEtiqueta, dpCx);

                if (tag == null)
                    Documento.EstadoValidar.AddInconsistencia("",
                        Recursos.Lenguaje.Errores.FACE_DocumentoSinEtiquetaTipoOperacion,
                        Modelos.Shared.Base.TipoInconsistencia.Error,
                        Modelos.Shared.Base.GrupoInconsistencias.Ninguna,
                        null,
                        new[] { info });

                return tag;

            }

        }

    }
}
