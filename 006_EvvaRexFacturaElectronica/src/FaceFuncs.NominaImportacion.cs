/*
 * Reads and prepares the inputs of electronic payroll reporting. Employees are loaded from
 * non-annulled contracts by identity number, and spreadsheet rows are summed into one detail line
 * per concept. The period's movements are reduced to the identity numbers of employees with
 * reportable concepts, and the period is checked for incapacities that were never calculated.
 * Failures go to the notification center. Each notification helper opens and disposes its own
 * cloned context, so none of them touches a caller's context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// The payroll import steps FaceFuncs.InfoNomina calls: employees by identity number, the detail of an
    /// employee's spreadsheet rows, the third parties of a period's movements and the check that the
    /// period's incapacities were calculated.
    /// </summary>
    public static partial class FaceFuncs
    {
        /// <summary>Employees (third parties) whose trimmed identity number is in the list.</summary>
        public static async Task<List<NominaEmpleadoInfo>> GetInfoEmpleadosByDocumentoIdentidadAsync(List<string> documentos, DapperContext context)
        {
            // The stored identity is trimmed before comparison, so padded values still match the
            // trimmed list. Dapper expands the list into one parameter per item.
            var personas = await context.QueryAsync<Merlin_Contratos>(
                @"SELECT * FROM Merlin_Contratos WITH (NOLOCK)
                  WHERE LTRIM(RTRIM(StrNitUsuario)) IN @documentos AND BitEstadoAnulado = 0",
                new { documentos });

            // A person with several contracts collapses to the first row per trimmed identity, so
            // IdTercero is that row's contract id. Any sex other than masculine, including an
            // unset one, is reported as "F". A missing birth date becomes DateTime's default.
            return personas
                .GroupBy(p => p.StrNitUsuario.Trim())
                .Select(g => g.First())
                .Select(p => new NominaEmpleadoInfo()
                {
                    IdTercero = p.NumIdContrato,
                    TipoDocumentoIdentidad = p.IntIdTipoIdentificacion.ToString(),
                    NumeroDocumentoIdentidad = p.StrNitUsuario.Trim(),
                    PrimerApellido = p.PrimerApellido,
                    SegundoApellido = p.SegundoApellido,
                    PrimerNombre = p.PrimerNombre,
                    SegundoNombre = p.SegundoNombre,
                    DireccionLugarVivienda = p.StrDireccion?.Trim(),
                    FechaNacimiento = p.FechaNacimiento ?? default,
                    Genero = p.IntIdSexo == (int)Generos.Masculino ? "M" : "F",
                    CuentaNomina = p.StrCuentaBancariaProv,
                    TipoCuenta = Funcs.CodigoTipoCuentaBancariaToId(p.StrTipoCuentaBancaria)
                })
                .ToList();
        }

        /// <summary>
        /// The detail lines of one employee's spreadsheet rows: one line per payroll concept column
        /// that carries a value, summed over the employee's rows (hours and days where the
        /// template gives them).
        /// </summary>
        public static List<NominaDetalle> GetDetalleNominaTerceroFromExcelAsync(List<NominaExcelTemplate> infoNomina, string tercero)
        {
            // Rows are picked by exact string equality with tercero, with no trimming. When no row
            // matches, every sum is 0 and the result is empty.
            var filas = infoNomina.Where(x => x.NumeroIdentificacion == tercero).ToList();
            var detalle = new List<NominaDetalle>();

            // Adds one detail line per call to the shared detalle list, summing over the same
            // filas. The call order below therefore fixes the order of the lines: earnings first,
            // then deductions.
            void Agregar(EvvaRexTags tag, bool devengado, Func<NominaExcelTemplate, decimal> valor,
                Func<NominaExcelTemplate, decimal> horas = null, Func<NominaExcelTemplate, decimal> dias = null)
            {
                // A column that nets to zero adds no line. For example, rows of 100 and -100 sum
                // to 0, and the concept is skipped.
                decimal total = filas.Sum(valor);
                if (total == 0) return;
                // An unknown tag gives null info, so the code, description and InfoConcepto are
                // left null rather than throwing.
                var info = EvvaRexTagsInfo.GetTagInfo(tag);
                // Only the money is rounded, using decimal banker's rounding. For example,
                // 1000.005 becomes 1000.00. Hours and days are summed as they are.
                detalle.Add(new NominaDetalle()
                {
                    Identificacion = tercero,
                    CodigoConcepto = info?.Codigo,
                    DescripcionConcepto = info?.TagName,
                    EsDevengado = devengado,
                    Valor = Math.Round(total, 2),
                    ValorTotal = Math.Round(total, 2),
                    Horas = horas == null ? 0 : filas.Sum(horas),
                    Dias = dias == null ? 0 : filas.Sum(dias),
                    Basico = tag == Tags.NominaDevengados.SalarioBasico,
                    InfoConcepto = info
                });
            }

            // Only this line gets Basico set, and its hours come from the summed shift hours.
            Agregar(Tags.NominaDevengados.SalarioBasico, true, x => x.Basico, x => x.HorasTurno);
            Agregar(Tags.NominaDevengados.AuxilioTransporte, true, x => x.AuxTpte);
            Agregar(Tags.NominaDevengados.HorasRecargoNocturno, true, x => x.HRN);
            Agregar(Tags.NominaDevengados.HorasExtrasDiurnas, true, x => x.HED);
            Agregar(Tags.NominaDevengados.HorasExtrasNocturnas, true, x => x.HEN);
            Agregar(Tags.NominaDevengados.HorasRecargoDominicalesDiurnasFestivas, true, x => x.HRDDF);
            Agregar(Tags.NominaDevengados.HorasRecargoNocturnoDominicalFestivo, true, x => x.HRNDF);
            Agregar(Tags.NominaDevengados.HorasExtrasDominicalesDiurnasFestivas, true, x => x.HEDDF);
            Agregar(Tags.NominaDevengados.HorasExtrasNocturasDominicalesFestivas, true, x => x.HENDF);
            Agregar(Tags.NominaDevengados.OtrosConceptos, true, x => x.OtrosIngresos);
            Agregar(Tags.NominaDevengados.IncapacidadPorCausasGenerales, true, x => x.IncapComun);
            Agregar(Tags.NominaDevengados.IncapacidadPorEnfermedadProfesional, true, x => x.IncapProfesional);
            Agregar(Tags.NominaDevengados.IncapacidadPorAccidenteDeTrabajo, true, x => x.IncapLaboral);
            // Vacations and the service bonus carry days instead of hours.
            Agregar(Tags.NominaDevengados.VacacionesComunes, true, x => x.Vacaciones, dias: x => x.DiasVacaciones);
            Agregar(Tags.NominaDevengados.VacacionesCompensadas, true, x => x.VacacCompensandas, dias: x => x.DiasVacacCompensandas);
            Agregar(Tags.NominaDevengados.Cesantias, true, x => x.Cesantias);
            Agregar(Tags.NominaDevengados.InteresesSobreCesantias, true, x => x.InteresesCesantias);
            Agregar(Tags.NominaDevengados.PrimaDeServicio, true, x => x.PrimaLegal, dias: x => x.CantidadDiasPrimaLegal);
            // Deductions are flagged false. The totals elsewhere in this document split earnings
            // from deductions on this flag.
            Agregar(Tags.NominaDeducciones.DeduccionesSalud, false, x => x.EPS);
            Agregar(Tags.NominaDeducciones.FondoPension, false, x => x.Pension);
            Agregar(Tags.NominaDeducciones.Deuda, false, x => x.Prestamo);
            Agregar(Tags.NominaDeducciones.Libranzas, false, x => x.Libranza);
            Agregar(Tags.NominaDeducciones.OtrasDeducciones, false, x => x.OtrasDeducciones);
            Agregar(Tags.NominaDeducciones.EmbargoFiscal, false, x => x.DeduccionPorEmbargo);
            return detalle;
        }

        /// <summary>
        /// The trimmed identity numbers of the employees with movements whose concept is reported
        /// in the electronic payroll, in order and once each. The period's movements carry only their
        /// contract id, so the employee of each comes from the period's contracts.
        /// </summary>
        public static List<string> ObtenerTercerosElectronicos(List<EvvaRex_NM_Nomina> movimiento, List<EvvaRex_NM_Contratos> contratos)
        {
            // If a contract id repeats, the first contract is kept. The value is null when the
            // contract has no linked person. A movement whose concept is null is still counted as
            // reportable, and only concepts typed 0 are dropped. Movements whose contract is
            // missing from the dictionary, or whose identity is empty, are discarded.
            var empleados = contratos.GroupBy(c => c.Id).ToDictionary(g => g.Key, g => g.First().Merlin_Contratos?.StrNitUsuario?.Trim());
            return movimiento
                .Where(x => x.EvvaRex_NM_ConceptosDeNomina == null || x.EvvaRex_NM_ConceptosDeNomina.IdNominaElectronica != 0)
                .Select(x => empleados.TryGetValue(x.IdContrato, out var nit) ? nit : null)
                .Where(x => !string.IsNullOrEmpty(x))
                .Distinct()
                .OrderBy(x => x)
                .ToList();
        }

        /// <summary>
        /// False (and a log line) when an incapacity novelty of the period's cycles has no payroll
        /// movement yet, i.e. the cycle was not calculated after it was entered.
        /// </summary>
        public static async Task<bool> ValidarIncapacidadesCalculadasAsync(string periodoReporte, DapperContext context)
        {
            // These tags are compared with the concept's electronic-payroll type, not with its own
            // id.
            int[] tiposIncapacidad =
            {
                (int)Tags.NominaDevengados.Incapacidad, (int)Tags.NominaDevengados.IncapacidadPorAccidenteDeTrabajo,
                (int)Tags.NominaDevengados.IncapacidadPorAccidenteDeTransito, (int)Tags.NominaDevengados.IncapacidadPorCausasGenerales,
                (int)Tags.NominaDevengados.IncapacidadPorEnfermedadProfesional
            };

            // Counts the period's incapacity novelties that no payroll movement references through
            // IdNovedad.
            int sinCalcular = await context.GetScalarAsync<int>(
                @"SELECT COUNT(*) FROM EvvaRex_NM_Novedades n WITH (NOLOCK)
                  INNER JOIN Merlin_nm_CiclosDeNomina c WITH (NOLOCK) ON c.NumClaveCiclo = n.NumClaveCiclo
                  INNER JOIN EvvaRex_NM_ConceptosDeNomina k WITH (NOLOCK) ON k.Id = n.IdConcepto
                  WHERE c.PeriodoReporteNominaElectronica = @periodoReporte
                    AND k.IdNominaElectronica IN @tiposIncapacidad
                    AND NOT EXISTS (SELECT 1 FROM EvvaRex_NM_Nomina m WITH (NOLOCK) WHERE m.IdNovedad = n.Id)",
                new { periodoReporte, tiposIncapacidad });

            // One uncalculated novelty is enough to fail. The count goes into the message, for
            // example "2 incapacidad(es)".
            if (sinCalcular > 0)
            {
                await NotificationLogFuncs.CreateLogAsync(
                    $"Periodo {periodoReporte}: {sinCalcular} incapacidad(es) sin calcular en los ciclos de nomina");
                return false;
            }
            return true;
        }

        /// <summary>Saves the payroll validation's inconsistencies as an error notification.</summary>
        public static async Task GuardarInconsistenciasN(this IValidable validable)
        {
            // The cloned context lives until the notification is saved and is disposed when the
            // method returns.
            using var context = Cx.CloneOrDefault(null);
            // The notification is created, turned into an error and given the validation's
            // inconsistencies, and only then saved.
            await Notification.GenericMessage.Create("Nomina electronica", context)
                .ChangeToError()
                .AddInconsistences(validable)
                .SaveChangesAsync();
        }
    }

    /// <summary>A message of a payroll job for the user: logged and left in the notification center.</summary>
    public static class NotificationLogFuncs
    {
        /// <summary>
        /// Logs the message and then stores it as a generic notification, so the same text appears
        /// in both places.
        /// </summary>
        public static async Task CreateLogAsync(string mensaje)
        {
            // Mensaje is a structured log property, not string concatenation.
            Serilog.Log.Logger.Warning("[Nomina] {Mensaje}", mensaje);
            // Each call saves on its own cloned context, separate from any context the caller
            // holds.
            using var context = Cx.CloneOrDefault(null);
            await Notification.GenericMessage.Create(mensaje, context).SaveChangesAsync();
        }
    }
}
