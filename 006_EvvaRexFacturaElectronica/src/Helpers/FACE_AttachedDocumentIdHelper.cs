/*
 * Returns the next consecutive number for attached documents in the document's context. If no
 * document type is found for the AttachedDocument module, it first creates one and associates it
 * with that module. When no number can be obtained, it records an error inconsistency on the
 * document's validation state and returns null, so callers must check the result for null.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica.Helpers
{
    /// <summary>
    /// Clase para realizar controles de envío a la DIAN.
    /// </summary>
    public class FACE_AttachedDocumentIdHelper
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="doc">Documento que se va a enviar a DIAN,</param>
        public FACE_AttachedDocumentIdHelper(IFaceDoc doc)
        {
            // Documento is the only state this helper keeps, and its Context is passed to every
            // lookup below.
            Documento = doc;
        }

        private IFaceDoc Documento { get; set; }

        /// <summary>
        /// Obtiene el consecutivo del FACE_AttachedDocument.
        /// </summary>
        /// <returns>String que representa el consecutivo.</returns>
        public async Task<string> GetAttachadeDocId()
        {
            Modelos.Shared.Transaccional.Merlin_TiposDocumentos existe = await BussinessObjects.Funcs
                .GetTipoDocuByModule(Modelos.Shared.Enums.Modules.AttachedDocument, Documento.Context);
            // The type is created and linked only when the module lookup comes back null. Its
            // return value is used only for the association; the numbering call below looks the
            // module up by its integer value, not by this object.
            if (existe == null)
            {
                Modelos.Shared.Transaccional.Merlin_TiposDocumentos doc = 
                    await BussinessObjects.TipoDocFuncs.CrearTipoDocumento("ATTD", "ATTACHED DOCUMENT", Documento.Context);
                await BussinessObjects.TipoDocFuncs.AsociarDocumentoAModuloAsync(doc, Modelos.Shared.Enums.Modules.AttachedDocument, Documento.Context);
            }
            Modelos.DataRepository.Documento documento = await BussinessObjects.DocEngine.Validations.EngineFuncs.GetNextDocumentIdAsync((int)Modelos.Shared.Enums.Modules.AttachedDocument, Documento.Context);
            // Only a non-null result yields a number, which is formatted with "G0" and trimmed
            // before it is returned.
            if (documento != null) return documento.NumDocumento.ToString("G0").Trim();
            // The inconsistency has an empty first argument, the Errores resource message, type
            // Error and group Otros.
            Documento.EstadoValidar.AddInconsistencia(
                "", Recursos.Lenguaje.Errores.FACE_AttachedDocumentSinAsignar, TipoInconsistencia.Error, GrupoInconsistencias.Otros);
            return null;
        }
    }
}
