/*
 * Builds and manages the health-sector RIPS data tied to electronic invoices: it links
 * appointments to an invoice document, validates them, assembles per-patient user records from
 * consultations, stores the generated RIPS JSON per document and reads the invoice XML back as
 * Base64. Most public entry points clone the incoming DapperContext and call
 * ValidatePerfilFevRipsAsync first, so a cached profile parameter can block every operation.
 * Linking and unlinking run inside a transaction on the clone and roll back and rethrow on any
 * exception. Document ids are trimmed before being compared or stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ICSharpCode.SharpZipLib.Zip;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Controles.Shared;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Dapper;
using Newtonsoft.Json;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        public static partial class RipsFuncs
        {
            /// <summary>
            /// Sends each invoice document in turn and collects only the non-null send records; the
            /// returned status of each send is discarded, so a failure shows only as a missing
            /// entry. A null sequence yields an empty list, and blank ids are skipped.
            /// </summary>
            public static async Task<List<EvvaRex_Salud_FevRips_Envio>> EnviarFevRipsLoteAsync(IEnumerable<string> strIdDocumentos, DapperContext context)
            {
                var results = new List<EvvaRex_Salud_FevRips_Envio>();
                foreach(var strIdDocumento in strIdDocumentos??Array.Empty<string>())
                {
                    if (string.IsNullOrWhiteSpace(strIdDocumento))
                        continue;

                    var (estado, envio) = await EnviarFevRipsPaqueteAsync(strIdDocumento.Trim(), context);
                    if (envio != null)
                        results.Add(envio);
                }

                return results;
            }

            /// <summary>
            /// Returns every appointment whose invoice document id matches exactly; the id is not
            /// trimmed here, and a blank id returns an empty list without querying.
            /// </summary>
            public static async Task<List<Merlin_Citas_Encabezado>> GetCitasByFacturaAsync(string strIdDocumento, DapperContext context)
            {
                using(var dpCx = context.Clone())
                {
                    if (string.IsNullOrWhiteSpace(strIdDocumento))
                        return new List<Merlin_Citas_Encabezado>();

                    return (await dpCx
                        .Select<Merlin_Citas_Encabezado>()
                        .Where(x => x.StrIdDocumentoFacturacion == strIdDocumento)
                        .ToListAsync())
                        .ToList();
                }
            }

            /// <summary>
            /// Inserts or updates the single send row for a document, marking it generated and
            /// storing the serialized RIPS with the server's current time. On update only Generado,
            /// JsonRips and FechaProgramado are written, so other columns on an existing row, such
            /// as Aprobado, keep their values.
            /// </summary>
            private static async Task UpsertEnvioGeneradoAsync(string strIdDocumento, Rips rips, DapperContext dpCx)
            {
                var envio = await dpCx
                    .Select<EvvaRex_Salud_FevRips_Envio>()
                    .Where(strIdDocumento, nameof(EvvaRex_Salud_FevRips_Envio.StrIdDocumento), FilterType.Equal, Where.and)
                    .FirstOrDefaultAsync();

                var jsonRips = JsonConvert.SerializeObject(rips, GetJsonSettings());
                var now = await SrvFuncs.NowOnServerAsync(dpCx);

                if (envio == null)
                {
                    envio = new EvvaRex_Salud_FevRips_Envio
                    {
                        StrIdDocumento = strIdDocumento,
                        FechaProgramado = now,
                        Generado = true,
                        JsonRips = jsonRips
                    };

                    await dpCx.InsertAsync(envio);
                    return;
                }

                envio.Generado = true;
                envio.JsonRips = jsonRips;
                envio.FechaProgramado = now;
                await dpCx.UpdateAsync(envio, envio.GetMemberNames(g => new
                {
                    g.Generado,
                    g.JsonRips,
                    g.FechaProgramado
                }));
            }

            /// <summary>
            /// Dates serialize as "yyyy-MM-dd HH:mm:ss" with no time zone, and null properties are
            /// written as explicit nulls instead of being omitted.
            /// </summary>
            private static JsonSerializerSettings GetJsonSettings()
            {
                return new JsonSerializerSettings
                {
                    DateFormatString = "yyyy-MM-dd HH:mm:ss",
                    NullValueHandling = NullValueHandling.Include
                };
            }

            /// <summary>
            /// Returns the queued XmlDocument trimmed and without re-encoding when it is present.
            /// Otherwise it opens the zip under the cached "RutaFisicaCloudDrive" folder, reads the
            /// named XML entry as UTF-8 and returns those bytes in Base64. It returns null when
            /// either file name is blank, the zip is absent or the entry is not found.
            /// </summary>
            private static async Task<string> GetFevXmlBase64Async(EvvaRex_FACE_SendQueue faceQueue, DapperContext context)
            {
                if (!string.IsNullOrWhiteSpace(faceQueue.XmlDocument))
                    return faceQueue.XmlDocument.Trim();

                if (string.IsNullOrWhiteSpace(faceQueue.NombreArchivoZip) || string.IsNullOrWhiteSpace(faceQueue.NombreArchivoXML))
                    return null;

                var drive = await Cache.GetParmAsync<string>("RutaFisicaCloudDrive", context);
                var zipPath = Path.Combine(drive, faceQueue.NombreArchivoZip);
                if (!File.Exists(zipPath))
                    return null;

                using(var zip = new ZipFile(zipPath))
                {
                    var entry = zip.GetEntry(faceQueue.NombreArchivoXML);
                    if (entry == null)
                        return null;

                    using(var stream = zip.GetInputStream(entry))
                    using(var reader = new StreamReader(stream, System.Text.Encoding.UTF8))
                    {
                        var xml = await reader.ReadToEndAsync();
                        return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(xml));
                    }
                }
            }

            private static async Task<List<Usuario>> BuildUsuariosFromConsultasAsync(List<Consulta> consultas, DapperContext context)
            {
                var usuarios = new List<Usuario>();
                // One Usuario is produced per distinct patient id, and all that patient's
                // consultations go into its Servicios; a patient whose lookup returns no row is
                // dropped together with their consultations.
                foreach(var group in consultas.GroupBy(x => x.IdPaciente))
                {
                    var row = await LoadUsuarioRipsAsync(group.Key, context);
                    if (row == null)
                        continue;

                    usuarios.Add(new Usuario
                    {
                        IdPaciente = group.Key,
                        TipoDocumentoldentificacion = row.TipoDocumentoIdentificacion?.Trim(),
                        NumDocumentoldentificacion = row.NumDocumentoIdentificacion?.Trim(),
                        TipoUsuario = row.TipoUsuario?.Trim(),
                        FechaNacimiento = row.FechaNacimiento ?? DateTime.MinValue,
                        CodSexo = SexoToRips(row.CodSexo),
                        CodPaisResidencia = row.CodPaisResidencia?.Trim(),
                        CodMunicipioResidencia = row.CodMunicipioResidencia?.Trim(),
                        CodZonaTerritorialResidencia = row.CodZonaTerritorialResidencia?.Trim(),
                        Incapacidad = row.Incapacidad?.Trim(),
                        Consecutivo = row.Consecutivo?.Trim(),
                        CodPaisOrigen = row.CodPaisOrigen?.Trim(),
                        Servicios = new Servicios
                        {
                            Consultas = group.ToList()
                        }
                    });
                }

                return usuarios;
            }

            /// <summary>
            /// Because the query orders by NumIdCita descending before taking the top row, user
            /// type, territorial zone and disability come from the patient's highest-numbered
            /// appointment. Consecutivo is a row number over all joined rows for this contract,
            /// computed before the top row is chosen. Returns null when the contract id does not
            /// exist.
            /// </summary>
            private static async Task<UsuarioRipsRow> LoadUsuarioRipsAsync(decimal idPaciente, DapperContext context)
            {
                var cmd = @"select top 1 
    tid.StrCodigoTipoIdentificacion as TipoDocumentoIdentificacion, 
    ter.StrNitUsuario as NumDocumentoIdentificacion, 
    tiv.CodigoRips as TipoUsuario, 
    pac.DatFechaNacimiento as FechaNacimiento, 
    pac.IntIdSexo as CodSexo, 
    geo.StrCodigoGeoNivel1 as CodPaisResidencia, 
    geo.StrCodigoGeoNivel3 as CodMunicipioResidencia, 
    zon.CodigoTipoZona as CodZonaTerritorialResidencia, 
    UPPER(dbo.BitToSiNo(enc.Incapacidad)) as Incapacidad, 
    geoNace.StrCodigoGeoNivel1 as CodPaisOrigen, 
    cast(ROW_NUMBER() OVER (ORDER BY ter.StrNitUsuario) as varchar(20)) as Consecutivo 
from Merlin_Contratos as ter 
    left outer join Merlin_Terceros_Tipos_De_Identificacion as tid on tid.IntIdTipoIdentificacion = ter.IntIdTipoIdentificacion 
    left outer join Merlin_Terceros_DatosPaciente as pac on pac.NumIdTercero_DatosPaciente = ter.NumIdContrato 
    left outer join Merlin_Citas_Encabezado as enc on enc.NumIdTercero = ter.NumIdContrato 
    left outer join Merlin_Terceros_TiposDeVinculacion as tiv on enc.IdTipoUsuario = tiv.IntIdTipoVinculacion 
    left outer join Merlin_vw_GeoUbicaciones_tres_Niveles as geo on geo.StrCodigoGeoNivel3 = pac.StrCodigoGeo_Domicilio 
    left outer join EvvaRex_Salud_TipoZonaRips as zon on zon.IdTipoZona = enc.IdTipoZona 
    left outer join Merlin_vw_GeoUbicaciones_tres_Niveles as geoNace on geoNace.StrCodigoGeoNivel3 = pac.StrCodigoGeo_LugarNacimiento 
where ter.NumIdContrato = @IdPaciente 
order by enc.NumIdCita desc 
";
                return (await context.QueryAsync<UsuarioRipsRow>(cmd, new
                {
                    IdPaciente = idPaciente
                })).FirstOrDefault();
            }

            /// <summary>
            /// Maps the stored sex id to its RIPS letter: 1 gives "F", 2 gives "M", and null or any
            /// other value gives "?".
            /// </summary>
            private static string SexoToRips(int? value)
            {
                switch(value)
                {
                    case 1:
                        return "F";
                    case 2:
                        return "M";
                    default:
                        return "?";
                }
            }

            /// <summary>
            /// Validation stops at the first failure, in this order: the appointment must exist,
            /// the profile parameter must allow RIPS, each group in RequiredConsultaRipsTagGroups
            /// must have a tag, and a principal diagnosis must exist. The errors accumulate on the
            /// appointment itself, so the returned state is the appointment's.
            /// </summary>
            public static async Task<EstadoProceso> ValidateCitaFevRipsAsync(decimal numIdCita, DapperContext context)
            {
                using(var dpCx = context.Clone())
                {
                    var cita = await GetInfoCitaByIdAsync(numIdCita, dpCx);
                    var missing = new Validable();
                    missing.HandleError(cita == null, Errors.GENERAL_RegistroDocNoExiste);
                    if (cita == null)
                        return missing.EstadoValidar;

                    // A false result already carries the profile error in cita.EstadoValidar,
                    // which is why the appointment's state is returned.
                    if (!await ValidatePerfilFevRipsAsync(cita, dpCx))
                        return cita.EstadoValidar;

                    foreach(var grupo in RequiredConsultaRipsTagGroups)
                    {
                        var tag = await cita.GetTagByGroup(grupo, dpCx);
                        cita.HandleError(tag == null, Errors.SALUD_RequeridoParaRips);
                        if (!cita.EstadoValidar.IsValid)
                            return cita.EstadoValidar;
                    }

                    cita.HandleError(
                        string.IsNullOrEmpty(GetCodigoDiagnosticoPrincipal(cita)),
                        Errors.SALUD_FevRips_DiagnosticoPrincipalRequerido);

                    return cita.EstadoValidar; 
                }
            }

            /// <summary>
            /// Records the excluded-profile error when the cached "SaludFevRipsPerfilExcluido948"
            /// parameter is true. The result reflects the validable's whole state, so an error
            /// recorded earlier also makes it false.
            /// </summary>
            public static async Task<bool> ValidatePerfilFevRipsAsync(IValidable validatable, DapperContext context)
            {
                using(var dpCx = context.Clone())
                {
                    validatable.HandleError(
                        await Cache.GetParmAsync<bool>("SaludFevRipsPerfilExcluido948", dpCx),
                        Errors.SALUD_FevRips_PerfilExcluido948);

                    return validatable.EstadoValidar.IsValid;
                }
            }

            /// <summary>
            /// Takes the first diagnosis across all detail lines that has a principal-type value
            /// and a non-blank code, and returns its trimmed code, or an empty string when there is
            /// none.
            /// </summary>
            private static string GetCodigoDiagnosticoPrincipal(Merlin_Citas_Encabezado cita)
            {
                if (cita?.Merlin_Citas_Detalle == null)
                    return string.Empty;

                var diagnostico = cita.Merlin_Citas_Detalle
                    .SelectMany(d => d.Merlin_Citas_Detalle_Diagnostico ?? Enumerable.Empty<Merlin_Citas_Detalle_Diagnostico>())
                    .FirstOrDefault(x => x.IdTipoDiagnosticoPrincipal.HasValue && !string.IsNullOrWhiteSpace(x.IdDiagnostico));

                return diagnostico?.IdDiagnostico?.Trim() ?? string.Empty;
            }

            /// <summary>
            /// Links a set of appointments to one invoice and marks each one FacturadaDian. Checks
            /// run in order: document and ids present, profile allowed, invoice approved, then
            /// every appointment valid. Any failure returns before the transaction starts, so
            /// either every appointment is linked or none is.
            /// </summary>
            public static async Task<EstadoProceso> VincularFacturaCitasAsync(string strIdDocumento, IEnumerable<decimal> numIdCitas, DapperContext context)
            {
                using(var dpCx = context.Clone())
                {
                    var validable = new Validable();
                    // Duplicates are removed first, so ids [5, 5, 7] load and update appointments
                    // 5 and 7 once each.
                    var ids = (numIdCitas ?? Enumerable.Empty<decimal>()).Distinct().ToList();
                    var docId = (strIdDocumento ?? string.Empty).Trim();
                    if (!Validado())
                        return validable.EstadoValidar;

                    if (!await ValidatePerfilFevRipsAsync(validable, dpCx))
                        return validable.EstadoValidar;

                    if (!await ValidateHealthFaceAprobadaAsync(docId, validable, dpCx))
                        return validable.EstadoValidar;

                    // This collects appointments that are already linked elsewhere too, but their
                    // error leaves the validable invalid, so the check below stops before any
                    // write.
                    var citas = await GetCitasValidasVinculacionAsync();
                    if (!validable.EstadoValidar.IsValid)
                        return validable.EstadoValidar;

                    dpCx.BeginTransaction();
                    try
                    {
                        foreach(var cita in citas)
                            await ApplyCitaFacturacionLinkAsync(cita.NumIdCita, docId, EstadoCita.FacturadaDian, dpCx);

                        dpCx.Commit();
                    }
                    catch
                    {
                        dpCx.Rollback();
                        throw;
                    }

                    return validable.EstadoValidar;

                    // A link needs a document id and at least one appointment.
                    bool Validado()
                    {
                        validable.HandleError(docId.Length == 0, Errors.GENERAL_RegistroDocNoExiste);
                        validable.HandleError(ids.Count == 0, Errors.CITAS_NoHayActivadadesSeleccionadasParaFacturar);
                        return validable.EstadoValidar.IsValid;
                    }

                    // Every appointment must exist and must not be linked to another invoice; each
                    // failure is recorded on the validable.
                    async Task<List<Merlin_Citas_Encabezado>> GetCitasValidasVinculacionAsync()
                    {
                        var validas = new List<Merlin_Citas_Encabezado>();
                        foreach (var id in ids)
                        {
                            var cita = await GetInfoCitaByIdAsync(id, dpCx);
                            validable.HandleError(cita == null, Errors.GENERAL_RegistroDocNoExiste);
                            if (cita == null) continue;
                            var facturadaEn = cita.StrIdDocumentoFacturacion?.Trim();
                            // An appointment already linked to this same document passes, so
                            // repeating a link is allowed and just rewrites the link and state.
                            validable.HandleError(!string.IsNullOrEmpty(facturadaEn) && facturadaEn != docId, Errors.CITAS_CitaYaFueFacturada);
                            validas.Add(cita);
                        }
                        return validas;
                    }
                }
            }

            /// <summary>
            /// Removes an appointment's invoice link, sets it back to Confirmada and resets the
            /// document's send row if one exists. An appointment with no link returns a valid state
            /// without checking the profile or writing anything. Unlinking is refused once the
            /// document's send row is approved.
            /// </summary>
            public static async Task<EstadoProceso> DesvincularCitaAsync(decimal numIdCita, DapperContext context)
            {
                using(var dpCx = context.Clone())
                {
                    var validable = new Validable();
                    var cita = await GetInfoCitaByIdAsync(numIdCita, dpCx);
                    validable.HandleError(cita == null, Errors.GENERAL_RegistroDocNoExiste);
                    if (cita == null)
                        return validable.EstadoValidar;

                    if (string.IsNullOrWhiteSpace(cita.StrIdDocumentoFacturacion))
                        return validable.EstadoValidar;

                    if (!await ValidatePerfilFevRipsAsync(validable, dpCx))
                        return validable.EstadoValidar;

                    // The stored id is trimmed before the send-row lookup, so stray spaces on the
                    // link still find the row.
                    var docId = cita.StrIdDocumentoFacturacion.Trim();
                    var envio = await dpCx
                        .Select<EvvaRex_Salud_FevRips_Envio>()
                        .Where(docId, nameof(EvvaRex_Salud_FevRips_Envio.StrIdDocumento), FilterType.Equal, Where.and)
                        .FirstOrDefaultAsync();

                    validable.HandleError(envio?.Aprobado ?? false, Errors.CITAS_CitaYaFueFacturada);
                    if (!validable.EstadoValidar.IsValid)
                        return validable.EstadoValidar;

                    dpCx.BeginTransaction();
                    try
                    {
                        // The unlink and the send-row reset share one transaction, so a failure in
                        // either leaves both unchanged.
                        await ApplyCitaFacturacionLinkAsync(cita.NumIdCita, null, EstadoCita.Confirmada, dpCx);
                        if (envio != null)
                            await ResetEnvioAfterDesvincularAsync(envio, dpCx);

                        dpCx.Commit();
                    }
                    catch
                    {
                        dpCx.Rollback();
                        throw;
                    }

                    return validable.EstadoValidar;
                }
            }

            /// <summary>
            /// Returns an empty list together with the profile error when the parameter excludes
            /// RIPS; otherwise it returns the matching appointments with a valid state.
            /// </summary>
            public static async Task<(EstadoProceso estado, List<Merlin_Citas_Encabezado> citas)> GetCitasPendientesFevRipsAsync(DapperContext context)
            {
                using(var dpCx = context.Clone())
                {
                    var validable = new Validable();
                    if (!await ValidatePerfilFevRipsAsync(validable, dpCx))
                        return (validable.EstadoValidar, new List<Merlin_Citas_Encabezado>());

                    // An appointment is pending when it has no invoice or its invoice has no
                    // approved send row; isnull treats a missing send row as not approved, so a
                    // linked appointment with no row is included.
                    var cmd = @"select c.* 
from Merlin_Citas_Encabezado as c 
    left outer join EvvaRex_Salud_FevRips_Envio as e on e.StrIdDocumento = c.StrIdDocumentoFacturacion 
where c.StrIdDocumentoFacturacion is null 
   or isnull(e.Aprobado, 0) = 0 
";
                    var citas = (await dpCx.QueryAsync<Merlin_Citas_Encabezado>(cmd)).ToList();
                    return (validable.EstadoValidar, citas);
                }
            }
        }
    }
}
