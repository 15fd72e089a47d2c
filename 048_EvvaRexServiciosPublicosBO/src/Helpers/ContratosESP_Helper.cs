/*
 * Sets up utility-service contracts. It caches lookup data in static members and works out which
 * event type applies to a tipo de asociado. It programs the opening and state events for a
 * contract that starts with a balance, and writes the CBC items the contract will carry.
 * LoadDefaults fills each cache only while it is null and reports a missing default event as an
 * inconsistency; each method that reads these caches awaits it first. The three GenerarCBC
 * overloads narrow the configured items by cyclic flag or by concept, then pass them to the one
 * that prices and saves the contract rows.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Helpers;
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Common.Comunicacion;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.ReportsBO;
using EvvaRex.Recursos.Lenguaje;
using Newtonsoft.Json;
using EvvaRex.FileTools.Drivers.Contable;
using SystemData = System.Data;

using EvvaRex.Common.V9;

using EvvaRex.ServiciosPublicosBO.Biling;
using EvvaRex.ServiciosPublicosBO.BusinessRules;
using EvvaRex.ServiciosPublicosBO.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.ServiciosPublicosBO.Helpers
{
    public class ContratosESP_Helper
    {

        /// <summary>
        /// Fallback event types for the four transitions, used by EventoPorDefectoAsync when a tipo
        /// de asociado has no matching event; null until LoadDefaults runs and again after
        /// CleanDefaults.
        /// </summary>
        public static Merlin_ServiciosEfectuados_Tipos EventoActivacion { get; set; }
        public static Merlin_ServiciosEfectuados_Tipos EventoSuspension { get; set; }
        public static Merlin_ServiciosEfectuados_Tipos EventoTerminacion { get; set; }
        public static Merlin_ServiciosEfectuados_Tipos EventoReconexion { get; set; }
        /// <summary>
        /// Loaded once by LoadDefaults; no code in this class sets it back to null, so it keeps its
        /// first loaded contents.
        /// </summary>
        private static List<Merlin_TipoAsociado> TiposDeAsociados { get; set; }
        /// <summary>
        /// Full CBC configuration list; the GenerarCBC overloads filter it by IntTipoAsociado and
        /// then by cyclic flag or concept.
        /// </summary>
        public static List<Merlin_Configuracion_CBC> ItemsCBC { get; set; }
        /// <summary>
        /// Every event type, searched by IntIdServicio in EventoPorDefectoAsync; like
        /// TiposDeAsociados, CleanDefaults leaves it as is.
        /// </summary>
        private static List<Merlin_ServiciosEfectuados_Tipos> Eventos { get; set; }



        /// <summary>
        /// Programs the opening event for a contract with an initial balance, then an event for the
        /// desired state. Nothing is programmed when LoadDefaults reports an inconsistency or
        /// idTercero is 0, and the returned state then holds idTercero plus any joined
        /// inconsistencies. Example: Terminado programs the Activacion event and then the
        /// Terminacion event, both with the saldos-iniciales labels.
        /// </summary>
        public static async Task<EstadoProceso> AplicarEstadoSaldoInicialAsync(decimal idTercero, int idTipoAsociado, EstadosContrato estadoDeseado)
        {
            var estado = new EstadoProceso(idTercero);
            // Joining the load result lets a missing default event stop the whole method through
            // TieneInconsistencias.
            estado.Join(await LoadDefaults());

            if (!estado.TieneInconsistencias)
            {
                using (EvvaRexEntities context = Credentials.Db)
                {
                    if (idTercero != 0)
                    {
                        Merlin_ServiciosEfectuados_Tipos eventoSaldoInicial = await EventoPorDefectoAsync(idTipoAsociado, TiposEventosESP.Activacion);
                        await EventosESP_Helper.ProgramarEventoAsync(idTercero, eventoSaldoInicial, 
                            Labels.SERVICIOSPUBLICOS_EnventoProgramadoSaldosIniciales, false, true,
                            Labels.SERVICIOSPUBLICOS_EnventoEfectuadoSaldosIniciales);



                        // Runs only after the opening event from the preceding call has been
                        // programmed, so the state event always follows it; any value not handled
                        // below, such as Activo, leaves the contract with that opening event alone.
                        switch (estadoDeseado)
                        {
                            case EstadosContrato.Suspendido:
                                // This asks for the Suspendido event, the same
                                // type as the Cortado case, and differs from it only in the
                                // third flag, which is true here and false in the other cases.
                                Merlin_ServiciosEfectuados_Tipos eventoActivacion = await EventoPorDefectoAsync(idTipoAsociado, TiposEventosESP.Suspendido);
                                await EventosESP_Helper.ProgramarEventoAsync(idTercero, eventoActivacion, Labels.SERVICIOSPUBLICOS_EnventoProgramadoSaldosIniciales, true, true, Labels.SERVICIOSPUBLICOS_EnventoEfectuadoSaldosIniciales);
                                break;
                            case EstadosContrato.Cortado:
                                Merlin_ServiciosEfectuados_Tipos eventoSuspension = await EventoPorDefectoAsync(idTipoAsociado, TiposEventosESP.Suspendido);
                                await EventosESP_Helper.ProgramarEventoAsync(idTercero, eventoSuspension, Labels.SERVICIOSPUBLICOS_EnventoProgramadoSaldosIniciales, false, true, Labels.SERVICIOSPUBLICOS_EnventoEfectuadoSaldosIniciales);
                                break;
                            case EstadosContrato.Terminado:
                                Merlin_ServiciosEfectuados_Tipos eventoTerminacion = await EventoPorDefectoAsync(idTipoAsociado, TiposEventosESP.Terminacion);
                                await EventosESP_Helper.ProgramarEventoAsync(idTercero, eventoTerminacion, Labels.SERVICIOSPUBLICOS_EnventoProgramadoSaldosIniciales, false, true, Labels.SERVICIOSPUBLICOS_EnventoEfectuadoSaldosIniciales);
                                break;
                        }
                    }
                }

            }
            return estado;
        }




        /// <summary>
        /// Resolves the event type for one transition of a tipo de asociado. It reads the service
        /// id stored on the tipo for that transition (conexión, terminación, desconexión or
        /// reconexión) and takes the first cached event with that IntIdServicio. If none matches,
        /// it returns the global default. Example: Suspendido with IntIdServicioDesconexion 12
        /// returns the first event whose IntIdServicio is 12, or EventoSuspension if there is none.
        /// Any tipoEvento outside the four cases returns null.
        /// </summary>
        public static async Task<Merlin_ServiciosEfectuados_Tipos> EventoPorDefectoAsync(int idTipoAsociado, TiposEventosESP tipoEvento)
        {
            // The inconsistencies returned here are discarded, so a missing default still lets
            // this method run, and the fallback can then be null.
            await LoadDefaults();
            Merlin_TipoAsociado tipoAsociado = TiposDeAsociados.Where(x => x.IntTipoAsociado == idTipoAsociado).FirstOrDefault();
            Merlin_ServiciosEfectuados_Tipos evento = null;
            switch (tipoEvento)
            {
                case TiposEventosESP.Activacion:
                    // The tipo's own configured service wins; the global default is used only when
                    // no event carries that id.
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioConexion).FirstOrDefault();
                    if (evento == null) evento = ContratosESP_Helper.EventoActivacion;
                    break;

                case TiposEventosESP.Terminacion:
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioTerminacion).FirstOrDefault();
                    if (evento == null) evento = ContratosESP_Helper.EventoTerminacion;
                    break;
                case TiposEventosESP.Suspendido:
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioDesconexion).FirstOrDefault();
                    if (evento == null) evento = ContratosESP_Helper.EventoSuspension;
                    break;
                case TiposEventosESP.Reconexion:
                    evento = Eventos.Where(x => x.IntIdServicio == tipoAsociado.IntIdServicioReconexion).FirstOrDefault();
                    if (evento == null) evento = ContratosESP_Helper.EventoReconexion;
                    break;
            }

            return evento;
        }


        /// <summary>
        /// Forces the next LoadDefaults to query the default events and ItemsCBC again;
        /// TiposDeAsociados, Eventos and the price cache keep their contents.
        /// </summary>
        public static void CleanDefaults()
        {
            EventoActivacion = null;
            EventoReconexion = null;
            EventoTerminacion = null;
            EventoSuspension = null;

            ItemsCBC = null;
        }

        /// <summary>
        /// Fills each static cache that is still null from ESPRepository, then checks only the four
        /// default events. Each one still null adds a Seguridad inconsistency to a new
        /// EstadoProceso. Once a cache holds a value, later calls skip its query, so calling this
        /// before every read costs a database trip only the first time.
        /// </summary>
        public static async Task<EstadoProceso> LoadDefaults()
        {
            EstadoProceso estado = new EstadoProceso();

            // Tipos de Asociado
            if (TiposDeAsociados == null) TiposDeAsociados = await ESPRepository.GetTipoAsociadoAsync();
            if (Eventos == null) Eventos = await ESPRepository.GetEventosAllAsync();

            if (EventoActivacion == null) EventoActivacion = await ESPRepository.GetTipoEventPorDefectoAsync(TiposEventosESP.Activacion);
            if (EventoSuspension == null) EventoSuspension = await ESPRepository.GetTipoEventPorDefectoAsync(TiposEventosESP.Suspendido);
            if (EventoTerminacion == null) EventoTerminacion = await ESPRepository.GetTipoEventPorDefectoAsync(TiposEventosESP.Terminacion);
            if (EventoReconexion == null) EventoReconexion = await ESPRepository.GetTipoEventPorDefectoAsync(TiposEventosESP.Reconexion);
            // ItemsCBC is loaded but not validated below; the GenerarCBC overloads read it
            // directly.
            if (ItemsCBC == null) ItemsCBC = await ESPRepository.GetConfiguracionCBCAsync();

            // VALIDA
            if (EventoActivacion == null) estado.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_ServicioInstalacionPordefectoNoDefinido, TipoInconsistencia.Seguridad);
            if (EventoSuspension == null) estado.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_ServicioSuspensionPordefectoNoDefinido, TipoInconsistencia.Seguridad);
            if (EventoTerminacion == null) estado.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_ServicioTerminacionPordefectoNoDefinido, TipoInconsistencia.Seguridad);
            if (EventoReconexion == null) estado.AddInconsistencia(Labels.SERVICIOSPUBLICOS_ServicosPublico, Errores.SERVICIOSPUBLICOS_ServicioReconexionPordefectoNoDefinido, TipoInconsistencia.Seguridad);

            return estado;
        }


        /// <summary>
        /// Picks the items configured for intTipoAsociado by whether they are cyclic. For example,
        /// PagoUnico alone takes each of them with BitCiclico false; both values take all of them. An
        /// empty array produces an empty list and saves nothing.
        /// </summary>
        public static async Task<EstadoProceso> GenerarCBC(decimal idTercero, int intTipoAsociado, int listaPrecios, ItemsCBC_AplicablesAlContrato[] itemsAplicables, EvvaRexEntities context = null)
        {
            // Ensures ItemsCBC is loaded before it is filtered below.
            await LoadDefaults();

            bool incluirItemsPagoUnico = itemsAplicables.Contains(ItemsCBC_AplicablesAlContrato.PagoUnico);
            // PagoMensual selects the cyclic items, those with BitCiclico true.
            bool incluirItemsPagoCiclico = itemsAplicables.Contains(ItemsCBC_AplicablesAlContrato.PagoMensual);

            List<Merlin_Configuracion_CBC> itemsCBC = new List<Merlin_Configuracion_CBC>();

            // Like the overload that takes concept ids, this one keeps only items set up for
            // intTipoAsociado.
            if (incluirItemsPagoUnico)
                itemsCBC.AddRange(ItemsCBC.Where(x => x.IntTipoAsociado == intTipoAsociado && !x.BitCiclico).ToList());

            if (incluirItemsPagoCiclico)
                itemsCBC.AddRange(ItemsCBC.Where(x => x.IntTipoAsociado == intTipoAsociado && x.BitCiclico).ToList());

            // Hands the filtered items to the overload that prices and saves them.
            return await GenerarCBC(idTercero, intTipoAsociado, listaPrecios, itemsCBC);
        }


        /// <summary>
        /// Carga items CBC apliacbles según sus diferetnes configuraciones
        /// </summary>
        public static async Task<EstadoProceso> GenerarCBC(decimal idTercero, int intTipoAsociado, int listaPrecios, List<decimal> items, EvvaRexEntities context = null)
        {
            await LoadDefaults();
            List<Merlin_Configuracion_CBC> itemsCBC = ItemsCBC.Where(x=> x.IntTipoAsociado == intTipoAsociado && items.Contains(x.NumIdConcepto)).ToList();
            return await GenerarCBC(idTercero, intTipoAsociado, listaPrecios, itemsCBC);
            
        }


        /// <summary>
        /// Carga items CBC apliacbles según sus diferetnes configuraciones
        /// </summary>
        public static async Task<EstadoProceso> GenerarCBC(decimal idTercero, int intTipoAsociado, int listaPrecios, List<Merlin_Configuracion_CBC> itemsCBC)
        {
            await LoadDefaults();
            using (EvvaRexEntities context = Credentials.Db)
            {
 
                List<Merlin_CBC_Contrato> ItemsCBCContrato = new List<Merlin_CBC_Contrato>();
                EstadoProceso estadoProceso = new EstadoProceso(ItemsCBCContrato);

                foreach (Merlin_Configuracion_CBC itemCBC in itemsCBC)
                {


                    // Pricing goes through GetPrecio, so a concept already priced on the same list
                    // comes from the cache without another Precios call.
                    Merlin_CBC_Contrato rubro = new Merlin_CBC_Contrato()
                    {
                        NumIdContrato = idTercero,
                        NumRubro = itemCBC.NumRubro,
                        NumIdConcepto = itemCBC.NumIdConcepto,
                        NumValorUnitario = GetPrecio(listaPrecios, itemCBC.NumIdConcepto),
                        NumCantidad = 1,
                        NumCuotas = 0,
                        NumCuotas_aplicadas = 0,
                        BitCobroNoCiclicoAplicado = false,
                        BitCobroCiclicloInhabilitado = false,
                        BitFechaInhabilitado = null,
                        StrUsuarioInhabilita = null,
                        StrUsuarioCrea = Credentials.usuario,
                        DatFechaCrea = DateTime.Now,
                        StrUsuarioModifica = null,
                        DatFechaModifica = null,
                        IntTipoAsociado = intTipoAsociado,
                        BitForzarCobro = false,
                        NumIdCicloReactivar = null,
                    };

                    // Setting the state to Added queues the insert; nothing reaches the database
                    // until SaveChangesAsync below.
                    context.Entry(rubro).State = EntityState.Added;
                    ItemsCBCContrato.Add(rubro);
                }

                // With no items this call has nothing queued and writes nothing.
                await context.SaveChangesAsync();
                return estadoProceso;
            }
        }


        /// <summary>
        /// Price cache shared by every caller. It grows by one entry per distinct list and item
        /// pair and nothing here clears it, so a price changed later in Precios is not seen for a
        /// pair already cached.
        /// </summary>
        static List<DatoPrecio> PreciosEnMemoria = new List<DatoPrecio>();

        /// <summary>
        /// Returns the billing price of idItem on listPrecios and asks Precios.PrecioActual only
        /// the first time a pair is seen. Example: calling GetPrecio(2, 105) twice calls
        /// PrecioActual once, stores its NumValorFacturacion and returns that stored value both
        /// times.
        /// </summary>
        private static decimal GetPrecio(int listPrecios, decimal idItem)
        {
            DatoPrecio precio = PreciosEnMemoria.Where(x => x.IdItem == idItem && x.IntIdListaPrecios == listPrecios).FirstOrDefault();
            if (precio == null)
            {
                precio = new DatoPrecio()
                {
                    IntIdListaPrecios = listPrecios,
                    IdItem =  idItem
                    ,
                    Valor = Precios.PrecioActual(idItem, listPrecios).NumValorFacturacion
                };

                PreciosEnMemoria.Add(precio);
            }
            return precio.Valor;
        }

    }

    /// <summary>
    /// Cache entry for GetPrecio: a price list id, an item id and the price that was current at the
    /// first lookup.
    /// </summary>
    public class DatoPrecio
    {
        public int IntIdListaPrecios { get; set; }

        public decimal IdItem { get; set; }

        public decimal Valor { get; set; }

    }
}
