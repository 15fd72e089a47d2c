/*
 * Builds the UBL discrepancy response for a credit or debit note from the tag the document
 * carries. The send type picks the tag group, and that group's tag is looked up for the document.
 * With no tag, an inconsistency is recorded, with a task link to tag the document, and null is
 * returned. Otherwise the result is a one-item list that references the original document.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Tools.Dapper;
using EvvaRex.FacturaElectronica.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UblSharp;
using UblSharp.CommonAggregateComponents;

namespace EvvaRex.FacturaElectronica.Helpers
{
    public class FACE_DiscrepancyResponseHelper
    {
        public FACE_DiscrepancyResponseHelper(IFaceDoc doc) { Documento = doc; }

        public IFaceDoc Documento { get; set; }

        public async Task<List<ResponseType>> GetResponsesAsync()
        {
            // Only NotaCreditoCancelacion switches to the annulment group; any other send type
            // keeps this correction group.
            EvvaRexTagsGroups group = EvvaRexTagsGroups.FACE_CDEE_CodigoCorreccion;

            switch (Documento.TipoDocumentoEnvio)
            {
                case FaceTipoDocumentoEnvio.NotaCredito:
                    group = EvvaRexTagsGroups.FACE_CDEE_CodigoCorreccion;
                    break;
                case FaceTipoDocumentoEnvio.NotaDebito:
                    group = EvvaRexTagsGroups.FACE_CDEE_CodigoCorreccion;
                    break;
                case FaceTipoDocumentoEnvio.NotaCreditoCancelacion:
                    group = EvvaRexTagsGroups.FACE_CDEE_CodigoAnulacion;
                    break;
            }

            var doc = new Merlin_MovimientoDocumentosFacturacion_Enc() { StrIdDocumento = Documento.StrIdDocumento };

            EvvaRex_Tags tag = await doc.GetTagByGroup(group, Documento.Context);

            // The task info is used only by the missing-tag inconsistency. Its parameters are the
            // tag entity id, the entity type and the numeric group, read from doc after the
            // lookup.
            MerlinTaskInfo info = new MerlinTaskInfo(Labels.TAGS_Titulo, TaskInfoType.MenuOption)
            {
                TaskId = "ADMINISTRATIVO_Etiquetar",
                Parameters = new List<string> { doc.TagIdEntidad.ToString(), doc.TagTipoEntidad.ToString(), ((int)group).ToString() }
            };

            // NotaCredito93 gets the credit-note message, and every other document type gets the
            // debit-note message. Execution then falls through to return null.
            if (tag == null)
                Documento.EstadoValidar.AddInconsistencia("", Documento.TipoDocumento == FACE_TipoDocumento.NotaCredito93 ? Errores.FACE_NotaCreditoSinConcepto : Errores.FACE_NotaDebitoSinConcepto, default(TipoInconsistencia), default(GrupoInconsistencias), null, new MerlinTaskInfo[] { info });
            else
            {
                string refId = FaceFuncsGen.GetDocumentId(Documento.DocInfo.DocumentoReferencia.NumDocumentonumero, Documento.DocInfo.DocumentoReferencia.StrPrefijoDocumento);

                var lst = new List<ResponseType>()
                {
                    new ResponseType()
                    {
                        // NotaCreditoCancelacion93SIN always sends code "5" with description
                        // "Otros", but it still needs a tag to reach this branch. For the other
                        // types, a null Codigo or NombreTag leaves the value null.
                        ReferenceID = refId,
                        ResponseCode = new UblSharp.UnqualifiedDataTypes.CodeType() { Value = Documento.TipoDocumento == FACE_TipoDocumento.NotaCreditoCancelacion93SIN ? "5" : tag.Codigo?.Trim() },
                        Description = new List<UblSharp.UnqualifiedDataTypes.TextType>() { new UblSharp.UnqualifiedDataTypes.TextType() { Value = Documento.TipoDocumento == FACE_TipoDocumento.NotaCreditoCancelacion93SIN ? "Otros" : tag.NombreTag?.Trim() } }
                    }
                };

                return lst;
            }

            return null;
        }
    }
}
