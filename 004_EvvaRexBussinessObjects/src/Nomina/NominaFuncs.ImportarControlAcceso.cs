/*
 * Imports access-control punches from an Excel stream, validates worked shifts, and builds a year
 * of semi-monthly payroll cycles. Problems are reported through EstadoValidar.HandleError on the
 * validable or shift passed in. The import parses the workbook and checks each distinct day
 * against a payroll cycle on a cloned connection. It then saves every dated record through the
 * caller's context. ValidarTurnos walks the shifts and sends unprocessed ones to
 * ValidarTurnoTrabajado, which can assign a shift and compute minutes. AsignarPeriodosNomina
 * inserts or updates 24 cycles, two per month.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Nomina
{
	public static partial class NominaFuncs 
	{
		public static async Task ImportarControlDeAccesoExcel(MemoryStream ms, DapperContext context,
			IValidable validable, ProgresoTarea progreso = null)
		{
			// Rewind the stream so parsing reads from the start even if the caller just wrote into
			// it.
			ms.Position = 0;
			// One timestamp is shared, so every record from this import carries the same
			// ImportedDate.
			var importDate = DateTime.Now;
			var list = RegistroControlAccesoImportado.ListadoRegistrosDesdeExcel(ms, validable, importDate);
			// Parsing problems end the import before any cycle lookup or save.
			if (!validable.EstadoValidar.IsValid)
				return;
			using (var dpCx = Cx.Clone(context))
			{
				// Punches are truncated to the day and deduplicated, so three punches on one day
				// cause a single cycle lookup.
				var fechas = list.Select(r => r.Fecha.TruncTime()).Distinct().ToList();
				progreso?.IniciarProgreso(fechas.Count() + 5, 5, "Fechas");
				foreach (var fecha in fechas)
				{
					progreso?.ActualizarProgreso(fecha.ToAnsiPlain(DatePart.Date));
					// The default DateTime stands for a record without a date.
					if (fecha == new DateTime())
						validable.EstadoValidar.HandleError(fecha == new DateTime(), Errors.NOMINA_RegistroControlDeAccesoSinFecha);
					else
					{
						var ciclo =await GetCicloNomimaPorFecha(fecha, dpCx);
						validable.EstadoValidar.HandleError(ciclo == null, Errors.NOMINA_FechaNoInlcuidaEnUnCiclo, new object[] { fecha });
						// A cycle with BitTerminado set is already closed; ciclo?. keeps the
						// argument list valid when no cycle was found.
						validable.EstadoValidar.HandleError(ciclo != null && ciclo.BitTerminado, Errors.NOMINA_CicloAcumulado, new object[] { ciclo?.NumClaveCiclo, fecha });
					}
				}
			}

			foreach (var registro in list)
			{
				progreso?.ActualizarProgreso();
				// Records without Fecha are reported with an empty date and their identification,
				// and are not saved.
				validable.EstadoValidar.HandleError(registro.Fecha == null, Errors.NOMINA_FechaNoInlcuidaEnUnCiclo,
					new object[] { "", registro.Identificacion });
				if (registro.Fecha != null)
				{
					var date = (DateTime) registro.Fecha;
					var registroControl = new RegistroControlDeAcceso
					{
						Identificacion = registro.Identificacion,
						FechaRegistro = date,
						ImportedDate = importDate,
					};
					// Saving uses the original context rather than the clone disposed above.
					await RegistroControlDeAcceso(registroControl, context);
					// Merges the saved record's validation state into the caller's state.
					validable.EstadoValidar.JoinSimple(registroControl);
				}
			}
		}
		
	
		public static async Task ValidarTurnos(IEnumerable<Merlin_Nm_TurnosTrabajados> turnos, DapperContext context,
			ProgresoTarea progreso = null)
		{
			using (var dpCx = Cx.Clone(context))
			{
				// A null or empty sequence does nothing.
				if (turnos != null && turnos.Count() > 0)
				{
					progreso?.IniciarProgreso(turnos.Count(), 0, "Consultando");
					var colorKey1 = "PN_RowColor";
					var colorKey2 = "PN_ColorFondoPrimario";
					var colorKeyA = colorKey1;
					var personId = turnos.First().NumIdContrato;
					foreach (var turno in turnos)
					{
						progreso?.ActualizarProgreso(turno.Merlin_Contratos.StrNombreUsuario);
						// Shifts already processed are not revalidated.
						if(!turno.BitProcesado)
							await ValidarTurnoTrabajado(turno,dpCx);

						// The color key flips each time the contract changes from the previous
						// shift, so consecutive shifts of one contract share a key.
						if (turno.NumIdContrato != personId)
						{
							colorKeyA = colorKeyA == colorKey1 ? colorKey2 : colorKey1;
							personId = turno.NumIdContrato;
						}
					}
				}
			}
		}

		public static async Task ValidarTurnoTrabajado(Merlin_Nm_TurnosTrabajados turno, DapperContext context)
		{
			turno.EstadoValidar.HandleError(!turno.Merlin_Contratos.IntIdPlantillaTurnoAsociada.HasValue,
				Errors.NOMINA_TerceroSinPlantillaDeTurnos, new object[] { turno.Merlin_Contratos.StrIniciales });
			// DatFechaIngreso.Value is read here, so the entry date must be present.
			turno.EstadoValidar.HandleError(!turno.IntIdTurnoAsignado.HasValue,
				Errors.NOMINA_NoSeEncontroElTurnoParaElTerceroFecha, new object[] { turno.DatFechaIngreso.Value.ToAnsiPlain(), turno.Merlin_Contratos.StrIniciales });
			// A shift is assigned automatically only when the contract has a template and no shift
			// is assigned yet.
			if(!turno.BitProcesado && turno.Merlin_Contratos.IntIdPlantillaTurnoAsociada.HasValue && !turno.IntIdTurnoAsignado.HasValue)
				await AsignarTurno(turno, context);
			if (!turno.BitProcesado)
				CalcularMinutosTrabajados(turno, context);
			// The missing exit date check runs for processed and unprocessed shifts alike.
			turno.EstadoValidar.HandleError(turno.FechaSalida.HasValue == false, Errors.CONTROLDEACCESO_SinFechaSalida);
		}

		public static async Task AsignarPeriodosNomina(DateTime fechaInicial, IValidable validable,
			DapperContext context)
		{
			using (var dpCx = Cx.Clone(context))
			{
				var anio = fechaInicial.Year;
				// CrearRegistro increments idCicloActual before using it, so ids run from 2 to 25,
				// while idCiclo gives keys 1 to 24.
				var idCicloActual = 1;
				var idCiclo = 1;
				for (int mes = 1; mes <= 12; mes++)
				{
					// The first half runs from day 1 to day 15 and the second from day 16 to month
					// end, for example February 16 to 29 in 2024.
					await CrearRegistro(GenerarClaveCiclo(anio, idCiclo), mes.FirstMonthDay(anio),
						new DateTime(anio, mes, 15));
					idCiclo = idCiclo + 1;
					await CrearRegistro(GenerarClaveCiclo(anio, idCiclo), new DateTime(anio, mes, 16),
						mes.LastMonthDay(anio));
					idCiclo = idCiclo + 1;
				}
				async Task CrearRegistro(decimal clave, DateTime startDate, DateTime endDate)
				{
					idCicloActual = idCicloActual + 1;
					var nomina = new Merlin_nm_CiclosDeNomina
					{
						IntIdCiclo = idCicloActual,
						NumClaveCiclo = clave,
						DatFechaIni = startDate,
						DatFechaFin = endDate.JustBeforeNextDay(),
						BitTerminado = false,
						StrUsuarioCrea = dpCx.UserName,
						IntConsecutivoCiclo = idCicloActual,
					};
					AsignarPeriodoReporteNominaElectronica(nomina);
					// An existing cycle is found by its key; the update writes back only the
					// dates, the reporting period and the modifying user.
					var nominaCopy = await dpCx.Select<Merlin_nm_CiclosDeNomina>()
						.Where(x => x.NumClaveCiclo == clave).FirstOrDefaultAsync();
					if (nominaCopy == null)
						await dpCx.InsertAsync(nomina);
					else
					{
						nominaCopy.DatFechaIni = startDate;
						nominaCopy.DatFechaFin = endDate.JustBeforeNextDay();
						nominaCopy.StrUsuarioModifica = dpCx.UserName;
						await dpCx.UpdateAsync(nominaCopy,nominaCopy.GetMemberNames(s=>new {s.DatFechaIni,s.DatFechaFin,s.PeriodoReporteNominaElectronica,s.StrUsuarioModifica}));
						// Updating an open cycle is reported as informative, while a closed cycle
						// is reported as an error.
						validable.EstadoValidar.HandleError(nominaCopy != null && !nominaCopy.BitTerminado, Errors.NOMINA_CicloYaExisteSeActualizo, null, TipoInconsistencia.Informativa);
						validable.EstadoValidar.HandleError(nominaCopy != null && nominaCopy.BitTerminado, Errors.NOMINA_CicloCerrado);
					}
				}
			}
		}
	}
}
