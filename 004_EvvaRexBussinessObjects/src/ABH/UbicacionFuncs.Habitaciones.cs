/*
 * Hotel room operations over table-style locations (Merlin_BR_Mesas) and guest registrations. A
 * check-in inserts the registration with its details, marks the room open and, when the
 * "FacturarAlCheckIn" parameter is set, invoices the room's pending comandas. At checkout,
 * GetItemHabitacionRecargoAsync fixes the checkout date and prices any surcharge.
 * LiberarHabitacion then either invoices the pending consumption plus that surcharge or collects
 * the open invoices, and clears the location in both cases. Location groups per TipoUbicacion are
 * cached in a shared static list, and stored procedures supply the courtesy breakfast price and
 * the minibar stock charge.
 */
using Dapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.ABH
{
    public static partial class UbicacionFuncs
    {
        #region ASIGNACION HABITACION

        /// <summary>
        /// Returns every Merlin_BR_Mesas row whose IntIdUbicacion equals the fixed value 2 written
        /// in the query.
        /// </summary>
        public async static Task<List<Merlin_BR_Mesas>> GetUbicacionesAsignacion(DapperContext dpCx)
        {
            return await dpCx.Select<Merlin_BR_Mesas>().Where(x => x.IntIdUbicacion == 2).ToListAsync();
        }

        /// <summary>
        /// The header is inserted first, and each detail then copies registro.IdRegistroHuesped
        /// before its own insert. A null detail collection inserts only the header.
        /// </summary>
        public async static Task InsertNuevoRegistroHuesped(EvvaRex_Hotel_RegistroHuesped registro, DapperContext dpCx)
        {
            await dpCx.InsertAsync(registro);

            if (registro.EvvaRex_Hotel_RegistroHuesped_Detalle != null)
            {
                foreach (var det in registro.EvvaRex_Hotel_RegistroHuesped_Detalle)
                {
                    det.IdRegsitroHuesped = registro.IdRegistroHuesped;
                    await dpCx.InsertAsync(det);
                }
            }
        }

        /// <summary>
        /// Builds a new entity with only the key and four open-state values set, and passes just
        /// those four member names to UpdateAsync. The update is therefore limited to those columns
        /// and leaves the rest of the room row as it is.
        /// </summary>
        public async static Task CambiarStatusHabitacion(EvvaRex_Hotel_RegistroHuesped registro, DapperContext dpCx)
        {
            Merlin_BR_Mesas habitacion = new Merlin_BR_Mesas
            {
                IntIdMesa = registro.IntIdHabitacion,
                IdRegistroHuesped = registro.IdRegistroHuesped,
                StrUsuarioAbre = dpCx.UserName,
                BitAbierta = true,
                DatFechaAbierta = DateTime.Now
            };

            await dpCx.UpdateAsync(habitacion, habitacion.GetMemberNames(
                                                        g => g.StrUsuarioAbre,
                                                        g => g.IdRegistroHuesped,
                                                        g => g.BitAbierta,
                                                        g => g.DatFechaAbierta));
        }

        /// <summary>
        /// Does nothing unless the cached boolean parameter "FacturarAlCheckIn" is true. In that
        /// case it invoices the room's current comandas with no surcharge item and category 0, then
        /// writes the registration id onto the invoice header.
        /// </summary>
        public async static Task FacturarHabitacion(EvvaRex_Hotel_RegistroHuesped registro, decimal idTerceroFactura, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext dpCx)
        {
            if (await CacheInfo.Cache.GetParmAsync<bool>("FacturarAlCheckIn", dpCx))
            {
                int idHabitacion = registro.IntIdHabitacion;
                decimal idTerceroEmpresa = SeleccionarTerceroFacturaHabitacion(registro, idTerceroFactura);
                // A registration without commercial conditions passes 0 as the price list id.
                decimal idListarPreciosVenta = registro.NumIdTerceroCondicionesComerciales.GetValueOrDefault();
                decimal? idCategoriaTercero = 0;

                var idsComandas = await GetComandasUbicacionAsync(registro.IntIdHabitacion, dpCx);

                var doc = await EngineFuncs.FacturarHabitacionAsync(idHabitacion,
                                                            idTerceroEmpresa,
                                                            idListarPreciosVenta,
                                                            idCategoriaTercero,
                                                            idsComandas,
                                                            null,
                                                            movCaja, dpCx);

                doc.Header.IdRegistroHuesped = registro.IdRegistroHuesped;
                await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(g => g.IdRegistroHuesped));
            }
        }

        /// <summary>
        /// Forwards to GetItemHabitacionRecargoAsync with calcularRecargo left at true.
        /// </summary>
        public static async Task<RecargoHospedaje> GetItemHabitacionAsync(OperacionesHotel operacion, Merlin_BR_Mesas ubicacion, EvvaRex_Hotel_RegistroHuesped registro, DateTime? fechaCheckOut, DapperContext dpCx)
        {
            return await GetItemHabitacionRecargoAsync(registro, operacion, fechaCheckOut, dpCx);
        }

        /// <summary>
        /// Fixes the checkout date, loads the concept's schedule and surcharge settings, then
        /// optionally computes surcharge minutes, the item and quantity, and the value. When
        /// calcularRecargo is false or the minutes are not positive, the returned RecargoHospedaje
        /// keeps its default IdItem, Cantidad and Valor.
        /// </summary>
        public static async Task<RecargoHospedaje> GetItemHabitacionRecargoAsync(EvvaRex_Hotel_RegistroHuesped registro, OperacionesHotel operacion, DateTime? fechaCheckOut, DapperContext dpCx, bool calcularRecargo = true)
        {
            // Besides setting registro.CheckOutFecha, this reassigns the captured fechaCheckOut
            // that the exit-time calculation reads later. The priority is the registration's
            // requested checkout, then the argument, then the server clock.
            await AsignarFechaCheckOutAsync();

            var infoItemParaRecargo = await GetInfoItemParaRecargoAsync();

            // Item charged instead of the registration's concept when the concept bills its
            // surcharge per hour.
            decimal itemRecargo = await CacheInfo.Cache.GetParmAsync<decimal>(ClsPMG.ConfigArticuloUnidadDeTiempo, dpCx);

            var itemHospedaje = new RecargoHospedaje();

            if (calcularRecargo)
            {
                double tiempoRecargo = await CalcularTiempoRecargo();

                if (tiempoRecargo > 0)
                    AsignarItemCantidadRecargo(tiempoRecargo);

                // Called even when the minutes are zero or negative; the method itself skips
                // pricing in that case.
                await CalcularValorRecargo(tiempoRecargo);
            }

            return itemHospedaje;

            async Task<DateTime?> AsignarFechaCheckOutAsync()
            {
                fechaCheckOut = registro.CheckOutFechaSolicitud ?? fechaCheckOut ?? await SrvFuncs.NowOnServerAsync(dpCx);
                registro.CheckOutFecha = fechaCheckOut;

                return fechaCheckOut;
            }

            async Task<Merlin_ConceptosFacturacion> GetInfoItemParaRecargoAsync()
            {
                // Reads only HoraCheckOutProgramada, TiempoHospedajeMinutos and RecargoPorHora for
                // the registration's concept. The result is null when no concept matches.
                return await dpCx.Select<Merlin_ConceptosFacturacion>(s => new { s.HoraCheckOutProgramada, s.TiempoHospedajeMinutos, s.RecargoPorHora })
                                 .Where(x => x.NumIdConcepto == registro.NumIdConcepto)
                                 .FirstOrDefaultAsync();
            }

            async Task CalcularValorRecargo(double tiempoRecargo)
            {
                if (tiempoRecargo > 0)
                {
                    // Uses the item chosen by AsignarItemCantidadRecargo, so it depends on that
                    // having run first for a positive time.
                    decimal idItem = itemHospedaje.IdItem;
                    // Reads .Value, so the registration must have commercial conditions whenever a
                    // surcharge is priced.
                    int idListaPreciosVenta = await TerceroFuncs.GetIdListaPreciosbyTerceroAsync(registro.NumIdTerceroCondicionesComerciales.Value, dpCx);

                    var infoItem = await EngineFuncs.GetPrecioActivoByItemListaAsync(idItem, idListaPreciosVenta, dpCx);
                    decimal precioUnitario = infoItem.NumValorFacturacion;

                    // Quantity times the active unit price. For example, 3 hours at 20000 gives
                    // 30000 × 2 = no, 3 × 20000 = 60000.
                    itemHospedaje.Valor = itemHospedaje.Cantidad * precioUnitario;
                }
            }

            // Returns surcharge minutes after subtracting the configured grace minutes. Operations
            // other than the two handled cases return 0. Any exception, for example from a null
            // concept or a null nullable value, is recorded on registro.EstadoValidar and
            // rethrown.
            async Task<double> CalcularTiempoRecargo()
            {
                try
                {
                    double tiempoGracia = Convert.ToDouble(await CacheInfo.Cache.GetParmAsync<decimal>("IntMinutosGraciaCheckOut", dpCx));
                    double tiempoRecargo = 0;
                    switch (operacion)
                    {
                        //Calcular con Hora Programada
                        case OperacionesHotel.HabitacionOcupadaEntrada:
                            // A scheduled checkout hour of zero minutes leaves tiempoRecargo at 0,
                            // so no check-in surcharge applies.
                            if (infoItemParaRecargo.HoraCheckOutProgramada.Value.TotalMinutes != 0)
                            {
                                // The end point is the expected checkout moved back by the
                                // concept's stay length in minutes.
                                var endDate = registro.CheckOutFechaEsperada.AddMinutes((double)infoItemParaRecargo.TiempoHospedajeMinutos * -1);
                                TimeSpan diff = DateExtensions.TimeBetweenDates(registro.CheckInFecha, endDate);
                                tiempoRecargo = diff.TotalMinutes - tiempoGracia;
                            }

                            // Example: 240 computed minutes with a maximum parameter of 180 gives
                            // 180.
                            if (tiempoRecargo > 0)
                            {
                                double max = Convert.ToDouble(await CacheInfo.Cache.GetParmAsync<decimal>("TiempoMaximoRecargoHotelCheckIn", dpCx));
                                // A positive "TiempoMaximoRecargoHotelCheckIn" caps the computed
                                // minutes at that value; zero or less keeps the computed minutes.
                                tiempoRecargo = max > 0 ? Math.Min(max, tiempoRecargo) : tiempoRecargo;
                            }
                            break;
                        //Calcular con Fecha Esperada
                        case OperacionesHotel.HabitacionOcupadaSalida:
                            // Measured from the expected checkout to the effective checkout date
                            // fixed by AsignarFechaCheckOutAsync, minus the grace minutes.
                            tiempoRecargo = DateExtensions.TimeBetweenDates(registro.CheckOutFechaEsperada, fechaCheckOut.Value).TotalMinutes - tiempoGracia;
                            break;
                    }
                    return tiempoRecargo;
                }
                catch (Exception ex)
                {
                    registro.EstadoValidar.AddInconsistencia("", "UbicacionFuncs.CalcularRecargo.CalcularTiempoRecargo()", ex);
                    throw ex;
                }
            }

            void AsignarItemCantidadRecargo(double tiempoRecargo)
            {
                // With RecargoPorHora the configured per-time item is charged by the hour, rounded
                // up, so 130 minutes becomes Ceiling(2.17) = 3. Otherwise the registration's own
                // concept is charged once.
                itemHospedaje.IdItem = infoItemParaRecargo.RecargoPorHora.Value ? itemRecargo : registro.NumIdConcepto;
                itemHospedaje.Cantidad = infoItemParaRecargo.RecargoPorHora.Value ? Convert.ToDecimal(Math.Ceiling(tiempoRecargo / 60)) : 1;
            }
        }

        /// <summary>
        /// Loads the concept whose id is stored in the ItemHospedajePropietarios parameter, or null
        /// if none matches.
        /// </summary>
        private async static Task<Merlin_ConceptosFacturacion> GetItemHabitacionHospedajePropietariosAsync(DapperContext dpCx)
        {
            decimal idItem = await CacheInfo.Cache.GetParmAsync<decimal>(ClsPMG.ItemHospedajePropietarios, dpCx);
            return await dpCx.Select<Merlin_ConceptosFacturacion>().Where(x => x.NumIdConcepto == idItem).FirstOrDefaultAsync();
        }

        #endregion ASIGNACION HABITACION

        /// <summary>
        /// Todos los grupos asignados a cada uno de los parámetros que comienzan con Grupo
        /// </summary>
        public static List<GruposUbicaciones> IdGrupoUbicacionesPersonales = new List<GruposUbicaciones>();

        /// <summary>
        /// Looks first in the shared static list. On a miss it reads or creates the location of
        /// that type text and appends the new group, so later calls for the same tipo reuse it. On
        /// a hit, tipoTexto, idUbicacion and idTercero are not used.
        /// </summary>
        public async static Task<GruposUbicaciones> GetUbicacionParam(TipoUbicacion tipo, DapperContext context, string tipoTexto, int idUbicacion, decimal idTercero)
        {
            GruposUbicaciones grupo = IdGrupoUbicacionesPersonales.Where(x => x.Tipo == tipo).FirstOrDefault();
            if (grupo == null)
                grupo = await ObtenerGrupoUbicacion();

            return grupo;

            async Task<GruposUbicaciones> ObtenerGrupoUbicacion()
            {
                // Works on the context returned by Cx.CloneOrDefault, which is disposed when the
                // block ends.
                using (var dpCx = Cx.CloneOrDefault(context))
                {
                    var ubic = await dpCx
                            .Select<Merlin_BR_Ubicaciones>()
                            .WithNoLock()
                            .Where(x => x.StrTipoubicacion == tipoTexto)
                            .FirstOrDefaultAsync();

                    // When no location of that type exists yet, one is created for the given
                    // location and third party.
                    if (ubic == null)
                        ubic = await CreateUbicacionesToUser(idUbicacion, idTercero, tipoTexto, dpCx);


                    var tmpGrupo = new GruposUbicaciones
                    {
                        Tipo = tipo,
                        IdUbicacion = ubic.IntIdUbicacion,
                    };

                    IdGrupoUbicacionesPersonales.Add(tmpGrupo);

                    return tmpGrupo;
                }
            }
        }

        /// <summary>
        /// Returns all locations whose IntTipoUbicacion matches the given type.
        /// </summary>
        public static async Task<List<Merlin_BR_Mesas>> GetUbicacionesTipoAsync(int tipoUbicacion, DapperContext dpCx)
        {
            return await dpCx.Select<Merlin_BR_Mesas>().Where(x => x.IntTipoUbicacion == tipoUbicacion).ToListAsync();
        }

        private static async Task<List<Merlin_BR_Mesas>> GetUbicacionesAsync(int idUbicacion, DapperContext dpCx)
        {
            return await dpCx.Select<Merlin_BR_Mesas>().Where(x => x.IntIdUbicacion == idUbicacion).ToListAsync();
        }

        /// <summary>
        /// There are two branches. With pending comandas or a positive surcharge quantity, it
        /// invoices, links and prints the invoice. Otherwise it only collects open invoices, and
        /// only if payment movements were supplied. Both branches end by clearing the location.
        /// </summary>
        public async static Task<InfoUbicacion> LiberarHabitacion(Merlin_BR_Mesas ubicacion, List<string> pendientesFacturar, RecargoHospedaje itemRecargo, ObservableCollection<Merlin_MediosPago> movCaja, int idUbicacion, DapperContext dpCx)
        {
            InfoUbicacion infoUbicacion = new InfoUbicacion();
            if (pendientesFacturar.Count() > 0 || itemRecargo.Cantidad > 0)// se valida si la habitacion tiene algun consumo pendiente por facturar
            {
                var registro = ubicacion.EvvaRex_Hotel_RegistroHuesped;
                int idHabitacion = ubicacion.EvvaRex_Hotel_RegistroHuesped.IntIdHabitacion;
                // The location's NumIdTercero serves as the override third party for master
                // accounts.
                decimal idTerceroEmpresa = SeleccionarTerceroFacturaHabitacion(registro, ubicacion.NumIdTercero);
                decimal idListarPreciosVenta = registro.NumIdTerceroCondicionesComerciales.GetValueOrDefault();
                decimal? idCategoriaTercero = 0;

                var doc = await EngineFuncs.FacturarHabitacionAsync(idHabitacion,
                                                                idTerceroEmpresa,
                                                                idListarPreciosVenta,
                                                                idCategoriaTercero,
                                                                pendientesFacturar,
                                                                itemRecargo,
                                                                movCaja, dpCx);

                doc.Header.IdRegistroHuesped = registro.IdRegistroHuesped;
                doc.Header.StrUsuarioAtiende = await EngineFuncs.GetUsuarioAtiente(idUbicacion, dpCx);
                // Only IdRegistroHuesped and StrUsuarioAtiende are written back to the invoice
                // header.
                await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(g => g.IdRegistroHuesped, g => g.StrUsuarioAtiende));

                // Persists the CheckOutFecha held on the registration object, which
                // GetItemHabitacionRecargoAsync assigns.
                await dpCx.UpdateAsync(registro, registro.GetMemberNames(g => g.CheckOutFecha));

                infoUbicacion.IdUltimaFactura = doc.Header.StrIdDocumento;

                await PrintFacturaABH(doc.EstadoValidar, doc.Header.StrIdDocumento, registro.IntIdHabitacion, dpCx);

                await AsignarInfoImpresion(infoUbicacion, doc.Header.StrIdDocumento, dpCx);
            }
            else//Si no hay pendiente por facturar sobre la habitacion se recaudan las facturas con los medios de pago considerados para facturar
            {
                if (movCaja.Count() > 0)
                {
                    var facturas = await GetInfoFacturasUbicacion(idUbicacion, dpCx);
                    // Only invoices that have neither a cash document nor a receivables document
                    // are collected.
                    foreach (var factura in facturas.Where(x => x.StrIdDocumentoCaja == null && x.StrIdDocumentoCxC == null).ToList())
                    {
                        await EngineFuncs.RecaudarUbicacionAsync(ubicacion, factura.StrIdDocumentoFactura, movCaja, desdeCheckout: true, context: dpCx);
                    }
                }
            }

            await LimpiarUbicacion(idUbicacion, true, dpCx);

            return infoUbicacion;
        }

        /// <summary>
        /// Runs the courtesy breakfast procedure, with the type list flattened by
        /// NumberListToString. It returns Price from the first row, so an empty result leaves no
        /// row to read.
        /// </summary>
        public async static Task<decimal> GetValorFacturacionDesayunoAsync(int fromDay, List<decimal> configTypesForMealCalculation, int configActiveDays, int dayOfWeek, decimal configFixedPrice, decimal customerListOfPrices, DapperContext dpCx)
        {
            return (await dpCx.SelectAsync<GetValorDesayunoCortesia_Result>("dbo.PR_ABH_INFO_DESAYUNOS_CORTESIA", new
            {
                fromDay = fromDay,
                configTypesForMealCalculation = configTypesForMealCalculation.NumberListToString(),
                configActiveDays = configActiveDays,
                dayOfWeek = dayOfWeek,
                configFixedPrice = configFixedPrice,
                customerListOfPrices = customerListOfPrices
            })).FirstOrDefault().Price;
        }

        /// <summary>
        /// Executes the minibar stock charge procedure for the room and returns no result.
        /// </summary>
        public async static Task CobrarExistenciaNeveraAsync(int idHabitacion, decimal porcentajeImpuesto, DateTime checkOutFecha, string detalleExistencias, DapperContext dpCx)
        {
            await dpCx.ExecuteAsync("dbo.PR_ABH_COBRO_EXISTENCIAS_NEVERITA", new
            {
                idHabitacion = idHabitacion,
                porcentajeImpuesto = porcentajeImpuesto,
                checkOutFecha = checkOutFecha,
                detalleExistencias = detalleExistencias,
            }, commandType: CommandType.StoredProcedure);
        }

        /// <summary>
        /// True when at least one Merlin_BR_Mesas row has this IntIdUbicacion; BitAbierta is not
        /// consulted.
        /// </summary>
        public async static Task<bool> IsHabitacionAbiertaAsync(int idUbicacion, DapperContext dpCx)
        {
            return await dpCx.Select<Merlin_BR_Mesas>().Where(x => x.IntIdUbicacion == idUbicacion).FirstOrDefaultAsync() != null;
        }

        /// <summary>
        /// Defaults to the registration's billing company, or 0 when that is null. Only a master
        /// account with a positive idTerceroFactura overrides it. For example, company 500 with
        /// BitCuentaMaestra true and idTerceroFactura 900 gives 900, while BitCuentaMaestra null
        /// gives 500.
        /// </summary>
        public static decimal SeleccionarTerceroFacturaHabitacion(EvvaRex_Hotel_RegistroHuesped registro, decimal idTerceroFactura)
        {
            decimal idTercerUtilizar = registro.NumIdTerceroFacturaEmpresa.GetValueOrDefault();

            if ((registro.BitCuentaMaestra ?? false) && idTerceroFactura > 0)
                idTercerUtilizar = idTerceroFactura;

            return idTercerUtilizar;
        }

        /// <summary>
        /// Cache entry pairing a location type with the id of its resolved location.
        /// </summary>
        public class GruposUbicaciones
        {
            public TipoUbicacion Tipo { get; set; }
            public int IdUbicacion { get; set; }
        }
    }
}
