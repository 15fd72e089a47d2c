using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Cartera
{
    public partial class CarteraBO
    {
        /// <summary>
        /// Applies the document in cartera under the module given (0: the document's own module). In a mode
        /// other than Todo the mode is then stored as the document's CompatibilidadCartera mark, so a document
        /// processed with CompatibilidadCartera is no longer among those ConvertMerlinToEvvaRex still converts.
        /// </summary>
        public async Task ProcesarDocumentoAsync(string idDocumento, int idModulo, ActualizarCompatibilidadCartera modo)
        {
            try
            {
                if (idModulo == 0)
                    idModulo = await Db.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking()
                        .Where(x => x.StrIdDocumento == idDocumento).Select(x => (int?)x.IntIdModulo).FirstOrDefaultAsync() ?? 0;
                if (idModulo == 0)
                {
                    EstadoValidar.AddInconsistencia("CarteraBO.ProcesarDocumentoAsync()", Errors.CARTERA_ErrorInternoDeProgramacion.Descripcion);
                    return;
                }
                using (var dpCx = Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString))
                {
                    await CarteraFuncs.AplicarDocumentoEnCarteraAsync(idDocumento, (Modules)idModulo, dpCx);
                    if (modo != ActualizarCompatibilidadCartera.Todo)
                        await dpCx.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set CompatibilidadCartera = @modo where StrIdDocumento = @idDocumento",
                            new { modo = (int)modo, idDocumento });
                }
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "CarteraBO.ProcesarDocumentoAsync()", ex);
            }
        }
    }
}
