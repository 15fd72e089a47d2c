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
}
}
