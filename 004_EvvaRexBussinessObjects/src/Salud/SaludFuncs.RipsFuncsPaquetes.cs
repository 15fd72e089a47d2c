/*
 * Builds, previews and sends FEV-RIPS health-service reports for appointments (citas). The preview
 * path validates the FEV-RIPS profile once, then validates each cita and builds a draft
 * consultation row only for those that pass. The send path first lists generated, unapproved
 * envios whose invoice citas all validate. It then sends one package by document id, using its
 * stored JSON or a rebuilt package, and writes the service response back to the envio row. Static
 * state is shared by every caller in the process: the login flag, the number-format cultures, and
 * the settings that LoadSettingsAsync fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Rips = EvvaRex.Modelos.Shared.Salud.Rips;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        /// <summary>
        /// Static flags shared across all calls in the process; LoggedIn is checked before each
        /// send, and LoginAsync runs only while it is false.
        /// </summary>
        private static bool SettingsLoaded { get; set; } = false;
        private static bool LoggedIn { get; set; } = false;
        private static string userName { get; set; } = "SISPRO";

        public static async Task ValidarRazaVeterinaria_Merlin_vet_EspeciesAsync(Merlin_vet_Razas raza, DapperContext context)
        {
            // The breed is flagged with an error when no species is found for IdEspecie.
            // Merlin_vet_Especies is assigned either way, so it can end up null on a breed that
            // carries the error.
            var especie = await Cache.GetAsync<Merlin_vet_Especies>(raza.IdEspecie, context, true);
            raza.HandleError(especie == null, 
                Errors.SALUD_Vete_RazaEspecieNoEncontrada);
            raza.Merlin_vet_Especies = especie;
        }

        public static partial class RipsFuncs
        {
            /// <summary>
            /// Two number-format cultures are built: es-CO with '.' as the decimal separator, no
            /// group separator and two decimals, plus an integer variant. Formatting 1234.56 with
            /// "N" gives "1234.56" under CultureSettings and "1235" under CultureSettingsInt. The
            /// integer variant is a clone, so zeroing its digits leaves the decimal culture
            /// unchanged.
            /// </summary>
            static RipsFuncs()
            {
                CultureSettings = new System.Globalization.CultureInfo("es-CO");
                CultureSettings.NumberFormat.CurrencyDecimalDigits = 2;
                CultureSettings.NumberFormat.CurrencyDecimalSeparator = ".";
                CultureSettings.NumberFormat.NumberDecimalDigits = 2;
                CultureSettings.NumberFormat.NumberDecimalSeparator = ".";
                CultureSettings.NumberFormat.CurrencyGroupSeparator = "";
                CultureSettings.NumberFormat.NumberGroupSeparator = "";

                CultureSettingsInt = (System.Globalization.CultureInfo)CultureSettings.Clone();
                CultureSettingsInt.NumberFormat.NumberDecimalDigits = 0;
                CultureSettingsInt.NumberFormat.CurrencyDecimalDigits = 0;
            }

            private static readonly EvvaRexTagsGroups[] RequiredConsultaRipsTagGroups =
            {
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPER_DIAGNOSTICO,
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPER_FECHAGENERACION,
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPER_FECHAINICIOATENCION,
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPER_FECHAFINATENCION,
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPERDATA_FECHAINICIOATENCION_FEACTIVIDAD,
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPERDATA_FECHAFINATENCION_FEACTIVIDAD,
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPER_SISPRO_FECHAACTIVIDADRIPS,
                EvvaRexTagsGroups.SALUD_CONSULTAEXTERNA_TAGMAPPER_SISPRO_FECHAPROCEDIMIENTOSRIPS,
            };

            /// <summary>
            /// Legacy monthly EPS batch — not part of FEV-RIPS particulares.
            /// </summary>
            [Obsolete("Use SaludFuncs.RipsFuncs.BuildFevRipsPackageAsync / PreviewRipsCitasAsync (Res. 948 FEV-RIPS particulares).")]
            public static Task<List<Rips.Transaccion>> GenerarRipsAsync(int anio, int mes, DapperContext context)
            {
                // The method is not async, so the exception is thrown at call time rather than
                // when a returned Task is awaited.
                throw new NotSupportedException(
                    "GenerarRipsAsync (EPS monthly batch) was removed. Use Generador RIPS via PreviewRipsCitasAsync / BuildFevRipsPackageAsync.");
            }

            private static System.Globalization.CultureInfo CultureSettings { get; set; }
            private static System.Globalization.CultureInfo CultureSettingsInt { get; set; }

            private static string SexoToString(int? value)
            {
                // Maps 1 to "F" and 2 to "M"; null or any other value gives "?".
                switch (value)
                {
                    case 1: return "F";
                    case 2: return "M";
                    default: return "?";
                }
            }

            /// <summary>
            /// Builds one RIPS consultation row for a cita (used by preview and package builds).
            /// </summary>
            public static async Task<Rips.Consulta> BuildConsultaRipsAsync(decimal numIdCita, DapperContext context, decimal consecutivo = 1)
            {
                // A missing cita or a missing detail row both yield null instead of an error.
                // consecutivo is cast to int, which truncates any fraction, so 2.9 becomes 2.
                using (var dpCx = Cx.Clone(context))
                {
                    var cita = await GetInfoCitaByIdAsync(numIdCita, dpCx);
                    if (cita == null) return null;

                    var detalle = await GetDetalleRipsAsync(numIdCita, dpCx);
                    if (detalle == null) return null;

                    return await LoadConsultaAsync(cita, detalle, (int)consecutivo, dpCx);
                }
            }

            /// <summary>
            /// Read-only preview for selected citas — run checklist + draft RIPS without network or DB writes.
            /// </summary>
            public static async Task<SaludFevRipsPreview> PreviewRipsCitasAsync(IEnumerable<decimal> numIdCitas, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var preview = new SaludFevRipsPreview();
                    var perfil = new Validable();
                    // If the profile fails, no cita-level checks run: every requested cita is
                    // marked failed and carries a copy of the same profile errors.
                    if (!await ValidatePerfilFevRipsAsync(perfil, dpCx))
                    {
                        // A null id list is treated as empty, which yields a preview with all
                        // counts at zero.
                        foreach (var numIdCita in numIdCitas ?? Array.Empty<decimal>())
                        {
                            preview.Citas.Add(new SaludFevRipsPreviewCita
                            {
                                NumIdCita = numIdCita,
                                Ok = false,
                                Errores = CopyInconsistencias(perfil.EstadoValidar)
                            });
                        }
                        FinalizePreviewCounts(preview);
                        return preview;
                    }

                    foreach (var numIdCita in numIdCitas ?? Array.Empty<decimal>())
                    {
                        var row = new SaludFevRipsPreviewCita { NumIdCita = numIdCita };
                        var estado = await ValidateCitaFevRipsAsync(numIdCita, dpCx);
                        row.Errores = CopyInconsistencias(estado);
                        row.Ok = estado.IsValid;
                        if (row.Ok)
                            row.DraftConsulta = await BuildConsultaRipsAsync(numIdCita, dpCx);
                        preview.Citas.Add(row);
                    }

                    FinalizePreviewCounts(preview);
                    return preview;
                }
            }

            private static void FinalizePreviewCounts(SaludFevRipsPreview preview)
            {
                // Errors are derived rather than counted: with 5 citas and 3 Ok, TotalErrores is
                // 2.
                preview.TotalCitas = preview.Citas.Count;
                preview.TotalOk = preview.Citas.Count(x => x.Ok);
                preview.TotalErrores = preview.TotalCitas - preview.TotalOk;
            }

            private static List<InfoEstado> CopyInconsistencias(EstadoProceso estado)
            {
                // Returns a new list so a preview row never shares the status object's list; a
                // null status or a null list gives an empty list.
                if (estado?.ListaInconsistencias == null)
                    return new List<InfoEstado>();
                return estado.ListaInconsistencias.ToList();
            }

            private static async Task<Merlin_Citas_Detalle> GetDetalleRipsAsync(decimal numIdCita, DapperContext dpCx)
            {
                // Picks one detail row per cita: rows whose state has ReportaRips = 1 come first,
                // then the earliest DatFechaIni. The left join keeps detail rows with no matching
                // state, but they sort after reporting rows. Returns null when the cita has no
                // detail rows.
                var cmd = @"select top 1 det.* 
from Merlin_Citas_Detalle as det 
    left outer join Merlin_Citas_Estados as est on det.NumEstado = est.NumIdEstado 
where det.NumIdEncCita = @NumIdCita 
order by case when est.ReportaRips = 1 then 0 else 1 end, det.DatFechaIni 
";
                return (await dpCx.QueryAsync<Merlin_Citas_Detalle>(cmd,
                    new
                    {
                        NumIdCita = numIdCita
                    })).FirstOrDefault();
            }

            /// <summary>
            /// Loads diagnoses from Merlin_Citas_Detalle_Diagnostico.
            /// Only rows with non-empty IdDiagnostico are returned.
            /// </summary>
            private static async Task<List<DiagnosticoRipsRow>> LoadDiagnosticosAsync(decimal numIdCita, DapperContext dpCx)
            {
                // Diagnoses that have a principal-type id sort first, then all rows sort by
                // IdDiagnostico. CodigoTipoDiagnosticoPrincipal is null when no type row matches.
                var cmd = @"select dx.IdDiagnostico, dx.IdTipoDiagnosticoPrincipal, tp.CodigoTipoDiagnosticoPrincipal 
from Merlin_Citas_Detalle_Diagnostico as dx 
    left outer join EvvaRex_Salud_TipoDiagnosticoPrincipal as tp 
        on tp.IdTipoDiagnosticoPrincipal = dx.IdTipoDiagnosticoPrincipal 
where dx.NumIdEncCita = @NumIdCita 
    and ltrim(rtrim(isnull(dx.IdDiagnostico, ''))) <> '' 
order by case when dx.IdTipoDiagnosticoPrincipal is null then 1 else 0 end, dx.IdDiagnostico 
";
                return (await dpCx.QueryAsync<DiagnosticoRipsRow>(cmd,
                    new
                    {
                        NumIdCita = numIdCita
                    })).ToList();
            }

            /// <summary>
            /// Pending FEV-RIPS envios that are fully validatable for send.
            /// </summary>
            public static async Task<(EstadoProceso Estado, List<EvvaRex_Salud_FevRips_Envio> Envios)> GetPaquetesPendientesEnvioFevRipsAsync(DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var gate = new Validable();
                    // A failed profile returns its errors together with an empty list, and no
                    // envios are read.
                    if (!await ValidatePerfilFevRipsAsync(gate, dpCx))
                        return (gate.EstadoValidar, new List<EvvaRex_Salud_FevRips_Envio>());

                    // Null flags count as 0. Envios that were sent but rejected (Aprobado false)
                    // stay candidates and can be offered for sending again.
                    var cmd = @"select e.* 
from EvvaRex_Salud_FevRips_Envio as e 
where isnull(e.Generado, 0) = 1 
  and isnull(e.Aprobado, 0) = 0 
";
                    var candidates = (await dpCx.QueryAsync<EvvaRex_Salud_FevRips_Envio>(cmd)).ToList();
                    var result = new List<EvvaRex_Salud_FevRips_Envio>();
                    foreach (var envio in candidates)
                    {
                        // Envios without a document id, or whose invoice has no citas, are skipped
                        // silently.
                        if (string.IsNullOrWhiteSpace(envio.StrIdDocumento))
                            continue;

                        var citas = await GetCitasByFacturaAsync(envio.StrIdDocumento.Trim(), dpCx);
                        if (citas == null || citas.Count == 0)
                            continue;

                        var allValid = true;
                        // Stops at the first invalid cita and drops the whole envio. Cita errors
                        // are not added to the returned status.
                        foreach (var cita in citas)
                        {
                            var estadoCita = await ValidateCitaFevRipsAsync(cita.NumIdCita, dpCx);
                            if (!estadoCita.IsValid)
                            {
                                allValid = false;
                                break;
                            }
                        }

                        if (allValid)
                            result.Add(envio);
                    }

                    return (gate.EstadoValidar, result.OrderBy(x => x.StrIdDocumento).ToList());
                }
            }

            /// <summary>
            /// UPLOAD one pending FEV-RIPS package. Uses persisted JsonRips when available; otherwise
            /// rebuilds the package.
            /// </summary>
            public static async Task<(EstadoProceso Estado, EvvaRex_Salud_FevRips_Envio Envio)> EnviarFevRipsPaqueteAsync(string strIdDocumento, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var gate = new Validable();
                    // A blank document id is reported with the same error code used later for a
                    // missing package or envio row.
                    gate.HandleError(string.IsNullOrWhiteSpace(strIdDocumento),
                        Errors.SALUD_FevRips_SinFacturaSaludValidada);
                    if (!gate.EstadoValidar.IsValid)
                        return (gate.EstadoValidar, null);

                    strIdDocumento = strIdDocumento.Trim();
                    if (!await ValidatePerfilFevRipsAsync(gate, dpCx))
                        return (gate.EstadoValidar, null);

                    // This first read only decides between stored JSON and a rebuild. When no
                    // envio row exists, the package is rebuilt.
                    var envio = await dpCx.Select<EvvaRex_Salud_FevRips_Envio>()
                        .Where(strIdDocumento, nameof(EvvaRex_Salud_FevRips_Envio.StrIdDocumento))
                        .FirstOrDefaultAsync();

                    Rips.Rips rips;
                    // Stored JSON is reused only when the envio is marked Generado; otherwise
                    // BuildRipsAsync runs.
                    if (envio?.Generado == true && !string.IsNullOrWhiteSpace(envio.JsonRips))
                    {
                        rips = JsonConvert.DeserializeObject<Rips.Rips>(envio.JsonRips);
                    }
                    else
                    {
                        var (buildEstado, built) = await BuildRipsAsync(strIdDocumento, dpCx);
                        if (!buildEstado.IsValid)
                        {
                            // Build errors are merged into the returned status, and rips stays
                            // null so the check below stops the send.
                            gate.EstadoValidar.JoinSimple(buildEstado);
                            rips = null;
                        }
                        else
                        {
                            rips = built;
                        }
                    }

                    // Also catches JSON that deserializes to null.
                    gate.HandleError(rips == null,
                        Errors.SALUD_FevRips_SinFacturaSaludValidada);
                    if (!gate.EstadoValidar.IsValid)
                        return (gate.EstadoValidar, null);

                    // The row is read again after any rebuild. If it is still missing, the send
                    // stops before any network call.
                    envio = await dpCx.Select<EvvaRex_Salud_FevRips_Envio>()
                        .Where(strIdDocumento, nameof(EvvaRex_Salud_FevRips_Envio.StrIdDocumento))
                        .FirstOrDefaultAsync();

                    gate.HandleError(envio == null,
                        Errors.SALUD_FevRips_SinFacturaSaludValidada);
                    if (!gate.EstadoValidar.IsValid)
                        return (gate.EstadoValidar, null);

                    await LoadSettingsAsync(dpCx);
                    // LoadSettingsAsync is expected to fill Url; an empty Url is reported as the
                    // service being unavailable.
                    gate.HandleError(string.IsNullOrWhiteSpace(Url),
                        Errors.SALUD_FevRips_DockerNoDisponible);
                    if (!gate.EstadoValidar.IsValid)
                        return (gate.EstadoValidar, null);

                    if (!LoggedIn)
                        await LoginAsync();

                    // A null response is recorded as not sent and not approved, with Response and
                    // Detalle left null.
                    var response = await EnviarRipsAsycn(rips);
                    var now = await SrvFuncs.NowOnServerAsync(dpCx);
                    envio.FechaEnviado = now;
                    envio.Enviado = response != null;
                    envio.Aprobado = response?.ResultState ?? false;
                    envio.Response = response == null ? null : JsonConvert.SerializeObject(response);
                    envio.Detalle = response?.CodigoUnicoValidacion;
                    // StatusLog is replaced only when the service rejects the package and returns
                    // validation results; in every other case, including a null response, the
                    // earlier log is kept.
                    envio.StatusLog = response?.ResultState == false && response.ResultadosValidacion?.Any() == true
                        ? JsonConvert.SerializeObject(response.ResultadosValidacion)
                        : envio.StatusLog;
                    // Only the listed result columns are written, so other envio fields, such as
                    // JsonRips, are left untouched.
                    await dpCx.UpdateAsync(envio,
                        envio.GetMemberNames(g => new
                        {
                            g.FechaEnviado,
                            g.Enviado,
                            g.Aprobado,
                            g.Response,
                            g.Detalle,
                            g.StatusLog
                        }));

                    // A rejected package still returns a valid status; callers must read
                    // envio.Aprobado to learn the outcome.
                    return (gate.EstadoValidar, envio);
                }
            }
        }
    }
}
