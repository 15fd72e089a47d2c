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

        /// <summary>Stored production rows (materials to consume) of the order that LoadOPDetail read.</summary>
        public System.Collections.Generic.List<Merlin_Movimientos_Produccion> DetalleOP { get; private set; } = new System.Collections.Generic.List<Merlin_Movimientos_Produccion>();

        /// <summary>Reads the stored production rows of the production order.</summary>
        public async Task LoadOPDetail(string idDocumento)
        {
            using (var context = EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString))
            {
                DetalleOP = (await context.QueryAsync<Merlin_Movimientos_Produccion>(
                    "select * from Merlin_Movimientos_Produccion with(nolock) where StrIdDocumento = @StrIdDocumento",
                    new { StrIdDocumento = idDocumento })).ToList();
            }
        }

        /// <summary>
        /// Deletes the stored production rows of the order line (by its IdProduccion) and empties its materials.
        /// </summary>
        public async Task EliminarDetalle(IDetalleMovimiento detalle)
        {
            if (detalle?.IdProduccion == null) return;
            using (var context = EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString))
            {
                await context.ExecuteAsync("delete from Merlin_Movimientos_Produccion where IdProduccion = @IdProduccion", new { detalle.IdProduccion });
            }
            DetalleOP.RemoveAll(x => x.IdProduccion == detalle.IdProduccion);
            detalle.Merlin_Movimientos_Produccion = new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Produccion>();
        }

        /// <summary>
        /// Takes an order line (the item to produce and its quantity) to production: the item must be
        /// marked as produced and the production settings loaded (else EvvaRexException); the line gets its
        /// production id, the production warehouse and movement, and its materials become those of the item's
        /// technical sheet for the line's quantity (a material's quantity per the sheet's yield of the item),
        /// consumed from the production warehouse with the materials consumption movement.
        /// </summary>
        public async Task ProducirActualizarItem(IDetalleMovimiento detalle)
        {
            if (detalle == null || detalle.NumIdConcepto == 0) return;
            if (EstadoValidar.TieneInconsistencias)
                throw new EvvaRex.Modelos.Shared.EvvaRexException(EstadoValidar.ListaInconsistencias.First().Descripcion);

            using (var context = EvvaRex.Tools.Dapper.Cx.DapperContextFromEfFactory(Db.Database.Connection.ConnectionString))
            {
                var item = (await context.QueryAsync<Merlin_ConceptosFacturacion>(
                    "select * from Merlin_ConceptosFacturacion with(nolock) where NumIdConcepto = @NumIdConcepto",
                    new { detalle.NumIdConcepto })).FirstOrDefault();
                if (item == null || !item.BitProducido)
                    throw new EvvaRex.Modelos.Shared.EvvaRexException(string.Format(Errors.PRODUCCION_ItemNoMarcadoComoProduccion.Descripcion, item?.StrDescripcionConcepto ?? detalle.NumIdConcepto.ToString()));

                var ficha = (await context.QueryAsync<Merlin_vw_Produccion_FT_Materiales_Producir>(
                    "select * from Merlin_vw_Produccion_FT_Materiales_Producir with(nolock) where NumIdConceptoPadre = @NumIdConcepto",
                    new { detalle.NumIdConcepto })).ToList();

                await EliminarDetalle(detalle);
                detalle.IdProduccion = detalle.IdProduccion ?? System.Guid.NewGuid().ToString().Substring(0, 20);
                detalle.Merlin_Movimientos_Produccion = detalle.Merlin_Movimientos_Produccion ?? new System.Collections.ObjectModel.ObservableCollection<Merlin_Movimientos_Produccion>();
                detalle.IntIdBodega = Bodega?.IntIdBodega;
                detalle.IntIdMovimientoInv = TipoMovimientoInv?.IntIdMovimientoInv;

                // the sheet lists the item itself with the quantity it yields; without that row it yields one
                var rendimiento = ficha.FirstOrDefault(x => x.NumIdConcepto == detalle.NumIdConcepto)?.NumCantidad ?? 0;
                if (rendimiento == 0) rendimiento = 1;
                var consumo = ProduccionBOParameters.TipoMovimientoInvConsumoMateriales;
                foreach (var material in ficha.Where(x => x.NumIdConcepto != detalle.NumIdConcepto))
                {
                    var porUnidad = material.NumCantidad / rendimiento;
                    var fila = new Merlin_Movimientos_Produccion
                    {
                        StrIdDocumento = detalle.StrIdDocumento,
                        NumIdTransaccion = detalle.NumIdTransaccion,
                        IdProduccion = detalle.IdProduccion,
                        NumIdConcepto = detalle.NumIdConcepto,
                        NumCantidadConcepto = detalle.NumCantidad,
                        NumIdConceptoMaterial = material.NumIdConcepto,
                        IntIdITEM = material.NumIdConcepto,
                        IntIdItemPadre = detalle.NumIdConcepto,
                        NumConsumoEstandar = porUnidad,
                        IntIdUmConsumoEstandar = material.IntIdUMConsumoEstandar,
                        IntIdUM = material.IntIdUmConsumoItem,
                        NumCantidad = porUnidad * detalle.NumCantidad,
                        NumCantidadUMConsumo = porUnidad * detalle.NumCantidad,
                        NumCantidadAProducir = porUnidad * detalle.NumCantidad,
                        NumCantidadFTPadre = rendimiento,
                        IntIdBodega = consumo?.IntIdBodega ?? Bodega?.IntIdBodega ?? 0,
                        Bodega = consumo?.IntIdBodega ?? Bodega?.IntIdBodega ?? 0,
                        IntIdMovimientoInv = consumo?.IntIdMovimientoInv ?? 0,
                        TipoMovimiento = consumo?.IntIdMovimientoInv ?? 0,
                        IdFichatecnica = material.IntIdFichaTecnicaProduccion,
                        IntIdFichaTecnicaProduccion = material.IntIdFichaTecnicaProduccion ?? 0,
                        SecuenciaComponenteFT = material.SecuenciaComponenteFt,
                        NivelArbol = 2,
                    };
                    detalle.Merlin_Movimientos_Produccion.Add(fila);
                    DetalleOP.Add(fila);
                }
            }
        }
    }
}
