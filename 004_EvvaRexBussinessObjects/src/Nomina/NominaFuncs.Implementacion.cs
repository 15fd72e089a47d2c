/*
 * Holds payroll helpers that each take a DapperContext and read or write payroll tables through
 * it. Contract types are validated and then either updated, or inserted with a max-plus-one id
 * inside a transaction on a context cloned by Cx.Clone. A third party's numbered shift slots are
 * brought in line with the day count its configuration expects. For a payroll cycle, each contract
 * gets a new salary history row when its salary changes, and the cycle is flagged for any active
 * contract that has no payroll detail. Payroll concepts are matched against a position's account
 * list.
 */
using Dapper;
using Microsoft.Graph.Models.Security;
using NReco.PivotData;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Nomina;

/// <summary>
/// Funciones de la aplicación de nómina
/// </summary>
public static partial class NominaFuncs
{
    #region Implementación de Funciones
    #region Implementación de Tipos de contratos

    /// <summary>
    /// Crea o actualiza el tipo de contrato indicado en la BD
    /// </summary>
    /// <param name="tipoContrato">Objeto a Guardar</param>
    /// <param name="dpCx">Conexión a la BD</param>
    /// <param name="save">save</param>
    public static async Task<EvvaRex_NM_TiposDeContrato> GuardarTipoContratoAsync(EvvaRex_NM_TiposDeContrato tipoContrato, DapperContext dpCx, bool save = true)
    {
        // Builds the two rules that Validate applies: rule 1 checks Nombre through ValidateShort,
        // and rule 2 checks HorasBaseMes through ValidarHorasBaseMesTipoContrato. Each rule is
        // tagged with the member name of the property it checks.
        List<ValidationItem<EvvaRex_NM_TiposDeContrato>> ReglasValidacion()
        {
            return [new ValidationItem<EvvaRex_NM_TiposDeContrato>(1, (g,cx)=> cx.ValidateShort(g.Nombre), tipoContrato.GetMemberNames(g => new {Nombre = g.Nombre})),
                    new ValidationItem<EvvaRex_NM_TiposDeContrato>(2, (g,cx)=> ValidarHorasBaseMesTipoContrato(g, cx), tipoContrato.GetMemberNames(g => new {HorasBaseMes = g.HorasBaseMes}))];
        }
        // Validation runs before the save check, so a call with save false still fills
        // EstadoValidar and IsValid without writing anything.
        tipoContrato.EstadoValidar.Validate(tipoContrato, dpCx, ReglasValidacion);

        if (!save) return tipoContrato;

        if (tipoContrato.IsValid)
        {
            // An Id of 0 marks a new record, which gets its id in CrearAsync. Any other Id is
            // updated in place on the caller's context, outside a transaction.
            if (tipoContrato.Id == 0)
                await CrearAsync();
            else
                await dpCx.UpdateAsync(tipoContrato);
        }

        return tipoContrato;

        async Task CrearAsync()
        {
            //Creamos un proceso de transacción propio para esta función
            using (var dpCxCrear = Cx.Clone(dpCx))
            {
                // The id assignment and the insert share a transaction on the cloned context, so a
                // failure rolls back only this insert.
                dpCxCrear.BeginTransaction();
                try
                {
                    await AsignarIdAsync();

                    await dpCxCrear.InsertAsync(tipoContrato);

                    dpCxCrear.Commit();
                }
                catch (Exception e)
                {
                    // The exception is not rethrown. It is recorded as an inconsistency on the
                    // object, which is still returned, so callers must inspect EstadoValidar after
                    // the call.
                    tipoContrato.EstadoValidar.AddInconsistencia(e);
                    dpCxCrear.Rollback();
                }
            }
        }

        async Task AsignarIdAsync()
        {
            // The new Id is the current maximum plus one: a maximum of 7 gives 8, and an empty
            // table gives 0 from FirstOrDefault and so Id 1. The maximum is read on the caller's
            // context, not on the cloned one.
            var tmpId = await dpCx.SelectMax<EvvaRex_NM_TiposDeContrato>(s => s.Id).FirstOrDefaultAsync<int>();
            tipoContrato.Id = tmpId + 1;
        }
    }

    #endregion
    #region Implementación de Calendario de Festivos
    #endregion
    #region Implementación Clase de Cambios en turnos del tercero

