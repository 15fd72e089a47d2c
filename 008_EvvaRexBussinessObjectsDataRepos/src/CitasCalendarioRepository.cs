/*
 * Reads, creates, updates and deletes calendar appointments stored as a header row
 * (Merlin_Citas_Encabezado) with detail rows (Merlin_Citas_Detalle), and turns them into
 * Appointment objects for the calendar. Each data method clones the incoming DapperContext and
 * disposes the clone when done. Reads load the details in a date range with their header,
 * customer, employee and activity in one query, load pets separately, then build one Appointment
 * per detail row. When an appointment is built, its editability and colour come from state and
 * transition lists that are cached in static properties and shared by every caller.
 */
using EvvaRex.Common;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Tools.Dapper.Cx;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public static class CitasCalendarioRepository
    {
        /// <summary>
        /// Cache of every appointment state row, filled on first use by CanBeModified or
        /// GetStateColor and never refreshed afterwards; setting it to null makes the next call
        /// reload both lists.
        /// </summary>
        public static List<Merlin_Citas_Estados> Estados { get; set; }
        /// <summary>
        /// Cache of state transitions, always loaded together with Estados because the null check
        /// in the callers looks only at Estados.
        /// </summary>
        public static List<Merlin_Citas_Estados_Transiciones> EstadosTransiciones { get; set; }

        /// <summary>
        /// An appointment counts as modifiable when at least one transition starts from its state.
        /// A state with no outgoing transition rows returns false.
        /// </summary>
        public static async Task<Boolean> CanBeModified(EstadoCita estado, DapperContext context)
        {
            if (Estados == null) { Estados = await GetStates(context); EstadosTransiciones = GetTransitions(context); }
            return EstadosTransiciones.Where(x => x.NumIdEstadoInicial == (int)estado).Count() > 0;
        }

        /// <summary>
        /// Gets the colour of the state's row from the cached list. First throws
        /// InvalidOperationException when the state has no row.
        /// </summary>
        public static async Task<String> GetStateColor(EstadoCita estado, DapperContext context)
        {
            if (Estados == null) { Estados = await GetStates(context); EstadosTransiciones = GetTransitions(context); }
            return Estados.Where(x => x.NumIdEstado == (int)estado).First().Color;
        }

        /// <summary>
        /// Builds an Appointment from a header using only its first detail row. An empty detail
        /// collection makes FirstOrDefault return null and the first property access throw.
        /// CanBeModified is fixed to false here, and StateColor and Pet are not set, unlike
        /// GetAppointment.
        /// </summary>
        public static Appointment GetAppointmentFromCitasEnc(Merlin_Citas_Encabezado cita)
        {
            Appointment res = new Appointment()
            {
                Id = cita.Merlin_Citas_Detalle.FirstOrDefault().NumIdEncCita,
                DetailId = cita.Merlin_Citas_Detalle.FirstOrDefault().NumIdDetCita,
                AppointmentStartDate = cita.Merlin_Citas_Detalle.FirstOrDefault().DatFechaIni,
                AppointmentEndDate = cita.Merlin_Citas_Detalle.FirstOrDefault().DatFechaFin,
                Employee = new AppointmentPerson() { Id = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.NumIdContrato, Identification = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.StrNitUsuario, Name = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.StrNombreUsuario, ComercialName = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.StrNombreComercial, Acronym = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.StrIniciales, Phone = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.StrTelefono, CellPhone = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.StrTeleFonoMoviltercero, Address = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_Contratos.StrDireccion },
                Customer = new AppointmentPerson() { Id = cita.Merlin_Contratos_Paciente.NumIdContrato, Identification = cita.Merlin_Contratos_Paciente.StrNitUsuario, Name = cita.Merlin_Contratos_Paciente.StrNombreUsuario, ComercialName = cita.Merlin_Contratos_Paciente.StrNombreComercial, Acronym = cita.Merlin_Contratos_Paciente.StrIniciales, Phone = cita.Merlin_Contratos_Paciente.StrTelefono, CellPhone = cita.Merlin_Contratos_Paciente.StrTeleFonoMoviltercero, Address = cita.Merlin_Contratos_Paciente.StrDireccion },
                Activity = new AppointmentActivity() { Id = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_ConceptosFacturacion_Actividad.NumIdConcepto, Description = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_ConceptosFacturacion_Actividad.StrDescripcionConcepto, Duration = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_ConceptosFacturacion_Actividad.IntDuracionEstimada, ReferenceObject = cita.Merlin_Citas_Detalle.FirstOrDefault().Merlin_ConceptosFacturacion_Actividad },
                State = (EstadoCita)cita.Merlin_Citas_Detalle.FirstOrDefault().NumEstado,
                Detail = cita.Merlin_Citas_Detalle.FirstOrDefault().StrDescripcion,
                CanBeModified = false,
                SourceObject = cita,
                RelatedBuegetId = cita.StrIdDocumento_PresupuestoRelacionado
            };
            return res;
        }

        /// <summary>
        /// The query range runs from the earliest to the latest of the given dates after the
        /// TruncTime and JustBeforeNextDay helpers. An empty date list makes Min throw. Pets are
        /// loaded once for the whole range and then matched in memory for each appointment.
        /// </summary>
        public static async Task<List<Appointment>> GetAppointMentsAsync(List<DateTime> fechas, decimal[] idterceros, DapperContext context)
        {
            var idTercerosLst = idterceros.Cast<decimal?>().ToList();
            var minFecha = fechas.Min().TruncTime();
            var maxFecha = fechas.Max().JustBeforeNextDay();
            List<Merlin_vet_pacientes> mascotas = await GetMascotas(minFecha, maxFecha, context);

            List<Appointment> appointments = new();
            // Appointments are built one at a time in query order. Each build can also trigger the
            // one-time load of the state cache.
            List<Merlin_Citas_Detalle> citas = await GetCitas(minFecha, maxFecha, idterceros, context);
            foreach (Merlin_Citas_Detalle cita in citas)
            {
                appointments.Add(await GetAppointment(cita, context, mascotas));
            }
            return appointments;
        }

        /// <summary>
        /// Maps each row of a five-table join onto a detail whose header, customer, employee and
        /// activity are attached. The literal _SplitPoint_ columns mark where one entity's columns
        /// end and the next begin. That is why the tipos array and the obs indexes must follow the
        /// same order as the select list.
        /// </summary>
        private static async Task<List<Merlin_Citas_Detalle>> GetCitas(DateTime minFecha, DateTime maxFecha, decimal[] idterceros, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                string cmd = @"select 
    det.*, 'det' as _SplitPoint_, 
    enc.*, 'enc' as _SplitPoint_, 
    pac.*, 'pac' as _SplitPoint_, 
    vnd.*, 'vnd' as _SplitPoint_, 
    act.* 
from Merlin_Citas_Detalle as det 
    left outer join Merlin_Citas_Encabezado as enc on enc.NumIdCita = det.NumIdEncCita 
    left outer join Merlin_Contratos as pac on pac.NumIdContrato = enc.NumIdTercero 
    left outer join Merlin_Contratos as vnd on vnd.NumIdContrato = det.NumIdTerceroVendedor 
    left outer join Merlin_ConceptosFacturacion as act on act.NumIdConcepto = det.NumIdConcepto 
where DatFechaIni >= @minFecha and DatFechaFin <= @maxFecha 
";
                // With ids, a row matches when either its employee or its header's customer is in
                // the list. The ids are written into the SQL text rather than passed as
                // parameters. An empty array adds no filter, so every appointment in the range is
                // returned.
                if (idterceros.Count() > 0) cmd += @$"    and (det.NumIdTerceroVendedor in ({idterceros.ToList().NumberListToString(",")}) or enc.NumIdTercero in ({idterceros.ToList().NumberListToString(",")})) 
";
                // Merlin_Contratos appears twice because the same table is joined once for the
                // customer (pac) and once for the employee (vnd).
                Type[] tipos = new Type[] { typeof(Merlin_Citas_Detalle), typeof(Merlin_Citas_Encabezado), typeof(Merlin_Contratos), typeof(Merlin_Contratos), typeof(Merlin_ConceptosFacturacion) };
                var myAppointents = (await dpCx.QueryAsync<Merlin_Citas_Detalle>(
                    cmd, tipos, obs =>
                    {
                        Merlin_Citas_Detalle det = (Merlin_Citas_Detalle)obs[0];
                        det.Merlin_Citas_Encabezado = (Merlin_Citas_Encabezado)obs[1];
                        det.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente = (Merlin_Contratos)obs[2];
                        det.Merlin_Contratos = (Merlin_Contratos)obs[3];
                        det.Merlin_ConceptosFacturacion_Actividad = (Merlin_ConceptosFacturacion)obs[4];
                        return det;
                    },
                    new { minFecha, maxFecha }, splitOn: "_SplitPoint_")).ToList();
                return myAppointents;
            }
        }

        /// <summary>
        /// Finds the detail row by DetailId and writes back only its dates, employee and
        /// description. State, activity and header fields are left untouched. When no row has that
        /// id, nothing happens and no error is raised.
        /// </summary>
        public static async Task UpdateAppointmentAsync(Appointment appointment, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_Citas_Detalle cita = await dpCx.Select<Merlin_Citas_Detalle>().Where(x => x.NumIdDetCita == appointment.DetailId).FirstOrDefaultAsync();
                if (cita != null)
                {
                    cita.DatFechaIni = appointment.AppointmentStartDate;
                    cita.DatFechaFin = appointment.AppointmentEndDate;
                    cita.NumIdTerceroVendedor = appointment.Employee.Id;
                    cita.StrDescripcion = appointment.Detail;
                    // The column list passed to UpdateAsync limits the UPDATE to these four
                    // members.
                    await dpCx.UpdateAsync(cita, NameReaderExtensions.GetMemberNames<Merlin_Citas_Detalle>(cita, g => new { g.DatFechaIni, g.DatFechaFin, g.NumIdTerceroVendedor, g.StrDescripcion }));
                }
            }
        }

        /// <summary>
        /// Creates a header and one detail row for a new appointment. It then writes the new header
        /// id back into appointment.Id and the new detail id into appointment.DetailId.
        /// </summary>
        public static async Task SaveAppointmentAsync(Appointment appointment, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_Citas_Encabezado encabezado = new Merlin_Citas_Encabezado
                {
                    NumIdTercero = appointment.Customer.Id,
                    IntIdEmpresa = await dpCx.Select<Merlin_ParametrosEmpresa>(s => s.IntIdEmpresa).WithNoLock().FirstOrDefaultAsync<int>(),
                    StrIdDocumentoFacturacion = null,
                    StrUsuario = dpCx.UserName,
                    NumIdCita = appointment.Id,
                    StrIdDocumento_Presupuesto = null,
                    NumIdPacienteVeterinario = appointment.Pet?.Id,
                    NumIdTerceroAseguradora = null,
                    IdTipoZona = null,
                    IdTipoUsuario = null,
                    IntIdnivel = null,
                    DatFechaAsignada = SrvFuncs.NowOnServer(dpCx),
                    OrdenEntidad = string.Empty,
                    IdContrato = null,
                    Poliza = null,
                    StrIdDocumento_PresupuestoRelacionado = appointment.RelatedBuegetId
                };
                // The NumIdCita set from appointment.Id above is replaced here by the current
                // maximum plus one, so an existing table max of 41 gives 42. The read and the
                // insert are separate statements.
                encabezado.NumIdCita = await dpCx.SelectMax<Merlin_Citas_Encabezado>(s => s.NumIdCita).FirstOrDefaultAsync<decimal>() + 1;

                Merlin_Citas_Detalle detalle = new Merlin_Citas_Detalle
                {
                    NumIdConcepto = appointment.Activity.Id,
                    NumIdTerceroVendedor = appointment.Employee.Id,
                    DatFechaIni = appointment.AppointmentStartDate,
                    DatFechaFin = appointment.AppointmentEndDate,
                    NumEstado = (int)appointment.State,
                    StrDescripcion = String.IsNullOrEmpty(appointment.Detail) ? appointment.Activity.Description : appointment.Detail,
                    NumValorFacturacion = 0,
                    IntIdListaPrecios = null,
                    NumIdDetCita = await dpCx.SelectMax<Merlin_Citas_Detalle>(s => s.NumIdDetCita).FirstOrDefaultAsync<decimal>() + 1,
                    NumIdEncCita = encabezado.NumIdCita,
                    NumIdServicioAsociado = null,
                    StrArchivoHistorialXML = null,
                    IdAmbitoProcedimiento = null,
                    IdFinalidadprocedimiento = null,
                    IdTipoPersonaQueAtiende = null,
                    IdFinalidadConsulta = null,
                    IdCausaExterna = null,
                    IdFormarealizacion = null,
                };
                // The header is inserted before the detail because the detail carries the header's
                // NumIdCita in NumIdEncCita.
                await dpCx.InsertAsync(encabezado);
                await dpCx.InsertAsync(detalle);
                appointment.Id = encabezado.NumIdCita;
                // The header is built in memory, so its detail collection is created here if it is
                // null, and the new detail is added only if no entry has its id.
                encabezado.Merlin_Citas_Detalle = encabezado.Merlin_Citas_Detalle ?? new System.Collections.ObjectModel.ObservableCollection<Merlin_Citas_Detalle>();
                Merlin_Citas_Detalle existe = encabezado.Merlin_Citas_Detalle.Where(x => x.NumIdDetCita == detalle.NumIdDetCita).FirstOrDefault();
                if (existe == null) encabezado.Merlin_Citas_Detalle.Add(detalle);

                // DetailId is read from the first entry of the collection. When the collection
                // started empty, that entry is the detail just inserted.
                appointment.DetailId = encabezado.Merlin_Citas_Detalle.FirstOrDefault().NumIdDetCita;
            }
        }

        #region Acceso a datos
        /// <summary>
        /// Loads every appointment state. Used to fill the static Estados cache.
        /// </summary>
        public static async Task<List<Merlin_Citas_Estados>> GetStates(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select<Merlin_Citas_Estados>().ToListAsync();
            }
        }

        /// <summary>
        /// Runs synchronously even when called from the async cache fill in CanBeModified and
        /// GetStateColor.
        /// </summary>
        public static List<Merlin_Citas_Estados_Transiciones> GetTransitions(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return dpCx.Select<Merlin_Citas_Estados_Transiciones>().ToList();
            }
        }

        public static async Task<List<EvvaRex_Salud_TipoDeUsuario>> GetTiposUsuariosRipsAsync(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select<EvvaRex_Salud_TipoDeUsuario>().ToListAsync();
            }
        }

        public static async Task<List<EvvaRex_Salud_TipoZonaRips>> GetTiposZonasRipsAsync(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select<EvvaRex_Salud_TipoZonaRips>().ToListAsync();
            }
        }

        public static async Task<List<Merlin_Salud_NivelSalarial>> GetNivelesSalarialesRipsAsync(DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                return await dpCx.Select<Merlin_Salud_NivelSalarial>().ToListAsync();
            }
        }

        /// <summary>
        /// Makes the stored diagnoses of one detail match the given list by CIE-10 code. Stored
        /// rows whose code is not in the list are deleted, listed codes that are not stored are
        /// inserted, and codes present in both are left as they are. Descriptions or types of codes
        /// present in both are not updated. Returns true whenever it finishes, and exceptions
        /// propagate to the caller.
        /// </summary>
        public static async Task<bool> SyncDiagnosesByAppointmentAsync(Merlin_Citas_Detalle cita, List<Cie10Holder> diagnoses, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var dbDiagnoses = await dpCx.Select<Merlin_Citas_Detalle_Diagnostico>().Where(x => x.NumIdEncCita == cita.NumIdEncCita && x.NumIdDetCita == cita.NumIdDetCita).ToListAsync();
                // Example: stored codes A and B with incoming B and C deletes A, inserts C and
                // keeps B.
                var schemaIds = diagnoses.Select(s => s.CodigoCie10).Distinct().ToList();
                foreach (Merlin_Citas_Detalle_Diagnostico s in dbDiagnoses.Where(x => !schemaIds.Contains(x.IdDiagnostico)).ToList())
                {
                    await dpCx.DeleteAsync(s);
                }
                // The comparison uses dbDiagnoses as it was read before the deletions, so rows
                // removed above do not count as missing.
                foreach (Cie10Holder s in diagnoses.Where(x => !dbDiagnoses.Select(s => s.IdDiagnostico).Contains(x.CodigoCie10)).ToList())
                {
                    List<Merlin_Citas_Detalle_Diagnostico> x = new List<Merlin_Citas_Detalle_Diagnostico>();
                    var y = new Merlin_Citas_Detalle_Diagnostico()
                    {
                        NumIdEncCita = cita.NumIdEncCita,
                        NumIdDetCita = cita.NumIdDetCita,
                        IdDiagnostico = s.CodigoCie10,
                        DescripcionDiagnostico = s.Descripcion,
                        IdTipoDiagnosticoPrincipal = s.TipoDiagnostico,
                    };
                    x.Add(y);
                    await dpCx.InsertAsync(y);
                }
                return true;
            }
        }

        /// <summary>
        /// Deletes every attached-file row whose StrArchivoHistorialXML equals the id. Any
        /// exception is caught and recorded as an inconsistency under the appointment title, so the
        /// caller checks the returned EstadoProceso instead of catching. No matching rows gives an
        /// empty result.
        /// </summary>
        public static async Task<EstadoProceso> DeleteFileByFileIdAsync(string idArchivo, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (DapperContext dpCx = context.Clone())
            {
                try
                {
                    List<Merlin_Citas_Detalle_Archivos> archs = await dpCx.Select<Merlin_Citas_Detalle_Archivos>().Where(x => x.StrArchivoHistorialXML == idArchivo).ToListAsync();
                    foreach(Merlin_Citas_Detalle_Archivos arch in archs) 
                        await dpCx.DeleteAsync(arch);
                }
                catch (Exception ex)
                {
                    estado.AddInconsistencia(Labels.CITAS_Titulo, "", ex);
                }
                return estado;
            }
        }

        /// <summary>
        /// Deletes a whole appointment, meaning the header and all of its details, and then
        /// reconsolidates the related budget. When the header is not found, it returns an empty
        /// EstadoProceso and deletes nothing.
        /// </summary>
        public static async Task<EstadoProceso> DeleteAppointmentAsync(decimal idCita, decimal idDetalle, DapperContext context)
        {
            EstadoProceso estado = new EstadoProceso();
            using (DapperContext dpCx = context.Clone())
            {
                Merlin_Citas_Encabezado cita = await dpCx.Select<Merlin_Citas_Encabezado>().Where(x => x.NumIdCita == idCita).FirstOrDefaultAsync();
                if (cita != null)
                {
                    // The details are loaded into the header here so that VerificarCita can count
                    // their attached files.
                    cita.Merlin_Citas_Detalle = new System.Collections.ObjectModel.ObservableCollection<Merlin_Citas_Detalle>((await dpCx.Select<Merlin_Citas_Detalle>().Where(x => x.NumIdEncCita == idCita).ToListAsync()));
                    estado.Join(VerificarCita(cita));
                    // Any inconsistency from VerificarCita, such as a related worksheet or
                    // attached files, blocks the delete completely.
                    if (!estado.TieneInconsistencias)
                    {
                        // The budget id is copied before the header is deleted so that
                        // consolidation can still run once the row is gone.
                        string strIdDocumento_PresupuestoRelacionado = cita.StrIdDocumento_PresupuestoRelacionado;
                        foreach (Merlin_Citas_Detalle det in cita.Merlin_Citas_Detalle)
                        {
                            // Details are deleted before the header they reference.
                            await dpCx.DeleteAsync(det);
                        }
                        await dpCx.DeleteAsync(cita);
                        await PPSRepository.ConsolidarPresupuestoAsync(strIdDocumento_PresupuestoRelacionado);
                        // Success is reported as an Info-level inconsistency. A caller that only
                        // checks TieneInconsistencias has to treat this entry as a confirmation.
                        estado.AddInconsistencia(Labels.CITAS_Titulo, Labels.CITAS_CitaEliminada, TipoInconsistencia.Info);
                    }

                }
            }
            return estado;
        }

        /// <summary>
        /// Collects blocking reasons: one for having any worksheet rows, and one for any attached
        /// files across the details. The file check is skipped when the detail collection is null.
        /// </summary>
        private static EstadoProceso VerificarCita(Merlin_Citas_Encabezado cita)
        {
            EstadoProceso estado = new EstadoProceso();
            if (cita.Merlin_Citas_HojaDeTrabajo.Count() > 0)
                estado.AddInconsistencia(Labels.CITAS_Titulo, Errores.CITAS_HojaTrabajorelacionada);
            if (cita.Merlin_Citas_Detalle != null)
            {
                int archivos = 0;
                cita.Merlin_Citas_Detalle.ToList().ForEach(det =>
                {
                    archivos += det.Merlin_Citas_Detalle_Archivos.Count();
                });

                if (archivos > 0)
                    estado.AddInconsistencia(Labels.CITAS_Titulo, Errores.CITAS_ArchivosRelacionados);
            }
            return estado;
        }

        #endregion

        /// <summary>
        /// Returns the states reachable in one transition from the given state, read straight from
        /// the database rather than from the static cache.
        /// </summary>
        public static async Task<List<Merlin_Citas_Estados>> GetEstadosPosibles(int estado, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                string command = @" select *
       from Merlin_Citas_Estados
       where NumIdEstado in (select NumIdEstadoTransicion
                               from Merlin_Citas_Estados_Transiciones" + @"
                              where NumIdEstadoInicial = @estado)";
                List<Merlin_Citas_Estados> lst = (await dpCx.QueryAsync<Merlin_Citas_Estados>(command, new { estado })).ToList();
                return lst;
            }
        }

        /// <summary>
        /// Loads the distinct pets referenced by headers of appointments in the same date range.
        /// The employee and customer filter is not applied here, so the list can include pets of
        /// appointments that GetCitas leaves out. GetAppointment then matches pets by id.
        /// </summary>
        private static async Task<List<Merlin_vet_pacientes>> GetMascotas(DateTime minFecha, DateTime maxFecha, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                string cmd = @"select distinct vet.* 
    from Merlin_Citas_Detalle as det 
    left outer join Merlin_Citas_Encabezado as enc on det.NumIdEncCita = enc.NumIdCita 
        left outer join Merlin_vet_pacientes as vet on enc.NumIdPacienteVeterinario = vet.NumIdPacienteVeterinario 
    where DatFechaIni >= @minFecha and DatFechaFin <= @maxFecha 
        and enc.NumIdPacienteVeterinario is not null 
";
                return (await dpCx.QueryAsync<Merlin_vet_pacientes>(cmd, new { minFecha, maxFecha })).ToList();
            }
        }

        /// <summary>
        /// Maps one joined detail row to an Appointment. It then fills the fields that need more
        /// lookups: editability and colour come from the state cache, and the pet comes from the
        /// preloaded list.
        /// </summary>
        private static async Task<Appointment> GetAppointment(Merlin_Citas_Detalle s, DapperContext context, List<Merlin_vet_pacientes> mascotas)
        {
            Appointment appointMent = new Appointment()
            {
                Id = s.NumIdEncCita,
                DetailId = s.NumIdDetCita,
                AppointmentStartDate = s.DatFechaIni,
                AppointmentEndDate = s.DatFechaFin,
                Employee = new AppointmentPerson() { Id = s.Merlin_Contratos.NumIdContrato, Identification = s.Merlin_Contratos.StrNitUsuario, Name = s.Merlin_Contratos.StrNombreUsuario, ComercialName = s.Merlin_Contratos.StrNombreComercial, Acronym = s.Merlin_Contratos.StrIniciales, Phone = s.Merlin_Contratos.StrTelefono, CellPhone = s.Merlin_Contratos.StrTeleFonoMoviltercero, Address = s.Merlin_Contratos.StrDireccion, MyColor = s.Merlin_Contratos.MyColor },
                PetId = s.Merlin_Citas_Encabezado.NumIdPacienteVeterinario,
                Customer = new AppointmentPerson() { Id = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.NumIdContrato, Identification = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.StrNitUsuario, Name = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.StrNombreUsuario, ComercialName = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.StrNombreComercial, Acronym = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.StrIniciales, Phone = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.StrTelefono, CellPhone = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.StrTeleFonoMoviltercero, Address = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.StrDireccion, MyColor = s.Merlin_Citas_Encabezado.Merlin_Contratos_Paciente.MyColor },
                Activity = new AppointmentActivity() { Id = s.Merlin_ConceptosFacturacion_Actividad.NumIdConcepto, Description = s.Merlin_ConceptosFacturacion_Actividad.StrDescripcionConcepto, Duration = s.Merlin_ConceptosFacturacion_Actividad.IntDuracionEstimada, ReferenceObject = s.Merlin_ConceptosFacturacion_Actividad },
                State = (EstadoCita)s.NumEstado,
                Detail = s.StrDescripcion,
                CanBeModified = false
            };
            // Reversed dates are swapped so the calendar always receives start before end. For
            // example, a stored start of 11:00 and end of 10:00 becomes 10:00 to 11:00.
            if (appointMent.AppointmentEndDate < appointMent.AppointmentStartDate)
            {
                (appointMent.AppointmentStartDate, appointMent.AppointmentEndDate) = (appointMent.AppointmentEndDate, appointMent.AppointmentStartDate);
            }
            using (DapperContext dpCx = context.Clone())
            {
                // The first call in a process also loads the static state and transition cache
                // through this cloned context.
                appointMent.CanBeModified = await CanBeModified(appointMent.State, dpCx);
                appointMent.StateColor = await GetStateColor(appointMent.State, dpCx);
                // PetId can be null or have no match in the list. In that case FirstOrDefault
                // passes null to MapPet.
                appointMent.Pet = MascotasRepository.MapPet(mascotas.Where(x => x.NumIdPacienteVeterinario == appointMent.PetId).FirstOrDefault());
            }

            return appointMent;
        }
    }
}
