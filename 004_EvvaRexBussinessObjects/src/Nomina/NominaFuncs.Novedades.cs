using EvvaRex.BussinessObjects.Search;


using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;

using EvvaRex.Tools.Dapper;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        #region Novedad

        public async static Task ValidarUMCantidadNovedad(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Actualiza modelo si viene unidad de medida
            if (novedad.Merlin_UnidadesDeMedida != null)
                novedad.UmCantidad = novedad.Merlin_UnidadesDeMedida.IntIdUM;

            // Parsea unidades validas en lista num (es decir que son validas solo unidades de tiempo)
            var umValidas = (await CacheInfo.Cache.GetParmAsync<string>("NomUnidadesDeMedidaNovedades", dpCx)).ComaSepToNumList<int>();
            // Flags an error when UmCantidad is not in the comma-separated
            // NomUnidadesDeMedidaNovedades parameter. Dates are adjusted even when this error is
            // set.
            novedad.EstadoValidar.HandleError(!umValidas.Contains(novedad.UmCantidad), Errors.NOMINA_NovedadRequiereUnidadDeMedidaParaCantidad);

            // Ajusta las fechas
            AjustarFechas(novedad, context);

            // Notificar por cambios a propiedades calculadas 
            novedad.AddToRefreshAndUpdateList(nameof(EvvaRex_NM_Novedades.UmCantidad));
        }

        public async static Task ValidarFechaInicial(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Garantiza que contrato esta lleno
            novedad.EvvaRex_NM_Contratos ??= await GetContratoByIdAsync(novedad.IdContrato, context);

            // Skips the range check when the cycle error is already set. If that error is not set
            // but the cycle is not loaded, this throws, so ValidarCiclo has to run first.
            novedad.EstadoValidar.HandleError(novedad.EstadoValidar.HasError(Errors.NOMINA_NovedadRequiereCiclo) ||
                !novedad.FechaHoraInicial.Between(novedad.Merlin_nm_CiclosDeNomina.DatFechaIni, novedad.Merlin_nm_CiclosDeNomina.DatFechaFin),
                Errors.NOMINA_FechaInicialNovedadNoEsVálida);

            novedad.EstadoValidar.HandleError(novedad.FechaHoraInicial < novedad.EvvaRex_NM_Contratos.FechaIngreso,
                Errors.NOMINA_FechaNovedadAnteriorAIngreso);
        }

        public static void ValidarFechaFinal(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            novedad.EstadoValidar.HandleError(novedad.FechaHoraFinal < novedad.Merlin_nm_CiclosDeNomina.DatFechaIni,
                Errors.NOMINA_FechaNovedadAnteriorAIngreso);
        }

        /// <summary>
        /// Ajusta fechas de la novedad para que sean consistentes con la cantidad y unidad de medida.
        /// </summary>
        public static void AjustarFechas(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Siempre llenar la fecha inicial
            novedad.FechaHoraInicial = (novedad.FechaHoraInicial == default) ? DateTime.Now : novedad.FechaHoraInicial;

            // Mientras exista unidad de medida, se calcula la fecha final.
            if (novedad.Merlin_UnidadesDeMedida != null)
                novedad.FechaHoraFinal = novedad.FechaHoraInicial.AddSeconds(Convert.ToDouble(novedad.Merlin_UnidadesDeMedida.NumConversionBase * novedad.Cantidad));

            // Notifica al modelo que fechas fueron actualizadas
            novedad.AddToRefreshAndUpdateList(nameof(EvvaRex_NM_Novedades.FechaHoraInicial));
            novedad.AddToRefreshAndUpdateList(nameof(EvvaRex_NM_Novedades.FechaHoraFinal));
        }

        public async static Task ValidarCiclo(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // The cycle is only looked up when it isn't loaded and the key is set. A missing key
            // or an unknown cycle both report NOMINA_NovedadRequiereCiclo.
            novedad.Merlin_nm_CiclosDeNomina ??= (novedad.NumClaveCiclo != default) ? await GetCicloNomimaPorClaveAsync(novedad.NumClaveCiclo, dpCx) : null;
            novedad.EstadoValidar.HandleError(novedad.NumClaveCiclo == default || novedad.Merlin_nm_CiclosDeNomina == null, Errors.NOMINA_NovedadRequiereCiclo);
        }

        public async static Task ValidarNovedadAsync(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Si no viene idTercero será obligatorio, pero si si viene, entonces busca un contrato activo de ese tercero
            if (novedad.IdTercero > 0)
            {
                // Actualiza contrato
                var contrato = await GetContratoActivoAsync(novedad.IdTercero, dpCx);
                novedad.EstadoValidar.HandleError(contrato == null, Errors.NOMINA_NovedadSinContrato);

                if (contrato != null)
                {
                    novedad.IdContrato = contrato.Id;
                    novedad.EvvaRex_NM_Contratos = contrato;
                }
            }
        }

        private static void ValidarTerceroNovedad(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            novedad.EstadoValidar.HandleError(novedad.IdTercero == default, Errors.NOMINA_NovedadRequiereTercero);
        }

        public async static Task<EvvaRex_NM_Novedades> CreateNovedad(Merlin_nm_CiclosDeNomina ciclo, DapperContext context, bool interactiveMode = false)
        {
            using var dpCx = Cx.Clone(context);

            var novedad = new EvvaRex_NM_Novedades
            {
                // Ciclo se establece independiente del modo
                NumClaveCiclo = ciclo.NumClaveCiclo
            };

            // Binding a una instancia de contexto logra aplicar que la disposición de operaciones se ejecuten en lote
            await SetInteractiveMode(interactiveMode, novedad, dpCx);

            return novedad;
        }

        public async static Task<List<EvvaRex_NM_Novedades>> GetNovedadesByCicloAsync(decimal claveCiclo, bool interactiveMode, DapperContext context)
        {
            var novedades = await context.Get<EvvaRex_NM_Novedades>(x => x.NumClaveCiclo == claveCiclo);

            foreach (var novedad in novedades)
                await SetInteractiveMode(interactiveMode, novedad, context);

            return novedades;
        }

        /// <summary>
        /// Joins three queries, so a novelty that matches more than one of them, such as one that
        /// starts and ends inside the cycle, is returned more than once. Only the novelties that
        /// start in the cycle go through SetInteractiveMode.
        /// </summary>
        public async static Task<List<EvvaRex_NM_Novedades>> GetNovedadesAfectanCicloAsync(decimal idCiclo, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Consulta el ciclo inicial
            var ciclo = await GetCicloNomimaPorClaveAsync(idCiclo, dpCx);

            // Guarda las novedades de a reultado final
            var novedades = new List<EvvaRex_NM_Novedades>();

            // Novedad que inician dentro de este ciclo
            async Task AddNovedadesInicianEnCiclo()
            {
                var novedadesInicianEstoCiclo = await GetNovedadesByCicloAsync(idCiclo, false, dpCx);
                novedades.AddRange(novedadesInicianEstoCiclo);
            }

            // Novedad que terminan dentro de este ciclo
            async Task AddNovedadesFinalizanEnCiclo()
            {
                var novedadesQueTerminanEnEsteCiclo = await dpCx.GetCommand<EvvaRex_NM_Novedades>()
                    .Select()
                    .Join<Merlin_nm_CiclosDeNomina, DapperContext>(j => j.Where(x => x.NumClaveCiclo == j.Id))
                    .Where(x => x.FechaHoraFinalDate <= ciclo.DatFechaFin)
                    .Where(x => x.FechaHoraFinalDate >= ciclo.DatFechaIni)
                    .ToListAsync();

                novedades.AddRange(novedadesQueTerminanEnEsteCiclo);
            }

            // Novedad traslapan el ciclo
            async Task AddNovedadesTraslapanCiclo()
            {
                var novedadesQueTraslapanElCiclo = await dpCx.GetCommand<EvvaRex_NM_Novedades>()
                    .Select()
                    .Join<Merlin_nm_CiclosDeNomina, DapperContext>(j => j.Where(x => x.NumClaveCiclo == j.Id))
                    .Where(x => x.FechaHoraInicialDate <= ciclo.DatFechaIni)
                    .Where(x => x.FechaHoraFinalDate >= ciclo.DatFechaFin)
                    .ToListAsync();

                novedades.AddRange(novedadesQueTraslapanElCiclo);
            }

            // These run one after another and share dpCx and the novedades list.
            await AddNovedadesInicianEnCiclo();
            await AddNovedadesFinalizanEnCiclo();
            await AddNovedadesTraslapanCiclo();

            return novedades;
        }

        public async static Task SetInteractiveMode(bool interactiveMode, EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            if (interactiveMode)
            {
                // Get models
                novedad.SearchParmsTer = SearchFuncs.GetSearchContratoNominaParms(context, true, null, null);
                novedad.SearchParmsConc = SearchFuncs.GetSearchConceptoNominaParms(context, false, null, null);

                // Asignar selected items
                if (novedad.IdTercero != default)
                    ((IEasySearchParms)novedad.SearchParmsTer).SelectedItem = await SearchFuncs.GetContratoNominaById(novedad.IdContrato, context);
                if (novedad.IdConcepto != default)
                    ((IEasySearchParms)novedad.SearchParmsConc).SelectedItem = await SearchFuncs.GetConceptoNominaById(novedad.IdConcepto, context);

                novedad.Merlin_nm_CiclosDeNomina = await GetCicloNomimaPorClaveAsync(novedad.NumClaveCiclo, context);
                novedad.EvvaRex_NM_ConceptosDeNomina = (novedad.IdConcepto == 0) ? null :
                    await context.Select<EvvaRex_NM_ConceptosDeNomina>().Where(x => x.Id == novedad.IdConcepto).FirstOrDefaultAsync();

                // Consolidar unidades de medida
                novedad.UnidadesDeMedidaValidas = new ObservableCollection<Merlin_UnidadesDeMedida>(await GetUnidadesDeMedidaValidasAsync(context));
                novedad.Merlin_UnidadesDeMedida = novedad.UnidadesDeMedidaValidas.Where(x => x.IntIdUM == novedad.UmCantidad).FirstOrDefault();

                // En caso que un ciclo no tenga UM por defecto
                if (novedad.Merlin_UnidadesDeMedida == null)
                {
                    // Falls back to the first valid unit. If the configured list is empty, this
                    // yields null and the next line throws.
                    novedad.Merlin_UnidadesDeMedida = novedad.UnidadesDeMedidaValidas.FirstOrDefault();
                    novedad.UmCantidad = novedad.Merlin_UnidadesDeMedida.IntIdUM;
                }

                novedad.Context = context;
                novedad.EnModoInteractivo = true;

                // Valida cualquier cambio en la novedad.
                novedad.PropertyChanged += Novedad_PropertyChanged;

                await ValidateNovedadNomina(novedad, context, null);
            }
        }

        /// <summary>
        /// async void event handler. Exceptions are not seen by the code that raised the event. The
        /// novelty's Context must be a DapperContext, which SetInteractiveMode assigns.
        /// </summary>
        private async static void Novedad_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is EvvaRex_NM_Novedades novedad)
                using (var dpCx = Cx.Clone((DapperContext)novedad.Context))
                    await ValidateNovedadNomina(novedad, dpCx, e.PropertyName);
        }

        public static async Task<List<Merlin_UnidadesDeMedida>> GetUnidadesDeMedidaValidasAsync(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // Obtiene unidades de medidas válidas
            var unidadesValidad = await CacheInfo.Cache.GetParmAsync<string>("NomUnidadesDeMedidaNovedades", context);
            // The ids are parsed to integers before being placed in the SQL text. An empty
            // parameter gives "in ()", which the database rejects.
            var idsValidos = string.Join(",", unidadesValidad.ComaSepToNumList<int>());

            var cmd =
                @$"select *
                   from {nameof(Merlin_UnidadesDeMedida)}
                   where {nameof(Merlin_UnidadesDeMedida.IntIdUM)} in ({idsValidos})";

            return (await dpCx.QueryAsync<Merlin_UnidadesDeMedida>(cmd)).ToList();
        }

        public async static Task EliminarNovedadAsync(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // No se puede eliminar de un ciclo que ya englobó a EvvaRex_NM_Acumulados
            var ciclo = await GetCicloNomimaPorClaveAsync(novedad.NumClaveCiclo, dpCx);
            // A finished cycle blocks the delete. If the key finds no cycle, ciclo is null and
            // this line throws.
            novedad.EstadoValidar.HandleError(ciclo.BitTerminado, Errors.NOMINA_CicloAcumulado, new object[] { novedad.NumClaveCiclo });
            if (!novedad.EstadoValidar.HasError(Errors.NOMINA_CicloAcumulado))
                await dpCx.DeleteAsync(novedad);
        }

        #endregion Novedad

        #region Turnos y Registros Control de Acceso

        /// <summary>
        /// Runs only when the NomLiquidacionBasadaEnControlDeAcceso parameter is false, even though
        /// the inner comment says the opposite. Each active contract's daily time is appended to
        /// document.RegistrosControlDeAcceso.
        /// </summary>
        public async static Task GenerarTiempoLaboradoAsync(NominaDocument document, DapperContext context, bool testMode = false)
        {
            using var dpCx = Cx.Clone(context);

            // Solo si la configuración se usa el control de accesos
            if (!await CacheInfo.Cache.GetParmAsync<bool>("NomLiquidacionBasadaEnControlDeAcceso", dpCx))
            {
                // Consulta novedades del ciclo
                var novedades = await GetNovedadesAfectanCicloAsync(document.Ciclo.NumClaveCiclo, dpCx);

                // Consulta contratos del ciclo
                var contratosActivos = await GetContratosActivosCicloAsync(document.Ciclo.NumClaveCiclo, dpCx);

                // En test mode no corre en threads diferentes
                if (testMode)
                {
                    // Secuencial
                    foreach (var contrato in contratosActivos)
                        await GenerarTiempoLaboradoContratoAsync(document, contrato, novedades, dpCx);
                }
                else
                {
                    // Paralelo
                    var tareas = contratosActivos.Select(contrato => GetTaskGenararTiempoLaboradoContratoAsync(document, contrato, novedades, dpCx)).ToList();
                    // The tasks are built cold and must be started before WhenAll, or WhenAll
                    // would never finish. Each task wraps an async lambda, so it completes at the
                    // lambda's first await. WhenAll therefore does not wait for the daily records
                    // to be fully generated.
                    tareas.ForEach(t => t.Start());
                    await Task.WhenAll(tareas);
                }
            }
        }

        /// <summary>
        /// new Task with an async lambda turns the lambda into async void. Exceptions thrown inside
        /// it are not seen by the returned Task.
        /// </summary>
        public static Task GetTaskGenararTiempoLaboradoContratoAsync(NominaDocument document, EvvaRex_NM_Contratos contrato, List<EvvaRex_NM_Novedades> novedades, DapperContext context) =>
            new Task(async () => { await GenerarTiempoLaboradoContratoAsync(document, contrato, novedades, context); });

        /// <summary>
        /// The loop runs from the later of hire date and cycle start to the earlier of the
        /// retirement date and cycle end. A null, default or later retirement date counts as the
        /// cycle end.
        /// </summary>
        private async static Task GenerarTiempoLaboradoContratoAsync(NominaDocument document, EvvaRex_NM_Contratos contrato, List<EvvaRex_NM_Novedades> novedades, DapperContext context)
        {
            // Datos para el loop
            var fchInicial = (contrato.FechaIngreso > document.Ciclo.DatFechaIni) ? contrato.FechaIngreso : document.Ciclo.DatFechaIni;
            var fchFinal = (contrato.FechaRetiro == null || contrato.FechaRetiro == default || contrato.FechaRetiro > document.Ciclo.DatFechaFin)
                ? document.Ciclo.DatFechaFin : contrato.FechaRetiro.Value.Date;

            // Loop sobre cada dia del ciclo
            foreach (var fecha in fchInicial.DateList(fchFinal))
            {
                // Turnos para 'este día'
                var item = await new TurnosContratoScope { contrato = contrato, document = document, context = context }.CrearTurnoTrabajadoAsync(new DateTime(fecha.Year, fecha.Month, fecha.Day));
                // A null item stops the remaining days of this contract, not only the current day.
                if (item == null)
                    break;
                // Contracts can run in parallel and share the same list, so adding to it is
                // locked.
                lock (document.RegistrosControlDeAcceso)
                    document.RegistrosControlDeAcceso.Add(item);
            }
        }

        #endregion Turnos y Registros Control de Acceso

        #region Contratos


        public async static Task<List<EvvaRex_NM_TiposDeContrato>> GetTiposDeContrato(DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            return await dpCx.Select<EvvaRex_NM_TiposDeContrato>().ToListAsync();
        }

        public async static Task<EvvaRex_NM_TiposDeContrato> GetTipoDeContratoByIdAsync(int idTipoContrato, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            return await dpCx.Select<EvvaRex_NM_TiposDeContrato>().Where(x => x.Id == idTipoContrato).FirstOrDefaultAsync();
        }

        public async static Task ValidarTipoDeContrato(EvvaRex_NM_TiposDeContrato tipoContrato, string fieldName, DapperContext context1, bool save)
        {
            //update tc
            EvvaRex_NM_TiposDeContrato tc = new EvvaRex_NM_TiposDeContrato();

            using var dpCx = Cx.Clone(context1);

            // Validations available in nominaVldFuncs.cs
            var vldSet = new List<ValidationItem<EvvaRex_NM_TiposDeContrato>>()
            {
                new ValidationItem<EvvaRex_NM_TiposDeContrato>().AddValidation(async (c) => { await NominaValidationFuncs.ValidarTipoDeContrato(c, context1, save); }),
            };

            await VldFuncs.ValidateObject(tipoContrato, vldSet, dpCx, fieldName, async () =>
            {
                if (save)
                {
                    // Todo bien, actualiza 'id' en caso de ser nuevo.
                    tipoContrato.Id = tc.Id;
                    ((BaseModel)tipoContrato).Modificado = true;
                }
                else
                {
                    // Solo para revertir cambios en caso de que el modelo no se pueda validar
                    tipoContrato.Id = tc.Id;
                    ((BaseModel)tipoContrato).Modificado = true;
                }
            });

            ((BaseModel)tipoContrato).Modificado = true;
        }
        #endregion Contratos

        #region Tercero y Turnos

        /// <summary>
        /// Builds the shift template for a third party over a cycle of NumDiasCicloNomina days. It
        /// returns an empty list when idTercero is 0. It then fills the days that have no row,
        /// using the method chosen by IntIdMetodoAsignacionTurnos, and returns the list sorted by
        /// Id.
        /// </summary>
        public async static Task<List<Merlin_Terceros_TurnosxTercero>> GetPlantillaDeTurnosTerceroAsync(decimal idTercero, DapperContext context)
        {
            if (idTercero == default)
                return new List<Merlin_Terceros_TurnosxTercero>();

            using var dpCx = Cx.Clone(context);

            var diasCiclo = await CacheInfo.Cache.GetParmAsync<int>("NumDiasCicloNomina", dpCx);
            var metodoAsignaTurnos = await CacheInfo.Cache.GetParmAsync<int>("IntIdMetodoAsignacionTurnos", dpCx);

            var turnos = await ConsultarTurnosTercero(idTercero, context);

            // === Pisos de actualización ===
            // La plantilla activa define los "pisos" (días con los que el tercero trabaja). Si es (1) -> plantilla con días libres (no es piso); si es (2) -> plantilla con vacaciones (es piso);
            // Si no esta definida, un día con turno tiene la duración l-z de ese mismo día (no un día libre).
            turnos.ForEach(t=> {
                // Rows whose Id is at least the cycle length are templates, not real days. Id 7
                // pushes the end time two days later and Id 6 one day later, so a 7-day cycle gets
                // longer spans for those rows.
                if (t.IntIdTerceroTurno >= diasCiclo)
                {
                    // Un día libre tiene la duración l-z correspondiente
                    t.DtfHoraFinal = t.IntIdTerceroTurno switch { 
                        7 => t.DtfHoraFinal.AddDays(2),
                        6 => t.DtfHoraFinal.AddDays(1),
                        _ => t.DtfHoraFinal
                    } ;
                } else if ( t.IntIdTerceroTurno> 1 && t.SubIntDia == (t.IntIdTerceroTurno - 1) ) // uno es padre del otro
                {
                    t.SubIntDia = 0; // Solo es afectado cuando vuelve a aparecer sus pisos (no computa vacaciones, ya que serían tolerancias)
                }

            });

            var intervalos = new List<IntervalDayBreak>();
            // Groups every cycle day that has no shift row into intervals. Only the first interval
            // is ever created, and each later missing day extends it through Incrementar. If shift
            // rows exist only for days 3 and 4 in a 7-day cycle, days 1, 2, 5, 6 and 7 all go into
            // one interval that starts at 1.
            for (uint dia = 1; dia <= diasCiclo; dia++)
                if (turnos.All(x => x.IntIdTerceroTurno != dia))
                    if (!intervalos.Any())
                        intervalos.Add(new IntervalDayBreak(dia, dia));
                    else
                        intervalos.Last().Incrementar(dia);

            // Si no había NINGUNA fila (ni plantilla ni excepción por otra causa), genera el ciclo COMPLETO, sin días libres defecto de openDays
            if (intervalos.Count == 1 && intervalos.Single().Despues == diasCiclo && intervalos.Single().Antes == 1)
                turnos.AddRange(await GetTurnosDefectoopenDaysAsync(idTercero, dpCx)); // Se carga los turnos defecto de los días abiertos openDays

            // Si la primera fila guardada desborda ANTES del día 1 (la fila más temprana ya es una plantilla `t.Id >= diasCiclo`, no es un día real),
            // se desecha y parte del turno real mas cercano, el de la matrícula.
            var turnoPrimero = turnos.FirstOrDefault();
            // The comparison uses the list order as returned, before the sort at the end. So
            // "first" means the first row fetched, not the lowest Id.
            if (turnoPrimero != null && turnoPrimero.IntIdTerceroTurno >= diasCiclo)
            {
                var turnoReal = await GetTurnoDefectoTerceroAsync(idTercero, dpCx);
                if (turnoReal != null)
                    turnos[0] = turnoReal;
            }

            // Una fila sin ningún día (id 0) no tiene base para los intervalos siguientes; el turno por defecto de ETT la reemplaza
            if (!turnos.All(t => t.IntIdTerceroTurno >= 1))
            {
                var ett = await GetTurnoDefectoTerceroAsync(idTercero, dpCx);
                if (ett != null)
                    for (var i = 0; i < turnos.Count; i++)
                        if (turnos[i].IntIdTerceroTurno == 0)
                            turnos[i] = ett;
            }

            // Returning here skips the sort at the end, so when every day already has a row the
            // list keeps its fetched order plus any replacements.
            if (!intervalos.Any())
                return turnos;

            // Cantidad de intervalos retornada por todos los turnos del tercero, debe ser al menos igual o superior a la
            // cantidad de intervalos generados originalmente por día ciclo. De igual forma valida la existencia de un turno para
            // iniciar el ciclo, si no existe se debe tomar el turno por defecto.
            if (metodoAsignaTurnos == 1)
            {
                // Dias de descanso
                foreach (var o in intervalos)
                {
                    // breakList holds the rows for the first day of the interval. In the usual
                    // case that day is the missing day itself, so the list can be empty when it is
                    // passed to ReplicateBreak.
                    var breakList = turnos.Where(t => t.IntIdTerceroTurno == o.Antes).ToList();

                    // Si hace falta turno inferior se genera el turno a partir del siguiente turno.
                    if (o.Antes > 1 && turnos.FirstOrDefault(t => t.IntIdTerceroTurno == o.Antes - 1) == null)
                        ReplicateBreak(false, dpCx, turnos, breakList, o.Despues - o.Antes + 1, o.Antes, intervalos, diasCiclo);

                    // Si hace falta turno superior se genera el turno a partir del turno anterior
                    if (o.Despues < diasCiclo && turnos.FirstOrDefault(t => t.IntIdTerceroTurno == o.Despues + 1) == null)
                        ReplicateBreak(true, dpCx, turnos, breakList, o.Despues - o.Antes + 1, o.Antes, intervalos, diasCiclo);
                }
            }
            else
            {
                // Vacaciones
                foreach (var o in intervalos)
                {
                    for (var i = o.Antes; i <= o.Despues; i++)
                    {
                        // Day 1 wraps around to the last cycle day. Only rows that existed before
                        // this loop, or were added earlier in it, can be copied. SingleOrDefault
                        // throws if two rows share the same Id.
                        var replicando = turnos.SingleOrDefault(t => t.IntIdTerceroTurno == ((i - 1) < 1 ? diasCiclo : (i - 1)));
                        if (replicando != null)
                        {
                            var replica = new Merlin_Terceros_TurnosxTercero
                            {
                                NumIdTercero = replicando.NumIdTercero,
                                DtfHoraInicial = new DateTime(year: replicando.DtfHoraInicial.Year, month: replicando.DtfHoraInicial.Month, day: replicando.DtfHoraInicial.Day, hour: 7, minute: 0, second: 0),
                                DtfHoraFinal = new DateTime(year: replicando.DtfHoraInicial.Year, month: replicando.DtfHoraInicial.Month, day: replicando.DtfHoraInicial.Day, hour: 15, minute: 0, second: 0),
                                SubIntDia = 0,
                                IntIdTerceroTurno = (int)i,
                                NumReloj = turnos.GetNumReloj(replicando.NumIdTercero, dpCx)
                            };
                            // Keeps the one-day shift that AddDays(-1) applies to the copy; the
                            // copy's times come from the copied shift's date.
                            replica.AddDays(-1);
                            turnos.Add(replica);
                        }
                    }
                }
            }

            //Ordenar turnos por la propiedad Id.
            turnos.Sort((x, y) => x.IntIdTerceroTurno.CompareTo(y.IntIdTerceroTurno));

            return turnos;
        }
        #endregion Tercero y Turnos
    }
}
