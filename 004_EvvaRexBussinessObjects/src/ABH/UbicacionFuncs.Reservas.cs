/*
 * Manages reservation documents and the locations they are attached to. It lists a person's
 * uninvoiced reservations that are not yet on any location, and activates a reservation by
 * validating it, opening the person's personal location, attaching the document and producing it.
 * It also nets the cash movements recorded against a reservation, and detaches a reservation from
 * a location, clearing the location when no other document remains. Each method works on its own
 * clone of the given context from Cx.Clone, which the using block disposes when the method ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.BussinessObjects.CacheInfo;

namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs
    {
        public static async Task<List<DocModel>> GetReservasPendientesByTerceroIdAsync(decimal idTercero, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Selects reservation-module headers for the contract that have no invoice yet,
                // left-joined to their order header. Dapper splits each row at the _SplitPoint_
                // column: the columns before it fill the billing header and the columns after it
                // fill the order header.
                var cmd = @"select 	E.*, Dp.StrIdDocumento as _SplitPoint_,    Dp.*    from Merlin_MovimientoDocumentosFacturacion_Enc as E left outer join Merlin_MovimientoDocumentos_Pedidos_Enc as Dp        on E.StrIdDocumento = Dp.StrIdDocumento    where NumIdContrato = @NumIdContrato and IntIdModulo = @IntIdModulo and E.StrIdDocumentoFactura is null ";
                var datos = (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new[] { typeof(Merlin_MovimientoDocumentosFacturacion_Enc), typeof(Merlin_MovimientoDocumentos_Pedidos_Enc) }, objects =>
                {
                    var o = (Merlin_MovimientoDocumentosFacturacion_Enc)objects[0];
                    o.Merlin_MovimientoDocumentos_Pedidos_Enc = (Merlin_MovimientoDocumentos_Pedidos_Enc)objects[1]; return o;
                }, new { NumIdContrato = idTercero, IntIdModulo = (int)Modules.Reservas }, splitOn: "_SplitPoint_")).ToList();
                // IntIdDocumento is compared with the integer stored under the StrDummieDoc
                // parameter to set EsDummie on each header.
                int idDummie = await Cache.GetParmAsync<int>("StrDummieDoc", dpCx, false);
                var models = new List<DocModel>();
                // Headers are processed oldest first by document date, so the returned models keep
                // that order.
                foreach (var item in datos.OrderBy(o => o.DatFechaDocumento))
                {
                    item.EsDummie = item.IntIdDocumento == idDummie;
                    // Only reservations with no Merlin_BR_Documentos_Mesa row, meaning they are
                    // not attached to any location, become models. This runs one count query per
                    // header.
                    if ((await dpCx.SelectCount<Merlin_BR_Documentos_Mesa>().Where(x => x.StrIdDocumento == item.StrIdDocumento).FirstOrDefaultAsync<int>()) == 0)
                        models.Add(new DocModel()
                        {
                            Creds = dpCx.GetCredentials(),
                            PersonId = idTercero,
                            IdDoc = item.StrIdDocumento,
                            Module = Modules.Reservas,
                            DocInfo = item,
                            CustomizationId = 0,
                            EncAux = item.Merlin_MovimientoDocumentos_Pedidos_Enc
                        });
                }
                return models;
            }
        }

        public static async Task ActivarReservaAsync(IValidable validable, string idReserva, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var doc = await DocEngine.Validations.EngineFuncs.LoadDocument(idReserva, ModoProcesamiento.Edicion, dpCx, null, false);
                // An error is flagged when the document fails to load or carries inconsistencies.
                // The activation steps below run only while that error is absent.
                validable.EstadoValidar.HandleError(doc == null || doc.EstadoValidar.TieneInconsistencias, Errors.DOCUMENTO_Inconsitencias);
                if (!validable.EstadoValidar.HasError(Errors.DOCUMENTO_Inconsitencias))
                {
                    // The order matters here: the person's personal location is resolved from the
                    // document's contract, opened, and only then given the reservation. The
                    // document is produced last, and its header inconsistencies are merged into
                    // validable under Cabecera.
                    var ubiPersona = await GetIdUbicacionPersonal(doc.Header.NumIdContrato, TipoUbicacion.Personal, dpCx);
                    await AbrirUbicacion(ubiPersona.IntIdMesa, dpCx);
                    await AddDocument(ubiPersona.IntIdMesa, idReserva, dpCx);
                    var engineDoc = await EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs.ProducirDocumentoAsync(idReserva, dpCx);
                    validable.EstadoValidar.JoinSimple(engineDoc.Header, GrupoInconsistencias.Cabecera);
                }
            }
        }

        /// <summary>
        /// Only headers in module 997 whose StrIdDocumentoReserva matches the reservation
        /// contribute cash movements to the total.
        /// </summary>
        public static async Task<decimal> GetValorAnticiposDeReserva(string idDocReserva, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Grouping by StrIdCr_Db yields one row per debit/credit sign, each holding only
                // its own sum. For debits of 100 and credits of 30 this gives rows 100 and -30,
                // which Sum() adds into the net advance of 70.
                string cmd = $@"SELECT  case when StrIdCr_Db =  'D' then sum(NumValor) else 0 end - case when StrIdCr_Db =  'C' then sum(NumValor) else 0 end as ValorAnticipo
    FROM Merlin_MovimientoDocumentosFacturacion_Enc INNER JOIN
    Merlin_Movimientos_Caja ON Merlin_MovimientoDocumentosFacturacion_Enc.StrIdDocumento = Merlin_Movimientos_Caja.StrIdDocumento
   WHERE(Merlin_MovimientoDocumentosFacturacion_Enc.StrIdDocumentoReserva = @IdDocReserva) AND(Merlin_MovimientoDocumentosFacturacion_Enc.IntIdModulo = 997)
    GROUP BY StrIdCr_Db ";
                // Both rows are added; with no movements the result is 0.
                var valor = (await dpCx.QueryAsync<decimal>(cmd, new { IdDocReserva = idDocReserva })).Sum();
                return valor;
            }
        }

        public static async Task<bool> DesactivarReserva(string idReserva, int idUbicacion, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The location is loaded together with its attached documents, which are used
                // below to find the reservation and count what remains.
                Merlin_BR_Mesas ubicacion = await GetUbicacionInfo(idUbicacion, dpCx, false);
                var existe = ubicacion.Merlin_BR_Documentos_Mesa.Where(x => x.StrIdDocumento == idReserva).FirstOrDefault();
                if (existe != null)
                {
                    await dpCx.DeleteAsync(existe);
                    // The count comes from the list loaded before the delete. A count of 1
                    // therefore means the deleted reservation was the location's only document, so
                    // the location is cleared.
                    if (ubicacion.Merlin_BR_Documentos_Mesa.Count() == 1)
                    {
                        await LimpiarUbicacion(idUbicacion, false, dpCx);
                    }
                    // The method returns true when the reservation was detached, and false when it
                    // was not attached to this location.
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Holds, for a move between an origin and a destination location, the location documents,
        /// invoices, document headers and guest registration involved.
        /// </summary>
        private class InfoTrasladoUbicacion
        {
            public List<Merlin_BR_Documentos_Mesa> Comandas { get; set; }
            public List<Merlin_Br_FacturasMesa> Facturas { get; set; }
            public List<Merlin_MovimientoDocumentosFacturacion_Enc> EncDocs { get; set; }
            public Merlin_BR_Mesas UbicacionOrigen { get; set; }
            public Merlin_BR_Mesas UbicacionDestino { get; set; }
            public EvvaRex_Hotel_RegistroHuesped RegistroHuesped { get; set; }
        }

    }
}
