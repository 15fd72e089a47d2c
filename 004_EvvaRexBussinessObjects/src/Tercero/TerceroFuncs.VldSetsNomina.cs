/*
 * Builds the validation rule lists for an employee record and its payroll contract, and runs the
 * contract list when a field changes. Each rule pairs a numeric code with a validation function
 * and the member names that trigger it. ValidateContratoNomina skips work while the contract is
 * updating its GUI or already validating. Otherwise it locks propagation and hands a freshly built
 * rule list, the changed field name and a cloned context to VldFuncs.ValidateObject. It records
 * any exception as an inconsistency, then unlocks and refreshes the contract's fields.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using static EvvaRex.Tools.Dapper.NameReaderExtensions;

namespace EvvaRex.BussinessObjects.Tercero
{
    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Lista de validadores del set de Empleado (Merlin_Contratos).
        /// Cada ValidationItem delega en una función que se dispara al cambiar
        /// los campos indicados.
        /// </summary>
        public static List<ValidationItem<Merlin_Contratos>> GetVldSetEmpleado()
        {
            // The rules get codes 501 to 505 in the order they are added. Every member set
            // includes BitEmpleado alongside one specific field, so BitEmpleado appears in all
            // five trigger lists.
            var validadores = new List<ValidationItem<Merlin_Contratos>>();

            // Evalua si cargo activo cunado BitEmpleado cambia.
            validadores.Add(new ValidationItem<Merlin_Contratos>(
                501, EmpleadoCargo,
                c.GetMemberNames(o => new { o.BitEmpleado, o.ColaboradorCargo }),
                false));
            // 2. Trigger de cambio de valor SalarioBasico.
            validadores.Add(new ValidationItem<Merlin_Contratos>(
                502, EmpleadoSalarioBasico,
                c.GetMemberNames(o => new { o.BitEmpleado, o.NumValorSueldoBasico }),
                false));

            // 3. Unidad de medida del SalarioBasico.
            validadores.Add(new ValidationItem<Merlin_Contratos>(
                503, UnidadDeMedidaSalarioBasico,
                c.GetMemberNames(o => new { o.BitEmpleado, o.IntIdUMValorSueldoBasico }),
                false));

            // 4. BitLiquidarTodoTiempoTrabajadoComoOrdinario.
            validadores.Add(new ValidationItem<Merlin_Contratos>(
                504, LiquidarComoTiempoOrdinario,
                c.GetMemberNames(o => new { o.BitEmpleado, o.BitLiquidarTodoTiempoTrabajadoComoOrdinario }),
                false));

            // 5. Estado activo del empleado.
            validadores.Add(new ValidationItem<Merlin_Contratos>(
                505, EmpleadoActivo,
                c.GetMemberNames(o => new { o.BitEmpleado, o.ColaboradorActivo }),
                false));

            // A new list is built on every call, so each caller gets its own instance.
            return validadores;
        }

        /// <summary>
        /// Lista de validadores del contrato de nómina
        /// (<see cref="EvvaRex_NM_Contratos"/>).
        /// </summary>
        public static List<ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>> GetVldSetContratoNomina()
        {
            // This instance exists only as the receiver for GetMemberNames, which takes property
            // names from each lambda's anonymous type. None of its field values are read in this
            // method.
            var contrato = new EvvaRex_NM_Contratos();
            // The codes run from 501 to 512 and are separate from the employee set's 501 to 505.
            // Codes 501 and 509 both use InfoBancoNomina: 509 adds IdMedioDePago to the banking
            // fields, and 501 lists only the banking fields.
            var v = new List<ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>>();

            // Banco Nomina
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                501, InfoBancoNomina,
                contrato.GetMemberNames(o => new { o.CuentaBancaria, o.IdEntidadFinanciera, o.TipoCuentaBancaria }))
            );
            // Afiliaciones EPS + AFP + Cesantias
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                502, ValidarAfiliaciones,
                contrato.GetMemberNames(o => new { o.IdEntidadPrestadoraSaludEPS, o.IdEntidadAdministraPensionAFP, o.IdEntidadAdminsitraCesantiasAFP, o.IdTipoContrato }))
            );
            // Medio de pago
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                503, ValidarMedioPagoNomina,
                contrato.GetMemberNames(o => new { o.IdMedioDePago }))
            );
            // Cargo
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                504, ValidarCargo,
                contrato.GetMemberNames(o => new { o.IdCargo }))
            );
            // Fecha de ingreso
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                505, ValidarFechaIngresoContrato,
                contrato.GetMemberNames(o => new { o.FechaIngreso }))
            );
            // Tipo de contrato
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                506, ValidarTipoContrato,
                contrato.GetMemberNames(o => new { o.IdTipoContrato, o.FechaVence, o.EvvaRex_NM_TiposDeContrato }))
            );
            //Clasificacion del contrato para nomina electronica
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                507, ValidarClasificacionNominaElect,
                contrato.GetMemberNames(o => new { o.IdTagTipoEmpleado, o.IdTagSubtipoEmpleado }))
            );
            // Salario del contrato
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                508, ValidarSalarioContrato,
                contrato.GetMemberNames(o => new { o.IdCargo, o.UsarSalarioDelCargo }))
            );

            //info de nomina
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                509, InfoBancoNomina,
                contrato.GetMemberNames(o => new { o.IdMedioDePago, o.CuentaBancaria, o.TipoCuentaBancaria, o.IdEntidadFinanciera }))
            );

            //validar riesgo contrato
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                510, ValidarArlContratoAsync,
                contrato.GetMemberNames(o => new { o.IdTercero, o.IdAdminsitradoraRiesgosLabARL}))
            );

            //validar caja de compensacion del contrato
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                511, ValidarCcfContratoAsync,
                contrato.GetMemberNames(o => new { o.IdTercero, o.IdCajaCompensacionCCF }))
            );
            //validar numero de contrato
            v.Add(new ValidationItem<Merlin_Contratos, EvvaRex_NM_Contratos>(
                512, ValidarNumeroContratoAsync,
                contrato.GetMemberNames(o => new { o.IdCargo}))
            );

            // ValidateContratoNomina calls this method on each run, so the contract rule set is
            // rebuilt for every validation.
            return v;
        }

        /// <summary>
        /// Validates the payroll contract of the employee record ter after the member named
        /// fieldName changes, using data access derived from context.
        /// </summary>
        public static async System.Threading.Tasks.Task ValidateContratoNomina(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato,
                                                                               DapperContext context, string fieldName)
        {
            // Returning here avoids validating while the contract is being filled from the GUI or
            // is already mid-validation. In that case nothing is locked, unlocked or refreshed.
            if (contrato.ActualizandoGui || contrato.Validando) return;

            // Paired with UnLockINPC_Propagation below. Because the catch swallows exceptions from
            // ValidateObject, the unlock still runs when validation throws.
            contrato.LockINPC_Propagation();
            // The value from Cx.Clone(context) is disposed when this using block ends, before
            // propagation is unlocked and fields are refreshed.
            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    // ValidateObject receives the employee and the contract together, the complete
                    // rule list and the changed field name, and runs with the cloned context.
                    await VldFuncs.ValidateObject<Merlin_Contratos, EvvaRex_NM_Contratos>(
                        ter,
                        contrato,
                        GetVldSetContratoNomina(),
                        fieldName,
                        dpCx);
                }
                catch (Exception e)
                {
                    // Any exception becomes an inconsistency on the employee's validation state,
                    // with the first two arguments empty. Execution then continues to unlock and
                    // refresh instead of rethrowing.
                    ter.EstadoValidar.AddInconsistencia("", "", e);
                }
            
            }
            contrato.UnLockINPC_Propagation();
            // Runs after unlocking, with null as the second argument, so the contract's fields are
            // refreshed once validation is finished.
            VldFuncs.RefreshFields(contrato, null);
        }

    }
}
