/*
 * Loads and queries calendar appointments (citas) with Dapper. Each method opens a clone of the
 * given DapperContext in a using block, so the clone is disposed when the method returns.
 * GetAppointmentAsync builds a full appointment graph from four local queries keyed on one detail
 * id: the detail with its billing concept, its header with related records, its attached files,
 * and the seller's contract. Other methods return busy calendar days, uninvoiced same-day
 * appointments for a client, tags, templates and file history, or map a Merlin_Contratos record to
 * an AppointmentPerson for display.
 */
using Newtonsoft.Json.Linq;
using OfficeOpenXml;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

using EvvaRex_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Tags;
using InfoCitaParaFacturar = EvvaRex.Modelos.DataRepository.InfoCitaParaFacturar;
using BaseModelPrimario = EvvaRex.Modelos.Shared.Base.BaseModelPrimario;
namespace EvvaRex.BussinessObjects.CitasCalendario
{
    /// <summary>
    /// Stateless static helpers; no method relies on another having run first, and all state comes
    /// from the context and arguments passed in.
    /// </summary>
    public static class CitasFuncs
    {
        #region Funciones
        /// <summary>
        /// Opens a context clone, starts loading the stored appointment for cita.NumIdDetCita, then
        /// branches on whether the appointment has a header yet (NumIdEncCita of zero) and on
        /// request.IsAllowed().
        /// </summary>
        public static async Task MoveAppointmentAsync(
            Merlin_Citas_Detalle cita, AuthorizeRequest request, DapperContext context)
        {
            
            using (DapperContext dpCx = Cx.Clone(context))
            {
                Appointment? newAppointment = null;
                Task<Merlin_Citas_Detalle> datosActuales = GetAppointmentAsync(cita.NumIdDetCita, context);
                if (cita.NumIdEncCita == 0)
                {
                    //Cita nueva

                }
                else
                {
                    if (request.IsAllowed())
                    {
                        //permitido
                    }
                }
            }
        }
        /// <summary>
        /// Builds one appointment detail with its related objects. The local functions below read
        /// idAppointment and cita from this method's scope, so they must run in this order: cita
        /// has to be loaded before GetMerlin_ContratosAsync reads its seller id.
        /// </summary>
        public static async Task<Merlin_Citas_Detalle> GetAppointmentAsync(decimal idAppointment, DapperContext context)
        {
            // Calls the local GetAppointmentAsync declared below, which hides this public method
            // inside its body, so this is not a recursive call. If no detail row matches, cita is
            // null and the assignment on the next line throws a NullReferenceException.
            Merlin_Citas_Detalle cita = await GetAppointmentAsync(idAppointment, context);
            // Each query below opens its own context clone and runs only after the previous one
            // finishes.
            cita.Merlin_Citas_Encabezado = await GetMerlin_Citas_EncabezadoAsync(context);
            cita.Merlin_Citas_Detalle_Archivos = new ObservableCollection<Merlin_Citas_Detalle_Archivos>(await GetMerlin_Citas_Detalle_ArchivosAsync(context));
            // Merlin_Contratos is set to the seller's contract, looked up by the loaded cita's
            // NumIdTerceroVendedor.
            cita.Merlin_Contratos = await GetMerlin_ContratosAsync(context);
            return cita;
            
            // Finds the header that owns the requested detail by joining headers to details and
            // filtering on the detail id. It also brings back the patient contract, user type,
            // zone and salary level in the same row.
            async Task<Merlin_Citas_Encabezado> GetMerlin_Citas_EncabezadoAsync(DapperContext context)
            {
                using (DapperContext dpCx = Cx.Clone(context))
                {
                    string cmd = " select" + "\n";
                    // Each literal 'xxx' as _SplitPoint_ column marks where the next table's
                    // columns begin. Dapper splits every row at these columns, in the same order
                    // as the Type array passed below.
                    cmd += "     enc.*, 'pac' as _SplitPoint_," + "\n";
                    cmd += "     pac.*, 'tus' as _SplitPoint_," + "\n";
                    cmd += "     tus.*, 'tzn' as _SplitPoint_," + "\n";
                    cmd += "     tzn.*, 'nvl' as _SplitPoint_," + "\n";
                    cmd += "     nvl.*" + "\n";
                    cmd += " from Merlin_Citas_Encabezado as enc" + "\n";
                    // The join to Merlin_Citas_Detalle is only used to filter on det.NumIdDetCita;
                    // none of its columns are selected.
                    cmd += "     left outer join Merlin_Citas_Detalle as det on enc.NumIdCita = det.NumIdEncCita" + "\n";
                    cmd += "     left outer join Merlin_Contratos as pac on pac.NumIdContrato = enc.NumIdTercero " + "\n";
                    cmd += "     left outer join EvvaRex_Salud_TipoDeUsuario as tus on enc.IdTipoUsuario = tus.IdTipoUsuario" + "\n";
                    cmd += "     left outer join EvvaRex_Salud_TipoZonaRips as tzn on enc.IdTipoZona = tzn.IdTipoZona" +  "\n";
                    cmd += "     left outer join Merlin_Salud_NivelSalarial as nvl on enc.IntIdnivel = nvl.IntIdNivel" + "\n";
                    cmd += " where det.NumIdDetCita = @NumIdDetCita" + "\n";

                    // If several rows come back, FirstOrDefault keeps the first one; with none it
                    // returns null.
                    return(await dpCx.QueryAsync<Merlin_Citas_Encabezado>
                            (cmd, 
                             new Type[]
                             {
                                 typeof(Merlin_Citas_Encabezado),
                                 typeof(Merlin_Contratos),
                                 typeof(EvvaRex_Salud_TipoDeUsuario),
                                 typeof(EvvaRex_Salud_TipoZonaRips),
                                 typeof(Merlin_Salud_NivelSalarial)
                             },
                             obs => {
                                 // obs holds one object per entry of the Type array, in that
                                 // order, so obs[0] is the header and obs[1] the patient contract.
                                 Merlin_Citas_Encabezado enc = (Merlin_Citas_Encabezado)obs[0];
                                 enc.Merlin_Contratos_Paciente = (Merlin_Contratos)obs[1];
                                 // The insurer is fetched with a separate query for each mapped
                                 // row rather than joined, because the patient already occupies
                                 // the join on Merlin_Contratos. With NOLOCK it may read
                                 // uncommitted data, and it is null when NumIdTerceroAseguradora
                                 // has no match.
                                 enc.Merlin_Contratos_Aseguradora = dpCx.Select<Merlin_Contratos>().WithNoLock()
                                                       .Where<Merlin_Contratos>(x => x.NumIdContrato == enc.NumIdTerceroAseguradora).FirstOrDefault<Merlin_Contratos>();
                                 // obs[2] to obs[4] match the tus, tzn and nvl column groups that
                                 // follow the second, third and fourth split points.
                                 enc.EvvaRex_Salud_TipoDeUsuario = (EvvaRex_Salud_TipoDeUsuario)obs[2];
                                 enc.EvvaRex_Salud_TipoZonaRips = (EvvaRex_Salud_TipoZonaRips)obs[3];
                                 enc.Merlin_Salud_NivelSalarial = (Merlin_Salud_NivelSalarial)obs[4];
                                 return enc;
                             },
                             new { NumIdDetCita = idAppointment },
                             splitOn: "_SplitPoint_")).FirstOrDefault();
                }
            }
            // Loads the detail row and attaches its billing concept (the act join) as
            // Merlin_ConceptosFacturacion_Actividad.
            async Task<Merlin_Citas_Detalle> GetAppointmentAsync(decimal idAppointment, DapperContext context)
            {
                using (DapperContext dpCx = Cx.Clone(context))
                {
                    string cmd = "select" + "\n";
                    cmd += "     det.*, 'act' as _SplitPoint_," + "\n";
                    cmd += "     act.*" + "\n";
                    cmd += " from Merlin_Citas_Detalle as det" + "\n";
                    cmd += "     left outer join Merlin_ConceptosFacturacion as act on det.NumIdConcepto = act.NumIdConcepto" + "\n";
                    cmd += " where det.NumIdDetCita = @NumIdDetCita" + "\n";

                    // The detail id is passed as the @NumIdDetCita parameter rather than
                    // concatenated into the SQL text.
                    return (await dpCx.QueryAsync<Merlin_Citas_Detalle>(
                                    cmd,
                                    new Type[] { typeof(Merlin_Citas_Detalle), typeof(Merlin_ConceptosFacturacion) },
                                    obs =>
                                    {
                                        Merlin_Citas_Detalle det = (Merlin_Citas_Detalle)obs[0];
                                        det.Merlin_ConceptosFacturacion_Actividad = (Merlin_ConceptosFacturacion)obs[1];
                                        return det;
                                    },
                                    new { NumIdDetCita = idAppointment },
                                    splitOn: "_SplitPoint_")).FirstOrDefault();
                }
            }
            // Loads every file row of the detail, each with its template from Merlin_Plantillas.
            // An appointment with no files gives an empty list.
            async Task<List<Merlin_Citas_Detalle_Archivos>> GetMerlin_Citas_Detalle_ArchivosAsync(DapperContext context)
            {
                using (DapperContext dpCx = Cx.Clone(context))
                {
                    string cmd = "select" + "\n";
                    cmd += "     arc.*, 'plt' as _SplitPoint_," + "\n";
                    cmd += "     plt.*" + "\n";
                    cmd += " from Merlin_Citas_Detalle_Archivos as arc" + "\n";
                    cmd += "     left outer join Merlin_Plantillas as plt on arc.NumIdPlantilla = plt.NumIdPlantilla" + "\n";
                    cmd += " where arc.NumIdDetCita = @NumIdDetCita" + "\n";

                    // ToList materialises the rows here, and the caller wraps them in an
                    // ObservableCollection.
                    return (await dpCx.QueryAsync<Merlin_Citas_Detalle_Archivos>(
                                    cmd,
                                    new Type[] { typeof(Merlin_Citas_Detalle_Archivos), typeof(Merlin_Plantillas) },
                                    obs =>
                                    {
                                        Merlin_Citas_Detalle_Archivos arc = (Merlin_Citas_Detalle_Archivos)obs[0];
                                        arc.Merlin_Plantillas = (Merlin_Plantillas)obs[1];
                                        return arc;
                                    },
                                    new { NumIdDetCita = idAppointment },
                                    splitOn: "_SplitPoint_")).ToList();
                }
            }
            // Returns the seller's contract, or null when cita.NumIdTerceroVendedor matches no
            // contract.
            async Task<Merlin_Contratos> GetMerlin_ContratosAsync(DapperContext context)
            {
                using (DapperContext dpCx = Cx.Clone(context))
                    {
                        // WithNoLock lets the read proceed without waiting on locks held by other
                        // transactions.
                        return await dpCx.Select<Merlin_Contratos>().WithNoLock()
                            .Where<Merlin_Contratos>(x => x.NumIdContrato == cita.NumIdTerceroVendedor).FirstOrDefaultAsync<Merlin_Contratos>();
                    }
            }
        }
        /// <summary>
        /// Returns the distinct start values from Merlin_vw_Citas_FechasOcupadas between the two
        /// dates, sorted ascending. Each optional filter is added only when its argument asks for
        /// it: estado other than 999, a non-empty idterceros, and idPacienteVet greater than zero.
        /// </summary>
        public static async Task<List<DateTime>> GetDaysWithAppointmentsAsync(
                        DateTime startDate, DateTime endDate, decimal[] idterceros, decimal idPacienteVet, int estado, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Both bounds are formatted with ToANSI and embedded in the SQL text. The start
                // bound goes through dbo.fn_TruncTimePart and the end bound through
                // dbo.fn_Fecha_AntesDiaSiguiente.
                string cmd = "select distinct DatFechaIni" + "\n";
                   cmd += "  from Merlin_vw_Citas_FechasOcupadas" + "\n";
                   cmd += "  where DatFechaIni between " +
                                "dbo.fn_TruncTimePart('" + startDate.ToANSI() + "')" + "\n";
                   cmd += $"      and dbo.fn_Fecha_AntesDiaSiguiente('{endDate.ToANSI()}')" + "\n";
                // An estado of 999 adds no state filter, so appointments in every state are
                // included.
                if (estado != 999)
                    cmd += $"       and NumEstado = {estado}" + "\n";

                // The same id list is checked against both the client and the seller columns, so a
                // day counts if either one matches. For example, ids {5, 8} keep rows where
                // NumIdTercero or NumIdTerceroVendedor is 5 or 8.
                if (idterceros.Count() > 0)
                {
                    string terceros = idterceros.ToList().NumberListToString();
                    cmd += " and ( " +
                             $"NumIdTercero in ({terceros}) or " +
                             $"NumIdTerceroVendedor in ({terceros})" +
                           " )" + "\n";
                }

                if (idPacienteVet > 0)
                    cmd += $" and ( NumIdPacienteVeterinario = {idPacienteVet} )" + "\n";

                cmd += " order by DatFechaIni";

                // The query runs on the context passed in, not on the dpCx clone.
                IEnumerable<DateTime> fechas = await context.QueryAsync<DateTime>(cmd);
                return fechas.ToList();
            }
        }
        #endregion