    public static async Task AsignarTurnosNomina(decimal idTercero, DapperContext context)
    {
        // Without a configuration the method throws, since the expected slot count cannot be
        // derived.
        var dapperContextConfig = await GetPermisoTerceroConfigAsync(idTercero, context);

        if (dapperContextConfig is null)
            throw new Exception("No hay configuración de nómina de tiempo para el tercero");

        // Assignment method 1 with a 2-day cycle skips all adjustment. Otherwise, method 1 expects
        // one slot per cycle day (a 14-day cycle gives 14), and every other method expects 7.
        if (!(dapperContextConfig.IntMetodoAsignacionTurno == 1 && dapperContextConfig.IntNumeroDiasCiclo == 2))
        {
            var turnos = await ConsultarTurnosTercero(idTercero, context);
            int diasEsperados = dapperContextConfig.IntMetodoAsignacionTurno == 1 ? dapperContextConfig.IntNumeroDiasCiclo : 7;

            // Slots are numbered 1 to diasEsperados. Missing numbers are inserted with a null
            // shift, and numbers above the count are then deleted. Example: existing slots 1–10
            // with 7 expected means nothing is inserted and slots 8–10 are deleted.
            if (turnos.Count() != diasEsperados)
            {

                using (var dpCxTurno = Cx.Clone(context))
                {
                    dpCxTurno.BeginTransaction();

                    // Ajustar total de turnos registrados
                    for (int i = 0; i < diasEsperados; i++)
                    {
                        var idTurno = i + 1;
                        var existe = turnos.FirstOrDefault(x => x.IntIdTerceroTurno == idTurno);

                        if (existe == null)
                        {
                            // Agregar faltantes
                            var nuevo = new Merlin_Terceros_TurnosxTercero
                            {
                                IntIdTerceroTurno = idTurno,
                                NumIdTercero = idTercero,
                                IntIdTurno = null
                            };
                            await dpCxTurno.InsertAsync(nuevo);
                        }
                    }
                    // Eliminar excedentes automáticamente
                    await dpCxTurno.ExecuteAsync(
                        "delete from Merlin_Terceros_TurnosxTercero where NumIdTercero = @NumIdTercero and IntIdTerceroTurno > @DiasCiclo",
                        new { NumIdTercero = idTercero, DiasCiclo = diasEsperados });

                    dpCxTurno.Commit();
                }

                // Releer turnos actualizados
                turnos = await NominaFuncs.ConsultarTurnosTercero(idTercero, context);
            }
        }
    }

    #endregion
    #region Implementación de Empleados

    public static async Task GenerarContratosAutomaticosAsync(Merlin_nm_CiclosDeNomina ciclo, DapperContext dpCx)
    {
        // movimiento holds the cycle's payroll detail rows, and every contract is loaded
        // regardless of dates.
        var movimiento = await GetDetalleNominaCicloAsync(ciclo.NumClaveCiclo, dpCx);
        var contratos = await dpCx.Select<EvvaRex_NM_Contratos>().ToListAsync();

        foreach (var contrato in contratos)
        {
            // The salary history is updated first, so every contract is checked even if it later
            // raises the alert.
            await ProcesarHistorialSalarial(contrato);

            //Mostrar alerta si no tiene nómina el contrato
            ciclo.EstadoValidar.HandleError(contrato.FechaIngreso <= ciclo.DatFechaFin && movimiento.Where(x => x.IdContrato == contrato.Id).Count() == 0,
                Errors.NOMINA_ContratoActivoSinDetalleNomina,
                new object[] { contrato.Id, contrato.Merlin_Contratos.StrNitUsuario, contrato.Merlin_Contratos.StrNombreUsuario });
        }

        // Logica extraída internamente
        async Task ProcesarHistorialSalarial(EvvaRex_NM_Contratos contrato)
        {
            decimal salario = await NominaFuncs.GetSalarioMensual(contrato, dpCx);

            EvvaRex_NM_Contratos_HistoricoSalario tmp = null;

            //Obtenemos el histórico actual
            var item = await dpCx.Select<EvvaRex_NM_Contratos_HistoricoSalario>().
                        Where(o => o.IdContrato == contrato.Id).OrderBy(o => o.FechaActivacion).ToListAsync();

            // The latest history row is the one with the highest Id, not the latest
            // FechaActivacion. With no rows, maxId is 0, hist is null, and a first row is
            // inserted.
            var maxId = item.Count() == 0 ? 0 : item.Max(x => x.Id);
            var hist = item.FirstOrDefault(x => x.Id == maxId);
            if (hist == null)
            {
                tmp = crear();
                await dpCx.InsertAsync(tmp);
            }
            else
            {
                // A row is added only when the salary changed. For example, a stored 1,000,000
                // against a current 1,200,000 inserts a new row dated at the cycle start.
                if (hist.ValorSalarioMensual != salario)
                {
                    tmp = crear();
                    await dpCx.InsertAsync(tmp);
                }
            }

            EvvaRex_NM_Contratos_HistoricoSalario crear()
            {
                // FechaActivacion is the cycle start date with its time part removed.
                return new EvvaRex_NM_Contratos_HistoricoSalario
                {
                    IdContrato = contrato.Id,
                    FechaActivacion = ciclo.DatFechaIni.TruncTime(),
                    ValorSalarioMensual = salario,
                };
            }
        }
    }
    #endregion
    #region Implementación de Conceptos
    public static async Task AsignarConceptosCargo(int idCargo, DapperContext dpCx)
    {
        var conceptos = await GetConceptosAsync(dpCx);

        // result holds the position's existing concept accounts and is updated in memory by the
        // loop below.
        var result = await CargarCuentasCargoConcepto(dpCx, idCargo);

        foreach (var concepto in conceptos)
        {
            // Buscar si el concepto ya existe en el cargo
            var existe = result.FirstOrDefault(x => x.IdConcepto == concepto.Id);
            // A concept with no entry is appended with Id 0 and the concept's destination account.
            if (existe == null)
            {
                // Si no existe, agregarlo
                existe = new EvvaRex_NM_CuentasCargoConcepto()
                {
                    Id = 0,
                    IdCargo = idCargo,
                    IdConcepto = concepto.Id,
                    CuentaDestino = concepto.CuentaContableDestino,
                };
                result.Add(existe);
            }

            // Every entry, existing or new, gets its concept object attached, so callers of the
            // list can read the concept's data.
            existe.EvvaRex_NM_ConceptosDeNomina = concepto;
        }
    }
    #endregion

    #endregion
}
