/*
 * Manages locations, which are rows of Merlin_BR_Mesas keyed by IntIdMesa. It checks whether a
 * location may be cleared, changes its state while logging each change, and hands out self-service
 * turns as negative location ids. It also reads order headers and lines, prints POS invoices,
 * moves a location's documents to another location and repairs a location by voiding its empty
 * dummy documents. Most methods clone the DapperContext into their own connection and run raw SQL
 * through Dapper. Self-service turns share two company parameters: a flag that acts as a lock
 * across stations and a counter that holds the last turn.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using EvvaRex.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Printing;

using EvvaRex.BussinessObjects.BloqueoDeObjetos;
namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs 
    {
        /// <summary>
        /// Reports problems by passing a condition and an error code to
        /// ubic.EstadoValidar.HandleError. AnularHuerfanosUbicacion runs after the first two checks
        /// and before the invoices are read for the pending-payment check.
        /// </summary>
        private static async Task LimpiarUbicacionAux(Merlin_BR_Mesas ubic, bool desdeCheckOut, DapperContext context)
        {
            var tipoUb = ubic.Merlin_BR_Ubicaciones.StrTipoubicacion;
            // A location of type "H" may only be cleared from check-out: type "H" with
            // desdeCheckOut false raises the error.
            ubic.EstadoValidar.HandleError(tipoUb == "H" && !desdeCheckOut, Errors.ABH_LimpiezaHabitacionDebeSerDesdeCheckOut);
            // Because && short-circuits, type "A" locations never run the open-orders query.
            ubic.EstadoValidar.HandleError(tipoUb != "A" && await UbicacionTienePedidosAbiertosAsync(ubic.IntIdMesa, context), Errors.ABH_UbicacionConPedidosAbiertos);
            await AnularHuerfanosUbicacion(ubic.IntIdMesa, context);
            var infoFacturas = await GetInfoFacturasUbicacion(ubic.IntIdMesa, context);
            // An invoice counts as pending when it has neither a cash document id nor a receivable
            // document id. One such invoice is enough to raise the error.
            ubic.EstadoValidar.HandleError(infoFacturas.Where(x => x.StrIdDocumentoCaja == null && x.StrIdDocumentoCxC == null).Count() > 0, Errors.ABH_UbicacionConRecaudosPendientes);
         
        }

        /// <summary>
        /// The SQL reads the location's latest change id, current state and guest registration.
        /// Only when the current state differs from idTarget does it update the state and insert a
        /// history row that points back to the previous change.
        /// </summary>
        public static async Task<bool> UpdateEstadoAsync(int idUbicacion, string usuario, EvvaRexTags idTarget, EvvaRexTags idTagAppMode, DapperContext context)
        {
            // Coalesce makes the first change of a location store 0 as its previous change id.
            var command = @"   declare @idEstadoActual int        ,   @idRegistroHuesped numeric        ,   @idAnterior numeric    select @idAnterior = Coalesce(max(id),0)        from EvvaRex_Hotel_CambiosDeEstado        where IdUbicacion = @idUbicacion    select  @idEstadoActual = TagEstado       ,   @idRegistroHuesped = IdRegistroHuesped       from Merlin_BR_Mesas       where IntIdMesa = @idUbicacion   if (@idEstadoActual != @idTarget) begin        update Merlin_BR_Mesas           set TagEstado = @idTarget           where IntIdMesa = @idUbicacion       insert into EvvaRex_Hotel_CambiosDeEstado           (IdUbicacion , Usuario , IdTagEstadoActual, IdTagEstadoFinal, IdTagAppMode , FechaCambio, IdRegistroHuesped  , IdAnterior)           values           (@idUbicacion, @usuario, @idEstadoActual  , @idTarget       , @idTagAppMode, GetDate()  , @idRegistroHuesped , @idAnterior)    end";
            var resultado = await context.ExecuteAsync(command, new
            {
                idUbicacion = idUbicacion,
                idTarget = idTarget,
                idTagAppMode = idTagAppMode,
                usuario = usuario
            });
            // ExecuteAsync returns the rows affected. When the location is already in idTarget,
            // nothing is written, the count is 0 and the method returns false.
            return resultado > 0;
        }

        /// <summary>
        /// Serves self-service, whose locations have negative ids. It reuses the station's open
        /// self-service document if there is one, and otherwise takes a new turn. It then locks the
        /// location and returns it with its first document's header data.
        /// </summary>
        public static async Task<InfoUbicacion> NuevoAutoServicio(int idUbicacion, DapperContext context)
        {
            // Positive ids are ordinary locations, so callers get null for them and must handle
            // it.
            if (idUbicacion > 0) return null;

            var nuevoIdAutoservicio = 0;
            var maximoAutoservicio = await Cache.GetParmAsync<int>("IntOtbrAutoServicioTurnoMaximo", context, false);
            bool intentando = true;

            // In-progress self-service documents are looked up by the machine name of the current
            // credentials.
            var docs = await GetAutoServicioEnCursoByEstacionAsync(context.Credentials.MachineName, context);

            if (docs.Count() > 0)
            {
                // The first document is kept. Every other document on this station with a
                // different id is voided, with a reason that includes the user name.
                var doc = docs.First();
               
                foreach(var tmpDoc in docs)
                {
                    // The != 0 test keeps the location of the first document, which is already
                    // negative because the query filters IntIdMesa < 0.
                    if (nuevoIdAutoservicio == 0) nuevoIdAutoservicio = tmpDoc.IntIdMesa;
                    if (tmpDoc.StrIdDocumento != doc.StrIdDocumento) 
                    {
                        await EngineFuncs.AnularDocumentoAsync(doc, tmpDoc.StrIdDocumento, "Documento anulado automáticamente por gestion de autoservicios " + context.UserName.Trim() + ".",null, context);
                    }
                }

            }
            else { 
            // Counts the milliseconds waited, in steps of 200.
            var tiempoIntentando = 0;
            while (intentando)
            {

                // The flag is tested and raised in one statement, so of two stations asking at
                // once only one finds it down and takes it.
                using var flagCx = Clone(context);
                // Each try opens its own cloned connection, released at the end of the loop body.
                // solicitando is true when no row was updated, which means the flag was already
                // raised.
                var solicitando = await flagCx.ExecuteAsync("update Merlin_parametrosEmpresa_Flex set BitValue = 1 where StrNombreParametro = @nombre and isnull(BitValue, 0) = 0", new { nombre = "SolicitandoAutoServicio" }) == 0;
                if (!solicitando)
                {
                    // The flag is raised before reading the counter and lowered after writing it,
                    // so two stations never hand out the same turn; a station that waits past 2000
                    // ms clears the flag itself, assuming the holder is gone. The counter is read
                    // from the database, as another station may have moved it since it was cached.
                    var autoservicioActual = await Cache.GetParmAsync<int>("IntOtbrAutoServicioTurnoActual",context,true);
                    // The counter wraps: with a maximum of 99, a current value of 99 gives 100,
                    // which becomes 1; a current value of 5 gives 6.
                    nuevoIdAutoservicio = autoservicioActual + 1;
                    if (nuevoIdAutoservicio > maximoAutoservicio) nuevoIdAutoservicio = 1;

                    await Cache.UpdateParmAsync("IntOtbrAutoServicioTurnoActual", nuevoIdAutoservicio, context);
                    await Cache.UpdateParmAsync("SolicitandoAutoServicio", false, context);

                    // Turn 6 becomes location id -6, the negative convention that
                    // GetAutoServicioEnCursoByEstacionAsync relies on.
                    nuevoIdAutoservicio = nuevoIdAutoservicio * -1;
                    // Clears the negative location before use, passing false for desdeCheckOut.
                    await LimpiarUbicacion(nuevoIdAutoservicio, false, context);

                    intentando = false;
                }
                else
                {
                    // The sum grows before each wait. After the 10th wait it is 2000, which is not
                    // over the limit; after the 11th it is 2200 and the flag is forced down. The
                    // next loop then retries the update.
                    tiempoIntentando += 200;
                    System.Threading.Thread.Sleep(200);
                    if (tiempoIntentando > 2000) await Cache.UpdateParmAsync("SolicitandoAutoServicio", false, context);

                }


            }
            }
            // Whichever branch ran, nuevoIdAutoservicio now holds a negative id, or stays 0 if
            // neither branch set it.
            var ubicacion = await GetUbicacionInfo(nuevoIdAutoservicio, context,false);

            var estadoLock = new EstadoProceso();
            // The result of taking the lock goes into estadoLock and is returned as EstadoValidar,
            // so callers see lock failures.
            await LockManagerExtensions.GetLock(ubicacion, estadoLock, context);

            List<Merlin_MovimientoDocumentosFacturacion_Enc> infoDocs = null;
            // Only the location's first document is used. infoDocs stays null when the location
            // has no documents.
            if (ubicacion.Merlin_BR_Documentos_Mesa.Count() > 0)
                infoDocs = await GetDatosBasicosPedidoEnAsync(new List<string>() { ubicacion.Merlin_BR_Documentos_Mesa.First().StrIdDocumento }, context);

            var info = new InfoUbicacion()
            {
                Ubicacion = ubicacion,
               
                InfoDocumentos = infoDocs,
                EstadoValidar = estadoLock
            };

            return info;
        }
        /// <summary>
        /// Returns every document row on a negative (self-service) location for the given station,
        /// or an empty list if there are none.
        /// </summary>
        public static async Task<List<Merlin_BR_Documentos_Mesa>> GetAutoServicioEnCursoByEstacionAsync(string nombreEstacion, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                var cmd = @"select *    from Merlin_Br_Documentos_Mesa    where IntIdMesa < 0" +
                @"    and EstacionDeTrabajo = @EstacionDeTrabajo ";
                var docs = (await dpCx.QueryAsync<Merlin_BR_Documentos_Mesa>(cmd, new { EstacionDeTrabajo = nombreEstacion })).ToList();
                return (docs);
            }

        }

        /// <summary>
        /// Returns header data for the given document ids, newest first. Dapper expands the list
        /// into an IN list. StrUsuarioGenera is returned as StrUsuarioAtiende, and EsDummie is
        /// computed by a SQL function.
        /// </summary>
        public static async Task<List<Merlin_MovimientoDocumentosFacturacion_Enc>> GetDatosBasicosPedidoEnAsync(List<string> docIds, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // The filter is on E, so only order headers that have a matching billing header
                // come back.
                var cmd = "select " + 
                  "E.StrUsuarioGenera as StrUsuarioAtiende, " + 
                  "E.DatFechaGenera, " + 
                  "E.StrIdDocumento, " + 
                  "E.NumDocumentonumero, " + 
                  "[dbo].[Fn_TipoDocEsDummie](E.IntIdDocumento) as EsDummie, " +
                  "E.Version " +
                  "from " +
                      "Merlin_MovimientoDocumentos_Pedidos_Enc as pE LEFT OUTER JOIN " +
                      "Merlin_MovimientoDocumentosFacturacion_Enc as E " +
                  "on pE.StrIdDocumento = E.StrIdDocumento " +
                  "where E.StrIdDocumento in @docIds " +
                  "order by E.DatFechaGenera desc ";
                var infoDocs = (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new { docIds })).ToList();
                return (infoDocs);
            }
        }

        /// <summary>
        /// Dapper expands docIds into an IN list.
        /// </summary>
        public static async Task<List<EvvaRex_Documentos_Basico_Items>> GetDetallePedidosUbicacion(List<string> docIds, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // Lines are grouped per transaction; quantities and taxes are summed, while price
                // and discounts are averaged. Taxes are totalled per transaction before the join.
                var cmd = @"select 
    p.NumIdTransaccion, 
    p.NumIdConcepto, 
    c.NumIdgrupoProducto, 
    c.BitPermiteDesctoComercial, 
    p.StrIdDocumento, 
    c.StrDescripcionConcepto, 
    sum(p.NumCantidad) as NumCantidad, 
    sum(p.NumCantidadObsequio) as NumCantidadObsequio, 
    avg(p.NumValor) as NumValor, 
    avg(p.NumPorcentajeDescuento) as NumPorcentajeDescuento, 
    avg(p.NumValorDescuentoComercial) as NumValorDescuentoComercial, 
    sum(pi.NumValorImpuesto) as NumValorImpuesto 
        from Merlin_Movimientos_Pedidos as p 
            left outer join (select NumIdTransaccion, sum(NumValorImpuesto) as NumValorImpuesto from merlin_vw_movimientos_Pedidos_Impuestos_Trans group by NumIdTransaccion) as pi on p.NumIdTransaccion = pi.NumIdTransaccion 
            left outer join Merlin_ConceptosFacturacion as c on p.NumIdConcepto = c.NumIdConcepto 
        where p.StrIdDocumento in @docIds 
        group by p.StrIdDocumento,p.NumIdTransaccion,p.NumIdConcepto,c.StrDescripcionConcepto,c.NumIdgrupoProducto,c.BitPermiteDesctoComercial 
";

                var items = (await dpCx.QueryAsync<EvvaRex_Documentos_Basico_Items>(cmd, new { docIds })).ToList();
                return (items);
            }
        }
        /// <summary>
        /// Prints only when the PosInvoicePrintingMode parameter is 1. Print errors are merged into
        /// the caller's estado through JoinSimple.
        /// </summary>
        public static async Task PrintFacturaABH(EstadoProceso estado, string idFactura, int idUbicacion, DapperContext context)
        {
           
            using (var dpCx = Clone(context)) { 

            if (await Cache.GetParmAsync<int>("PosInvoicePrintingMode", dpCx,false) == 1) 
            {
                // When no location is given, it is taken from the invoice header's IntIdMesa. If
                // there is no such header, FirstOrDefaultAsync yields 0.
                if (idUbicacion == 0)
                    idUbicacion = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.IntIdMesa)
                                            .Where(x => x.StrIdDocumento == idFactura)
                                            .FirstOrDefaultAsync<int>();
                var parms = await GetParametrosImpresionPOSAsync(idFactura, context.Credentials, idUbicacion, dpCx);
                var print = new EvvaRexTasksForMerlinBO();
                await print.AgregarImprimirDocumento(parms, dpCx);
                estado.JoinSimple(print.EstadoValidar);
            }
            }
        }

        /// <summary>
        /// The printer comes from the station's row. The copy count comes from the
        /// Merlin_BR_Ubicaciones row linked to the location. The document id is echoed back in the
        /// same single result row.
        /// </summary>
        public static async Task<ParametrosImpresionPOS> GetParametrosImpresionPOSAsync(string idDocumento, UserCredentials creds, int idUbicacion, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                // SQL variables stay null when no row matches, so the final select still returns
                // one row, with null printer or copy values.
                var command = 
                    "declare @IntNumeroCopiasFactura int " +
                    "    , @StrImpresora_POS varchar(128) " +
                    "select @StrImpresora_POS = StrImpresora_POS " +
                    "   from Merlin_ParametrosEmpresa_Estaciones " +
                    "   where StrNombreEstacion = @StrNombreEstacion " +
                    "select @IntNumeroCopiasFactura = IntNumeroCopiasFactura " +
                    "   from Merlin_BR_Ubicaciones " +
                    "   where IntIdUbicacion in " +
                    "   (       select IntIdUbicacion " +
                    "           from Merlin_Br_mesas " +
                    "       where IntIdMesa = @idUbicacion " +
                    "   ) " +
                    "   select @IdDocumento as IdDocumento " +
                    "   , @StrImpresora_POS as StrImpresora_POS" +
                    "   , @IntNumeroCopiasFactura as IntNumeroCopiasFactura " +
                    @"
";

                var parametros = (await dpCx.QueryAsync<ParametrosImpresionPOS>(command,
                    new { IdDocumento = idDocumento, idUbicacion = idUbicacion, StrNombreEstacion = creds.MachineName }))
                    .FirstOrDefault();

                // The station name is filled in from the credentials, not from the query.
                parametros.EstacionDeTrabajo = creds.MachineName;

                return (parametros);
            }
        }

        /// <summary>
        /// Returns targetId only after a successful commit. If validation fails, or if any step
        /// throws and the work is rolled back, it returns the original id and records the exception
        /// on ubicacion.EstadoValidar.
        /// </summary>
        public static async Task<int> TrasladarUbicacion(Merlin_BR_Mesas ubicacion, int targetId, string nuevoUsuario, DapperContext context)
        {
            var idUbicacion = ubicacion.IntIdMesa;
            using (var dpCx = Clone(context))
            {
                if (await ValidarTrasladarUbicacion(ubicacion, targetId, nuevoUsuario, dpCx))
                {
                    // The snapshot of the source location is read on a separate clone before the
                    // transaction starts. The four writes that follow share dpCx and its one
                    // transaction.
                    var info = await GetInfoTrasladarUbicacion(ubicacion.IntIdMesa, targetId, context);
                    dpCx.BeginTransaction();
                    try
                    {
                        await InsertRegistroMigracionAsync(info, dpCx);
                        await TrasladarUbicacionEncabezado(info, dpCx);
                        await TrasladarUbicacionFacturacion(info, dpCx);
                        await TrasladarUbicacionDetalle(info, dpCx);
                        dpCx.Commit();
                        idUbicacion = targetId;
                    }
                    catch (Exception ex)
                    {
                        dpCx.Rollback();
                        ubicacion.EstadoValidar.AddInconsistencia("", "UbicacionFuncs.TrasladarUbicacion()", ex);
                    }
                }
                return (idUbicacion);
            }
        }

        /// <summary>
        /// Collects everything a move needs: the source's order documents, its invoices, and the
        /// billing headers of both, read with nolock through a union all. It also reads the source
        /// and target location rows, using the same query, and the source's guest registration.
        /// Lookups that find nothing leave null.
        /// </summary>
        private static async Task<InfoTrasladoUbicacion> GetInfoTrasladarUbicacion(int idUbicacionOrigen, int intIdUbicaDestino, DapperContext context) 
        {

            using (var dpCx = Clone(context))
            {
                
                var info = new InfoTrasladoUbicacion();
                var command =
                    "select * from Merlin_BR_Documentos_Mesa where IntIdMesa = @IntIdMesa";
                info.Comandas = (await dpCx.QueryAsync<Merlin_BR_Documentos_Mesa>(command, new { IntIdMesa = idUbicacionOrigen })).ToList();
                command =
                    "select * from Merlin_Br_FacturasMesa where IntIdMesa = @IntIdMesa";
                info.Facturas = (await dpCx.QueryAsync<Merlin_Br_FacturasMesa>(command, new { IntIdMesa = idUbicacionOrigen })).ToList();
                command = "select StrIdDocumento , IntIdMesa , StrUsuarioAtiende , StrUsuarioModifica , DatFechaModifica " +
                    @"   from Merlin_MovimientoDocumentosFacturacion_Enc with (nolock) 
   where StrIdDocumento in 
       ( 
           select StrIdDocumento 
               from Merlin_BR_Documentos_Mesa with(nolock) 
               where IntIdMesa = @IntIdMesa 
           union all 
           select StrIdDocumentoFactura 
               from Merlin_Br_FacturasMesa with(nolock) 
               where IntIdMesa = @IntIdMesa 
      )";
                info.EncDocs = (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(command, new { IntIdMesa = idUbicacionOrigen })).ToList();
                command =
                   "select * from Merlin_BR_Mesas where IntIdMesa = @IntIdMesa";
                info.UbicacionOrigen = (await dpCx.QueryAsync<Merlin_BR_Mesas>(command, new { IntIdMesa = idUbicacionOrigen })).FirstOrDefault();
                info.UbicacionDestino = (await dpCx.QueryAsync<Merlin_BR_Mesas>(command, new { IntIdMesa = intIdUbicaDestino })).FirstOrDefault();
                command =
                   "select * from EvvaRex_Hotel_RegistroHuesped where IdRegistroHuesped in (select IdRegistroHuesped from Merlin_BR_Mesas where IntIdMesa = @IntIdMesa)";
                info.RegistroHuesped = (await dpCx.QueryAsync<EvvaRex_Hotel_RegistroHuesped>(command, new { IntIdMesa = idUbicacionOrigen })).FirstOrDefault();
                return (info);
            }
        }

        /// <summary>
        /// Handles each dummy document on the location: one that still has records is reported as
        /// an inconsistency, and an empty one is voided. The location is then cleared only if it
        /// has at least one invoice and every invoice has a cash document.
        /// </summary>
        public static async Task RepararUbicacion(Merlin_BR_Mesas ubicacion, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                var documentosDummie = await UbicacionTieneDummiesAsync(ubicacion.IntIdMesa, context);
                if (documentosDummie.Count() > 0)
                {
                    foreach(var doc in documentosDummie)
                    {
                        if (await EngineFuncs.ContarRegistrosAsync(doc, context) > 0)
                            ubicacion.EstadoValidar.AddInconsistencia("", Errors.ABH_UbicacionConPedidosSinConfirmar.Descripcion);
                        else
                            await EngineFuncs.AnularDocumentoAsync(ubicacion, doc, "Documento dummie huerfano", null, context);
                    }
                }
                var facs = await GetInfoFacturasUbicacion(ubicacion.IntIdMesa, dpCx);
                // Example: three invoices that all have a cash document clear the location. No
                // invoices, or one invoice without a cash document, leave it as it is.
                if (facs.Count(x => x.StrIdDocumentoCaja == null) == 0 && facs.Count(x => x.StrIdDocumentoCaja != null) > 0)
                    await LimpiarUbicacion(ubicacion.IntIdMesa, false, dpCx);
            }
        }

        /// <summary>
        /// Reads the dummy document type id from the StrDummieDoc parameter as an int. Returns the
        /// ids of the location's documents whose type matches it.
        /// </summary>
        public static async Task<List<string>> UbicacionTieneDummiesAsync(int idUbicacion, DapperContext context)
        {
            using (var dpCx = Clone(context))
            {
                var command = "  SELECT M.StrIdDocumento " +
                    "      FROM Merlin_BR_Documentos_Mesa AS M INNER JOIN " +
                    "          Merlin_MovimientoDocumentosFacturacion_Enc AS D ON M.StrIdDocumento = D.StrIdDocumento INNER JOIN " +
                    "          Merlin_TiposDocumentos AS T ON D.IntIdEmpresa = T.IntIdEmpresa AND D.IntIdDocumento = T.IntIdDocumento " +
                    @"      WHERE(M.IntIdMesa = @idUbicacion) " +
                    @"          and T.IntIdDocumento = @idDocumentoDummie ";
                var idDocumentoDummie = await Cache.GetParmAsync<int>("StrDummieDoc", dpCx, false);
                var docs = (await dpCx.QueryAsync<string>(command, new { idUbicacion, idDocumentoDummie })).ToList();
                return (docs);
            }
        }


    } 
}
