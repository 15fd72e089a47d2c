/*
 * Validation and defaulting routines for a person record (Merlin_Contratos) and its payroll
 * contracts (EvvaRex_NM_Contratos), plus loaders that read a person's payroll contracts and each
 * contract's optional concepts through Dapper. Many validators report through
 * ter.EstadoValidar.HandleError, which takes a condition and an error code; a few pass
 * TipoInconsistencia.Alerta. Other routines change data instead: they default the salary unit,
 * ARL, CCF and contract number, or clear fields by contract type, and flag changed properties with
 * AddToUpdateList or AddToRefreshAndUpdateList. The loading path runs from
 * GetContratosNominaPersonaAsync into GetConceptosOpcionalesContratoAsync for each contract, and
 * ValidarNumeroContratoAsync reuses that path. Most methods work on a cloned DapperContext inside
 * a using block.
 */
namespace EvvaRex.BussinessObjects.Tercero
{
    using EvvaRex.BussinessObjects.CacheInfo;
    using EvvaRex.BussinessObjects.DataRepository.Tags;
    using EvvaRex.BussinessObjects.Etiquetas;
    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;
    using EvvaRex.Modelos.Shared.Extensions;
    using EvvaRex.Modelos.Shared.Transaccional;
    using EvvaRex.Tools.Dapper;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public static partial class TerceroFuncs
    {
        /// <summary>
        /// Two independent steps. The first records an error when an employee's basic salary is
        /// zero or negative. The second defaults a missing salary unit of measure. The second step
        /// does not depend on the error or on BitEmpleado, so a non-employee with no unit also
        /// receives the default.
        /// </summary>
        public static async Task EmpleadoSalarioBasico(Merlin_Contratos ter, DapperContext context)
        {
            ter.EstadoValidar.HandleError(
                ter.BitEmpleado && ter.NumValorSueldoBasico <= 0,
                Errors.TERCERO_EmpleadoSinSalarioBasico);

            // Runs whether or not the salary check above failed. A unit id of 0 counts as missing
            // in the same way as null.
            if (ter.IntIdUMValorSueldoBasico.IsZeroOrNull())
            {
                // Siempre la por ahora es unidades.
                using(DapperContext dpCx = context.Clone())
                {
                    // The id assigned here and the key passed to Cache.GetAsync below are the same
                    // literal, so the id and the loaded navigation object stay in step. Change
                    // both together.
                    ter.IntIdUMValorSueldoBasico = 37;
                    ter.Merlin_UnidadesDeMedida = await Cache.GetAsync<Merlin_UnidadesDeMedida>(37, dpCx);
                    // Only the id property is registered for refresh and update. The cached
                    // Merlin_UnidadesDeMedida object is only attached in memory.
                    ter.AddToRefreshAndUpdateList(nameof(ter.IntIdUMValorSueldoBasico));
                }
            }
        }

        /// <summary>
        /// Records an error when an employee has no salary unit, then assigns the same default unit
        /// as EmpleadoSalarioBasico. Whether the default is applied depends on the error state in
        /// EstadoValidar, not on a second test of the unit. Unlike EmpleadoSalarioBasico, this
        /// method does not add the defaulted property to any update list.
        /// </summary>
        public static async Task UnidadDeMedidaSalarioBasico(Merlin_Contratos ter, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // The condition is false for non-employees, so for them neither the error nor the
                // default below can come from this call.
                ter.EstadoValidar.HandleError(
                    ter.BitEmpleado && ter.IntIdUMValorSueldoBasico.IsZeroOrNull(),
                    Errors.TERCERO_EmpleadoBasiconSinUM);

                    // Siempre la por ahora es unidades.
                    if (ter.BitEmpleado && ter.EstadoValidar.HasError(Errors.TERCERO_EmpleadoBasiconSinUM))
                    {
                        ter.IntIdUMValorSueldoBasico = 37;
                        ter.Merlin_UnidadesDeMedida = await Cache.GetAsync<Merlin_UnidadesDeMedida>(37, dpCx); 
                    }

            }
        }
        /// <summary>
        /// Reported as an Alerta, not as a blocking error, when an employee is set to have all
        /// worked time settled as ordinary time.
        /// </summary>
        public static void LiquidarComoTiempoOrdinario(Merlin_Contratos ter, DapperContext context)
        {
            ter.EstadoValidar.HandleError(
                ter.BitEmpleado && ter.BitLiquidarTodoTiempoTrabajadoComoOrdinario,
                Errors.TERCERO_EmpleadoLiquidarTodoComoOrdinario,
                tipo: TipoInconsistencia.Alerta);
        }

        /// <summary>
        /// An employee who is not an active collaborator also produces only an Alerta.
        /// </summary>
        public static void EmpleadoActivo(Merlin_Contratos ter, DapperContext context)
        {
            ter.EstadoValidar.HandleError(
                ter.BitEmpleado && !ter.ColaboradorActivo,
                Errors.TERCERO_EmpleadoInactivo,
                tipo: TipoInconsistencia.Alerta);
        }

