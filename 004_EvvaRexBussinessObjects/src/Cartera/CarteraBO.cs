using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Cartera
{
    /// <summary>
    /// Receivables/payables of documents for the EF callers (editors, confirmation, voiding): applies a
    /// document in cartera through CarteraFuncs over a Dapper context on the same connection, and keeps
    /// the problems found in EstadoValidar.
    /// </summary>
    public class CarteraBO
    {
        public CarteraBO(EvvaRexEntities db)
        {
            Db = db;
            EstadoValidar = new EstadoProceso();
        }

        public EvvaRexEntities Db { get; }

        public EstadoProceso EstadoValidar { get; }

        /// <summary>
        /// Applies the document in cartera with its own module; a document that does not exist is
        /// recorded as a problem.
        /// </summary>
        public async Task ProcesarDocumentoAsync(string idDocumento)
        {
            try
            {
                var idModulo = await Db.Merlin_MovimientoDocumentosFacturacion_Enc.AsNoTracking()
                    .Where(x => x.StrIdDocumento == idDocumento).Select(x => (int?)x.IntIdModulo).FirstOrDefaultAsync();
                if (idModulo == null)
                {
                    EstadoValidar.AddInconsistencia("CarteraBO.ProcesarDocumentoAsync()", Errors.CARTERA_ErrorInternoDeProgramacion.Descripcion);
                    return;
                }
                using (var dpCx = Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString))
                    await CarteraFuncs.AplicarDocumentoEnCarteraAsync(idDocumento, (Modules)idModulo.Value, dpCx);
            }
            catch (Exception ex)
            {
                EstadoValidar.AddInconsistencia("", "CarteraBO.ProcesarDocumentoAsync()", ex);
            }
        }

        /// <summary>
        /// Applies the whole document in cartera; in the conversion pass (CompatibilidadCartera) a
        /// document applied without problems then keeps compatibilidadFinal as its mark (0: nothing
        /// left to convert), so the conversion does not take it again.
        /// </summary>
        public async Task ProcesarDocumentoAsync(string idDocumento, int compatibilidadFinal, ActualizarCompatibilidadCartera actualizar)
        {
            await ProcesarDocumentoAsync(idDocumento);
            if (actualizar == ActualizarCompatibilidadCartera.CompatibilidadCartera && !EstadoValidar.TieneInconsistencias)
            {
                using (var dpCx = Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString))
                    await dpCx.ExecuteAsync("update Merlin_MovimientoDocumentosFacturacion_Enc set CompatibilidadCartera = @compatibilidadFinal where StrIdDocumento = @idDocumento",
                        new { compatibilidadFinal, idDocumento });
            }
        }

        /// <summary>
        /// For the callers that hold a Dapper context (the third-party import): Db stays empty and
        /// the third party's reprocessing runs over this context.
        /// </summary>
        public CarteraBO(DapperContext context)
        {
            Context = context;
            EstadoValidar = new EstadoProceso();
        }

        public DapperContext Context { get; }

        /// <summary>
        /// Reprocesses the receivables of one third party (CarteraFuncs.ReprocesarTerceroAsync) over
        /// Context, or over a context on Db's connection; its problems go to EstadoValidar.
        /// </summary>
        public async Task ReprocesarCarteraByTercAsync(decimal idTercero)
        {
            var validable = new Validable { EstadoValidar = EstadoValidar };
            using (var dpCx = Context == null ? Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString) : Context.Clone())
                await validable.ReprocesarTerceroAsync(idTercero, dpCx);
        }
    }
}
