/*
 * Runs hotel room operations on locations: check-in, check-out with an optional late surcharge,
 * guest registration numbering, and lookups of room type, registration, weekday schedules and
 * personal locations. SaveCheckIn is the main write path: it validates the registration, takes the
 * next registration number, saves the check-in document and guest lines, links the newest
 * state-history row and updates the location, all inside one transaction on a clone of the passed
 * DapperContext. After that transaction it prints and builds the returned InfoUbicacion from the
 * saved document. DoCheckOut gathers the location, its pending orders and, when enabled, a
 * surcharge from CalcularRecargo, then passes them to LiberarHabitacion. The two private loaders
 * fetch summary rows for a set of document ids, splitting each joined row into a parent object and
 * a related object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.BussinessObjects.ABH
{
    
	// Requerimiento: 
	// Pedidos abiertos base produccion y consumos relacionados
	//  El siguiente codigo es parte de otra extension propia que no corresponde acá, pero 
	//  dado que el requerimiento cruza varias extensiones la implementacion se divide por 
	//  interconexión de funciones
	public static partial class UbicacionFuncs
	{
    private static async Task<List<Merlin_BR_Condiciones_x_Pedido>> LoadCondicionesSummaryByDocIdsAsync(
        List<string> docIds, DapperContext dpCx)
    {
		if (docIds == null || docIds.Count == 0) return new List<Merlin_BR_Condiciones_x_Pedido>();
        string cmd = SummaryQueryBaseDetalleCondiciones() +
            " where cond.StrIdDocumento in @DocIds ";
        var SplitPoint = "SplitPoint";
        // The split name must match the alias given to the constant column in
        // SummaryQueryBaseDetalleCondiciones, or Dapper cannot find where the second object
        // starts.
        var result = await dpCx.QueryAsync(cmd, 
            new Type[] {
            typeof(Merlin_BR_Condiciones_x_Pedido),
            typeof(Merlin_BR_Condiciones_Item)
            },
            (objects) => {
                var cond = (Merlin_BR_Condiciones_x_Pedido)objects[0];
                cond.Merlin_BR_Condiciones_Item = (Merlin_BR_Condiciones_Item)objects[1];
                return cond;
            },
            new { DocIds = docIds },
            splitOn: SplitPoint);
        return result.ToList();
    }
    /// <summary>
    /// Same pattern as the conditions loader, filtered on the movement's document id; the material
    /// concept read from the joined columns is attached to each movement as ItemMaterial.
    /// </summary>
    private static async Task<List<DocumentoDetalleBaseProduccion>> LoadProduccionSummaryByDocIdsAsync(
        List<string> docIds, DapperContext dpCx)
    {
		if (docIds == null || docIds.Count == 0) return new List<DocumentoDetalleBaseProduccion>();
        string cmd = SummaryQueryBaseDetalleProduccion() +
            " where mov.StrIdDocumento in @DocIds ";
        // Matches the _SplitPoint_ alias in SummaryQueryBaseDetalleProduccion; the other loader
        // splits on SplitPoint instead, so the two names are not interchangeable.
        var SplitPoint = "_SplitPoint_";
        var result = await dpCx.QueryAsync(cmd,
            new Type[] {
            typeof(DocumentoDetalleBaseProduccion),
            typeof(Merlin_ConceptosFacturacion)
            },
            (objects) => {
                var mov = (DocumentoDetalleBaseProduccion)objects[0];
				mov.ItemMaterial = (Merlin_ConceptosFacturacion)objects[1];
                return mov;
            },
            new { DocIds = docIds },
            splitOn: SplitPoint);
        return result.ToList();
    }

    
    
	/// <summary>
	/// The left outer join keeps a condition row even when it has no items; callers append the
	/// where clause, so this text must end without one.
	/// </summary>
	private static string SummaryQueryBaseDetalleCondiciones() => @"select 
   cond.*, '_SplitPoint_' as SplitPoint, 
   det.* 
   from Merlin_BR_Condiciones_x_Pedido as cond 
       left outer join Merlin_BR_Condiciones_Item as det on cond.IntIdCondicion = det.IntIdCondicion 
";
	/// <summary>
	/// Only the listed movement columns are read, plus the material concept's description matched
	/// on NumIdConceptoMaterial; the constant column marks where the concept's columns begin.
	/// </summary>
	private static string SummaryQueryBaseDetalleProduccion() => @"select 
   mov.NumIdTransaccion, 
   mov.NumIdConcepto, 
   mov.NumCantidadConcepto, 
   mov.NumIdConceptoMaterial, 
   mov.IntIdUmConsumoEstandar, 
   mov.IdProduccion, 
   mov.IntIdBodega, 
   mov.StrIdDocumento, 
   mov.IdFichatecnica, 
   '_SplitPoint_' as _SplitPoint_, 
   itm.StrDescripcionConcepto 
   from Merlin_Movimientos_Produccion as mov 
       left outer join Merlin_ConceptosFacturacion as itm 
           on mov.NumIdConceptoMaterial = itm.NumIdConcepto 
";

		
        /// <summary>
        /// Returns location info built from the saved check-in document, or an empty InfoUbicacion
        /// carrying the registration's inconsistencies when no document was saved.
        /// </summary>
        public static async Task<InfoUbicacion> SaveCheckIn(EvvaRex_Hotel_RegistroHuesped registro,
		ObservableCollection<Merlin_MediosPago> movCaja, decimal idTerceroFactura, DapperContext context)
        {
            // Read before the transaction opens; its StrIdDocumentoPedido is handed to the
            // check-in document below.
            var ubic = await GetUbicacionInfo(registro.IntIdHabitacion, context, true);
            InfoUbicacion infoUbic;
            EvvaRex.BussinessObjects.Engine.EngineDocument doc = null;
            using (var dpCx = context.CloneOrDefault())
            {
                dpCx.BeginTransaction();				
                try
                {
                    // Validation only records errors on registro.EstadoValidar; nothing is saved
                    // when it finds any.
                    await Validarregistro(registro, context);
                    if (!registro.EstadoValidar.TieneInconsistencias)
                    {
                        // The number is taken through dpCx, so the max read stays locked inside
                        // this transaction until the check-in that uses it is saved.
                        await SetRegistrationId(registro, dpCx);
                        doc = await EvvaRex.BussinessObjects.DataPos.SaveDocumentos.SaveCheckIn(registro, 
                            ubic.StrIdDocumentoPedido, dpCx);
                        // The check-in document id is copied to the registration and to every
                        // guest line, and each line also gets the room id before it is saved.
                        registro.StrIdDocumentoCheckIn = doc?.Header.StrIdDocumento;
                        foreach (var h in registro.EvvaRex_Hotel_RegistroHuesped_Detalle.ToList())
                        {
                            h.StrIdDocumento = doc.Header.StrIdDocumento;
							h.IntIdUbicacion = registro.IntIdHabitacion;
                            await dpCx.SaveAsync<EvvaRex_Hotel_RegistroHuesped_Detalle>(h);
                        }
                        // Runs after the registration number is set, so the latest state change of
                        // the room is linked to this registration.
                        await ActualizarHistoricoEstados(registro.IntIdHabitacion, registro.IdRegistroHuesped, dpCx);
                        var ubic1 = await dpCx.GetByIdAsync<Merlin_BR_Mesas>(registro.IntIdHabitacion);
                        // The location's billing party is taken from the registration and
                        // idTerceroFactura.
                        ubic1.NumIdTercero = SeleccionarTerceroFacturaHabitacion(registro, idTerceroFactura);
                        // The pending order id was already passed to the check-in document, so it
                        // is cleared on the location.
                        ubic1.StrIdDocumentoPedido = "";
                        await dpCx.UpdateAsync<Merlin_BR_Mesas>(ubic1);
                    }
                    // Commit also runs when validation failed; in that case nothing has been
                    // written in the transaction.
                    dpCx.Commit();
                }
                catch (Exception ex)
                {
                 // Any failure rolls back and is recorded as an inconsistency on the registration
                 // instead of being rethrown.
                 dpCx.Rollback();
                 registro.EstadoValidar.AddInconsistencia("", "", ex); 
                }
                // Printing and reading the location info happen after the commit or rollback;
                // both read from doc, so without a doc only the registration's state is returned.
                if (doc != null)
                    await PrintFacturaABH(doc.EstadoValidar, doc.Header.StrIdDocumento, registro.IntIdHabitacion, dpCx);
                
				infoUbic = doc != null ? await GetInfoUbicacion(registro.IntIdHabitacion, dpCx, doc) : new InfoUbicacion();
				// Merges the document's, its header's and every detail line's validation results
				// into the returned state.
				if (doc != null)
				infoUbic.EstadoValidar.JoinSimple(doc.EstadoValidar)
				       .JoinSimple(doc.Header.EstadoValidar)
					   .JoinSimple(doc.Detail.Cast<IValidable>().ToList());  					   
				else
					infoUbic.EstadoValidar.JoinSimple(registro.EstadoValidar);
                return infoUbic;
            }
        }
        /// <summary>
        /// Fills defaults and records required-field errors; the cloned context is used only for
        /// the concept lookup.
        /// </summary>
        private static async Task Validarregistro(EvvaRex_Hotel_RegistroHuesped registro, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                // An absent guest list becomes an empty one so the count check below cannot fail
                // on null.
                registro.EvvaRex_Hotel_RegistroHuesped_Detalle = registro.EvvaRex_Hotel_RegistroHuesped_Detalle
                    ?? new ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>();
                registro.EstadoValidar.HandleError(registro.Idhorario == 0, Errors.ABH_HorarioRequerido);
                registro.EstadoValidar.HandleError(registro.NumIdConcepto == 0, Errors.ABH_TarifaRequerida);
                // Because of the && short-circuit, the concept is looked up only when there are no
                // guest lines; then guests are required if that concept demands a registration.
                registro.EstadoValidar.HandleError(registro.EvvaRex_Hotel_RegistroHuesped_Detalle.Count() == 0 &&
                    (await Cache.GetAsync<Merlin_ConceptosFacturacion>(registro.NumIdConcepto, dpCx)).RequiereRegistroHuesped,
                    Errors.ABH_RegistroRequerido);
                // A quantity of 0 is treated as 1.
                registro.NumCantidad = registro.NumCantidad == 0 ? 1 : registro.NumCantidad;
                registro.EstadoValidar.HandleError((registro.NumIdTerceroCondicionesComerciales ?? 0) == 0, Errors.ABH_CondicionesComercialesRequerido);
                // A billing party of 0 falls back to the commercial-conditions party, or stays 0
                // when that is null.
                registro.NumIdTerceroFactura = registro.NumIdTerceroFactura == 0 ? registro.NumIdTerceroCondicionesComerciales ?? 0: registro.NumIdTerceroFactura;
                registro.EstadoValidar.HandleError(registro.IntIdHabitacion == 0, Errors.ABH_HabitacionRequerida);
            }
        }
        /// <summary>
        /// A cached "ObteniendoRegistroHotel" flag is used as a lock while the next number is
        /// computed as max(IdRegistroHuesped) + 1. For example, with a current max of 57 the new
        /// registration gets 58, and an empty table gives 1. The max is read with an update lock
        /// held until the caller's transaction ends, so a second check-in waits there until the
        /// first has saved its number.
        /// </summary>
        public static async Task SetRegistrationId(EvvaRex_Hotel_RegistroHuesped registro,DapperContext context)
        {
            const int toSum = 1;

            const int maxTry = 40;
            int intentos = 0;
            bool canGetIt = false;
            decimal idRegistro = new decimal();
            // Loops until the shared flag is found false; idRegistro stays 0 until a pass
            // succeeds.
            while (!canGetIt)
            {
                // The flag is read through the caller's context, so every check-in sees the same
                // cached parameter.
                canGetIt = !await Cache.GetParmAsync<bool>("ObteniendoRegistroHotel", context);
                if (canGetIt)
                {
                    // Setting the flag before the read makes other callers wait in the else
                    // branch.
                    await Cache.UpdateParmAsync("ObteniendoRegistroHotel", true, context);
                    decimal? registroActual = (await context.QueryAsync<decimal>(
                        "select coalesce(max(IdRegistroHuesped), 0) from EvvaRex_Hotel_RegistroHuesped with (updlock, holdlock)")).FirstOrDefault();
                    registroActual = registroActual != null ? registroActual + toSum : 1;
                    // The flag is cleared right after the read; from then on only the lock hint
                    // keeps other readers waiting.
                    await Cache.UpdateParmAsync("ObteniendoRegistroHotel", false, context);
                    idRegistro = (decimal)registroActual; 
                }
                else
                {
                    // Each wait lasts 200 ms, so 40 tries is about 8 seconds.
                    System.Threading.Thread.Sleep(200);
                    intentos++;
                    // Once 40 waits have passed, every further wait clears the flag, since
                    // intentos is never reset, so a flag left set lets the next pass take it.
                    if (intentos >= maxTry)
                    {
                        await Cache.UpdateParmAsync("ObteniendoRegistroHotel", false, context);
                    }
                }
            }
            registro.IdRegistroHuesped = idRegistro;
        }
        public static async Task ActualizarHistoricoEstados(int intIdHabitacion,decimal idRegistroHuesped,DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                string cmd = @"declare @max numeric
                select @max = max(Id) 
               from EvvaRex_Hotel_CambiosDeEstado
              where IdUbicacion = @IdUbicacion
				if (coalesce(@max, 0) > 0)
				begin
					update EvvaRex_Hotel_CambiosDeEstado
						set IdRegistroHuesped = @IdRegistroHuesped
						where Id = @max
				end
				";
				// Runs on a clone of the passed context.
				await dpCx.ExecuteAsync(cmd, new { IdRegistroHuesped = idRegistroHuesped, IdUbicacion = intIdHabitacion });
            }
        }
        /// <summary>
        /// Reads the location and the orders still to be invoiced, computes the surcharge when
        /// enabled and releases the room through LiberarHabitacion.
        /// </summary>
        public static async Task<InfoUbicacion> DoCheckOut(int idUbicacion, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                var ubicacion = await GetUbicacionInfo(idUbicacion, dpCx);
                var pendientesFacturar = await GetComandasFacturarByUbicacionAsync(idUbicacion, dpCx);
                // The surcharge is computed only when the BitCobroRecargosCheckOut parameter is
                // true; otherwise a quantity of 0 is passed on.
                RecargoHospedaje itemRecargo = await Cache.GetParmAsync<bool>("BitCobroRecargosCheckOut", dpCx) == true ?
                    await CalcularRecargo(ubicacion.EvvaRex_Hotel_RegistroHuesped, OperacionesHotel.CheckOut, dpCx) :
                    new RecargoHospedaje() { Cantidad = 0 };
                return await LiberarHabitacion(ubicacion, pendientesFacturar, itemRecargo, movCaja, idUbicacion, dpCx);
            }
        }
        /// <summary>
        /// Returns quantity 0 when the surcharge concept is already invoiced for the room or no
        /// time is exceeded; it also changes the passed registration's room, id, guest lines and
        /// check-out date.
        /// </summary>
        public static async Task<RecargoHospedaje> CalcularRecargo(EvvaRex_Hotel_RegistroHuesped registro, OperacionesHotel operacion,
                DapperContext context, DateTime? fechaCheckOut = null)
        {
            using (var dpCx = context.Clone())
            {
                decimal itemRecargo;
                Merlin_ConceptosFacturacion infoItemParaRecargo = null;
                var itemHospedaje = new RecargoHospedaje() { Cantidad = 0 };
                // The surcharge concept id comes from the NumIdConceptoRecargoCheckOut parameter.
                itemRecargo = await Cache.GetParmAsync<decimal>("NumIdConceptoRecargoCheckOut", dpCx);
                if (!await RecargoFacturado(registro.IntIdHabitacion, itemRecargo, dpCx))
                {
                    if (registro.EvvaRex_Hotel_RegistroHuesped_Detalle == null)
                        registro.EvvaRex_Hotel_RegistroHuesped_Detalle = new ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>();
                    // Guest lines are reloaded by registration id, replacing whatever the caller
                    // passed.
                    registro.EvvaRex_Hotel_RegistroHuesped_Detalle = new ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>
                        (await dpCx.GetAllAsync(new EvvaRex_Hotel_RegistroHuesped_Detalle { IdRegsitroHuesped = registro.IdRegistroHuesped }));
                    // When the room is not a location in Merlin_BR_Mesas, the room id is replaced
                    // by the personal-consumption location returned by the SQL file.
                    if (!await dpCx.ExistsAsync<Merlin_BR_Mesas>(registro.IntIdHabitacion))
                    {
                        ParameterArrayGetAllInfo parms = new ParameterArrayGetAllInfo();
                        parms.Add("_IdHabitacion", registro.IntIdHabitacion);
                        var habitacionPersonal = (await dpCx.QueryUsingSqlFileAsync("ABH\\GetUbicacionPersonalConsumo.sql", parms)).FirstOrDefault();
                        registro.IntIdHabitacion = habitacionPersonal.IntIdHabitacion;
                    }
                    // When the registration id is not stored, the registration is matched by
                    // check-in date and room, and gets 0 if none matches.
                    if (!await dpCx.ExistsAsync<EvvaRex_Hotel_RegistroHuesped>(registro.IdRegistroHuesped))
                        registro.IdRegistroHuesped = (await dpCx.GetAllAsync(new EvvaRex_Hotel_RegistroHuesped
                                                        { CheckInFecha = registro.CheckInFecha, IntIdHabitacion = registro.IntIdHabitacion }))?.FirstOrDefault()?.IdRegistroHuesped ?? 0;
                    // Guest lines are loaded again because the registration id may have just
                    // changed.
                    registro.EvvaRex_Hotel_RegistroHuesped_Detalle = new ObservableCollection<EvvaRex_Hotel_RegistroHuesped_Detalle>
                                                        (await dpCx.GetAllAsync(new EvvaRex_Hotel_RegistroHuesped_Detalle { IdRegsitroHuesped = registro.IdRegistroHuesped}));
                    infoItemParaRecargo = await GetItemParaRecargo(registro, dpCx);
                    // An explicit fechaCheckOut wins; otherwise the server's current time is used.
                    registro.CheckOutFecha = fechaCheckOut ?? await SrvFuncs.NowOnServerAsync(dpCx);
                    // The exceeded time is measured against the surcharge item's courtesy limit,
                    // and a surcharge item is added only when it is above zero.
                    double tiempoRecargo = await CalcularTiempoExcedido(
                                registro, infoItemParaRecargo.NumLimiteCortesiaConsultaSalida, dpCx);
                    if (tiempoRecargo > 0)
                    {
                        // The exceeded time is turned into a number of surcharge units for the
                        // item.
                        itemHospedaje.Cantidad = GetTiemposporItemRecargo(tiempoRecargo, infoItemParaRecargo);
                        await ObtenerItemHospedaje(infoItemParaRecargo, itemHospedaje, dpCx);
                    }
                }
                return itemHospedaje;
            }
        }
        /// <summary>
        /// Counts movement lines with the surcharge concept on every invoice linked to the location
        /// through Merlin_br_FacturasMesa; any count above zero means it was already billed.
        /// </summary>
        public static async Task<bool> RecargoFacturado(int idUbicacion, decimal idItemRecargo, DapperContext context)
        {
            using (var dpCx = context.CloneOrDefault())
            {
                string cmd = @"select count(*) as CantidadRegistrosRecargo
                    from Merlin_Movimientos
                    where StrIdDocumento in
                      (
                           select StrIdDocumentoFactura 
                               from Merlin_br_FacturasMesa 
                               where IntIdMesa = @IntIdMesa
                      )
                   and NumIdConcepto = @IdItemRecargo
                ";
                var registros = (await dpCx.QueryAsync<decimal>(cmd, new
                { IntIdMesa = idUbicacion, IdItemRecargo = idItemRecargo })).First();
                return registros > 0;
            }
        }
        /// <summary>
        /// Returns the accommodation type assigned to the location, or null when the location or
        /// type is not found.
        /// </summary>
        public static async Task<EvvaRex_Hotel_TipoAlojamiento> GetAlojamientoByHabitacionIdAsync(int habitacionId, DapperContext context)
        {
            {
                using (var dpCx = context.Clone())
                {
	
					string command = $@"  select * from EvvaRex_Hotel_TipoAlojamiento 
						where IdTipoAlojamiento in (select IdTipoAlojamiento from Merlin_BR_Mesas where IntIdMesa = {habitacionId})";

					// If the location matched several types, only the first row is returned.
					return (await dpCx.QueryAsync<EvvaRex_Hotel_TipoAlojamiento>(command)).FirstOrDefault(); 
                }
            }
        } 
        /// <summary>
        /// Returns the registration linked to the location or, when none is linked, a new unsaved
        /// registration for that room.
        /// </summary>
        public static async Task<EvvaRex_Hotel_RegistroHuesped> GetRoomRegistrationAsync(int idHabitacion, DapperContext context)
        {
            {
                using (var dpCx = context.Clone())
                {
                    string command = $@"  SELECT *
                       from EvvaRex_Hotel_RegistroHuesped 
                      where IdRegistroHuesped in (select IdRegistroHuesped 
                                                     from Merlin_BR_Mesas
                                                     where IntIdMesa = {idHabitacion})";

                    EvvaRex_Hotel_RegistroHuesped registro = (await dpCx.QueryAsync<EvvaRex_Hotel_RegistroHuesped>(command)).FirstOrDefault();
                    if (registro == null)
                    {
                        // A new registration uses the server time as both check-in date and
                        // creation date, and the context's user as creator.
                        var checkInDate = await SrvFuncs.NowOnServerAsync(dpCx);
                        registro = new EvvaRex_Hotel_RegistroHuesped
                        {
                                    IntIdHabitacion = idHabitacion,
                                    CheckInFecha = checkInDate,
                                    StrUsuarioCrea = dpCx.UserName,
                                    DatfechaCrea = checkInDate
                                  };
                    }
                    return registro;
                }
            }
        }
        /// <summary>
        /// The weekday selects the column to filter on: only schedules with a 1 in that day's
        /// column are returned.
        /// </summary>
        public static async Task<List<EvvaRex_Hotel_horarios>> GetHorariosByDayofWeekAsync(DayOfWeek day, DapperContext context)
        {
            var txtDay = string.Empty;
            txtDay = DayToText(day);
            {
                using (var dpCx = context.Clone())
                {
                    string command = " select * from EvvaRex_Hotel_horarios where " +
                        txtDay + " = 1";
                    return (await dpCx.QueryAsync<EvvaRex_Hotel_horarios>(command)).ToList();
                }
            }
        }
        /// <summary>
        /// Maps each DayOfWeek value to the matching schedule column name; all seven values are
        /// covered.
        /// </summary>
        private static string DayToText(DayOfWeek day)
        {
            var txt = string.Empty;
            switch (day)
            {
                case DayOfWeek.Sunday:
                    txt = "Domingo";
                    break;
                case DayOfWeek.Monday:
                    txt = "Lunes";
                    break;
                case DayOfWeek.Tuesday:
                    txt = "Martes";
                    break;
                case DayOfWeek.Wednesday:
                    txt = "Miercoles";
                    break;
                case DayOfWeek.Thursday:
                    txt = "Jueves";
                    break;
                case DayOfWeek.Friday:
                    txt = "Viernes";
                    break;
                case DayOfWeek.Saturday:
                    txt = "Sabado";
                    break;
            }
            return txt;
        }

        //Solicitar ubicación para TBuzon y TAreaPersonal
        public static async Task<InfoUbicacion> SolicitarUbicacionPersonal(decimal idTercero, TipoUbicacion tipo, DapperContext context)
        {
            var info = new InfoUbicacion();
            // Only types listed in UbicacionesPersonales are accepted; for any other type no
            // location is looked up and the error is returned.
            info.EstadoValidar.HandleError(!UbicacionesPersonales.Contains(tipo), Errors.ABH_UbicacionParaUsoPersonalNoAdmitida);
            if (!info.EstadoValidar.TieneInconsistencias)
            {
               // Convert.ToInt32 rounds idTercero to a whole number before it is used as a
               // location key.
               info.Ubicacion = await GetIdUbicacionPersonal((decimal)Convert.ToInt32(idTercero), tipo, context);
            }
            return info;
        }

        //Obtener id de ubicacion personal
        public static async Task<Merlin_BR_Mesas> GetIdUbicacionPersonal(decimal idTercero, TipoUbicacion tipo, DapperContext context)
        {
            // A mailbox location uses type letter "D"; every other type uses "P".
            string tipoTexto = tipo == TipoUbicacion.Buzon ? "D" : "P";
            // Called with the type letter and the computed personal location id before that
            // location is read.
            var grupo = await GetUbicacionParam(tipo, context, tipoTexto, ConstantesABH.IdUbicacionesPersonales + Convert.ToInt32(idTercero), idTercero);

            // Personal location ids are the IdUbicacionesPersonales offset plus the party id, so
            // party 25 maps to that offset plus 25.
            var idUbicacion = ConstantesABH.IdUbicacionesPersonales + Convert.ToInt32(idTercero);
            return await GetUbicacionInfo(idUbicacion, context, true);
        }

		// Optimización
		//  Se alimentan los datos del historial de estado, del registro huesped y sus relacionados
	     public static async Task<DetalleOcupacion> GetOcupacionGeneralAsync(DateTime desde, DateTime hasta, DapperContext context)
	     {
	         using (var dpCx = context.Clone())
	         {
	             // The occupancy query for the date range runs through ExecuteActionAsync on a
	             // clone of the passed context.
	             return await dpCx.ExecuteActionAsync(dp => GetOcupacionHotelAsync(desde, hasta, dp));
	         }
	     }
	}
}
