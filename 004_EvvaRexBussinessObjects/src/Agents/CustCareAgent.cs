/*
 * Sends the distinct first words of natural persons' given names and surnames, read from
 * Merlin_Contratos, to the CustCare service in batches of 50. The work runs once, guarded by the
 * cached parameter FACE_ReportarNombreApellidos. ActualizarNombresApellidos is the registered
 * diagnose task and passes the agent's context to ReportarNombresYApellidosAsync. Progress and
 * errors are written to AgentNotification.
 */
namespace EvvaRex.BussinessObjects.Agents
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using Modelos.Shared.ApiCustCare.Models;
    using Modelos.Shared.ApiCustCare;
    using Tools.Dapper;
    using CacheInfo;
    using Notifications;

    public class CustCareAgent : BaseAgent
    {
        public CustCareAgent() : base()
        {
            // The name report is the only diagnose task this agent registers.
            DiagnoseTasks = new List<Func<Task>>()
            {
                ActualizarNombresApellidos,
            };
        }

        private async Task ActualizarNombresApellidos()
        {
            using (var dpCx = Cx.Clone((DapperContext)Context))
            {
                await ReportarNombresYApellidosAsync(dpCx);
            }
        }

        public async Task ReportarNombresYApellidosAsync(DapperContext context)
        {
            // Works on its own clone of the given context, so the caller's context is never
            // disposed here.
            using (var dpCx = Cx.Clone(context))
            {
                // A true flag means the report was already sent and the whole method does nothing.
                if (!await Cache.GetParmAsync<bool>("FACE_ReportarNombreApellidos", dpCx))
                {
                    await AgentNotification.ChangeDescriptionTo("Sincronizando soporte para servicio de identificación DIAN")
                                           .SaveChangesAsync();
                    // The flag is set before any data is sent, so a later run skips the report
                    // unless a failing batch resets it to false. CleanCache follows so the next
                    // read sees the new value.
                    await Cache.UpdateParmAsync("FACE_ReportarNombreApellidos", true, dpCx);
                    Cache.CleanCache(dpCx);

                    // Keeps only the text before the first space of each given name, for rows with
                    // IntTipoPersona = 2 and a non-blank value. For example 'AB CD' gives 'AB',
                    // which the LEN > 2 filter then drops. The last filter keeps only words made
                    // of letters, including accented vowels and Ñ.
                    string cmd1 = @"select distinct 
    Nombre 
        from ( 
            select 
                LEFT(PrimerNombre, 
                    CASE WHEN CHARINDEX(' ', PrimerNombre) > 0 
                    THEN CHARINDEX(' ', PrimerNombre) - 1 
                    ELSE LEN(PrimerNombre) END 
                ) as Nombre 
            from Merlin_Contratos 
            where IntTipoPersona = 2 and PrimerNombre is not null and RTRIM(LTRIM(PrimerNombre)) <> '' 
            union all 
            select 
                LEFT(SegundoNombre, 
                    CASE WHEN CHARINDEX(' ', SegundoNombre) > 0 
                    THEN CHARINDEX(' ', SegundoNombre) - 1 
                    ELSE LEN(SegundoNombre) END 
                ) as Nombre 
            from Merlin_Contratos 
            where IntTipoPersona = 2 and SegundoNombre is not null and RTRIM(LTRIM(SegundoNombre)) <> '' 
        ) as Nombres 
        where LEN(Nombre) > 2 
            and Nombre not like '%[^A-Za-zÁÉÍÓÚáéíóúÑñ ]%' 
";
                    var nombres = (await dpCx.QueryAsync<string>(cmd1)).ToList();
                    var nombresYApellidos = nombres.Select(s => new ParteNombre() { Descripcion = s, EsNombre = true }).ToList();

                    // Same first-word rule as for given names, applied to both surnames, but with
                    // no letter-only filter.
                    string cmd2 = @"select distinct 
    Apellido 
        from ( 
            select 
                LEFT(PrimerApellido, 
                    CASE WHEN CHARINDEX(' ', PrimerApellido) > 0 
                    THEN CHARINDEX(' ', PrimerApellido) - 1 
                    ELSE LEN(PrimerApellido) END 
                ) as Apellido 
            from Merlin_Contratos 
            where IntTipoPersona = 2 and PrimerApellido is not null and RTRIM(LTRIM(PrimerApellido)) <> '' 
            union all 
            select 
                LEFT(SegundoApellido, 
                    CASE WHEN CHARINDEX(' ', SegundoApellido) > 0 
                    THEN CHARINDEX(' ', SegundoApellido) - 1 
                    ELSE LEN(SegundoApellido) END 
                ) as Apellido 
            from Merlin_Contratos 
            where IntTipoPersona = 2 and SegundoApellido is not null and RTRIM(LTRIM(SegundoApellido)) <> '' 
        ) as Apellidos 
        where LEN(Apellido) > 2 
";
                    var apellidos = (await dpCx.QueryAsync<string>(cmd2)).ToList();
                    // Surnames follow the given names in one list, with EsNombre telling them
                    // apart.
                    nombresYApellidos.AddRange(apellidos.Select(s => new ParteNombre() { Descripcion = s, EsNombre = false }));

                    int batchSize = 50;
                    // With 120 entries, batches start at i = 0, 50 and 100 and hold 50, 50 and 20
                    // items.
                    for (int i = 0; i < nombresYApellidos.Count; i += batchSize)
                    {
                        try
                        {
                            var batch = nombresYApellidos.Skip(i).Take(batchSize).ToList();
                            // StrNit is read from the cache for every batch and sent with it.
                            await Modelos.Shared.ApiCustCare.CustCareService.Utilidades.ReportarApellidosNombresAsync(batch, await Cache.GetParmAsync<string>("StrNit", dpCx));
                        }
                        catch (Exception ex)
                        {
                            await AgentNotification.ChangeDescriptionTo($"Encontramos un problema sincronizando EvvaRex Nube en {"Error sincronizando soporte para servicio de identificación DIAN"}")
                                        .AddInconsistences(ex)
                                        .SaveChangesAsync();
                            // Clearing the flag makes a later run repeat the whole report.
                            await Cache.UpdateParmAsync("FACE_ReportarNombreApellidos", false, dpCx);
                            Cache.CleanCache(dpCx);
                        }
                    }

                    await AgentNotification.ChangeDescriptionTo("Se sincronizó el soporte para el servicio de identificación DIAN.")
                                           .SaveChangesAsync();
                }
            }
        }
    }
}
