/*
 * Imports time-clock punches from an Excel sheet and turns each punch into the opening or closing
 * of a worked shift for a contract. LeerArchivoControlAcceso reads each row into a
 * RegistroControlAccesoImportado holding up to ten punch times. ValidarRegistrosControlAcceso
 * checks that every identification exists, and ProcesarRegistrosControlAcceso runs only if that
 * left no inconsistencies, passing each non-empty punch to Procesar in column order. The per-punch
 * helpers check for duplicates, prepare the shift, decide between entry and exit, and save
 * everything in one transaction. Most helpers work on a clone of the given DapperContext, and
 * problems are recorded on EstadoValidar instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {

        /// <summary>
        /// Loads every concept account row linked to the given cargo id.
        /// </summary>
        private static async Task<List<EvvaRex_NM_CuentasCargoConcepto>> CargarCuentasCargoConcepto(DapperContext dpCx, decimal idCargo)
        {
            List<EvvaRex_NM_CuentasCargoConcepto> cuentasCargoConcepto = await dpCx.Select<EvvaRex_NM_CuentasCargoConcepto>().Where<EvvaRex_NM_CuentasCargoConcepto>(x => x.IdCargo == idCargo).ToListAsync<EvvaRex_NM_CuentasCargoConcepto>();
            return cuentasCargoConcepto;
        }
        /// <summary>
        /// The import-specific check runs only for rows that carry an ImportedDate. The time-window
        /// check runs only if the first check found nothing, so at most one duplicate error is
        /// recorded per call.
        /// </summary>
        private static async Task<bool> ValidarDuplicadoImport(RegistroControlDeAcceso registro, Merlin_Contratos ter, DapperContext context)
        {
            bool regDuplicado = false;
            if (registro.ImportedDate.HasValue)
                regDuplicado = await ValidarDuplicadoImportacion(registro, ter, context);
            if (!regDuplicado)
                regDuplicado = await ValidarRegistroDuplicado(registro, ter, context);
            return regDuplicado;
        }
        private static async Task<bool> ValidarDuplicadoImportacion(RegistroControlDeAcceso registro, Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Finds shifts of the same contract whose entry falls on the same calendar day but
                // came from a different import. Re-running the same import batch therefore does
                // not count as a duplicate.
                string cmd = @"select * from Merlin_Nm_TurnosTrabajados
   where NumIdContrato = @NumIdContrato
   and dbo.fn_TruncTimePart(DatFechaIngreso) = @Fecha
   and ImportedDate != @ImportedDate ";
                Merlin_Nm_TurnosTrabajados existe = (await dpCx.QueryAsync<Merlin_Nm_TurnosTrabajados>(cmd, new
                {
                    NumIdContrato = ter.NumIdContrato,
                    Fecha = registro.FechaRegistro.TruncTime().ToAnsiPlain(),
                    registro.ImportedDate,
                })).FirstOrDefault();
                // Records the error only when a matching shift exists. The message arguments are
                // the earlier import date, "nit:name" of the contract and the punch date.
                registro.EstadoValidar.HandleError(existe != null, Errors.NOMINA_ControlDeAccesoImportarDuplicado, new object[] { existe?.ImportedDate, ter.StrNitUsuario.Trim() + ":" + ter.StrNombreUsuario.Trim(), registro?.FechaRegistro });
                // The result is read back from EstadoValidar, so it reports any error of this kind
                // already recorded on this registro, not only the one from this query.
                return registro.EstadoValidar.HasError(Errors.NOMINA_ControlDeAccesoImportarDuplicado);
            }
        }
        private static async Task<bool> ValidarRegistroDuplicado(RegistroControlDeAcceso registro, Merlin_Contratos ter, DapperContext context)
        {
            bool regDuplicado = false;
            using (DapperContext dpCx = Cx.Clone(context))
            {
                // Reads the contract's last stored punch time. It is null when the contract has
                // never been punched, and then no duplicate is possible.
                DateTime? maxTimeRegistro = await dpCx.Select<Merlin_Contratos>(s => s.FechaUltimoRegControlAcceso).Where<Merlin_Contratos>(x => x.NumIdContrato == ter.NumIdContrato).FirstOrDefaultAsync<DateTime?>();
                if (maxTimeRegistro.HasValue)
                {
                    int numMinTiempoRegistroRepetido = await Cache.GetParmAsync<int>("NomTiempoMinimoEntreRegistros", context);
                    // Math.Abs makes punches both before and after the last one count. Example:
                    // last 08:00, new 08:03, parameter 5 gives 3 <= 5, so the punch is a
                    // duplicate.
                    regDuplicado = (Math.Abs((maxTimeRegistro.Value - registro.FechaRegistro).TotalMinutes) <= numMinTiempoRegistroRepetido);
                    registro.EstadoValidar.HandleError(regDuplicado, Errors.NOMINA_NoSePuedeProcesarControlAccesoDuplicado, new object[] { numMinTiempoRegistroRepetido });
                }
            }
            return regDuplicado;
        }

        /// <summary>
        /// Reuses a shift already attached to the registro. Otherwise it builds a new in-memory
        /// shift tied to the contract and the import date. GuardarRegistroControlAcceso inserts
        /// that shift when its NumIdTurnoTrabajado is 0.
        /// </summary>
        private static void AbrirTurnoControlAcceso(RegistroControlDeAcceso registro, Merlin_Contratos ter, DapperContext context)
        {
            Merlin_Nm_TurnosTrabajados turno = registro.TurnoTrabajado;
            if (turno == null)
            {
                turno = new Merlin_Nm_TurnosTrabajados();
                turno.NumIdContrato = ter.NumIdContrato;
                turno.Merlin_Contratos = ter;
                turno.ImportedDate = registro.ImportedDate;
            }
            registro.TurnoTrabajado = turno;
        }
        /// <summary>
        /// Treats the punch as an exit only when the previous shift is still open and the punch
        /// falls between that shift's entry and entry plus ordinary daily hours × 60 plus maximum
        /// overtime minutes. Example: entry 07:00, 8 hours, 120 minutes gives a limit of 17:00, so
        /// 16:30 counts as an exit. DatFechaIngreso must be set on the open shift.
        /// </summary>
        private static async Task<bool> IdentificarSiRegistroEsSalida_DeteccionAnterior(RegistroControlDeAcceso registro, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                bool esSalida = false;
                if (registro.TurnoTrabajadoAnterior != null && !registro.TurnoTrabajadoAnterior.DatFechaSalida.HasValue)
                {
                    int minsTrabajarSinTurno = (await Cache.GetParmAsync<int>("NumHorasOrdinariasDiarias", dpCx)) * 60;
                    int maxMinutosHorasExtra = await Cache.GetParmAsync<int>("NumTiempoMaximoHorasExtras", dpCx);
                    DateTime horaMaxSalidaActual = registro.TurnoTrabajadoAnterior.DatFechaIngreso.Value.AddMinutes(minsTrabajarSinTurno + maxMinutosHorasExtra);
                    esSalida = registro.FechaRegistro.Between(registro.TurnoTrabajadoAnterior.DatFechaIngreso.Value, horaMaxSalidaActual);
                }
                return esSalida;
            }
        }
        /// <summary>
        /// Uses the scheduled start and end of the previous shift instead of its actual entry.
        /// Example: scheduled 06:00–14:00 with 90 minutes of overtime gives a window of
        /// 06:00–15:30. TurnoTrabajadoAnterior, DatHoraInicialTurno and DatHoraFinalTurno must all
        /// be non-null, or the .Value reads throw.
        /// </summary>
        private static async Task<bool> IdentificarSiRegistroEsSalida_NuevaDeteccion(RegistroControlDeAcceso registro, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                int maxMinutosHorasExtra = await Cache.GetParmAsync<int>("NumTiempoMaximoHorasExtras", dpCx);
                int maxMinutossAntesTurno = await Cache.GetParmAsync<int>("NumTiempoMinimoRegistroTurno", dpCx);
                DateTime horaMaxSalidaActual = registro.TurnoTrabajadoAnterior.DatHoraFinalTurno.Value.AddMinutes(maxMinutosHorasExtra);
                bool esSalida = registro.FechaRegistro.Between(registro.TurnoTrabajadoAnterior.DatHoraInicialTurno.Value, horaMaxSalidaActual);
                return esSalida;
            }
        }
        private static async Task AsignarDatosControlDeAcceso(RegistroControlDeAcceso registro, DapperContext context)
        {
            // Only an open previous shift can be closed, so IdentificarSiRegistroEsSalida is
            // consulted only in that case.
            bool esSalida = registro.TurnoTrabajadoAnterior != null && !registro.TurnoTrabajadoAnterior.DatFechaSalida.HasValue;
            if (esSalida)
                esSalida = await NominaFuncs.IdentificarSiRegistroEsSalida(registro, context);

            if (esSalida)
            {
                // On an exit the previous shift becomes the current one. The save step then
                // updates it instead of inserting a new shift.
                registro.TurnoTrabajado = registro.TurnoTrabajadoAnterior;
                registro.TurnoTrabajado.DatFechaSalida = registro.FechaRegistro; // Cerrar el turno anterior
            }
            else
            {
                // A shift left open when a new entry arrives is flagged as inconsistent rather
                // than closed.
                if (registro.TurnoTrabajadoAnterior != null && !registro.TurnoTrabajadoAnterior.DatFechaSalida.HasValue)
                    registro.TurnoTrabajadoAnterior.BitInconsistencias = true; // Se se halló un turno abierto, marcar como inconsistencia

                // registro.TurnoTrabajado must already be set on this path, for example by
                // AbrirTurnoControlAcceso, or this assignment fails on null.
                registro.TurnoTrabajado.DatFechaIngreso = registro.FechaRegistro; // Abrir nuevo turno
                NominaFuncs.AsignarGrupoRegistros(registro, context);
            }
        }
        private static async Task GuardarRegistroControlAcceso(RegistroControlDeAcceso registro, DapperContext context)
        {
            // Nothing is written when validation already found inconsistencies; only a failure
            // note is added.
            if (!registro.EstadoValidar.TieneInconsistencias)
            {
                using (DapperContext dpCx = Cx.Clone(context))
                {
                    try
                    {
                        // The shift, the previous shift and the contract are written in one
                        // transaction, so a failure in any step undoes all of them.
                        dpCx.BeginTransaction();
                        // An id of 0 marks a shift not yet stored. An existing shift only has its
                        // exit time and record group updated.
                        if (registro.TurnoTrabajado.NumIdTurnoTrabajado == 0)
                            await dpCx.InsertAsync(registro.TurnoTrabajado);
                        else
                            await dpCx.UpdateAsync(registro.TurnoTrabajado, registro.TurnoTrabajado.GetMemberNames(g => new { g.DatFechaSalida, g.IntIdGrupoDeRegistros }));
                        // Saves the inconsistency flag and group of the previous shift. In the
                        // exit case this is the same object as the current shift.
                        if (registro.TurnoTrabajadoAnterior != null)
                            await dpCx.UpdateAsync(registro.TurnoTrabajadoAnterior, registro.TurnoTrabajadoAnterior.GetMemberNames(g => new { g.BitInconsistencias, g.IntIdGrupoDeRegistros }));
                        // This timestamp is the value ValidarRegistroDuplicado compares the next
                        // punch of this contract against.
                        registro.TurnoTrabajado.Merlin_Contratos.FechaUltimoRegControlAcceso = registro.FechaRegistro;
                        await dpCx.UpdateAsync(registro.TurnoTrabajado.Merlin_Contratos, registro.TurnoTrabajado.Merlin_Contratos.GetMemberNames(g => new { g.FechaUltimoRegControlAcceso, g.IntIdGrupoDeRegistros }));
                        dpCx.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The failure is rolled back and stored as an inconsistency instead of
                        // being rethrown, so the rest of the import keeps going.
                        dpCx.Rollback();
                        registro.EstadoValidar.AddInconsistencia("", "", ex);
                    }
                }
            }
            else
            {
                registro.EstadoValidar.AddInconsistencia("NominaFuncs.ControlDeAcceso.RegistroControlDeAcceso()", Errors.NOMINA_NoSePudoGuardarRegistroDeControlDeAcceso.Descripcion);
            }
        }

        private static async Task LeerArchivoControlAcceso(string pathToExcelFile, ProgresoTarea progreso, List<RegistroControlAccesoImportado> registros)
        {
            // Loads the sheet into rows whose cells are addressed by column letter.
            SheetInfo sheet = await ExcelFuncs.ReadSheet(pathToExcelFile, null, progreso, false);
            foreach (var row in sheet.Rows)
            {
                // Column D holds the day. .Value throws if that cell is not a date, which stops
                // the whole read.
                DateTime date = ExcelFuncs.GetDateValue(row.D).Value;
                // Columns A–C give name, identification and department. Columns E–N hold up to ten
                // punch times, each combined with the day from column D through ToDate.
                RegistroControlAccesoImportado registro = new RegistroControlAccesoImportado()
                {
                    Nombre = ExcelFuncs.GetValue<string>(row.A),
                    Identificacion = ExcelFuncs.GetValue<string>(row.B),
                    Dept = ExcelFuncs.GetValue<string>(row.C),
                    Fecha = date,
                    Perfora1 = ExcelFuncs.GetDateValue(row.E).ToDate(date),
                    Perfora2 = ExcelFuncs.GetDateValue(row.F).ToDate(date),
                    Perfora3 = ExcelFuncs.GetDateValue(row.G).ToDate(date),
                    Perfora4 = ExcelFuncs.GetDateValue(row.H).ToDate(date),
                    Perfora5 = ExcelFuncs.GetDateValue(row.I).ToDate(date),
                    Perfora6 = ExcelFuncs.GetDateValue(row.J).ToDate(date),
                    Perfora7 = ExcelFuncs.GetDateValue(row.K).ToDate(date),
                    Perfora8 = ExcelFuncs.GetDateValue(row.L).ToDate(date),
                    Perfora9 = ExcelFuncs.GetDateValue(row.M).ToDate(date),
                    Perfora10 = ExcelFuncs.GetDateValue(row.N).ToDate(date),
                };
                registros.Add(registro);
            }
        }

        private static async Task ValidarRegistrosControlAcceso(IValidable validable, ProgresoTarea progreso, List<RegistroControlAccesoImportado> registros, DapperContext context)
        {
            // Repeated identifications are kept, so the same one is looked up and reported once
            // per row.
            var cedulas = registros.Select(s => s.Identificacion).ToList();

            // The progress total is the row count plus 5.
            progreso.IniciarProgreso(cedulas.Count() + 5, 5, "Verificando identificaciones en el control de acceso.");
            using (DapperContext dpCx = Cx.Clone(context))
            {
                foreach (var cedula in cedulas.ToList())
                {
                    progreso.ActualizarProgreso(cedula);
                    // Every unknown identification adds its own error and the loop keeps going, so
                    // all missing ones are reported in a single pass.
                    validable.EstadoValidar.HandleError((await TerceroFuncs.GetByIdentificacionAsync(cedula, dpCx)) == null, Errors.TERCERO_NoExisteIdentificacion, new object[] { cedula });
                }
            }
        }

        private static async Task ProcesarRegistrosControlAcceso(IValidable validable, ProgresoTarea progreso, List<RegistroControlAccesoImportado> registros, DapperContext context, DateTime importDate)
        {
            // Any inconsistency left by validation skips the whole import.
            if (!validable.EstadoValidar.TieneInconsistencias)
            {
                progreso.IniciarProgreso(registros.Count + 5, 5, "Importando registros de control de acceso.");
                foreach (var registro in registros)
                {
                    progreso.ActualizarProgreso(registro.Identificacion);
                    // Rows are processed one after another and awaited, so each row sees the
                    // shifts stored by the rows before it.
                    await ProcesarRegistroControlAcceso(validable, registro, context, importDate);
                }
                // The informational summary counts sheet rows, not individual punches.
                validable.EstadoValidar.AddInconsistencia("", string.Format("Se procesaron {0} registros, el {1}", registros.Count, importDate), TipoInconsistencia.Information);
            }
        }

        private static async Task ProcesarRegistroControlAcceso(IValidable validable, RegistroControlAccesoImportado registro, DapperContext context, DateTime importDate)
        {
            // Punches are handled in column order, 1 through 10, and empty cells are skipped. Each
            // punch is awaited before the next, so a later punch can close the shift opened by an
            // earlier one on the same row.
            if (registro.Perfora1.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora1.Value);
            if (registro.Perfora2.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora2.Value);
            if (registro.Perfora3.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora3.Value);
            if (registro.Perfora4.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora4.Value);
            if (registro.Perfora5.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora5.Value);
            if (registro.Perfora6.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora6.Value);
            if (registro.Perfora7.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora7.Value);
            if (registro.Perfora8.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora8.Value);
            if (registro.Perfora9.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora9.Value);
            if (registro.Perfora10.HasValue)
                await Procesar(validable, registro, context, importDate, registro.Perfora10.Value);
        }

    }
}