        #region Convertir
        /// <summary>
        /// Loads a Merlin_Contratos record by id through TerceroFuncs and converts it to an
        /// AppointmentPerson.
        /// </summary>
        public static async Task<AppointmentPerson> GetAppointmentPersonAsync(
            decimal idTercero, 
            DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var tercero = await TerceroFuncs.GetByIdAsync(idTercero, dpCx);
                return tercero.MapAppointmentPersonFromTercero();
            }
        }
        /// <summary>
        /// Extension method that copies identity, name, contact and address fields from the
        /// contract into a new AppointmentPerson.
        /// </summary>
        public static AppointmentPerson MapAppointmentPersonFromTercero(this Merlin_Contratos tercero)
        {
            AppointmentPerson person = new AppointmentPerson
            {
                Id = tercero.NumIdContrato,
                Identification = tercero.StrNitUsuario,
                Name = tercero.StrNombreUsuario,
                ComercialName = tercero.StrNombreComercial,
                Acronym = tercero.StrIniciales,
                Phone = tercero.StrTelefono,
                CellPhone = tercero.StrTeleFonoMoviltercero,
                Address = tercero.StrDireccion,
                EMail = tercero.StrEmail
            };
            // Every mapped person starts selected and keeps the contract's display colour.
            person.IsSelected = true;
            person.MyColor = tercero.MyColor;
            return person;
        }
        #endregion

        #region funciones extendidas

        /// <summary>
        /// Given one appointment header id, returns every appointment detail of the same client on
        /// the same calendar day whose header has no billing document yet, with the billing concept
        /// of each attached as Item.
        /// </summary>
        public static async Task<List<InfoCitaParaFacturar>> GetCitasDiaByPersonAsync(decimal idCitaBase, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                #region query
                // A three-step batch. First it reads the client of the base header into @pTercero.
                // Then it reads the base appointment's day into @pFechaCita; if the header has
                // several details, one of them sets the value. Finally it selects the matching
                // rows. For example, if base cita 100 belongs to client 7, the result is all of
                // client 7's unbilled details on that day, including cita 100's own if it is
                // unbilled.
                string cmd = "declare " +
                            "   @pTercero numeric ," +
                            "  @pFechaCita datetime " +
                            "select  @pTercero = NumIdTercero " +
                                "from Merlin_Citas_Encabezado " +
                                "where NumIdCita = @pNumIdCita " +
                            "select @pFechaCita = dbo.fn_TruncTimePart(DatFechaIni) " +
                                "from Merlin_Citas_Detalle " +
                                "where NumIdEncCita = @pNumIdCita " +
                            "select E.NumIdTercero,  " +
                                  "E.NumIdCita, " +
                                  "D.NumIdConcepto, " +
                                  "E.StrIdDocumentoFacturacion,    " +
                                  "E.StrIdDocumento_PresupuestoRelacionado ," +
                                  "D.NumIdTerceroVendedor ," +
                                  "D.DatFechaIni ," +
                                  "D.NumIdDetCita " +
                                "from  " +
                                    "Merlin_Citas_Encabezado AS E INNER JOIN " +
                                    "Merlin_Citas_Detalle AS D " +
                                       "ON E.NumIdCita = D.NumIdEncCita " +
                                "where(E.NumIdTercero = @pTercero) AND " +
                                "(dbo.fn_TruncTimePart(D.DatFechaIni) = @pFechaCita) AND " +
                                "(E.StrIdDocumentoFacturacion IS NULL)";
                #endregion

                // Only @pNumIdCita is a parameter; the other two variables are declared and set
                // inside the batch.
                var info = (await dpCx.QueryAsync<InfoCitaParaFacturar>(cmd, new { pNumIdCita = idCitaBase })).ToList();

                // Runs one extra query for each row to load its billing concept. Item stays null
                // when the concept id has no match.
                foreach (var inf in info)
                {
                    cmd = "select * from Merlin_ConceptosFacturacion where NumIdConcepto = @NumIdConcepto";
                    inf.Item = (await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(cmd,
                                new { NumIdConcepto = inf.NumIdConcepto })).FirstOrDefault();
                }

                return info;
            }
        }

        /// <summary>
        /// Returns the first header whose StrIdDocumentoFacturacion equals idFactura, or null if no
        /// header matches.
        /// </summary>
        public static async Task<Merlin_Citas_Encabezado> GetCitaByFacturaAsync(string idFactura, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var cita = await dpCx.Select<Merlin_Citas_Encabezado>()
                                    .Where<Merlin_Citas_Encabezado>(x => x.StrIdDocumentoFacturacion == idFactura)
                                    .FirstOrDefaultAsync<Merlin_Citas_Encabezado>();

                return cita;
            }
        }
        /// <summary>
        /// Returns the tags linked to the given id in EvvaRex_Tags_EntidadesEtiquetadas, only for
        /// rows whose IdTipoEntidad is 16.
        /// </summary>
        public static async Task<List<EvvaRex_Tags>> GetEtiquetasFEVByCitaAsync(decimal idCita, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Because of the left join, a link row with no matching tag still produces a row,
                // with every tag column null.
                string cmd = "select tag.* " +
                             "   from EvvaRex_Tags_EntidadesEtiquetadas as ent" +
                             "       left outer join EvvaRex_Tags as tag on ent.IdTag = tag.IdTag   " +
                             "   where IdTipoEntidad = 16" +
                             "       and IdEntidad = @NumIdDetCita" + "\n";

                return (await dpCx.QueryAsync<EvvaRex_Tags>(cmd, new { NumIdDetCita = idCita })).ToList();
            }
        }
        /// <summary>
        /// Finds the appointment detail whose header has StrIdDocumento_Presupuesto equal to idDoc,
        /// then loads the full graph for it.
        /// </summary>
        public static async Task<Merlin_Citas_Detalle> GetAppointmentByPptoIdAsync(string idDoc, DapperContext context)
        {
            string cmd = "  select NumIdDetCita" +
                         "      from Merlin_Citas_Detalle" +
                         "      where NumIdEncCita in ( select NumIdCita" +
                         "                                   from Merlin_Citas_Encabezado" +
                         "                                  where StrIdDocumento_Presupuesto = @idDoc)";

            using (DapperContext dpCx = Cx.Clone(context))
            {
                // First throws InvalidOperationException when no detail matches. When several
                // match, the first row returned is used.
                decimal idCita = (await dpCx.QueryAsync<decimal>(cmd, new { idDoc })).First();

                // The public GetAppointmentAsync clones dpCx again for each of its internal
                // queries.
                return await GetAppointmentAsync(idCita,dpCx);
            }
        }
        /// <summary>
        /// Returns the template with the given id, or null, using the context passed in without
        /// cloning it.
        /// </summary>
        public static async Task<Merlin_Plantillas> GetTemplateByIdAsync(int templateId, DapperContext context)
        {
            return await context.Select<Merlin_Plantillas>()
                            .Where<Merlin_Plantillas>(x => x.NumIdPlantilla == templateId)
                            .FirstOrDefaultAsync<Merlin_Plantillas>();
        }
        /// <summary>
        /// Returns every template in Merlin_Plantillas. The clone is opened, but the query runs on
        /// the original context.
        /// </summary>
        public static async Task<List<Merlin_Plantillas>> GetPlantillasAsync(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                return await context.Select<Merlin_Plantillas>().ToListAsync<Merlin_Plantillas>();
            }
        }

        /// <summary>
        /// Obtiene los archivos de Citas del paciente o Tercero pasado
        /// </summary>
        /// <param name="idArchToExclude">Archivo que se excluye del resultado; null para no excluir ninguno</param>
        public static async Task<List<Merlin_vw_Citas_Archivos>> GetArchivosByPersonAsync(decimal personId, string idArchToExclude, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Both branches filter by the person's NumIdTercero and sort the newest
                // DatFechaIni first. The second branch also drops rows whose
                // StrArchivoHistorialXML equals idArchToExclude.
                if (idArchToExclude == null)
                    return await dpCx.Select<Merlin_vw_Citas_Archivos>().Where<Merlin_vw_Citas_Archivos>(x => x.NumIdTercero == personId)
                                     .OrderByDesc<Merlin_vw_Citas_Archivos>(x => x.DatFechaIni).ToListAsync<Merlin_vw_Citas_Archivos>();
                else
                    return await dpCx.Select<Merlin_vw_Citas_Archivos>().Where<Merlin_vw_Citas_Archivos>(x => x.NumIdTercero == personId && x.StrArchivoHistorialXML != idArchToExclude)
                                     .OrderByDesc<Merlin_vw_Citas_Archivos>(x => x.DatFechaIni).ToListAsync<Merlin_vw_Citas_Archivos>();
            }
        }

        #endregion
    }
}
