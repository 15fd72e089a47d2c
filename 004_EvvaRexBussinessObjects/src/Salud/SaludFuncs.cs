/*
 * Static helpers for the health module, in four groups. Diagnosis-type lookups. Clinical-history
 * readers that load an appointment with its details and attached files, build one schema per
 * history file, or arrange a patient's history rows into a year, month and day tree. A SISPRO API
 * session whose settings, notification and tokens live in static members, so LoadSettingsAsync
 * must succeed before GetAPIService, and LoginAsync must succeed before calls carry a bearer
 * token. Creation and deletion of veterinary species, breeds and patients.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.FilesBO.Schema;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Salud
{
  public static partial class SaludFuncs
  {
    /// <summary>
    /// Token store shared by every SISPRO call in the process, keyed by userName; LoginAsync or
    /// GetTokenResponse creates it on first use, and SetAuthHeader and SetTokenResponse read it
    /// without a null check.
    /// </summary>
    private static AccessStateContainer accessStateContainer;

    /// <summary>
    /// Works on a clone of the context that is disposed when the query finishes, and returns null
    /// when no diagnosis type has that id.
    /// </summary>
    public static async Task<EvvaRex_Salud_TipoDiagnosticoPrincipal> GetDiagnoseByIdAsync(int id, DapperContext context)
    {
      using (var dpCx = context.Clone())
        return await dpCx
                      .Select<EvvaRex_Salud_TipoDiagnosticoPrincipal>()
                      .WithLock()
                      .Where(x => x.IdTipoDiagnosticoPrincipal == id)
                      .FirstOrDefaultAsync();
    }

    /// <summary>
    /// Unlike the async version, this queries the caller's context directly, without cloning it and
    /// without WithLock; it returns null when nothing matches.
    /// </summary>
    public static EvvaRex_Salud_TipoDiagnosticoPrincipal GetTipoDiagnoseById(int id, DapperContext context)
    {
      return context
                    .Select<EvvaRex_Salud_TipoDiagnosticoPrincipal>()
                    .Where(x => x.IdTipoDiagnosticoPrincipal == id)
                    .FirstOrDefault();
    }

    public static List<EvvaRex_Salud_TipoDiagnosticoPrincipal> GetDiagnosesTypes(DapperContext context)
    {
      return context
                    .Select<EvvaRex_Salud_TipoDiagnosticoPrincipal>()
                    .ToList();
    }

    public static async Task<List<EvvaRex_Salud_TipoDiagnosticoPrincipal>> GetDiagnosesTypesAsync(DapperContext context)
    {
      return await context
                    .Select<EvvaRex_Salud_TipoDiagnosticoPrincipal>()
                    .ToListAsync();
    }

    #region Historia Clinica
    /// <summary>
    /// Returns one schema per attached file whose StrArchivoHistorialXML is not null, ordered by
    /// appointment detail and then by file; files without XML are skipped, so an appointment with
    /// none gives an empty list.
    /// </summary>
    public static async Task<List<EvvaRexSchema>> GetSchemas(decimal idCita, DapperContext context)
    {
      var schemas = new List<EvvaRexSchema>();

      using (var dpCx = context.Clone())
      {
        var cita = await GetInfoCitaByIdAsync(idCita, context);

        foreach (var detalle in cita.Merlin_Citas_Detalle)
        {
          // ToList materialises the filtered files before the awaits inside the loop run.
          foreach (var archivo in detalle.Merlin_Citas_Detalle_Archivos.Where(x => x.StrArchivoHistorialXML != null).ToList())
          {
            schemas.Add(await PrepararSchema(dpCx, cita, detalle, archivo));
          }
        }
      }

      return schemas;
    }

    /// <summary>
    /// Fills a schema read from the file's XML name with the template title, the attended third
    /// party from the appointment header, the attending one from the detail's NumIdTerceroVendedor,
    /// the veterinary patient and the detail itself. The casts from decimal to int throw
    /// OverflowException for ids outside the int range.
    /// </summary>
    public static async Task<EvvaRexSchema> PrepararSchema(DapperContext dpCx, Merlin_Citas_Encabezado cita, Merlin_Citas_Detalle detalle, Merlin_Citas_Detalle_Archivos archivo)
    {
      var plantilla = await Cache.GetAsync<Merlin_Plantillas>(archivo.NumIdPlantilla, dpCx);

      var schema = await ArchivoFuncs.GetSchema(archivo.StrArchivoHistorialXML.Trim(), dpCx);

      schema.TerceroAtendido = await TerceroFuncs.GetByIdAsync((int)cita.NumIdTercero, dpCx);

      schema.TerceroAtiende = await TerceroFuncs.GetByIdAsync((int)detalle.NumIdTerceroVendedor, dpCx);

      schema.PacienteVeterinario = await GetPacienteVeterinario(cita.NumIdPacienteVeterinario, dpCx); ;

      schema.Cita = detalle;

      schema.Titulo = plantilla.StrDescripcionPlantilla.Trim();

      return schema;
    }

    /// <summary>
    /// Finds the file by exact match of StrArchivoHistorialXML with idArchivo and stops at the
    /// first detail that holds it, so that detail and file are passed on together.
    /// </summary>
    public static async Task<EvvaRexSchema> PrepararSchema(decimal idCita, string idArchivo, DapperContext context)
    {
      using (var dpCx = context.Clone())
      {
        var cita = await GetInfoCitaByIdAsync(idCita, context);

        Merlin_Citas_Detalle det = null;
        Merlin_Citas_Detalle_Archivos arch = null;

        foreach (var detalle in cita.Merlin_Citas_Detalle)
        {
          det = detalle;
          arch = detalle.Merlin_Citas_Detalle_Archivos.Where(x => x.StrArchivoHistorialXML == idArchivo).FirstOrDefault();
          if (arch != null) { break; }
        }
        return await PrepararSchema(dpCx, cita, det, arch);
      }
    }

    /// <summary>
    /// Assembles the header, then every detail with NumIdEncCita equal to the id, then each
    /// detail's files, issuing one query per detail. The first query returns null when the id does
    /// not exist, and the next line then dereferences it.
    /// </summary>
    public static async Task<Merlin_Citas_Encabezado> GetInfoCitaByIdAsync(decimal idCita, DapperContext context)
    {
      using (var dpCx = context.Clone())
      {
        var cita = await dpCx
                      .Select<Merlin_Citas_Encabezado>()
                      .Where(x => x.NumIdCita == idCita)
                      .FirstOrDefaultAsync();

        cita.Merlin_Citas_Detalle = new ObservableCollection<Merlin_Citas_Detalle>(await dpCx
                                                .Select<Merlin_Citas_Detalle>()
                                                .Where(x => x.NumIdEncCita == idCita)
                                                .ToListAsync());

        foreach (var item in cita.Merlin_Citas_Detalle)
        {
          item.Merlin_Citas_Detalle_Archivos = new ObservableCollection<Merlin_Citas_Detalle_Archivos>(
            await dpCx
                .Select<Merlin_Citas_Detalle_Archivos>()
                .Where(x => x.NumIdDetCita == item.NumIdDetCita)
                .ToListAsync());

          // Each detail overwrites HistoriaClinicaXml, so the value that remains comes from the
          // last detail and is null if that detail has no file with XML.
          cita.HistoriaClinicaXml = item.Merlin_Citas_Detalle_Archivos.Where(x => x.StrArchivoHistorialXML != null).FirstOrDefault()?.StrArchivoHistorialXML;
        }

        return cita;
      }
    }

    /// <summary>
    /// Passes 0 as the veterinary patient id so that GetData filters by third party.
    /// </summary>
    public static async Task<AsyncObservableCollection<Year>> GetHistoriaClinicaAsync(decimal idTercero, DapperContext context)
    {
      using (var dpCx = context.Clone())
      {
        var hist = await GetData(idTercero, 0, dpCx);

        return GetAnios(hist);
      }
    }

    /// <summary>
    /// Passes 0 as the third party id; a non-zero idPacienteVet makes GetData filter by veterinary
    /// patient instead.
    /// </summary>
    public static async Task<AsyncObservableCollection<Year>> GetHistoriaClinicaVetAsync(decimal idPacienteVet, DapperContext context)
    {
      using (var dpCx = context.Clone())
      {
        var hist = await GetData(0, idPacienteVet, dpCx);

        return GetAnios(hist);
      }
    }

    /// <summary>
    /// The inner join to Merlin_Contratos keeps only appointments whose NumIdTercero matches a
    /// NumIdContrato, and the files join matches both the detail id and the header id. The left
    /// join to Merlin_vet_pacientes keeps rows without a pet, with NombreMascota null. Anio and Mes
    /// come from YEAR and MONTH of DatFechaIni so the tree can group on them.
    /// </summary>
    private static async Task<List<HistorialPaciente>> GetData(decimal idTercero, decimal idPacienteVet, DapperContext dpCx)
    {
      string cmd =
                @"SELECT  E.NumIdCita, E.NumIdTercero, E.NumIdPacienteVeterinario, A.StrArchivoHistorialXML, D.DatFechaIni, YEAR(D.DatFechaIni) AS Anio, MONTH(D.DatFechaIni) AS Mes, P.StrDescripcionPlantilla, 
        V.Nombre as NombreMascota, A.BitFirmado 
FROM    Merlin_Citas_Encabezado AS E INNER JOIN 
        Merlin_Contratos AS C ON E.NumIdTercero = C.NumIdContrato INNER JOIN 
        Merlin_Citas_Detalle AS D ON E.NumIdCita = D.NumIdEncCita INNER JOIN 
        Merlin_Citas_Detalle_Archivos AS A ON D.NumIdDetCita = A.NumIdDetCita AND D.NumIdEncCita = A.NumIdEncCita INNER JOIN 
        Merlin_Plantillas AS P ON A.NumIdPlantilla = P.NumIdPlantilla LEFT OUTER JOIN 
        Merlin_vet_pacientes AS V ON E.NumIdPacienteVeterinario = V.NumIdPacienteVeterinario 
";

      // A zero idPacienteVet selects the third-party filter. For example, (5, 0) gives WHERE
      // E.NumIdTercero = @Idtercero with 5, and (0, 8) filters NumIdPacienteVeterinario by 8.
      cmd += idPacienteVet == 0 ? "WHERE   E.NumIdTercero = @Idtercero " : "WHERE   E.NumIdPacienteVeterinario = @Idtercero ";

      // The one parameter name @Idtercero serves both filters, and its value is whichever id the
      // WHERE clause above chose.
      return (await dpCx.QueryAsync<HistorialPaciente>(cmd, new { Idtercero = idPacienteVet == 0 ? idTercero : idPacienteVet })).ToList();
    }

    /// <summary>
    /// Builds the top level of the history tree: one Year per distinct Anio, newest first, each
    /// holding its months.
    /// </summary>
    private static AsyncObservableCollection<Year> GetAnios(List<HistorialPaciente> hist)
    {
      var anios = new AsyncObservableCollection<Year>();

      // With no rows, an empty collection is returned rather than a tree with empty nodes.
      if (hist.Count() == 0) return anios;

      // Recorrer años
      var years = hist
                .Select(s => s.Anio)
                .Distinct()
                .OrderByDescending(o => o)
                .ToList();

      foreach (var year in years)
      {
        anios.Add(new Year() { Nombre = year.ToString(), Meses = GetMonths(year, hist) });
      }

      return anios;
    }

    /// <summary>
    /// Groups the year's rows by distinct Mes in descending order, naming each month with Month and
    /// filling its days from those rows.
    /// </summary>
    private static AsyncObservableCollection<Mes> GetMonths(int anio, List<HistorialPaciente> hist)
    {
      var meses = new AsyncObservableCollection<Mes>();

      var hcMeses = hist.Where(w => w.Anio == anio).ToList();

      if (hcMeses.Count == 0) return meses;

      // Recorrer meses
      var months = hcMeses
                    .Select(s => s.Mes)
                    .Distinct()
                    .OrderByDescending(o => o)
                    .ToList();

      foreach (var month in months)
      {
        var mesInfo = Month(month);

        // Month gives 0 only for a number outside 1 to 12, and here that ends the whole month
        // list, dropping any later months.
        if (mesInfo.Item3 == 0) return meses;

        meses.Add(
            new Mes()
            {
              Nombre = mesInfo.Item1,
              Dias = GetDias(anio, mesInfo.Item3, hcMeses)
            });
      }

      return meses;
    }

    /// <summary>
    /// The month's name and short name in Spanish and its number; a number outside 1 to 12 gives 0.
    /// </summary>
    private static (string, string, int) Month(int mes)
    {
      if (mes < 1 || mes > 12) return ("", "", 0);
      // es-CO makes GetMonthName return the Spanish month name used as the Mes label.
      var formato = new System.Globalization.CultureInfo("es-CO").DateTimeFormat;
      return (formato.GetMonthName(mes), formato.GetAbbreviatedMonthName(mes), mes);
    }

    /// <summary>
    /// One Day per distinct day of the month, highest day first. For example, rows on days 5, 20
    /// and 5 give Day 20 and then Day 5, and Day 5 holds both of its rows.
    /// </summary>
    private static AsyncObservableCollection<Day> GetDias(int anio, int mes, List<HistorialPaciente> hcMeses)
    {
      var dias = new AsyncObservableCollection<Day>();

      var hcDias = hcMeses.Where(w => w.Mes == mes).ToList();

      // Recorrer días
      var _dias = hcDias
                    .Select(s => s.DatFechaIni.Day)
                    .Distinct()
                    .OrderByDescending(o => o)
                    .ToList();

      foreach (var dia in _dias)
      {
        var dateDay = new DateTime(anio, mes, dia);

        // Historia compares only the date part of DatFechaIni, so all rows from that calendar day
        // are kept whatever their time.
        dias.Add(new Day()
        {
          Nombre = dia.ToString(),
          AsDateTime = dateDay,
          Historia = hcDias.Where(w => w.DatFechaIni.Date == dateDay).ToList()
        });
      }

      return dias;
    }
    #endregion

    #region Sispro api

    /// <summary>
    /// Url, UserName and Password are filled by LoadSettingsAsync from cached parameters and shared
    /// by all SISPRO calls.
    /// </summary>
    private static string Url { get; set; }
    private static string UserName { get; set; }
    private static string Password { get; set; }

    /// <summary>
    /// The notification created by LoadSettingsAsync; login, refresh, send and retry failures are
    /// later reported on this same object.
    /// </summary>
    private static NotificationInfo Notificacion { get; set; }

    private static string TipoIdentificacion { get; set; }
    private static string NumeroIdentificacion { get; set; }

    /// <summary>
    /// Reads the SISPRO parameters into the static properties and reports progress on a
    /// notification. SettingsLoaded is set only after every parameter has loaded; any exception
    /// turns the notification into an error that needs a manual close and leaves that flag unset.
    /// </summary>
    public static async Task LoadSettingsAsync(DapperContext context)
    {
      using (var dpCx = context.Clone())
      {
        Notificacion = await LocalNotificationFuncs.Get(Notification.SispoRips, "FevRipsSisPro", dpCx)
                                  .ChangeDescriptionTo("Cargando configuración de SISPRO")
                                  .SaveChangesAsync();
        try
        {
          Url = await Cache.GetParmAsync<string>("SaludFevRipsDockerUrl", dpCx);
          Password = await Cache.GetParmAsync<string>("SaludFevRipsClave", dpCx);
          NumeroIdentificacion = await Cache.GetParmAsync<string>("StrNit", dpCx);
          UserName = await Cache.GetParmAsync<string>("SaludFevRipsUsuario", dpCx);

          // The identification type is stored as an id, and its code is looked up in the cached
          // identification-type table.
          int tipoIdentificacion = await Cache.GetParmAsync<int>("IntIdTipoIdentificacion", dpCx);

          var tipoId = await Cache.GetAsync<Merlin_Terceros_Tipos_De_Identificacion>(tipoIdentificacion, dpCx);

          if (tipoId != null)
          {
            TipoIdentificacion = tipoId.StrCodigoTipoIdentificacion.Trim();
          }
          else
          {
            TipoIdentificacion = "CC"; // Default value if not set
          }

          await Notificacion.ChangeToEnded("Configuración de SISPRO cargada correctamente, URL: " + Url).SaveChangesAsync();

          SettingsLoaded = true;
        }
        catch (Exception ex)
        {
          await Notificacion
                    .ChangeToError("Error al cargar la configuración de SISPRO")
                    .AddInconsistences(ex)
                    .AddManualCloseCommand()
                    .SaveChangesAsync();
        }
      }
    }

    /// <summary>
    /// Builds a fresh client for Url, an absolute URI that throws if it is not one, and adds the
    /// bearer header only once logged in and when the caller does not skip it. A stackCounter above
    /// 10 reports a connection error and returns null instead of a client.
    /// </summary>
    public static async Task<SisproApiService> GetAPIService(int stackCounter = 0, bool skipAuthHeader = false)
    {
      if (!SettingsLoaded) { throw new InvalidOperationException("SISPRO settings have not been loaded. Call LoadSettingsAsync first."); }

      if (stackCounter > 10)
      {
        await Notificacion
                  .ChangeDescriptionTo("No nos pudimos poner en contacto con el servidor, " + Url + ", intenta ingresar de nuevo ")
                  .ChangeToError()
                  .AddManualCloseCommand()
                  .SaveChangesAsync();
        return null;
      }

      var uri = new Uri(Url, UriKind.Absolute);

      var service = new SisproApiService(uri);

      // Before the first successful login, and for the refresh's own login, no Authorization
      // header is set, which is what LoginAsync and RefreshLoginAsync need.
      if (LoggedIn && !skipAuthHeader)
      {
        return await service.SetAuthHeader(stackCounter);
      }
      else
      {
        return service;
      }
    }

    public static async Task<LoginResponse> LoginAsync()
    {
      using (var svc = await GetAPIService())
      {
        try
        {
          // The store must exist before SetTokenResponse, which calls AddUser without creating it.
          accessStateContainer = accessStateContainer ?? new AccessStateContainer();

          // The login identifies the company by the StrNit parameter with type "CC", and sends the
          // configured user and password as Nit and Clave.
          LoginRequest request = new LoginRequest()
          {
            Persona = new Persona()
            {
              Identificacion = new Identificacion()
              {
                Tipo = "CC",
                Numero = NumeroIdentificacion.Trim()
              }
            },
            Nit = UserName,
            Clave = Password
          };

          LoginResponse result = await svc.Client.LoginSISPROAsync(request);
          SetTokenResponse(result);
          // Setting LoggedIn after the token is stored makes later GetAPIService calls attach it;
          // a failed login leaves this flag unchanged and returns null.
          LoggedIn = true;

          return result;
        }
        catch (Exception ex)
        {
          await Notificacion
                    .AddInconsistences(ex)
                    .AddManualCloseCommand()
                    .SaveChangesAsync();
        }
        return null;
      }
    }

    /// <summary>
    /// Uploads the RIPS and returns the service response. An ApiException shows the response text
    /// as an error that needs a manual close; any other exception is added as an inconsistency;
    /// both paths return null.
    /// </summary>
    public static async Task<CargarFevRipsResponse> EnviarRipsAsycn(EvvaRex.Modelos.Shared.Salud.Rips.Rips rips)
    {
      using (var svc = await GetAPIService())
      {
        try
        {
          var response = await svc.Client.CargarFevRipsAsync(rips);
          return response;
        }
        catch (ApiException e)
        {
          await Notificacion
                    .ChangeToError(e.Response)
                    .AddManualCloseCommand()
                    .SaveChangesAsync();
        }
        catch (Exception e)
        {
          await Notificacion
                    .AddInconsistences(e)
                    .SaveChangesAsync();
        }

        return null;
      }
    }

    /// <summary>
    /// Extension used by GetAPIService once logged in. It renews the token when little time is
    /// left, then sets the bearer header from whatever token is stored for userName.
    /// </summary>
    public static async Task<SisproApiService> SetAuthHeader(this SisproApiService service, int stackCounter)
    {
      // Relies on the store already existing, which holds once LoginAsync has run because LoggedIn
      // is set only there.
      var timeToExpire = accessStateContainer.SecondsToExpire(userName);

      // Refreshes only when the value is between 0 and 29. For example, 12 triggers a refresh,
      // while 45 or -1 does not.
      if(timeToExpire >= 0 && timeToExpire < 30)
      {
        // RefreshLoginAsync asks GetAPIService for a service without the header, so it does not
        // come back here while the stored token is still about to expire.
        await RefreshLoginAsync(stackCounter);
      }

      // With no stored token the client goes out without an Authorization header.
      if (GetTokenResponse(userName) != null) service.HttpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", GetTokenResponse(userName).Token);

      return service;
    }

    /// <summary>
    /// Returns the loaded Url, reading ServicesUrl.txt from the current directory only while Url is
    /// still null and then keeping that value.
    /// </summary>
    public static string GetServiceUrl()
    {
      Url = Url ?? System.IO.File.ReadAllText("ServicesUrl.txt");
      return Url;
    }

    /// <summary>
    /// True when a token is stored for userName, whether or not it is near expiry.
    /// </summary>
    public static bool Authenticated()
    {
      if (GetTokenResponse(userName) == null) return false;

      return true;
    }

    /// <summary>
    /// Logs in again with the configured identification type, but only when a token already exists;
    /// otherwise, or on an exception, it returns null. It passes skipAuthHeader so that building
    /// its client does not call SetAuthHeader again.
    /// </summary>
    public static async Task<LoginResponse> RefreshLoginAsync(int stackCounter)
    {
      using (var svc = await GetAPIService(stackCounter, true))
      {
        try
        {
          if (GetTokenResponse(userName) != null)
          {
            LoginRequest request = new LoginRequest()
            {
              Persona = new Persona()
              {
                Identificacion = new Identificacion()
                {
                  Tipo = TipoIdentificacion.Trim(),
                  Numero = NumeroIdentificacion.Trim()
                }
              },
              Nit = UserName,
              Clave = Password
            };

            LoginResponse result = await svc.Client.LoginSISPROAsync(request);
            SetTokenResponse(result);

            return result;
          }
        }
        catch (Exception ex)
        {
          await Notificacion
                    .AddInconsistences(ex)
                    .SaveChangesAsync();
        }
        return null;
      }
    }

    /// <summary>
    /// Creates the store lazily, so it returns null both when no user entry exists and when the
    /// entry has no token.
    /// </summary>
    private static LoginResponse GetTokenResponse(string userName)
    {
      accessStateContainer = accessStateContainer ?? new AccessStateContainer();

      return accessStateContainer.GetUser(userName)?.Token;
    }

    /// <summary>
    /// Replaces or adds the entry for userName; the store must already exist.
    /// </summary>
    private static void SetTokenResponse(LoginResponse value)
    {
      accessStateContainer.AddUser(userName, value);
    }
    #endregion

    #region Veterinaria
    /// <summary>
    /// Lists every sex record, querying through a clone of the context.
    /// </summary>
    public static async Task<IEnumerable<EvvaRex_Sexo>> GetSexosAsync(DapperContext context)
    {
      using (var dpCx = context.Clone())
      {
        return await dpCx
                        .Select<EvvaRex_Sexo>()
                        .ToListAsync();
      }
    }

    /// <summary>
    /// Returns a new empty species after passing it to CheckearEspecieVeterinariaAsync on a cloned
    /// context.
    /// </summary>
    public static async Task<Merlin_vet_Especies> CrearEspecieAsync(DapperContext context)
    {
      using(var dpCx = context.Clone())
      {
        Merlin_vet_Especies especie = new Merlin_vet_Especies();

        // Validate existence
        await CheckearEspecieVeterinariaAsync(especie, dpCx);

        return especie;
      }
    }

    /// <summary>
    /// The new breed belongs to idEspecie and starts with a placeholder name and empty
    /// specifications before the check runs.
    /// </summary>
    public static async Task<Merlin_vet_Razas> CrearRazaAsync(decimal idEspecie, DapperContext context)
    {
      using (var dpCx = context.Clone())
      {
        Merlin_vet_Razas raza = new Merlin_vet_Razas()
        {
          IdEspecie = idEspecie,
          NombreRaza = "Nueva Raza",
          EspecificacionesRaza = ""
        };

        // Validate existence
        await CheckearRazaVeterinariaAsync(raza, dpCx);

        return raza;
      }
    }

    public static async Task<Merlin_vet_pacientes> CrearPacienteVeterinarioAsync(decimal idOwner, DapperContext context)
    {
      //Creamos el paciente veterinario
      using (var dpCx = context.Clone())
      {
        // The birth date starts 30 days before the local current time, and the owner is the given
        // third party.
        Merlin_vet_pacientes paciente = new Merlin_vet_pacientes()
        {
          NumIdTercero = idOwner,
          FechaNacimiento = DateTime.Now.AddDays(-30)
        };

        await CheckearPacienteVeterinarioAsync(paciente, dpCx);

        return paciente;
      }
    }

    /// <summary>
    /// Returns the result of DeleteAsync for the given patient, run on a clone of the context.
    /// </summary>
    public static async Task<bool> EliminarPacienteVeterinarioAsync(Merlin_vet_pacientes paciente, DapperContext context)
    {
      using(var dpCx = context.Clone())
      {
        return await dpCx.DeleteAsync(paciente);
      }
    }
    #endregion
  }
}
