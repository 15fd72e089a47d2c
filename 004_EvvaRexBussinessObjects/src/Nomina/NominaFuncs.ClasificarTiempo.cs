/*
 * Splits a shift's worked minutes into typed time pieces, prices hour-based payroll concepts, adds
 * concept lines to an employee's payroll, builds third-party role lists from imported contract
 * rows, fills a summary template from payroll detail lines and validates contract types. Time
 * classification runs ClasificarTiempoTrabajado, then ClasificarFranja for each band, then
 * AsignarMinutos for each piece. All three share one ref tuple holding the document, shift info,
 * the output list and three running minute counters. The AgregarTerceros* helpers share a second
 * ref tuple of import rows plus the role list they append to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using EvvaRex.BussinessObjects.Contabilidad;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Admin;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using static EvvaRex.Modelos.Shared.Enums.Tags;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Helpers;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using static EvvaRex.Modelos.Shared.Extensions.DateExtensions;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {

        /// <summary>
        /// Prices a concept's calculated minutes at the hourly rate basicoMes / horasBase, scaled
        /// by the concept's employer percentage, and stores the result in concept.Valor with
        /// Math.Round to 0 decimals (decimal rounding defaults to half-to-even).
        /// </summary>
        private static void CalcularValorHorasConcepto(EvvaRex_NM_Nomina concepto, decimal basicoMes, decimal horasBase)
        {
            decimal porcentajeEmpleador = concepto.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleador;
            // For overtime concepts the percentage is a surcharge on top of the full hour, so 100
            // is added (25 becomes 125). A zero percentage is left at zero and later treated as a
            // factor of 1.
            porcentajeEmpleador = porcentajeEmpleador > decimal.Zero && concepto.EvvaRex_NM_ConceptosDeNomina.AplicaHorasExtras ? porcentajeEmpleador + 100 : porcentajeEmpleador;

            // Example: 120 minutes, basicoMes 2,400,000 and horasBase 240 give 2 h × 10,000. With
            // 25% and AplicaHorasExtras this is 2 × 10,000 × 1.25 = 25,000. With 35% and no
            // overtime flag it is 2 × 10,000 × 0.35 = 7,000. With 0% it is 20,000.
            concepto.Valor = Math.Round((concepto.MinutosCalculados / 60) * (basicoMes / horasBase) *
                (porcentajeEmpleador == decimal.Zero ? decimal.One : porcentajeEmpleador / 100), 0);
        }

        /// <summary>
        /// Walks the time bands covering one shift record, from the band that contains the adjusted
        /// entry time. It hands each band's overlap to ClasificarFranja until every worked minute
        /// has been classified. Both adjusted dates must have values, because .Value is read
        /// directly.
        /// </summary>
        private static void ClasificarTiempoTrabajado(Merlin_Nm_TurnosTrabajados registro, ref (NominaDocument document, InfoRegistroParaClasificar info, List<TiempoTrabajado> matrizDeTiempoTrabajado, decimal tiempoTotalAsignadoAFranjas, decimal tiempoTrabajadoPorClasificar, decimal tiempoTotalAsignado) a)
        {
            #region Ajustar linea base

            // Builds the document's band timeline (day/night bands with start and end) for the
            // span of this record.
            var matrizDeFranjas = GetLineaBaseDeTiempo(a.document, registro.DatFechaIngreso_Ajustada.Value,
                registro.DatFechaSalida_Ajustada.Value);

            #endregion Ajustar linea base

            // tiempoTotalAsignado is deliberately not reset here. It keeps accumulating across
            // records that share the same tuple, so the expected-shift limit in ClasificarFranja
            // counts minutes already assigned earlier.
            a.tiempoTotalAsignadoAFranjas = 0;           // Va variando por cada franja asignada
            a.tiempoTrabajadoPorClasificar =
                registro.DatFechaIngreso_Ajustada.MinutesBetweenDates(registro.DatFechaSalida_Ajustada); // Va variando por cada franja asignada

            // First() throws InvalidOperationException if no band contains the entry time, so the
            // timeline must cover the record's start.
            var indexDeLaFranjaDeInicio = matrizDeFranjas.IndexOf(matrizDeFranjas.Where(x =>
                registro.DatFechaIngreso_Ajustada.Between(x.Inicia, x.Termina)).First());

            for (int i = indexDeLaFranjaDeInicio; i < matrizDeFranjas.Count; i++)
            {
                var x = matrizDeFranjas[i];

                // Only the first band starts at the real entry time; later bands start at their
                // own boundary. The slice ends at the exit time if the exit falls inside this
                // band, otherwise at the band's end.
                var hi = i == indexDeLaFranjaDeInicio ? registro.DatFechaIngreso_Ajustada.Value : x.Inicia;
                var hf = registro.DatFechaSalida_Ajustada.Between(x.Inicia, x.Termina)
                    ? registro.DatFechaSalida_Ajustada.Value
                    : x.Termina;

                ClasificarFranja(x, hi, hf, ref a);

                // Stops once the remaining minutes reach zero, so bands after the exit time are
                // never visited.
                if (a.tiempoTrabajadoPorClasificar <= 0)
                    break;
            }
        }

        /// <summary>
        /// Classifies one band slice. It decides whether the slice falls on a holiday, caps its
        /// minutes to what is still unclassified, and splits them between ordinary and overtime
        /// around info.MinutosEsperadosTurno.
        /// </summary>
        private static void ClasificarFranja(FranjaDeTiempo franja, DateTime horaIni, DateTime horaFin, ref (NominaDocument document, InfoRegistroParaClasificar info, List<TiempoTrabajado> matrizDeTiempoTrabajado, decimal tiempoTotalAsignadoAFranjas, decimal tiempoTrabajadoPorClasificar, decimal tiempoTotalAsignado) a)
        {
            (DateTime horaIni, DateTime horaFin, FranjaDeTiempo franja, bool franjaEnFestivo) b = (horaIni, horaFin, franja, false);

            // The holiday flag comes only from the band's start: its date being in
            // document.Festivos, or DayOfWeekNomina returning 7. A band that crosses midnight is
            // therefore judged by the day it begins.
            b.franjaEnFestivo = a.document.Festivos.Contains(b.franja.Inicia.TruncTime()) ||
                                b.franja.Inicia.DayOfWeekNomina() == 7;

            // The slice can be longer than what remains to classify, so the minutes assigned are
            // the smaller of the slice length and tiempoTrabajadoPorClasificar.
            var mMax = b.horaIni.MinutesBetweenDates(b.horaFin);

            // Determina cuantos minutos voy a asignar en esta iteración
            var minutosParaAsignar = mMax < a.tiempoTrabajadoPorClasificar ? mMax : a.tiempoTrabajadoPorClasificar;

            // Example: 480 expected minutes, 450 already assigned and a 60-minute slice. Then 30
            // minutes go as ordinary and 30 as overtime. If 480 or more were already assigned, the
            // else branch makes all 60 overtime.
            if (a.tiempoTotalAsignado + minutosParaAsignar > a.info.MinutosEsperadosTurno)
            {
                var minFalantesParaMaximo = a.info.MinutosEsperadosTurno - a.tiempoTotalAsignado;

                if (minFalantesParaMaximo > 0)
                {
                    // Clasifica la parte de tiempo que falta para completar la jornada ordinaria (Max)
                    // y empieza a clasificar el tiempo extra
                    AsignarMinutos(minFalantesParaMaximo, false, ref a, ref b);

                    // Whatever exceeds the gap to the expected total is overtime; a zero result
                    // adds no second piece.
                    var tiempoExtra = minutosParaAsignar - minFalantesParaMaximo;
                    if (tiempoExtra > 0)
                        AsignarMinutos(tiempoExtra, true, ref a, ref b);
                }
                else
                {
                    // Continua clasificando tiempo extra
                    AsignarMinutos(minutosParaAsignar, true, ref a, ref b);
                }
            }
            else
            {
                // Asigna minutos como horas ordinarias y completa la matriz con esta foto
                AsignarMinutos(minutosParaAsignar, false, ref a, ref b);
            }
        }

        /// <summary>
        /// Records one classified piece and advances all three shared counters by its minutes. A
        /// split slice therefore yields two pieces with the same HoraInicial/HoraFinal but
        /// different minutes and types.
        /// </summary>
        private static void AsignarMinutos(decimal mins, bool tiempoExtra, ref (NominaDocument document, InfoRegistroParaClasificar info, List<TiempoTrabajado> matrizDeTiempoTrabajado, decimal tiempoTotalAsignadoAFranjas, decimal tiempoTrabajadoPorClasificar, decimal tiempoTotalAsignado) a, ref (DateTime horaIni, DateTime horaFin, FranjaDeTiempo franja, bool franjaEnFestivo) b)
        {
            TiempoTrabajado foto = new TiempoTrabajado()
            {
                HoraInicial = b.horaIni,
                HoraFinal = b.horaFin,
                Minutos = mins
            };

            // The type comes from three flags: overtime or ordinary, Diurna band or any other band
            // type (the night variants), and holiday or not. Together these give eight possible
            // TipoHorario values.
            foto.Tipo = tiempoExtra
                ? b.franja.Tipo == TipoHorario.Diurna
                    ? b.franjaEnFestivo
                        ? TipoHorario.DominicalHEF
                        : TipoHorario.HED
                    : b.franjaEnFestivo
                        ? TipoHorario.DominicalHEN
                        : TipoHorario.HEN
                : b.franja.Tipo == TipoHorario.Diurna
                    ? b.franjaEnFestivo
                        ? TipoHorario.DominicalHRDF
                        : TipoHorario.HRD
                    : b.franjaEnFestivo
                        ? TipoHorario.DominicalHRNF
                        : TipoHorario.HRN;

            a.matrizDeTiempoTrabajado.Add(foto);

            // The band counter is reset for each record, the pending counter decreases toward zero
            // to end the loop, and the total counter carries across records for the overtime
            // threshold.
            a.tiempoTotalAsignadoAFranjas = a.tiempoTotalAsignadoAFranjas + foto.Minutos;
            a.tiempoTrabajadoPorClasificar = a.tiempoTrabajadoPorClasificar - foto.Minutos;
            a.tiempoTotalAsignado = a.tiempoTotalAsignado + foto.Minutos;
        }

        /// <summary>
        /// Creates a payroll detail line for a concept, rounded to whole units and tagged with the
        /// document's current cycle key. It appends the line to nomina.Detallado and returns it so
        /// the caller can adjust it further.
        /// </summary>
        internal static EvvaRex_NM_Nomina AgregarConcepto(EvvaRex_NM_ConceptosDeNomina concepto,
            NominaIndividual nomina, NominaDocument doc, decimal valor)
        {
            //identificador del ciclo actual
            var cicloId = doc.Ciclo.NumClaveCiclo;
            var nom = new EvvaRex_NM_Nomina()
            {
                EvvaRex_NM_ConceptosDeNomina = concepto,
                IdConcepto = concepto.Id,
                Valor = Math.Round(valor, 0),
                IdCiclo = cicloId
            };

            nomina.Detallado.Add(nom);

            return nom;
        }

        /// <summary>
        /// One third party found in imported contracts: its NIT, display name and payroll role tag.
        /// </summary>
        private class TerceroRol
        {
            public string Nit { get; set; }
            public string Nombre { get; set; }
            public EvvaRexTags IdTag { get; set; }
        }

        /// <summary>
        /// Adds one EPS-role entry per distinct NitEPS in the import rows. It does not check
        /// entries already in tercerosRol, so repeated calls append duplicates. An empty row list
        /// adds nothing.
        /// </summary>
        private static void AgregarTercerosEps(ref (List<ImportarContratosTemplate> registros, List<TerceroRol> tercerosRol) a)
        {
            List<string> tercerosEPS =
                a.registros.Select(s => s.NitEPS).Distinct().ToList();

            foreach (string tercero in tercerosEPS)
            {
                // The name comes from the first row carrying this NIT. Because the NIT itself came
                // from the rows, FirstOrDefault always finds one, including a null NIT, which
                // Distinct keeps as a single value.
                a.tercerosRol.Add(new TerceroRol
                {
                    Nit = tercero,
                    Nombre = a.registros.Where(x => x.NitEPS == tercero).FirstOrDefault().NombreEps,
                    IdTag = RoldeNomina.EpsEntidadPromotoraDeSalud
                });
            }
        }

        /// <summary>
        /// Same pattern for ARL: distinct NitArl values with the first matching row's NombreArl.
        /// </summary>
        private static void AgregarTercerosArl(ref (List<ImportarContratosTemplate> registros, List<TerceroRol> tercerosRol) a)
        {
            List<string> tercerosARL =
                a.registros.Select(s => s.NitArl).Distinct().ToList();

            foreach (string tercero in tercerosARL)
            {
                a.tercerosRol.Add(new TerceroRol
                {
                    Nit = tercero,
                    Nombre = a.registros.Where(x => x.NitArl == tercero).FirstOrDefault().NombreArl,
                    IdTag = RoldeNomina.ArlAdministradoraDeRiesgosLaborales
                });
            }
        }

        /// <summary>
        /// Pension and cesantías funds share the AfpAdministradoraDeFondoDePensionYCesantias tag. A
        /// NIT present in both columns therefore ends up as two entries with the same tag when both
        /// methods run.
        /// </summary>
        private static void AgregarTercerosAfpPension(ref (List<ImportarContratosTemplate> registros, List<TerceroRol> tercerosRol) a)
        {
            List<string> tercerosAFP =
                a.registros.Select(s => s.NitAfpPension).Distinct().ToList();

            foreach (string tercero in tercerosAFP)
            {
                a.tercerosRol.Add(new TerceroRol
                {
                    Nit = tercero,
                    Nombre = a.registros.Where(x => x.NitAfpPension == tercero).FirstOrDefault().NombreAfpCesantias,
                    IdTag = RoldeNomina.AfpAdministradoraDeFondoDePensionYCesantias
                });
            }
        }

        /// <summary>
        /// Same pattern over NitAfpCesantias, named from NombreAfpCesantias.
        /// </summary>
        private static void AgregarTercerosAfpCesantias(ref (List<ImportarContratosTemplate> registros, List<TerceroRol> tercerosRol) a)
        {
            List<string> tercerosAFP =
                a.registros.Select(s => s.NitAfpCesantias).Distinct().ToList();

            foreach (string tercero in tercerosAFP)
            {
                a.tercerosRol.Add(new TerceroRol
                {
                    Nit = tercero,
                    Nombre = a.registros.Where(x => x.NitAfpCesantias == tercero).FirstOrDefault().NombreAfpCesantias,
                    IdTag = RoldeNomina.AfpAdministradoraDeFondoDePensionYCesantias
                });
            }
        }

        /// <summary>
        /// Same pattern for family compensation funds, keyed by NitCajaCompensacion.
        /// </summary>
        private static void AgregarTercerosCcf(ref (List<ImportarContratosTemplate> registros, List<TerceroRol> tercerosRol) a)
        {
            List<string> tercerosCCF =
                a.registros.Select(s => s.NitCajaCompensacion).Distinct().ToList();

            foreach (string tercero in tercerosCCF)
            {
                a.tercerosRol.Add(new TerceroRol
                {
                    Nit = tercero,
                    Nombre = a.registros.Where(x => x.NitCajaCompensacion == tercero).FirstOrDefault().NombreCajaCompensacion,
                    IdTag = RoldeNomina.CcfCajaDeCompensacionFamiliar
                });
            }
        }

        /// <summary>
        /// Same pattern for banks, keyed by NitBanco and named from the Banco column.
        /// </summary>
        private static void AgregarTercerosBancos(ref (List<ImportarContratosTemplate> registros, List<TerceroRol> tercerosRol) a)
        {
            List<string> tercerosBancos =
                a.registros.Select(s => s.NitBanco).Distinct().ToList();

            foreach (string tercero in tercerosBancos)
            {
                a.tercerosRol.Add(new TerceroRol
                {
                    Nit = tercero,
                    Nombre = a.registros.Where(x => x.NitBanco == tercero).FirstOrDefault().Banco,
                    IdTag = RoldeNomina.EntidadFinanciera
                });
            }
        }

        /// <summary>
        /// Copies each detail line's hours, days and value into the matching template field, chosen
        /// by casting IdConcepto to ConceptosNominaSys. Concepts without a case are ignored.
        /// </summary>
        internal static void LlenarTemplateNomina(NominaLiteTemplate template)
        {
            foreach (var registro in template.DetalleNomina)
            {
                switch ((ConceptosNominaSys)registro.IdConcepto)
                {
                    case ConceptosNominaSys.AuxilioTransporte:
                        template.AuxTpte = registro.Valor;
                        break;
                    case ConceptosNominaSys.Basico:
                        // The three basic-salary variants add into the same fields with +=, so
                        // they sum together and onto whatever the template already held. Running
                        // this twice on one template doubles them.
                        template.HorasBasico += registro.CantidadHoras;
                        template.HorasBasicoVal += registro.Valor;
                        break;
                    case ConceptosNominaSys.BasicoNoFactorSalarial:
                        template.HorasBasico += registro.CantidadHoras;
                        template.HorasBasicoVal += registro.Valor;
                        break;
                    case ConceptosNominaSys.UnidadfUncional:
                        template.HorasBasico += registro.CantidadHoras;
                        template.HorasBasicoVal += registro.Valor;
                        break;
                    case ConceptosNominaSys.RecargoNocturno:
                        // Every other case assigns with =, so if two detail lines share a concept
                        // only the last one's hours or value remain.
                        template.HRN = registro.CantidadHoras;
                        template.HRNVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.HoraExtraDiurna:
                        template.HED = registro.CantidadHoras;
                        template.HEDVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.HoraExtraNocturna:
                        template.HEN = registro.CantidadHoras;
                        template.HENVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.RecargoDominicalDiurno:
                        template.HRDDF = registro.CantidadHoras;
                        template.HRDDFVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.RecargoDominicalNocturno:
                        template.HRNDF = registro.CantidadHoras;
                        template.HRNDFVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.HoraExtraDominicalDiurna:
                        template.HEDDF = registro.CantidadHoras;
                        template.HEDDFVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.HoraExtraDominicalNocturna:
                        template.HENDF = registro.CantidadHoras;
                        template.HENDFVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.LicenciaRemunerada:
                        template.DiasLicenciaRemunerada = registro.CantidadDias;
                        template.DiasLicenciaRemuneradaVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.LicenciaNoRemunerada:
                        // Only the day count is stored for unpaid leave; its value is not copied.
                        template.DiasLicenciaNoRemunerada = registro.CantidadDias;
                        break;
                    case ConceptosNominaSys.LicenciaMaternidadPateridad:
                        template.DiasLicenciaMaternidadPaternidad = registro.CantidadDias;
                        template.DiasLicenciaMaternidadPaternidadVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.IncapacidadComun:
                        template.DiasIncapComun = registro.CantidadDias;
                        template.DiasIncapComunVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.IncapacidadProfesional:
                        template.DiasIncapProfesional = registro.CantidadDias;
                        template.DiasIncapProfesionalVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.IncapacidadLaboral:
                        template.DiasIncapacidadLaboral = registro.CantidadDias;
                        template.DiasIncapacidadLaboralVal = registro.Valor;
                        break;
                    case ConceptosNominaSys.VacacionesComunes:
                        template.ValorDiasVacacionesComunes = registro.Valor;
                        template.DiasVacacionesComunes = registro.CantidadDias;
                        break;
                    case ConceptosNominaSys.VacacionesCompensadas:
                        template.ValorDiasVacacionesCompensadas = registro.Valor;
                        template.DiasVacacionesCompensadas = registro.CantidadDias;
                        break;
                    case ConceptosNominaSys.Prima:
                        template.DiasPrimaLegal = registro.CantidadDias;
                        template.ValorDiasPrimaLegal = registro.Valor;
                        break;
                    case ConceptosNominaSys.IngresosDesprendibles:
                        template.ValorOtrosIngresos = registro.Valor;
                        break;
                    case ConceptosNominaSys.Cesantias:
                        template.ValorCesantias = registro.Valor;
                        break;
                    case ConceptosNominaSys.InteresesSobreCesantias:
                        template.ValorInteresesCesantias = registro.Valor;
                        break;
                    // The salary reference concepts are matched but deliberately copy nothing into
                    // the template.
                    case ConceptosNominaSys.SalarioIntegral:
                        break;
                    case ConceptosNominaSys.SalarioEmpleado:
                        break;
                    case ConceptosNominaSys.SalarioDiario:
                        break;
                    case ConceptosNominaSys.SalarioHora:
                        break;
                    case ConceptosNominaSys.DeduccionSalud:
                        template.ValorEPS = registro.Valor;
                        break;
                    case ConceptosNominaSys.DeduccionFondoPension:
                        template.ValorPension = registro.Valor;
                        break;
                    case ConceptosNominaSys.FondoSolidaridad1:
                        template.ValorFondoSP = registro.Valor;
                        break;
                    case ConceptosNominaSys.Prestamos:
                        template.ValorPrestamos = registro.Valor;
                        break;
                    case ConceptosNominaSys.Libranzas:
                        template.ValorLibranzas = registro.Valor;
                        break;
                    case ConceptosNominaSys.OtrasDeducciones:
                        template.ValorOtrasDeducciones = registro.Valor;
                        break;
                    case ConceptosNominaSys.Embargos:
                        template.DeduccionPorEmbargo = registro.Valor;
                        break;
                    case ConceptosNominaSys.BonificacionSalarial:
                        template.BonificacionSalarial = registro.Valor;
                        break;
                    case ConceptosNominaSys.BonificacionNoSalarial:
                        template.BonificacionNoSalarial = registro.Valor;
                        break;
                    case ConceptosNominaSys.AuxilioSalarial:
                        template.AuxilioSalarial = registro.Valor;
                        break;
                    case ConceptosNominaSys.AuxilioNoSalarial:
                        template.AuxilioNoSalarial = registro.Valor;
                        break;
                }

                // Totals are recomputed after every line, so the final pass reflects all lines.
                // With an empty DetalleNomina, Totalizar is never called.
                Totalizar(template);
            }
        }

        /// <summary>
        /// Passes HandleError a true condition, with Errors.TAGS_NombreRequerido, when the name is
        /// null, empty or whitespace.
        /// </summary>
        internal static void ValidarNombreTipoContrato(EvvaRex_NM_TiposDeContrato tipo, DapperContext context)
        {
            tipo.HandleError(string.IsNullOrWhiteSpace(tipo.Nombre), Errors.TAGS_NombreRequerido);
        }

        /// <summary>
        /// Passes HandleError a true condition, with Errors.NOMINA_HorasMesContratoNecesarias, when
        /// HorasBaseMes is zero or negative.
        /// </summary>
        internal static void ValidarHorasBaseMesTipoContrato(EvvaRex_NM_TiposDeContrato tipo, DapperContext context)
        {
            tipo.HandleError(tipo.HorasBaseMes <= 0, Errors.NOMINA_HorasMesContratoNecesarias);
        }
    }
}
