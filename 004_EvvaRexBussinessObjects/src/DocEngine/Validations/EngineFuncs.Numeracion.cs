using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The document type the header is confirmed into (IntIdDocumentoConfirmar, else its own type), read
        /// with an update lock on the caller's context, so its counter stays held until that transaction ends.
        /// </summary>
        static async Task<Merlin_TiposDocumentos> GetTipoDocWithLock(Merlin_MovimientoDocumentosFacturacion_Enc header, DapperContext context)
        {
            int idTipo = header.IntIdDocumentoConfirmar != 0 ? header.IntIdDocumentoConfirmar : header.IntIdDocumento;
            return (await context.QueryAsync<Merlin_TiposDocumentos>(
                "select * from Merlin_TiposDocumentos with (updlock, rowlock) where IntIdDocumento = @idTipo", new { idTipo })).FirstOrDefault();
        }

        /// <summary>
        /// A document already stands under this final id (or working id).
        /// </summary>
        static async Task<bool> ExisteDocumentoConId(string idDocumentoFinal, DapperContext context)
            => (await context.QueryAsync<int>(
                "select count(1) from Merlin_MovimientoDocumentosFacturacion_Enc where StrIdDocumentoFinal = @id or StrIdDocumento = @id",
                new { id = idDocumentoFinal })).FirstOrDefault() > 0;
    }
}
