/*
 * Static inventory helpers. One checks that a movement's lots cannot push a lot balance below zero
 * in a warehouse that forbids negatives, reporting each case on an EstadoProceso. Another picks
 * the default warehouse from a company parameter. A third maps a movement type id to entry, exit
 * or transfer through a list of movement types that is loaded lazily and cached.
 */
using Dapper;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;


namespace EvvaRex.BussinessObjects.Inventario
{

    public static class ValidarInventario
    {

        /// <summary>
        /// Runs the synchronous lot check on a thread-pool task and returns its result; the state
        /// created here is replaced once the task finishes.
        /// </summary>
        public static async Task<EstadoProceso> TestNegativeInventoryByLoteAsync(IDetalleMovimiento Detalle, TipoMovimientoInventario tMov)
        {
            EstadoProceso estado = new EstadoProceso(Detalle);
            await Task.Factory.StartNew(() =>
            {
                estado = TestNegativeInventoryByLote(Detalle, tMov);
            });

            return estado;
        }

        
        /// <summary>
        /// Valida que el item + lote no pueda quededar en negativos en inventarios
        /// </summary>
        /// <param name="Detalle">DE</param>
        /// <param name="tMov">Tipo de transaccion de inventario</param>
        /// <returns>estado de la prueba</returns>
        private static EstadoProceso TestNegativeInventoryByLote(IDetalleMovimiento Detalle, TipoMovimientoInventario tMov)
        {
            EstadoProceso estado = new EstadoProceso(Detalle);
            // Cleared first so a flag from an earlier check does not survive a passing one.
            Detalle.InvNegativo = false;
            if (Detalle.Merlin_INV_Bodegas != null)
            {
                //valida solo si el movimiento
                //maneja inventario.
                if (Detalle.Merlin_INV_Bodegas.BitNoPermitirNegativos && Detalle.NumCantidad > 0)
                {
                    // Entries never reach the check; only exits and transfers are validated.
                    if (tMov == TipoMovimientoInventario.Salida || tMov == TipoMovimientoInventario.TrasladoEntreBodegas)
                    {
                        // A null lot list is treated as empty, leaving the state without
                        // inconsistencies.
                        var lotes = Detalle.EvvaRex_inv_MovimientoLote?.ToList() ?? new List<EvvaRex_inv_MovimientoLote>();
                        foreach (var lote in lotes)
                        {
                            // The stored quantity of this lot movement, zero when none is found,
                            // is subtracted so an edit validates only its change: saved 5 and now
                            // 8 validates 3, and with a balance of 2, 2 - 3 = -1 is reported.
                            var loteActual = InventariosRepository.GetEvvaRex_inv_MovimientoLoteById(lote.Id);

                            decimal LoteVlrActual = 0;
                            if (loteActual != null)
                                LoteVlrActual = (decimal)loteActual.Cantidad;

                            //0. ajustar el valor del saldo al actual.                    
                            decimal cantidadValidar = lote.Cantidad - LoteVlrActual;
                            var EvvaRex_inv_MaestroInventarioLotes = LotesInventariosRepository.GetEvvaRex_inv_MaestroInventarioLotesById((decimal)lote.IdLote,
                               Detalle.IntIdBodega.Value, Detalle.NumIdConcepto);

                            // Attached before the null fallback, so the state carries null when no
                            // master lot row exists.
                            estado.ObjetoAnalizadoAdjunto = EvvaRex_inv_MaestroInventarioLotes;
                            // A missing master lot row counts as a balance of zero.
                            if (EvvaRex_inv_MaestroInventarioLotes == null) EvvaRex_inv_MaestroInventarioLotes = new EvvaRex_inv_MaestroInventarioLotes { Saldo = 0 };
                            
                            if (EvvaRex_inv_MaestroInventarioLotes.Saldo - cantidadValidar < 0)
                            {
                                // Balance for the message; 1234.5 shows as 1,234.50.
                                string SaldoLote = string.Format("{0:#,#.00}", EvvaRex_inv_MaestroInventarioLotes.Saldo);
                                estado.AddInconsistencia("Bodega",
                                       string.Format(Errors.INVENTARIOS_LoteNoPermiteNegativos.Descripcion,
                                       Detalle.Merlin_INV_Bodegas.StrNombreBodega.Trim(), SaldoLote,
                                       Detalle.Merlin_UnidadesDeMedida.StrCodigoUM, lote.EvvaRex_inv_MaestroLotes.CodigoLote));
                                    // Every lot is checked, so one line can collect several
                                    // inconsistencies.
                                    Detalle.InvNegativo = true;
                            }
                        }
                    }
                }
            }

            return estado;
        }

        /// <summary>
        /// A missing IntIdBodega company parameter becomes id 0; the result is null when no
        /// warehouse has the id.
        /// </summary>
        public static Merlin_INV_Bodegas AsignarBodega(EvvaRex.Modelos.Transaccional.EvvaRexEntities dbContext)
        {
            int? IdBodega = null;
            if (EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresa("IntIdBodega") == null) IdBodega = 0; else IdBodega = EvvaRex.Modelos.Transaccional.ParametrosEmpresa.ParametroEmpresaToInt("IntIdBodega");
            Merlin_INV_Bodegas BodegaUse = null;
            if (IdBodega != null) BodegaUse = dbContext.Merlin_INV_Bodegas.Where(x => x.IntIdBodega == IdBodega).FirstOrDefault();
            return BodegaUse;
        }

        /// <summary>
        /// Retorna el tipo de movimiento para el IdTipoMovimiento (I, O, R, N) segun (EvvaRex_inv_tipomovimiento)
        /// </summary>
        /// <param name="IdMovimiento"></param>
        /// <returns></returns>
        public static TipoMovimientoInventario TipoMovimiento(int? IdMovimiento)
        {
            // Stays N only if the lookup throws; an unknown id makes FirstOrDefault return null
            // instead, and both cases end as NoDefinido.
            string Resultado = "N";
            try
            {
                Resultado = ListaTipoMovimientos
                            .Where(x => x.IntIdMovimientoInv == IdMovimiento)
                            .Select(x => x.StrSentido).FirstOrDefault();
            }
            catch (Exception Ex)
            {
            }

            switch (Resultado)
            {
                case "I":
                    return TipoMovimientoInventario.Entrada;
                case "O":
                    return TipoMovimientoInventario.Salida;
                case "T":
                    return TipoMovimientoInventario.TrasladoEntreBodegas;
                default:
                    return TipoMovimientoInventario.NoDefinido;
            }
        }

       

        /// <summary>
        /// Loaded from the default connection on first read and kept for the life of the process;
        /// setting null forces a reload on the next read.
        /// </summary>
        private static List<Merlin_INV_TipoMovimiento> _ListaTipoMovimientos;
        public static List<Merlin_INV_TipoMovimiento> ListaTipoMovimientos
        {
            get
            {
                if (_ListaTipoMovimientos == null)
                {
                    using (var Cx = Tools.Dapper.Cx.Default())
                    {
                        _ListaTipoMovimientos = Cx.Select<Merlin_INV_TipoMovimiento>().ToList();
                    }
                }
                return _ListaTipoMovimientos;
            }
            set { _ListaTipoMovimientos = value; }
        }
    }
}
