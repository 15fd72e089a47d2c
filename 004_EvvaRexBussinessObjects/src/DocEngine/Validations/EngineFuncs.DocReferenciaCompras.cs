/*
 * Checks that a purchase reference document is filled in and not already used by another
 * non-annulled billing header with the same module and contract or supplier. One version validates
 * an EngineDocument; the other validates an imported Excel header and also sets its ImportId. Both
 * query through a cloned Dapper context that is disposed when the method ends, and both report
 * problems by recording errors rather than throwing.
 */
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static async Task NoDuplicarDocRefenciaCompras(EngineDocument document)
        {
            // The query runs on a clone of the document's context, which is disposed when the
            // method returns.
            using var context = document.Context.Clone();
            document.Header.EstadoValidar.HandleError(document.Header.StrDocReferenciaCompras.IsNullOrEmptyOrWhiteSpace(),
                Errors.DOCUMENTO_DocReferenciaRequeridoCompras);

            // A missing reference stops here, so the duplicate query never runs with a blank
            // value.
            if (document.Header.EstadoValidar.HasError(Errors.DOCUMENTO_DocReferenciaRequeridoCompras)) return;

            // A null id becomes empty, so a new unsaved document matches any existing header with
            // the same reference, while a saved one skips its own row.
            var idDoc = document.Header.StrIdDocumento ?? string.Empty;
            var other = await context
                .Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                .Where(x =>
                    x.IntIdModulo == document.Header.IntIdModulo &&
                    x.NumIdContrato == document.Header.NumIdContrato &&
                    x.StrDocReferenciaCompras == document.Header.StrDocReferenciaCompras &&
                    x.StrIdDocumento != idDoc &&
                    x.BitEstadoAnulado == false)
                .FirstOrDefaultAsync();
            document.Header.EstadoValidar.HandleError(other != null, 
                Errors.DOCUMENTO_DocReferenciaYaExiste, 
                new object[] { other?.StrDocReferenciaCompras, other?.StrIdDocumento },
                default, null, true);
        }

        /// <summary>
        /// Evalúa que el documento con el DocReferenciaCompras no exista y genera el ImportId verificando que DocReferenciaCompras no se encuentre vacío, nulo o en blanco
        /// </summary>
        public static async Task NoDuplicarDocRefenciaComprasPreview(
            ImportComprasExcelHeader header,
            DapperContext context)
        {
            using var contextClone = context.Clone();

            // No early return follows this check, so a whitespace-only reference is still queried;
            // only a null one skips the query.
            header.HandleError(header.DocReferenciaCompras.IsNullOrEmptyOrWhiteSpace(),
                Errors.DOCUMENTO_DocReferenciaRequeridoCompras);

            Merlin_MovimientoDocumentosFacturacion_Enc? other = null;

            if (header.DocReferenciaCompras is not null)
                other = await contextClone
                    .Select<Merlin_MovimientoDocumentosFacturacion_Enc>()
                    .Where(x =>
                        x.IntIdModulo == (int)header.Modulo &&
                        x.NumIdContrato == header.IdProveedor &&
                        x.StrDocReferenciaCompras == header.DocReferenciaCompras &&
                        x.BitEstadoAnulado == false)
                    .FirstOrDefaultAsync();

            // Here the document's own row is excluded after the query, by comparing ids, instead
            // of in the Where clause.
            header.EstadoValidar.HandleError(other != null && header.StrIdDocumento != other.StrIdDocumento,
                Errors.DOCUMENTO_DocReferenciaYaExiste,
                new object[] { other?.StrDocReferenciaCompras, other?.StrIdDocumento },
                default, null, true);

            // When a duplicate was recorded, ImportId is cleared to null; otherwise it is built
            // from the supplier's NIT, which may be null, and the reference.
            header.ImportId = header.HasError(Errors.DOCUMENTO_DocReferenciaYaExiste)
                    ? null
                    : GenerarImportId(header.Tercero?.StrNitUsuario, header.DocReferenciaCompras);
        }
    }
}
