/*
 * Drives a hotel room stay: check-in, choosing a rate schedule, working out the expected checkout,
 * early or late surcharges and the checkout pre-invoice. A HotelHelper is bound to one room id and
 * one user. CheckIn loads the room's current registration and copies the caller's values onto it.
 * It picks a schedule with AsignarTarifa when none is given, sets the expected checkout with
 * CalcCheckOutProgramado and validates the result into the registration's EstadoValidar.
 * SolicitarCheckOut later stamps the request time and can price a surcharge from CalcularRecargo
 * through GetAuxiliar and ObtenerMovimientoRecargo, adding it to the pre-invoice. RoomRegistration
 * and Horario are shared state that one method sets and others read.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common.Proccess;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using InfoPrefactura = EvvaRex.Modelos.Shared.InfoPrefactura;
using EvvaRex.Modelos.DataRepository;
using AuxiliarBaseConsultaFacturacion = EvvaRex.BussinessObjects.DataRepository.AuxiliarBaseConsultaFacturacion;
using DocumentsRepository = EvvaRex.BussinessObjects.DataRepository.DocumentsRepository;

namespace EvvaRex.BussinessObjects.ABH
{
    /// <summary>
    /// Per-room helper. RoomRegistration must be loaded, as CheckIn does, before
    /// CalcCheckOutProgramado or ValidateRegistration run, since both use it without a null check.
    /// </summary>
    public class HotelHelper:BaseModel
    {
        /// <summary>
        /// Shared Dapper context. Most methods open their own Cx.Clone of it inside a using block,
        /// while some lookups pass it directly.
        /// </summary>
        public DapperContext Context { get; set; }

        /// <summary>
        /// Binds the helper to one room and to the user whose name and credentials go into
        /// annulments, pre-invoice requests and billing auxiliaries.
        /// </summary>
        public HotelHelper(DapperContext context, int roomId, Modelos.Shared.UserCredentials creds)
        {
            Context = context;
            PropertyChanged += CheckInHelper_PropertyChanged;
            RoomId = roomId;            
            LocalUserCredentials = creds;
        }

        private void CheckInHelper_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }

        private int _RoomId;
        /// <summary>
        /// Room (location) id that CheckIn and SolicitarCheckOut use to load the room and its
        /// registration.
        /// </summary>
        public int RoomId
        {
            get { return _RoomId; }
            set
            {
                SetProperty(ref _RoomId, value);
            }
        }

       
        private EvvaRex_Hotel_RegistroHuesped _RoomRegistration;
        /// <summary>
        /// Current stay record. CheckIn sets it, and CalcCheckOutProgramado and
        /// ValidateRegistration read and change it in place.
        /// </summary>
        public EvvaRex_Hotel_RegistroHuesped RoomRegistration
        {
            get { return _RoomRegistration; }
            set
            {
                SetProperty(ref _RoomRegistration, value);
            }
        }
  
        private DateTime _HoraCheckIn;
        public DateTime HoraCheckIn
        {
            get { return _HoraCheckIn; }
            set
            {
                SetProperty(ref _HoraCheckIn, value);
            }
        }
       
        /// <summary>
        /// Schedule chosen by the last AsignarTarifa call. While it is null, CalcCheckOutProgramado
        /// runs a lookup first.
        /// </summary>
        public EvvaRex_Hotel_horarios Horario { get; set; }
        /// <summary>
        /// User whose name tags annulment notes, whose encrypted credentials request the
        /// pre-invoice and whose associated party goes into the billing auxiliary.
        /// </summary>
        private UserCredentials LocalUserCredentials { get; set; }

        /// <summary>
        /// Sets RoomRegistration.CheckOutFechaEsperada from the billing concept. With a scheduled
        /// checkout hour, the stay ends at that hour; otherwise it ends after the concept's fixed
        /// number of minutes. Nothing happens while no concept is chosen.
        /// </summary>
        public async Task CalcCheckOutProgramado()
        {

            if (RoomRegistration.NumIdConcepto != 0m)
            {

                if (Horario == null)
                    await AsignarTarifa(RoomRegistration.CheckInFecha);
                using (var dpCx = Cx.Clone(Context))
                {
                    Merlin_ConceptosFacturacion parametros = await ItemFuncs.GetItemAsync(RoomRegistration.NumIdConcepto, dpCx);
                    // HoraCheckOutProgramada is read with .Value, so the concept must have it set;
                    // a zero value selects the fixed-duration branch below.
                    TimeSpan horacheckoutProgramada = parametros.HoraCheckOutProgramada.Value;
                    TimeSpan horaCheckIn = new TimeSpan(RoomRegistration.CheckInFecha.Hour, RoomRegistration.CheckInFecha.Minute, RoomRegistration.CheckInFecha.Second);

                    if(horacheckoutProgramada.TotalSeconds > 0)
                    {
                        
                        // Starts at the scheduled hour on the check-in date.
                        DateTime proximoCHeckout = new DateTime(RoomRegistration.CheckInFecha.Year, RoomRegistration.CheckInFecha.Month, RoomRegistration.CheckInFecha.Day, horacheckoutProgramada.Hours, horacheckoutProgramada.Minutes, horacheckoutProgramada.Seconds);
                        
                        // A check-in later than the scheduled hour moves the first possible
                        // checkout to the next day, e.g. check-in 14:00 with checkout hour 12:00
                        // gives 12:00 the next day.
                        if (horaCheckIn > horacheckoutProgramada)
                            proximoCHeckout = proximoCHeckout.AddDays(1);


                        TimeSpan minutosEsperadosHospedaje = proximoCHeckout.Subtract(RoomRegistration.CheckInFecha);
                        
                        DateTime fechaFinal = DateTime.Now;
                        // A stay no longer than the full-rate minimum is pushed one more day. With
                        // check-in 09:00, checkout hour 12:00 and a 240-minute minimum, the stay
                        // is 180 minutes, so checkout becomes 12:00 the next day. A 14:00 check-in
                        // gives 1320 minutes and keeps 12:00 the next day.
                        if (minutosEsperadosHospedaje.TotalMinutes > (double)parametros.TiempoHospedajeMinimoAplicarTarifaCompletaMins)
                            fechaFinal = proximoCHeckout;
                        else fechaFinal = proximoCHeckout.AddDays(1);
                        RoomRegistration.CheckOutFechaEsperada = fechaFinal;
                                             
                    }
                    else
                    {
                        // Without a fixed hour the stay is a plain duration, e.g. check-in 10:00
                        // with 180 minutes gives 13:00.
                        RoomRegistration.CheckOutFechaEsperada = RoomRegistration.CheckInFecha.AddMinutes((double)parametros.TiempoHospedajeMinutos);
                    }
                                

                }
            }
        }

        /// <summary>
        /// Checks required fields and fills defaults in place: an empty detail list, quantity 1 and
        /// the invoice party taken from the commercial conditions. It replaces
        /// RoomRegistration.EstadoValidar with the inconsistencies found and also returns them.
        /// </summary>
        private EstadoProceso ValidateRegistration()
        {
            EstadoProceso estadoOperacion = new EstadoProceso();
            if (RoomRegistration.Idhorario == 0)
                estadoOperacion.AddInconsistencia("", Errors.ABH_HorarioRequerido.Descripcion);
            if (RoomRegistration.EvvaRex_Hotel_RegistroHuesped_Detalle == null)
                RoomRegistration.EvvaRex_Hotel_RegistroHuesped_Detalle = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>();

            if (RoomRegistration.NumIdConcepto == 0m)
            {
                estadoOperacion.AddInconsistencia("", Errors.ABH_TarifaRequerida.Descripcion);
            }
            else
            {
                // An empty guest list is an error only when the concept's RequiereRegistroHuesped
                // flag is set; the flag is read straight from the concept row.
                if (RoomRegistration.EvvaRex_Hotel_RegistroHuesped_Detalle.Count() == 0)
                {

                        using (var cx = Cx.Clone(Context))
                        {
                            bool requiereRegistroHuesped = (bool)new Merlin_ConceptosFacturacion().GetValue(cx.Cx, RoomRegistration.NumIdConcepto, new Merlin_ConceptosFacturacion().GetMemberName(x => x.RequiereRegistroHuesped), null);

                            if (requiereRegistroHuesped)
                                estadoOperacion.AddInconsistencia("", Errors.ABH_RegistroRequerido.Descripcion);
                        }
                }
            }

            if (RoomRegistration.NumCantidad == 0)
                RoomRegistration.NumCantidad = 1;

            if (RoomRegistration.NumIdTerceroCondicionesComerciales == 0) {
                estadoOperacion.AddInconsistencia("", Errors.ABH_CondicionesComercialesRequerido.Descripcion);
            }
          
            // The invoice party defaults to the commercial-conditions party, which must then be
            // non-null for .Value.
            if (RoomRegistration.NumIdTerceroFactura == 0)
                RoomRegistration.NumIdTerceroFactura = RoomRegistration.NumIdTerceroCondicionesComerciales.Value;

            if (RoomRegistration.IntIdHabitacion == 0)
                estadoOperacion.AddInconsistencia("", Errors.ABH_HabitacionRequerida.Descripcion);

            // Cleaning before Join keeps inconsistencies from earlier runs from lingering.
            RoomRegistration.EstadoValidar.Clean();
            RoomRegistration.EstadoValidar.Join(estadoOperacion);
            return estadoOperacion;

        }

        /// <summary>
        /// Picks the rate schedule for a check-in moment, marks it with the day's holiday flag,
        /// caches it in Horario and returns it.
        /// </summary>
        public async Task<EvvaRex_Hotel_horarios> AsignarTarifa(DateTime chekinDate)
        {
            using (var dpCx = Cx.Clone(Context))
            {
                // The holiday flag comes from the calendar row for the check-in date with its time
                // cut off, with false passed as the default.
                bool esFestivo = (bool)new Merlin_Calendario().GetValue(dpCx.Cx, chekinDate.TruncTime().ToANSI(), new Merlin_Calendario().GetMemberName(m => m.BitFestivo), false);
                var dayOfWeek = chekinDate.DayOfWeek;

                var tarifasCandidatas = await UbicacionFuncs.GetHorariosByDayofWeekAsync(dayOfWeek, Context);

                // si aplica tarifa dayofweekday-1
                if (dayOfWeek == DayOfWeek.Sunday)
                    dayOfWeek = DayOfWeek.Saturday;
                else dayOfWeek = dayOfWeek - 1;

                // The previous weekday's schedules cover night windows that began the day before.
                // Sunday wraps to Saturday because DayOfWeek.Sunday is 0, and subtracting 1 would
                // leave the enum's range.
                var tarifasCandidatasDiaAnterior = await UbicacionFuncs.GetHorariosByDayofWeekAsync(dayOfWeek, Context);


                TimeSpan checkInHour = new TimeSpan(chekinDate.Hour, chekinDate.Minute, chekinDate.Second);
                // Takes the first schedule whose start and end enclose the check-in time. Windows
                // that cross midnight, with an end before their start, never match here.
                EvvaRex_Hotel_horarios horario = tarifasCandidatas.
                    Where(x => x.HoraInicial <= checkInHour && x.HoraFinal >= checkInHour).FirstOrDefault();



                // Fallback for times outside every same-day window, e.g. schedules 06:00-17:59 and
                // 18:00-05:59. A 20:00 check-in is at or after today's latest start (18:00), so
                // that schedule is used. A 02:00 check-in is before today's earliest start
                // (06:00), so yesterday's latest-starting schedule is used.
                if (horario == null)
                {

                    TimeSpan horaInicialMaximaHoy = tarifasCandidatas.Select(s => s.HoraInicial).Max();
                    TimeSpan horaInicialMinimaHoy = tarifasCandidatas.Select(s => s.HoraInicial).Min();
                    TimeSpan horaInicialMaximaAyer = tarifasCandidatasDiaAnterior.Select(s => s.HoraInicial).Max();

                    TimeSpan finDia = new TimeSpan(23, 59, 59);
                    TimeSpan inicioDia = new TimeSpan(0, 0, 0);

                    //if inicio dia a hora final menor a la hora inicial esta en  el día anterior
                    if (checkInHour >= horaInicialMaximaHoy && checkInHour <= finDia)
                        horario = tarifasCandidatas.Where(x => x.HoraInicial == horaInicialMaximaHoy).FirstOrDefault();

                    if ((checkInHour >= inicioDia && checkInHour <= horaInicialMinimaHoy))
                        horario = tarifasCandidatasDiaAnterior.Where(x => x.HoraInicial == horaInicialMaximaAyer).FirstOrDefault();

                }

                // Festivo is set on the schedule object itself, so callers see the holiday flag on
                // the returned schedule.
                horario.Festivo = esFestivo;
                Horario = horario;
                return horario;
            }

        }


        /// <summary>
        /// Loads the room's registration, copies the concept, schedule, quantity, guest details and
        /// commercial conditions from registro, then completes and validates it. The hour argument
        /// is used only when registro has no schedule. Exceptions are recorded as an inconsistency
        /// on the registration instead of reaching the caller, and the results built so far are
        /// returned.
        /// </summary>
        async public Task<CheckInResults> CheckIn(DateTime hour, EvvaRex_Hotel_RegistroHuesped registro)
        {

            CheckInResults results = new CheckInResults();

            try
            {

                Merlin_BR_Mesas room = await UbicacionFuncs.GetUbicacionInfo(RoomId,Context);
                RoomRegistration = await UbicacionFuncs.GetRoomRegistrationAsync(RoomId,Context);
                RoomRegistration.NumIdConcepto = registro.NumIdConcepto;
                RoomRegistration.Idhorario = registro.Idhorario;
                RoomRegistration.NumCantidad = registro.NumCantidad;
                RoomRegistration.EvvaRex_Hotel_RegistroHuesped_Detalle = registro.EvvaRex_Hotel_RegistroHuesped_Detalle ;
                
                RoomRegistration.NumIdTerceroCondicionesComerciales = registro.NumIdTerceroCondicionesComerciales;
           
                

                // When no schedule is given, one is chosen for the given hour, and its party
                // replaces the commercial conditions copied from registro. This also sets Horario,
                // so CalcCheckOutProgramado does not look it up again.
                if (RoomRegistration.Idhorario == 0)
                {
                    var temporada = await AsignarTarifa(hour);
                    RoomRegistration.Idhorario = temporada.IdHorario;
                    RoomRegistration.NumIdTerceroCondicionesComerciales = temporada.NumIdTercero.Value;
                }
       
        

                // The expected checkout is computed before validation. ValidateRegistration's
                // inconsistencies travel on RoomRegistration.EstadoValidar rather than through its
                // return value.
                await CalcCheckOutProgramado();
                ValidateRegistration();

                var reg = RoomRegistration;
                // .Value needs the commercial conditions to be set by now, either from registro or
                // from the chosen schedule.
                var cond = await TerceroFuncs.GetCondicionesComercialesAppAsync(RoomRegistration.NumIdTerceroCondicionesComerciales.Value, Context);
          
                results = new CheckInResults() { Registro = reg, CondicionesComerciales = cond };

                // The concept's id and description are returned as the selected lodging type.
                if (RoomRegistration.NumIdConcepto != 0)
                {
                    Merlin_ConceptosFacturacion item = await ItemFuncs.GetItemAsync(RoomRegistration.NumIdConcepto, Context);
                        // seteo expresion del combo del tipo de alojamiento
                    results.ItemTipoAlojamiento = new SearchResults() { Key = item.NumIdConcepto, DisplayField = item.StrDescripcionConcepto };

                   
                }
            }
            catch(Exception ex)
            {
                RoomRegistration.EstadoValidar.AddInconsistencia("","HotelHelper.CheckIn()",ex);
            }
         

            return results;
        }

        /// <summary>
        /// Prepares checkout: records the request time, prices an optional surcharge and returns
        /// the room's pre-invoice with the surcharge value added. registroHuesped is used only
        /// while running under a unit test.
        /// </summary>
        public async Task<InfoPrefactura> SolicitarCheckOut(EvvaRex_Hotel_RegistroHuesped registroHuesped = null)
        {
            using (var dpCx = Cx.Clone(Context))
            {
                Merlin_BR_Mesas room = await UbicacionFuncs.GetUbicacionInfo(RoomId, dpCx, false);


                // A room with documents but no registration counts as an inconsistent check-in.
                // Each document is annulled, the room is cleared and set unoccupied, and an empty
                // pre-invoice is returned, with the error on the helper's own EstadoValidar.
                if (room.EvvaRex_Hotel_RegistroHuesped == null)
                {

                    if (room.Merlin_BR_Documentos_Mesa.Count() > 0)
                    {
                        foreach (Merlin_BR_Documentos_Mesa doc in room.Merlin_BR_Documentos_Mesa)
                        {
                            await DocEngine.Validations.EngineFuncs.AnularDocumentoAsync(doc.StrIdDocumento, $"Anulado por inconsistencias en el registro {LocalUserCredentials.Usuario}", dpCx);
                        }

                        await UbicacionFuncs.LimpiarUbicacion(room.IntIdMesa,true, dpCx);
                        EstadoValidar.AddInconsistencia("", Errors.ABH_InconsistenciaEnElCheckIn.Descripcion);
                        room.TagEstado = 17; // desocupada
                        await dpCx.UpdateAsync(room, room.GetMemberNames(g => g.TagEstado) );
                        return new InfoPrefactura();
                    }


                }

                EvvaRex_Hotel_RegistroHuesped registro;

                // Under unit tests the supplied registration is used instead of the room's, and
                // nothing is written. Its CheckOutFecha takes the request date when one is set.
                if (UnitTestDetector.IsInUnitTest)
                {
                    if (registroHuesped == null)
                        registro = room.EvvaRex_Hotel_RegistroHuesped;
                    else
                    {
                        registro = registroHuesped;
                        registro.CheckOutFecha = registro.CheckOutFechaSolicitud ?? registro.CheckOutFecha;

                    }

                }
                else
                {
                    registro = room.EvvaRex_Hotel_RegistroHuesped;
                    
                    if (registro == null)
                        return new InfoPrefactura();

                    // The request time comes from the server clock, and only that column is saved;
                    // CheckOutFecha is then set in memory to match.
                    registro.CheckOutFechaSolicitud = (DateTime?)SrvFuncs.NowOnServer(dpCx);
                    await dpCx.UpdateAsync(registro, new List<string>() { nameof(registro.CheckOutFechaSolicitud) });
                    registro.CheckOutFecha = registro.CheckOutFechaSolicitud;
                }
               


                RecargoHospedaje itemRecargo = new RecargoHospedaje { Cantidad = 0 };

                // Surcharges are computed only when the BitCobroRecargosCheckOut parameter is
                // true. Otherwise itemRecargo keeps Cantidad 0 and no movement is priced.
                if (await Cache.GetParmAsync<bool>("BitCobroRecargosCheckOut", dpCx))
                {
                    itemRecargo = await CalcularRecargo(registro, OperacionesHotel.CheckOutRealizado);
                }

                List<Merlin_Movimientos> movAux = new List<Merlin_Movimientos>();

                // The billing auxiliary is built even without a surcharge; its contract id is set
                // to the room's party only when a surcharge is priced.
                var auxiliar = await GetAuxiliar();

                if (itemRecargo.Cantidad > 0)
                {
                    auxiliar.NumIdContrato = room.NumIdTercero;
                    // Appends the priced surcharge movements to movAux, which the total below
                    // sums.
                    await ObtenerMovimientoRecargo(registro, itemRecargo, auxiliar, movAux);
                }

                // Pre-invoice for the registration's room, requested with the encrypted user
                // credentials.
                var info = await DocEngine.Validations.EngineFuncs.InfoPrefactura(LocalUserCredentials.Crypt(),registro.IntIdHabitacion, 0m, true, dpCx);
                // The surcharge is priced at its list price times its quantity and counted in the
                // invoice value.
                info.ValorFactura += movAux.Sum(m => m.NumCantidad * m.NumValorFacturacionDigitado.GetValueOrDefault());
                return info;
               
            }
        }

        /// <summary>
        /// Works out a stay surcharge for a registration, less the configured grace minutes. For
        /// CheckOutRealizado it uses the minutes past the expected checkout; for CheckInHecho, the
        /// minutes relative to the scheduled check-in. Returns an item id and quantity, or an item
        /// with neither set when the surcharge item is already billed for the room or no minutes
        /// remain.
        /// </summary>
        public async Task<RecargoHospedaje> CalcularRecargo(EvvaRex_Hotel_RegistroHuesped registro,OperacionesHotel operacion, DateTime? fechaCheckOut = null)
        {

            using (var dpCx = Cx.Clone(Context))
            {
                RecargoHospedaje itemHospedaje = new RecargoHospedaje();
                decimal itemRecargo = await Cache.GetParmAsync<decimal>("NumIdConceptoRecargoCheckOut", dpCx);

                // Everything is skipped when the surcharge concept is already billed on this room,
                // so a second call does not charge twice.
                if (!await UbicacionFuncs.RecargoFacturado(registro.IntIdHabitacion, itemRecargo,Context))
                {

                    double tiempoRecargo = 0;
                    double tiempoGracia = await Cache.GetParmAsync<double>("IntMinutosGraciaCheckOut", dpCx);
                    Merlin_ConceptosFacturacion tmpDatosItem = await ItemFuncs.GetItemAsync(registro.NumIdConcepto, dpCx);
                    DateTime fechaChekcOutProgramada = registro.CheckOutFechaEsperada;
                    double tiempoHospedaje = (double)tmpDatosItem.TiempoHospedajeMinutos;
                    bool recargoPorHora = tmpDatosItem.RecargoPorHora.Value;
                    // Checkout moment priority: the registration's request time, then the
                    // argument, then the server clock.
                    fechaCheckOut = registro.CheckOutFechaSolicitud ?? fechaCheckOut ?? SrvFuncs.NowOnServer(Context);
                    DateTime fechaCheckIn = registro.CheckInFecha;
                   
                    // ver si es basado en el tiempo de gracia o despues de la hora programada, seria el chekcin
                    switch (operacion)
                    {
                        case OperacionesHotel.CheckInHecho:

                            bool tieneHoraCheckOutProgramada = false;

                            if (tmpDatosItem.HoraCheckOutProgramada.Value.TotalMinutes != 0)
                                tieneHoraCheckOutProgramada = true;


                            if (tieneHoraCheckOutProgramada) // si checkinout no tiene hora esto esta para diario , mensual por contrato este no tendria recargo
                            {
                                // The scheduled check-in is the expected checkout minus the stay
                                // length, e.g. 12:00 the next day minus 1320 minutes gives 14:00
                                // today.
                                DateTime fechaCheckInProgramada = fechaChekcOutProgramada.AddMinutes((tiempoHospedaje * -1)); // checkin
                                tiempoRecargo = fechaCheckIn.TimeBetweenDates(fechaCheckInProgramada).TotalMinutes - tiempoGracia;//checkin
                            }

                            break;
                        case OperacionesHotel.CheckOutRealizado:
                            // Minutes between the expected and actual checkout, less grace; e.g.
                            // 125 minutes with 10 minutes of grace leaves 115.
                            tiempoRecargo = fechaChekcOutProgramada.TimeBetweenDates(fechaCheckOut.Value).TotalMinutes - tiempoGracia;//checkout
                            break;
                    }

                    // Zero or negative minutes, including any time still inside the grace period,
                    // give no surcharge.
                    if (tiempoRecargo > 0)
                    {
                        if (operacion == OperacionesHotel.CheckInHecho)
                        {
                            var max = await Cache.GetParmAsync<double>("TiempoMaximoRecargoHotelCheckIn", dpCx);

                            // For early check-in, a positive configured maximum caps the
                            // computed minutes.
                            if (max > 0)
                                tiempoRecargo = Math.Min(max, tiempoRecargo);
                        }
                            
                        // Hourly surcharges bill the surcharge concept once per started hour, so
                        // 115 minutes gives Math.Ceiling(1.92) = 2. Otherwise one more unit of the
                        // stay concept is billed.
                        if (recargoPorHora)
                        {
                            itemHospedaje.IdItem = itemRecargo;
                            itemHospedaje.Cantidad = Convert.ToDecimal(Math.Ceiling(tiempoRecargo / 60)); // se redorndea hacia arriba
                        }
                        else {
                            itemHospedaje.IdItem = registro.NumIdConcepto;
                            itemHospedaje.Cantidad = 1;
                        }

                    }


                   
                }

                return itemHospedaje;
            }
            
        }


        /// <summary>
        /// Builds the hotel module's billing auxiliary from cached parameters and context values.
        /// These are the POS transactional concept, the company warehouse and the hotel module's
        /// inventory movement (0 when unset), plus the connection's user name, the server time and
        /// the user's associated party.
        /// </summary>
        private async Task<AuxiliarBaseConsultaFacturacion> GetAuxiliar()
        {

            using (var dpCx = Cx.Clone(Context))
            {
                int idConceptoTrans = await Cache.GetParmAsync<int>("IntIdConceptoTransaccional_POS", dpCx);
                int bodegaEmpresa = await Cache.GetParmAsync<int>("IntIdBodega", dpCx);    
                Merlin_Modulos modHotels = await Cache.GetAsync<Merlin_Modulos>((int)Modules.HOT, dpCx);
                int idMovimientoInv = modHotels.IntIdMovimientoInv.GetValueOrDefault();

                AuxiliarBaseConsultaFacturacion auxiliar = new AuxiliarBaseConsultaFacturacion
                    (decimal.Zero, Modules.HOT, dpCx.UserName, SrvFuncs.NowOnServer(Context), idMovimientoInv, bodegaEmpresa, idConceptoTrans,
                    decimal.Zero, LocalUserCredentials.IdTerceroAsociado, decimal.Zero, decimal.Zero);

                return auxiliar;
            }
        }

        /// <summary>
        /// Prices the surcharge with the price list of the commercial-conditions contract and
        /// appends the resulting movements to the caller's movAux list.
        /// </summary>
        private async Task ObtenerMovimientoRecargo(EvvaRex_Hotel_RegistroHuesped registroHuesped,RecargoHospedaje itemRecargo,AuxiliarBaseConsultaFacturacion auxiliar, List<Merlin_Movimientos> movAux)
        {

            Merlin_Contratos ter = new Merlin_Contratos();
            // The price list id is read straight from the contract row of the registration's
            // commercial-conditions party.
            int idListaPrecios = (int)ter.GetValue(Cx.Clone(Context).Cx, registroHuesped.NumIdTerceroCondicionesComerciales, nameof(Merlin_Contratos.IntIdListaPrecios), null);
          
            //se busca el item
            List<ItemFacturacion> itemsRecargo = new List<ItemFacturacion>() { new ItemFacturacion() { IdItem = itemRecargo.IdItem, Cantidad = itemRecargo.Cantidad } };
            var recargo = await DocumentsRepository.GetBaseFacturacionItemAsync(itemsRecargo, idListaPrecios, auxiliar, Context);
            movAux.AddRange(recargo);
         
        }

    }

    
}
