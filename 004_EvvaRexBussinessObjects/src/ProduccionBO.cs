using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// Production of a document's items: works in the mode the document gives and over the context
    /// the caller hands in, with the production warehouse and inventory movement type that
    /// ProduccionBOParameters loads from the company settings.
    /// </summary>
    public class ProduccionBO
    {
        public ProduccionBO(ModoDelDocumento modo, EvvaRexEntities db)
        {
            Modo = modo;
            Db = db;
        }

        public ModoDelDocumento Modo { get; }
        public EvvaRexEntities Db { get; }

        /// <summary>Warehouse where the production is recorded (IntIdbodegaEmpresa).</summary>
        public Merlin_INV_Bodegas Bodega => ProduccionBOParameters.BodegaPredeterminadaProduccion;

        /// <summary>Inventory movement type of the production order module.</summary>
        public Merlin_INV_TipoMovimiento TipoMovimientoInv => ProduccionBOParameters.TipoMovimientoInv;

        /// <summary>Problems found while loading the production settings.</summary>
        public EstadoProceso EstadoValidar => ProduccionBOParameters.EstadoValidar;
    
        /// <summary>
        /// Builds the kitchen order (comanda) of the confirmed document over the caller's context, without printing it:
        /// the callers print it where the document has a location.
        /// </summary>
        public async Task<EstadoProceso> ProcesarComanda(string idDocumento)
        {
            using var dpCx = EvvaRex.Tools.Dapper.ConnectionHelper.DapperContextFromEfFactory(Db);
            return await DocEngine.Validations.EngineFuncs.GenerarComandaAsync(idDocumento, EvvaRex.Modelos.Shared.Enums.PrintVersionOptions.LastVersion, dpCx,
                EvvaRex.Modelos.Shared.Printing.ComandaPrintDispatch.None);
        }

        /// <summary>
        /// Gives every line of the document that is produced when sold (BitGenerarOPAlvender) and has no
        /// production id yet its production order: the id "P-" plus the line's transaction (as DocumentsBO forms it
        /// for order lines), the production warehouse and the production order's inventory movement.
        /// </summary>
        public Task<int> ProcesarOrdenProduccionAsync(string idDocumento) => GenerarOrdenesProduccionAsync(idDocumento);

        /// <summary>Gives every pending produced-when-sold line of every document its production order.</summary>
        public Task<int> ReprocesarTodo() => GenerarOrdenesProduccionAsync(null);

        /// <summary>
        /// Gives the production orders of the documents listed, one id a line, in the file
        /// ReprocesarProduccion.txt of the user's Produccion documents folder; without that file nothing is done.
        /// </summary>
        public async Task<int> ReprocesarDesdeArchivo()
        {
            var archivo = System.IO.Path.Combine(FilesBO.FileHelper.DocumentsFolder("Produccion"), "ReprocesarProduccion.txt");
            if (!System.IO.File.Exists(archivo))
                return 0;
            int lineas = 0;
            foreach (var idDocumento in System.IO.File.ReadAllLines(archivo).Select(l => l.Trim()).Where(l => l.Length > 0))
                lineas += await GenerarOrdenesProduccionAsync(idDocumento);
            return lineas;
        }

        private async Task<int> GenerarOrdenesProduccionAsync(string idDocumento)
        {
            using (var context = EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString))
            {
                return await context.ExecuteAsync(
                    "update Merlin_Movimientos_Pedidos set IdProduccion = 'P-' + ltrim(str(NumIdTransaccion, 20, 0)), " +
                    "IntIdBodega = @IntIdBodega, IntIdMovimientoInv = @IntIdMovimientoInv " +
                    "where BitGenerarOPAlvender = 1 and IdProduccion is null and (@StrIdDocumento is null or StrIdDocumento = @StrIdDocumento)",
                    new { IntIdBodega = Bodega?.IntIdBodega, IntIdMovimientoInv = TipoMovimientoInv?.IntIdMovimientoInv, StrIdDocumento = idDocumento });
            }
        }
    }
}
