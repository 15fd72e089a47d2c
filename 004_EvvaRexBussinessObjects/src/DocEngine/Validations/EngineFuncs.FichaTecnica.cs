/*
 * Builds and stores the material reservations of an order line, and the suggested tip of a
 * document. CargarFichaTecnica works on a cloned context. It reads the reservations already saved
 * for the line's transaction and the item's technical sheet. It then sends a produced item to the
 * recipe path and any other item to the no-recipe path. UpdateOrInsertDetalleReservaAsync stores a
 * single reservation row, keyed by transaction, concept and date. The tip method chooses whether
 * ModificarPropina adds, updates or deletes the tip row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Dapper;

using EvvaRex.Tools.Dapper;


using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;

using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using static Dapper.SqlMapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public static async Task CargarFichaTecnica(EngineDocument doc, IDetalleMovimiento det)
        {
            // Works on a clone of the document's context, which is disposed when the block ends,
            // so these reads do not go through doc.Context itself.
            using (var contextClone = Cx.Clone(doc.Context))
            {
                try
                {
                    // Reservations already stored for this transaction; the recipe path matches
                    // each material against them by concept.
                    var detalleActual = await contextClone.Select<Merlin_Movimientos_Pedidos_DetalleReserva>()
                            .WithNoLock().Where(x => x.NumIdTransaccion == det.NumIdTransaccion)
                            .ToListAsync();

                    var datosFicha = await
                            EvvaRex.BussinessObjects.Items.ItemFuncs.GetFichaTecnicaByIdITemAsync<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>(det.NumIdConcepto, contextClone);

                    // The recipe path adds new reservations to this collection, so it must exist
                    // before either path runs.
                    det.Merlin_Movimientos_Pedidos_DetalleReserva = det.Merlin_Movimientos_Pedidos_DetalleReserva
                            ?? new ObservableCollection<Merlin_Movimientos_Pedidos_DetalleReserva>();

                    if (det.Merlin_ConceptosFacturacion.BitProducido)
                        ProcesarConsumoPorReceta(doc, det, detalleActual, datosFicha);
                    else ProcesarConsumoSinReceta(doc, det, detalleActual, datosFicha);
                }
                catch (Exception ex)
                {
                    // Any failure in loading or processing is recorded on the line as a soft
                    // inconsistency instead of being thrown to the caller.
                    det.EstadoValidar.AddInconsistencia("", "", ex, TipoInconsistencia.Iconsistencia_Suave, GrupoInconsistencias.Ninguno);
                }
            }
        }

        /// <summary>
        /// A produced item reserves the materials of its recipe: each one the recipe quantity times
        /// the line's quantity (2 per unit on a line of 3 reserves 6). A material already reserved
        /// for the line gets the new quantity; the others are added with the event date.
        /// </summary>
        static void ProcesarConsumoPorReceta(EngineDocument doc, IDetalleMovimiento det, List<Merlin_Movimientos_Pedidos_DetalleReserva> detalleActual, List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> datosFicha)
        {
            foreach (var material in datosFicha)
            {
                decimal cantidad = material.NumCantidad * det.NumCantidad;
                // Matching is by concept only, not by date, so a material stored under another
                // date still counts as already reserved.
                var reserva = detalleActual.FirstOrDefault(x => x.NumIdConcepto == material.NumIdConcepto);
                if (reserva != null)
                {
                    ActualizarCantidadReserva(reserva, cantidad, detalleActual);
                    continue;
                }
                det.Merlin_Movimientos_Pedidos_DetalleReserva.Add(new Merlin_Movimientos_Pedidos_DetalleReserva()
                {
                    NumIdTransaccion = det.NumIdTransaccion,
                    NumIdConcepto = material.NumIdConcepto,
                    Fecha = (doc.HeaderAuxPedidos.DatFechaInicioEvento ?? DateTime.Now).TruncTime(),
                    Cantidad = cantidad,
                    Merlin_ConceptosFacturacion = new Merlin_ConceptosFacturacion() { StrDescripcionConcepto = material.StrDescripcionConcepto }
                });
            }
        }

        /// <summary>
        /// An item without recipe reserves itself for the line's quantity.
        /// </summary>
        static void ProcesarConsumoSinReceta(EngineDocument doc, IDetalleMovimiento det, List<Merlin_Movimientos_Pedidos_DetalleReserva> detalleActual, List<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion> datosFicha)
        {
            AgregarDetalleReserva(det, doc, detalleActual);
        }

        public static async Task ModificarOGuardarAgregarPropinaSugleridaEn(decimal valorPropina, decimal idItemPropina, EngineDocument doc, DapperContext dpCx)
        {
            // A positive tip is added or updated, depending on whether the document already has a
            // row for the tip concept. Zero or a negative value goes straight to a delete, without
            // a lookup.
            if (valorPropina > 0)
            {
                // The empty instance only serves to build the filter through WhereClause; the
                // query result then replaces it.
                var detPropina = new Merlin_Movimientos_Otros();
                detPropina = await dpCx
                            .Select<Merlin_Movimientos_Otros>()
                            .Where(detPropina.WhereClause(x => x.StrIdDocumento == doc.Header.StrIdDocumento && x.NumIdConcepto == idItemPropina))
                            .FirstOrDefaultAsync();

                if (detPropina == null)
                    await ModificarPropina(CrudOperation.Add, doc, valorPropina, idItemPropina, dpCx);
                else
                    await ModificarPropina(CrudOperation.Update, doc, valorPropina, idItemPropina, dpCx);
            }
            else await ModificarPropina(CrudOperation.Delete, doc, valorPropina, idItemPropina, dpCx);
        }

        public static async Task<decimal> UpdateOrInsertDetalleReservaAsync(Merlin_Movimientos_Pedidos_DetalleReserva detReserva, DapperContext context)
        {
            using (var cx = Cx.Clone(context))

            {
                // Primero verificamos si el registro existe
                var existingRecord = await cx.Select<Merlin_Movimientos_Pedidos_DetalleReserva>()
                    .WithNoLock().Where(x => x.NumIdTransaccion == detReserva.NumIdTransaccion && x.NumIdConcepto == detReserva.NumIdConcepto && x.Fecha == detReserva.Fecha)
                    .FirstOrDefaultAsync();

                // Id becomes the stored row's key, or 0 when no row has the same transaction,
                // concept and date. A different date therefore counts as a new row.
                detReserva.Id = existingRecord?.Id ?? 0;

                // A stored row with quantity 0 is deleted, a new row with quantity above 0 is
                // inserted, and a stored row with quantity above 0 has only Cantidad and Fecha
                // updated. A new row with quantity 0 is neither saved nor deleted, and 0 is
                // returned.
                if (detReserva.Id != 0 && detReserva.Cantidad == 0)
                    await cx.DeleteAsync<Merlin_Movimientos_Pedidos_DetalleReserva>(detReserva);

                if (detReserva.Id == 0 && detReserva.Cantidad > 0)
                    await cx.InsertAsync<Merlin_Movimientos_Pedidos_DetalleReserva>(detReserva);

                if (detReserva.Id > 0 && detReserva.Cantidad > 0)
                    await cx.UpdateAsync<Merlin_Movimientos_Pedidos_DetalleReserva>(detReserva, detReserva.GetMemberNames(it => new { it.Cantidad, it.Fecha }));
                // Returns the Id as it stands after whichever operation ran.
                return detReserva.Id;
            }
        }
    }
}