        /// <summary>
        /// Works out whether the contract's payment method needs bank details, stores that on the
        /// contract, and then checks the three bank fields for employees. The lookup uses the
        /// original context, while the cloned dpCx is opened but not passed on.
        /// </summary>
        public static async Task InfoBancoNomina(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // IdMedioDePago may be 0 or unknown. In that case a null result is handled on the
                // next line.
                var medio = await Funcs.GetMedioDepago(contrato.IdMedioDePago, context);
                // A missing payment method means no bank is required. Otherwise a bank is required
                // unless the method is cash or cheque. Example: a transfer-type method with
                // BitEfectivo false and BitCheque false gives true, so the three checks below
                // apply. With BitCheque true the result is false and all three checks pass.
                contrato.MedioPagoRequiereBanco = medio is null ? false : (!medio.BitEfectivo && !medio.BitCheque);

                // The three checks are independent. An employee with a bank-based method and no
                // bank data gets all three errors at once.
                ter.EstadoValidar.HandleError(
                    contrato.MedioPagoRequiereBanco && ter.BitEmpleado && contrato.CuentaBancaria.IsNullOrEmptyOrWhiteSpace(),
                    Errors.TERCERO_EmpleadoCuentaBancaria);

                ter.EstadoValidar.HandleError(
                    contrato.MedioPagoRequiereBanco && ter.BitEmpleado && contrato.TipoCuentaBancaria.IsNullOrEmptyOrWhiteSpace(),
                    Errors.TERCERO_EmpleadoSinTipoDeCuenta);

                // The financial entity id counts as missing when it is 0 as well as when it is
                // null.
                ter.EstadoValidar.HandleError(
                    contrato.MedioPagoRequiereBanco && ter.BitEmpleado && contrato.IdEntidadFinanciera.IsZeroOrNull(),
                    Errors.TERCERO_EmpleadoSinEntidadFinanciera);
            }
        }

        /// <summary>
        /// Tag validation applies only to employees with a non-null contract. It is limited to the
        /// worker type and worker subtype tag groups. For everyone else the method does nothing.
        /// </summary>
        public static async Task ValidarEtiquetasContrato(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                if (ter.BitEmpleado && contrato is not null)
                {
                    await contrato.ValidarEtiquetas(dpCx, [EvvaRexTagsGroups.TipoTrabajador, EvvaRexTagsGroups.TipoSubtrabajador]);
                }
            }
        }

        /// <summary>
        /// Contrary to the other employee checks, this one does not test BitEmpleado, so any
        /// contract with IdCargo 0 is flagged. A null contrato throws here.
        /// </summary>
        public static void ValidarCargo(Merlin_Contratos tercero, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            // Contratos de terceros si tienen el tipo de contrato de terceros, después de eso la validación debería ser igual.
            tercero.EstadoValidar.HandleError(
                contrato.IdCargo == 0,
                Errors.TERCERO_EmpleadoCargoRequerido);
        }

        /// <summary>
        /// A fund is required only when the person is an employee and the contract type requires
        /// that fund. Reading EvvaRex_NM_TiposDeContrato assumes it is loaded; a null reference
        /// throws.
        /// </summary>
        public static async Task ValidarAfiliaciones(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            // Afiliaciones
            ter.EstadoValidar.HandleError(
                ter.BitEmpleado && contrato.EvvaRex_NM_TiposDeContrato.RequiereEPS && contrato.IdEntidadPrestadoraSaludEPS.IsZeroOrNull(),
                Errors.TERCERO_EmpleadoEPS);
            // Severance fund check. It is required only for an employee whose contract type sets
            // RequiereAFPCesantias.
            ter.EstadoValidar.HandleError(
                ter.BitEmpleado && contrato.EvvaRex_NM_TiposDeContrato.RequiereAFPCesantias && contrato.IdEntidadAdminsitraCesantiasAFP.IsZeroOrNull(),
                Errors.NOMINA_SinAfpCesantias);
            // Pension fund check, following the same pattern as the EPS and severance checks
            // above.
            ter.EstadoValidar.HandleError(
                ter.BitEmpleado && contrato.EvvaRex_NM_TiposDeContrato.RequiereAFPPension && contrato.IdEntidadAdministraPensionAFP.IsZeroOrNull(),
                Errors.NOMINA_SinAfpPension);

            // After the required checks, each entity id that is set is checked for the expected
            // role tag. ValidarRolTerceroNomina skips ids that are 0 or null, so a missing fund
            // yields only the errors above. These role checks run whether or not the person is an
            // employee.
            await ValidarRolTerceroNomina(ter, contrato.IdEntidadPrestadoraSaludEPS, EvvaRexTags.T12221_EPS_EmpleadoNomina, context);
            await ValidarRolTerceroNomina(ter, contrato.IdEntidadAdministraPensionAFP, EvvaRexTags.T12222_FondoPensionesAutoriadas_EmpleadoNomina, context);
            // The severance entity is checked against the tag passed here. Its id comes from
            // IdEntidadAdminsitraCesantiasAFP.
            await ValidarRolTerceroNomina(ter, contrato.IdEntidadAdminsitraCesantiasAFP, EvvaRexTags.T12222_FondoPensionesAutoriadas_EmpleadoNomina, context);
        }
        /// <summary>
        /// Applies contract-type rules and then clears fields according to the type. Order matters
        /// for callers: the branches set IdCargo, IdMedioDePago, IdTagTipoEmpleado and
        /// IdTagSubtipoEmpleado to 0, clear the EPS, AFP, ARL, CCF and financial entity ids, and
        /// empty NumeroContrato. ValidarCargo, ValidarMedioPagoNomina,
        /// ValidarClasificacionNominaElect, ValidarAfiliaciones, InfoBancoNomina,
        /// ValidarArlContratoAsync, ValidarCcfContratoAsync and ValidarNumeroContratoAsync
        /// therefore see the cleared values if they run after it.
        /// </summary>
        public async static Task ValidarTipoContrato(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            // Evaluated before any branch runs. A type that requires an expiry date is checked
            // against the FechaVence the user entered, even in branches that later set FechaVence
            // to null. A null EvvaRex_NM_TiposDeContrato throws here.
            ter.EstadoValidar.HandleError(
                                contrato.EvvaRex_NM_TiposDeContrato.RequiereFechaVencimiento && !contrato.FechaVence.HasValue,
                                Errors.NOMINA_FechaVencimientoContratoRequeridaTerminoFijo);

            // Part-time can only stay on when the contract type allows it. Example:
            // PuedeAplicarTiempoParcial false and a requested true gives false. When it is
            // allowed, the user's value is kept.
            contrato.TrabajadorDeTiempoParcial =
                    contrato.EvvaRex_NM_TiposDeContrato.PuedeAplicarTiempoParcial && contrato.TrabajadorDeTiempoParcial;

            // The numeric contract type id is compared against tag enum values. An id that matches
            // none of the five types leaves every field untouched.
            var tipo = (EvvaRexTags)contrato.IdTipoContrato;

            // Indefinite-term branch. It clears the expiry date, IdTercero and DiasPreaviso along
            // with the common set of fields.
            if (tipo == EvvaRex.Modelos.Shared.Enums.Tags.TipodeContratoNomina.TerminoIndefinido)
            {
                // Limpiar datos de los contratos que estan obsoletos.
                contrato.Cotiza_FondoSolidaridadPensional = contrato.BitFondoSolidaridadSubsistencia = contrato.BitVendedorComisionista
                = contrato.BitPensionadoPorVejez = contrato.BitPensionadoTrabajador = contrato.BitPensionadoCompartido = false;

                // This clearing happens after the expiry check above, so it cannot cause that
                // check to fail.
                contrato.FechaVence = null;
                // A chained assignment assigns right to left, so every property in this chain
                // receives null. Each of them must be nullable for this to compile.
                contrato.IdentificacionAportante = contrato.IdentificacionAportante2 = contrato.DigitoVerificacionAportante = contrato.DigitoVerificacionAportante2 =
                    contrato.IdEntidadPrestadoraSaludEPS = contrato.IdEntidadAdminsitraCesantiasAFP = contrato.IdEntidadAdministraPensionAFP =
                    contrato.IdTipoTrabajador_PilaOperadores = contrato.IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector = contrato.IdSubTipoCotizante_PensionadoAsociadoAFP =
                    contrato.IdDepartamentoLabora = contrato.IdMunicipioLabora = contrato.IdSucursalDelCliente = contrato.IdEntidadPensionAntiguaCajaNacional_FPS =
                    contrato.IdEntidadPensionadoACargo = contrato.IdTipoDeIdentificacion_AportanteSEDE = contrato.IdMunicipio_Residencia_AportanteSECCIONAL = contrato.IdEntidadPagadora_Compartida =
                    contrato.IdCajaCompensacionCCF = contrato.IdEntidadFinanciera = 
                    contrato.IdAdminsitradoraRiesgosLabARL = contrato.IdTagClaseDeRiesgo = null;
                // IdTercero is reset only in the indefinite-term and fixed-term branches. The
                // other three branches keep it.
                contrato.IdTercero = 0;
                contrato.IdCargo = contrato.IdMedioDePago = contrato.IdTagTipoEmpleado = contrato.IdTagSubtipoEmpleado = 0;

                // Pension contributor flags are cleared in all five branches.
                contrato.AportanteDelSistemaGeneralDePensiones = contrato.EnCargoDeEmpleadorPensionado = false;

                contrato.DiasPreaviso = 0;

                // Text fields are set to string.Empty, not null. This includes NumeroContrato,
                // which ValidarNumeroContratoAsync then treats as blank and regenerates.
                contrato.NumeroCuenta = contrato.NumeroSena = contrato.AreaTrabajo = contrato.IdentificacionPensionadoEmpleadorPension = 
                    contrato.PrimerNombrePensionadoEmpleadorPension = contrato.SegundoNombrePensionadoEmpleadorPension = contrato.PrimerApellidoPensionadoEmpleadorPension =
                    contrato.SegundoApellidoPensionadoEmpleadorPension = contrato.TipoIdentificacionPensionadoEmpleadorPension = contrato.TelefonoPensionadoPensionado = 
                    contrato.DireccionPensionadoPensionado = contrato.MotivosTerminacionContrato = contrato.LugarResidenciaPensionadoPensionado = contrato.EmailPensionadoPensionado =
                    contrato.NumeroContratoAnterior = contrato.NumeroContrato = string.Empty;

                contrato.NumeroMesesPreaviso = contrato.RecursoDestinadoInvestigacion = 0;
                // The percentages are nullable and are cleared to null rather than 0.
                contrato.PorcentajePagoEps = contrato.PorcentajePagoARL = contrato.PorcentajeTrabajadorDependiente = null;

                contrato.BitContratoTerminadoInformePatronal = false;
            }
            else if (tipo == EvvaRex.Modelos.Shared.Enums.Tags.TipodeContratoNomina.TerminoFijo)
            {
                // Limpiar datos de los contratos que estan obsoletos.
                contrato.Cotiza_FondoSolidaridadPensional = contrato.BitFondoSolidaridadSubsistencia = contrato.BitVendedorComisionista
                    = contrato.BitPensionadoPorVejez = contrato.BitPensionadoTrabajador = contrato.BitPensionadoCompartido = false;

                // Fixed-term branch. Unlike the other branches it keeps FechaVence and
                // DiasPreaviso, which are the values the expiry rule above depends on.
                contrato.IdentificacionAportante = contrato.IdentificacionAportante2 = contrato.DigitoVerificacionAportante = contrato.DigitoVerificacionAportante2 =
                    contrato.IdEntidadPrestadoraSaludEPS = contrato.IdEntidadAdminsitraCesantiasAFP = contrato.IdEntidadAdministraPensionAFP =
                    contrato.IdTipoTrabajador_PilaOperadores = contrato.IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector = contrato.IdSubTipoCotizante_PensionadoAsociadoAFP =
                    contrato.IdDepartamentoLabora = contrato.IdMunicipioLabora = contrato.IdSucursalDelCliente = contrato.IdEntidadPensionAntiguaCajaNacional_FPS =
                    contrato.IdEntidadPensionadoACargo = contrato.IdTipoDeIdentificacion_AportanteSEDE = contrato.IdMunicipio_Residencia_AportanteSECCIONAL = contrato.IdEntidadPagadora_Compartida =
                    contrato.IdCajaCompensacionCCF = contrato.IdEntidadFinanciera =
                    contrato.IdAdminsitradoraRiesgosLabARL = contrato.IdTagClaseDeRiesgo = null;
                // Fixed-term contracts also lose IdTercero, the same as indefinite-term contracts.
                contrato.IdTercero = 0;
                contrato.IdCargo = contrato.IdMedioDePago = contrato.IdTagTipoEmpleado = contrato.IdTagSubtipoEmpleado = 0;

                contrato.AportanteDelSistemaGeneralDePensiones = contrato.EnCargoDeEmpleadorPensionado = false;

                contrato.NumeroCuenta = contrato.NumeroSena = contrato.AreaTrabajo = contrato.IdentificacionPensionadoEmpleadorPension =
                    contrato.PrimerNombrePensionadoEmpleadorPension = contrato.SegundoNombrePensionadoEmpleadorPension = contrato.PrimerApellidoPensionadoEmpleadorPension =
                    contrato.SegundoApellidoPensionadoEmpleadorPension = contrato.TipoIdentificacionPensionadoEmpleadorPension = contrato.TelefonoPensionadoPensionado =
                    contrato.DireccionPensionadoPensionado = contrato.MotivosTerminacionContrato = contrato.LugarResidenciaPensionadoPensionado = contrato.EmailPensionadoPensionado =
                    contrato.NumeroContratoAnterior = contrato.NumeroContrato = string.Empty;

                contrato.NumeroMesesPreaviso = contrato.RecursoDestinadoInvestigacion = 0;
                contrato.PorcentajePagoEps = contrato.PorcentajePagoARL = contrato.PorcentajeTrabajadorDependiente = null;

                // The same flag is cleared in every branch. Here and in the indefinite-term and
                // apprenticeship branches it is set separately, while the work-or-labor and
                // internship branches include it in the boolean chain.
                contrato.BitContratoTerminadoInformePatronal = false;
            }
            else if (tipo == EvvaRex.Modelos.Shared.Enums.Tags.TipodeContratoNomina.ObraOLabor)
            {
                // Limpiar datos de los contratos que estan obsoletos.
                contrato.Cotiza_FondoSolidaridadPensional = contrato.BitFondoSolidaridadSubsistencia = contrato.BitVendedorComisionista
                    = contrato.BitPensionadoPorVejez = contrato.BitPensionadoTrabajador = contrato.BitPensionadoCompartido = contrato.BitContratoTerminadoInformePatronal = false;

                // Work-or-labor branch. It clears the expiry date and notice days but keeps
                // IdTercero.
                contrato.FechaVence = null;
                contrato.IdentificacionAportante = contrato.IdentificacionAportante2 = contrato.DigitoVerificacionAportante = contrato.DigitoVerificacionAportante2 =
                    contrato.IdEntidadPrestadoraSaludEPS = contrato.IdEntidadAdminsitraCesantiasAFP = contrato.IdEntidadAdministraPensionAFP =
                    contrato.IdTipoTrabajador_PilaOperadores = contrato.IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector = contrato.IdSubTipoCotizante_PensionadoAsociadoAFP =
                    contrato.IdDepartamentoLabora = contrato.IdMunicipioLabora = contrato.IdSucursalDelCliente = contrato.IdEntidadPensionAntiguaCajaNacional_FPS =
                    contrato.IdEntidadPensionadoACargo = contrato.IdTipoDeIdentificacion_AportanteSEDE = contrato.IdMunicipio_Residencia_AportanteSECCIONAL = contrato.IdEntidadPagadora_Compartida =
                    contrato.IdCajaCompensacionCCF = contrato.IdEntidadFinanciera =
                    contrato.IdAdminsitradoraRiesgosLabARL = contrato.IdTagClaseDeRiesgo = null;
                // IdCargo and the employee type tags go to 0 here as well. A later ValidarCargo or
                // ValidarClasificacionNominaElect then reports them as missing.
                contrato.IdCargo = contrato.IdMedioDePago = contrato.IdTagTipoEmpleado = contrato.IdTagSubtipoEmpleado = 0;

                contrato.AportanteDelSistemaGeneralDePensiones = contrato.EnCargoDeEmpleadorPensionado = false;

                contrato.DiasPreaviso = 0;

                contrato.NumeroCuenta = contrato.NumeroSena = contrato.AreaTrabajo = contrato.IdentificacionPensionadoEmpleadorPension =
                    contrato.PrimerNombrePensionadoEmpleadorPension = contrato.SegundoNombrePensionadoEmpleadorPension = contrato.PrimerApellidoPensionadoEmpleadorPension =
                    contrato.SegundoApellidoPensionadoEmpleadorPension = contrato.TipoIdentificacionPensionadoEmpleadorPension = contrato.TelefonoPensionadoPensionado =
                    contrato.DireccionPensionadoPensionado = contrato.MotivosTerminacionContrato = contrato.LugarResidenciaPensionadoPensionado = contrato.EmailPensionadoPensionado =
                    contrato.NumeroContratoAnterior = contrato.NumeroContrato = string.Empty;

                contrato.NumeroMesesPreaviso = contrato.RecursoDestinadoInvestigacion = 0;
                contrato.PorcentajePagoEps = contrato.PorcentajePagoARL = contrato.PorcentajeTrabajadorDependiente = null;
            }
            else if (tipo == EvvaRex.Modelos.Shared.Enums.Tags.TipodeContratoNomina.Aprendizaje)
            {
                // Limpiar datos de los contratos que estan obsoletos.
                contrato.Cotiza_FondoSolidaridadPensional = contrato.BitFondoSolidaridadSubsistencia = contrato.BitVendedorComisionista
                    = contrato.BitPensionadoPorVejez = contrato.BitPensionadoTrabajador = contrato.BitPensionadoCompartido = false;

                // Apprenticeship branch. It clears the same fields as work-or-labor, keeps
                // IdTercero, and clears the employer-report flag on its own line.
                contrato.FechaVence = null;
                contrato.IdentificacionAportante = contrato.IdentificacionAportante2 = contrato.DigitoVerificacionAportante = contrato.DigitoVerificacionAportante2 =
                    contrato.IdEntidadPrestadoraSaludEPS = contrato.IdEntidadAdminsitraCesantiasAFP = contrato.IdEntidadAdministraPensionAFP =
                    contrato.IdTipoTrabajador_PilaOperadores = contrato.IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector = contrato.IdSubTipoCotizante_PensionadoAsociadoAFP =
                    contrato.IdDepartamentoLabora = contrato.IdMunicipioLabora = contrato.IdSucursalDelCliente = contrato.IdEntidadPensionAntiguaCajaNacional_FPS =
                    contrato.IdEntidadPensionadoACargo = contrato.IdTipoDeIdentificacion_AportanteSEDE = contrato.IdMunicipio_Residencia_AportanteSECCIONAL = contrato.IdEntidadPagadora_Compartida =
                    contrato.IdCajaCompensacionCCF = contrato.IdEntidadFinanciera =
                    contrato.IdAdminsitradoraRiesgosLabARL = contrato.IdTagClaseDeRiesgo = null;
                // No IdTercero reset in this branch.
                contrato.IdCargo = contrato.IdMedioDePago = contrato.IdTagTipoEmpleado = contrato.IdTagSubtipoEmpleado = 0;

                contrato.AportanteDelSistemaGeneralDePensiones = contrato.EnCargoDeEmpleadorPensionado = false;

                contrato.DiasPreaviso = 0;

                contrato.NumeroCuenta = contrato.NumeroSena = contrato.AreaTrabajo = contrato.IdentificacionPensionadoEmpleadorPension =
                    contrato.PrimerNombrePensionadoEmpleadorPension = contrato.SegundoNombrePensionadoEmpleadorPension = contrato.PrimerApellidoPensionadoEmpleadorPension =
                    contrato.SegundoApellidoPensionadoEmpleadorPension = contrato.TipoIdentificacionPensionadoEmpleadorPension = contrato.TelefonoPensionadoPensionado =
                    contrato.DireccionPensionadoPensionado = contrato.MotivosTerminacionContrato = contrato.LugarResidenciaPensionadoPensionado = contrato.EmailPensionadoPensionado =
                    contrato.NumeroContratoAnterior = contrato.NumeroContrato = string.Empty;

                contrato.NumeroMesesPreaviso = contrato.RecursoDestinadoInvestigacion = 0;
                contrato.PorcentajePagoEps = contrato.PorcentajePagoARL = contrato.PorcentajeTrabajadorDependiente = null;

                contrato.BitContratoTerminadoInformePatronal = false;
            }
            else if (tipo == EvvaRex.Modelos.Shared.Enums.Tags.TipodeContratoNomina.PracticasOPasantias)
            {
                // Limpiar datos de los contratos que estan obsoletos.
                contrato.Cotiza_FondoSolidaridadPensional = contrato.BitFondoSolidaridadSubsistencia = contrato.BitVendedorComisionista
                    = contrato.BitPensionadoPorVejez = contrato.BitPensionadoTrabajador = contrato.BitPensionadoCompartido = contrato.BitContratoTerminadoInformePatronal = false;

                // Internship branch. It matches work-or-labor field for field, including keeping
                // IdTercero.
                contrato.FechaVence = null;
                contrato.IdentificacionAportante = contrato.IdentificacionAportante2 = contrato.DigitoVerificacionAportante = contrato.DigitoVerificacionAportante2 =
                    contrato.IdEntidadPrestadoraSaludEPS = contrato.IdEntidadAdminsitraCesantiasAFP = contrato.IdEntidadAdministraPensionAFP =
                    contrato.IdTipoTrabajador_PilaOperadores = contrato.IdTipoCotizanteJubilado_FondoPensionesEmpleadosSector = contrato.IdSubTipoCotizante_PensionadoAsociadoAFP =
                    contrato.IdDepartamentoLabora = contrato.IdMunicipioLabora = contrato.IdSucursalDelCliente = contrato.IdEntidadPensionAntiguaCajaNacional_FPS =
                    contrato.IdEntidadPensionadoACargo = contrato.IdTipoDeIdentificacion_AportanteSEDE = contrato.IdMunicipio_Residencia_AportanteSECCIONAL = contrato.IdEntidadPagadora_Compartida =
                    contrato.IdCajaCompensacionCCF = contrato.IdEntidadFinanciera =
                    contrato.IdAdminsitradoraRiesgosLabARL = contrato.IdTagClaseDeRiesgo = null;
                contrato.IdCargo = contrato.IdMedioDePago = contrato.IdTagTipoEmpleado = contrato.IdTagSubtipoEmpleado = 0;

                contrato.AportanteDelSistemaGeneralDePensiones = contrato.EnCargoDeEmpleadorPensionado = false;

                contrato.DiasPreaviso = 0;

                contrato.NumeroCuenta = contrato.NumeroSena = contrato.AreaTrabajo = contrato.IdentificacionPensionadoEmpleadorPension =
                    contrato.PrimerNombrePensionadoEmpleadorPension = contrato.SegundoNombrePensionadoEmpleadorPension = contrato.PrimerApellidoPensionadoEmpleadorPension =
                    contrato.SegundoApellidoPensionadoEmpleadorPension = contrato.TipoIdentificacionPensionadoEmpleadorPension = contrato.TelefonoPensionadoPensionado =
                    contrato.DireccionPensionadoPensionado = contrato.MotivosTerminacionContrato = contrato.LugarResidenciaPensionadoPensionado = contrato.EmailPensionadoPensionado =
                    contrato.NumeroContratoAnterior = contrato.NumeroContrato = string.Empty;

                contrato.NumeroMesesPreaviso = contrato.RecursoDestinadoInvestigacion = 0;
                // The last branch. A contract type outside these five falls through with no field
                // cleared.
                contrato.PorcentajePagoEps = contrato.PorcentajePagoARL = contrato.PorcentajeTrabajadorDependiente = null;
            }
        }

        /// <summary>
        /// Both electronic payroll classification tags are required for every contract, whether or
        /// not the person is an employee. A value of 0 means unset.
        /// </summary>
        public static void ValidarClasificacionNominaElect(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            ter.EstadoValidar.HandleError(
                                    contrato.IdTagTipoEmpleado == 0,
                                    Errors.NOMINA_TipoTrabajadorRequerido);

            ter.EstadoValidar.HandleError(
                                    contrato.IdTagSubtipoEmpleado == 0,
                                    Errors.NOMINA_SubTipoTrabajadorRequerido);
        }

        /// <summary>
        /// Checks that the entity identified by idTercero carries the role tag rolEsperado. Ids
        /// that are null or 0 are skipped. The tag is loaded only to supply its NombreTag as the
        /// error message argument.
        /// </summary>
        private async static Task ValidarRolTerceroNomina(Merlin_Contratos ter, decimal? idTercero, EvvaRexTags rolEsperado, DapperContext context)
        {
            if (!idTercero.IsZeroOrNull())
            {
                var tag = await TagFuncs.GetTagByIdAsync((int)rolEsperado, context);
                // A stub record with only NumIdContrato set is enough for the tag lookup, so the
                // referenced entity is never fully loaded.
                var terRol = new Merlin_Contratos() { NumIdContrato = idTercero.Value };
                // The error code is shared by all roles. Only the tag name passed as an argument
                // tells the EPS, pension and severance cases apart.
                ter.EstadoValidar.HandleError(
                                    !await ((IEtiquetable)terRol).IsTaggedAsync(rolEsperado, context),
                                    Errors.NOMINA_SeEsperabaRolEspecifico, new object[] { tag.NombreTag });
            }
        }

        /// <summary>
        /// An entry date equal to default(DateTime), which is DateTime.MinValue, is treated as
        /// never entered. Any other date passes. The cloned context is not used by the check.
        /// </summary>
        public static void ValidarFechaIngresoContrato(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                ter.EstadoValidar.HandleError(
                                                contrato.FechaIngreso == default(DateTime),
                                                Errors.NOMINA_FechaIngresoNoEsValida);
            }
        }

        /// <summary>
        /// Despite its name this method reports nothing. It fills a missing ARL from the company
        /// parameter "NominaArlEmpresa". If the parameter is also null, the property stays null.
        /// </summary>
        public static async Task ValidarArlContratoAsync(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                if (contrato.IdAdminsitradoraRiesgosLabARL.IsZeroOrNull())
                contrato.IdAdminsitradoraRiesgosLabARL = await Cache.GetParmAsync<decimal?>("NominaArlEmpresa", dpCx);

                // Flagged for update on every call, including when the contract already had an ARL
                // and nothing changed.
                contrato.AddToUpdateList(nameof(contrato.IdAdminsitradoraRiesgosLabARL));
            }
        }

        /// <summary>
        /// Same pattern as the ARL method, using the company parameter "NominaCcfEmpresa" to fill a
        /// missing compensation fund.
        /// </summary>
        public static async Task ValidarCcfContratoAsync(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (var dpCx = context.Clone())
            {
                if (contrato.IdCajaCompensacionCCF.IsZeroOrNull())
                    contrato.IdCajaCompensacionCCF = await Cache.GetParmAsync<decimal?>("NominaCcfEmpresa", dpCx);

                // Always flagged for update, even when the existing value was kept.
                contrato.AddToUpdateList(nameof(contrato.IdCajaCompensacionCCF));
            }               
        }

        /// <summary>
        /// Generates a contract number when the contract has none. The format is the person's
        /// trimmed NIT, a hyphen, and a sequence number that is not already used by any of the
        /// person's stored contracts. A contract that already has a number is left as is, and no
        /// duplicate check is made on it.
        /// </summary>
        public static async Task ValidarNumeroContratoAsync(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Loads every contract of the person, each with its concepts, only to compare
                // numbers. Run this after the person's NumIdContrato is known.
                var contratos = await GetContratosNominaPersonaAsync(ter, dpCx);

                if (contrato.NumeroContrato.IsNullOrEmptyOrWhiteSpace())
                {
                    bool contratoExiste = true;
                    // Numbering starts one past the count of existing contracts. Example: with two
                    // stored contracts numbered "900-1" and "900-3", it first tries "900-3", finds
                    // it taken, and then settles on "900-4".
                    int max = contratos.Count();
                    // contratoExiste is never set to false, so the loop ends only through the
                    // break below, once a free number is found.
                    while (contratoExiste)
                    {
                        max++;

                        contrato.NumeroContrato = $"{ter.StrNitUsuario.Trim()}-{max}";

                        // The match is exact and case-sensitive ordinal string equality. A stored
                        // number with extra spaces would not count as taken.
                        var contratoConsulta = contratos.Where(x => x.NumeroContrato == contrato.NumeroContrato).FirstOrDefault();
                        if (contratoConsulta == null)
                        {
                            break;
                        }
                    }

                    // Registered for refresh as well as update, so the generated number can be
                    // shown to the caller.
                    contrato.AddToRefreshAndUpdateList(nameof(contrato.NumeroContrato));
                }
            }
        }

        /// <summary>
        /// Employees must have a payroll payment method. An IdMedioDePago of 0 is treated as none.
        /// </summary>
        public static void ValidarMedioPagoNomina(Merlin_Contratos ter, EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using(DapperContext dpCx = context.Clone())
            {
                ter.EstadoValidar.HandleError(
                            ter.BitEmpleado && contrato.IdMedioDePago == 0,
                            Errors.TERCERO_EmpleadoMedioDePagoNomina);
            }
        }

        /// <summary>
        /// Replaces the person's contract collection with a new list built from the query result.
        /// Each contract in it has its cargo and optional concepts attached.
        /// </summary>
        public static async Task SetContratosNominaPersonaAsync(Merlin_Contratos tercero, DapperContext context)
        {
            tercero.EvvaRex_NM_Contratos = [.. await GetContratosNominaPersonaAsync(tercero, context)];
        }

        /// <summary>
        /// Reads contracts by IdTercero, which is matched against the person's NumIdContrato, and
        /// joins each contract to its cargo. After the query, the optional concepts are loaded into
        /// every contract. The result is an empty list when the person has no contracts.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Contratos>> GetContratosNominaPersonaAsync(Merlin_Contratos tercero, DapperContext context)
        {
            // No se puede obtener la información del tercero, porque se necesita desde antes de tener toda la info de él, y si necesitamos obtener toda la info, no valida algunas cosas.
            using (DapperContext dpCx = context.Clone())
            {
                // Sólo para cargo de detalle....
                string cmd = "select Co.*, Ca.Id as _SplitPoint_, Ca.* " +
                            " from EvvaRex_NM_Contratos as Co left outer join EvvaRex_NM_Cargos as Ca on Co.IdCargo = Ca.Id " +
                            " where IdTercero = @IdTercero ";

                // Dapper multi-mapping: the row is split at the _SplitPoint_ alias, so the
                // contract columns go to the first object and the Ca.* columns to the second.
                // Because of the left join, a contract without a cargo gets a null
                // EvvaRex_NM_Cargos, and callers must allow for it.
                var contratos = (await dpCx.QueryAsync<EvvaRex_NM_Contratos>(
                                                                        cmd,
                                                                        new[] { typeof(EvvaRex_NM_Contratos), typeof(EvvaRex_NM_Cargos) },
                                                                        (object[] objects) =>
                                                                        {
                                                                            // objects[0] holds the contract columns from Co.*
                                                                            // and objects[1] holds the cargo columns after the
                                                                            // split point.
                                                                            var mov = (EvvaRex_NM_Contratos)objects[0];
                                                                            mov.EvvaRex_NM_Cargos = (EvvaRex_NM_Cargos)objects[1];
                                                                            return mov;
                                                                        },
                                                                        new
                                                                        {
                                                                            IdTercero = tercero.NumIdContrato
                                                                        },
                                                                        null,
                                                                        true,
                                                                        "_SplitPoint_")).ToList();

                // Concepts are loaded one contract at a time, each with its own queries. The cost
                // grows with the number of contracts.
                foreach (var contrato in contratos)
                {
                    await GetConceptosOpcionalesContratoAsync(contrato, dpCx);
                }

                return contratos;
            }
        }

        /// <summary>
        /// Prepares the contract's optional concepts with SetConceptosOpcionalesPorContratoAsync
        /// and then reloads them from the database. The Set call is awaited first, so the list read
        /// afterwards reflects its effects.
        /// </summary>
        public static async Task GetConceptosOpcionalesContratoAsync(EvvaRex_NM_Contratos contrato, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                await SetConceptosOpcionalesPorContratoAsync(contrato, dpCx);

                // Replaces the collection with a new list, discarding any concepts that were
                // attached to the contract before.
                contrato.EvvaRex_NM_Contratos_Conceptos = [.. await GetConceptosOpcionalesContratoAsync(contrato.Id, dpCx)];
            }
        }

        /// <summary>
        /// Returns the concept rows of one contract, each with its payroll concept definition
        /// attached. The result is an empty list when the contract has no concepts.
        /// </summary>
        public static async Task<List<EvvaRex_NM_Contratos_Conceptos>> GetConceptosOpcionalesContratoAsync(decimal idContrato, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // Sólo para cargo de detalle....
                string cmd = "select Ct.*, Ct.Id as _SplitPoint_, Cp.*" + //2025-09-08 - se cambio el campo splitOn por Id 
                            "    from EvvaRex_NM_Contratos_Conceptos as Ct" +
                            "        left outer join EvvaRex_NM_ConceptosDeNomina Cp on Ct.IdConcepto = Cp.Id" +
                            "    where Ct.IdContrato = @IdContrato ";

                // The splitOn argument "Id" marks where the EvvaRex_NM_ConceptosDeNomina columns
                // start. With the left join, a concept row whose IdConcepto has no match gets a
                // null EvvaRex_NM_ConceptosDeNomina.
                var concs = new List<EvvaRex_NM_Contratos_Conceptos>(await dpCx.QueryAsync<EvvaRex_NM_Contratos_Conceptos>(
                                                                        cmd,
                                                                        new[] { typeof(EvvaRex_NM_Contratos_Conceptos), typeof(EvvaRex_NM_ConceptosDeNomina) },
                                                                        (object[] objs) =>
                                                                        {
                                                                            // objs[0] is the contract-concept row and objs[1] is
                                                                            // the joined payroll concept, which may be null.
                                                                            var cont = (EvvaRex_NM_Contratos_Conceptos)objs[0];
                                                                            cont.EvvaRex_NM_ConceptosDeNomina = (EvvaRex_NM_ConceptosDeNomina)objs[1];
                                                                            return cont;
                                                                        },
                                                                        new
                                                                        {
                                                                            IdContrato = idContrato
                                                                        },
                                                                        null,
                                                                        true,
                                                                        "Id"));
                // The list is a new copy of the query result, so the caller can change it freely.
                return concs;
            }
        }
    }
}
