/*
 * Imports contracts from template rows, loads a cycle's payroll detail into per-contract
 * templates, and recalculates a template's social security deductions and hour-based concepts.
 * Import resolves the position, payment method, bank and social security entities, then validates
 * the contract and adds dependent absences. Loading builds one NominaLiteTemplate per active
 * contract, either reusing the cycle's rows or taking over the previous cycle's rows. The
 * calculation methods all work on that template: its contract, its DetalleNomina list, its
 * computed values and its Context. CalcularTotalesNominaAsync runs Totalizar before and after the
 * deduction steps so each step sees a current BaseSeguridadSocial.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using Dapper;
using System.Data;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.CacheInfo;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Nomina;
using System.Linq;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using DocumentFormat.OpenXml.Office2013.Excel;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Contabilidad;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Ends without error when the third party already has an active contract or no position
        /// matches. A bank, payment method, tag or entity that is not found does not stop the
        /// import: it is stored as 0 or null. Dependent concepts are added only when validation
        /// leaves the contract with a non-zero Id.
        /// </summary>
        static async Task Terceros_Contratos_CreateFromAsync(Merlin_Contratos tercero, ImportarContratosTemplate item, List<EvvaRex_NM_Cargos> cargos, List<Merlin_MediosPago> mediosPago, DapperContext cxApp)
        {
            // Only one active contract per third party is created here, so importing the same row
            // again does nothing.
            EvvaRex_NM_Contratos contratoActivo = await GetContratoActivoAsync(tercero.NumIdContrato, cxApp);
            if (contratoActivo != null)
                return; // "Contrato activo"

            // The position must match both description and basic salary. If no position matches,
            // the row is skipped.
            EvvaRex_NM_Cargos cargo = cargos.Where(x => x.Descripcion == item.Cargo
                                                    && x.SalarioBasico == item.SalBasico)
                                            .FirstOrDefault();
            if (cargo == null)
                return;
            // No match gives null, which is stored as IdMedioDePago 0 below.
            Merlin_MediosPago medio = mediosPago.Where(x => x.StrDescripcionMedioPago == item.MedioPago)
                                                .FirstOrDefault();
            // The bank is looked up by name and the social security entities by identification
            // number. Any of these may be null: the bank then maps to 0 and the entities to null
            // ids.
            Merlin_Contratos banco = await TerceroFuncs.GetByNombreAsync(item.Banco, cxApp);
            Merlin_Contratos arl = await TerceroFuncs.GetByIdentificacionAsync(item.NitArl, cxApp);
            Merlin_Contratos afpPe = await TerceroFuncs.GetByIdentificacionAsync(item.NitAfpPension, cxApp);
            Merlin_Contratos afpCe = await TerceroFuncs.GetByIdentificacionAsync(item.NitAfpCesantias, cxApp);
            Merlin_Contratos eps = await TerceroFuncs.GetByIdentificacionAsync(item.NitEPS, cxApp);
            Merlin_Contratos ccf = await TerceroFuncs.GetByIdentificacionAsync(item.NitCajaCompensacion, cxApp);

            EvvaRex_Tags tagTipoTrab = await Funcs.GetTagByCodigoAsync(item.TipoTrabajador, EvvaRexTagsGroups.NM_TipoTrabajador, cxApp);
            EvvaRex_Tags tagSubtTrab = await Funcs.GetTagByCodigoAsync(item.SubtipoTrabajador, EvvaRexTagsGroups.NM_SubtipoTrabajador, cxApp);

            // The template date is not nullable, so default(DateTime) stands for an empty cell and
            // becomes a contract with no expiry date.
            DateTime? fechaVence = new DateTime?(item.FechaVenceContrato);

            if (fechaVence.Value == default(DateTime))
                fechaVence = null;

            EvvaRex_NM_Contratos contrato = new EvvaRex_NM_Contratos
            {
                IdTercero = tercero.NumIdContrato,              // num id tercero

                ContratoActivo = true,                          // activo
                NumeroContrato = $"{tercero.StrNitUsuario}-1",  // N° de contrato
                IdSedeLaboral = null,                           // sede lab
                FechaIngreso = item.FechaIngreso,               // fecha ingreso
                FechaVence = fechaVence,                        // vencimiento
                FechaRetiro = item.FechaRetiro,                 // fecha retiro
                UltimasVacaciones = item.UltimasVacaciones,     // últ. vac

                IdCargo = cargo.Id,                             // Cargo
                EvvaRex_NM_Cargos = cargo,
                IdMedioDePago = medio == null ? 0 : medio.IntIdmedioPago,       // Medio de pago
                UsarSalarioDelCargo = true,                                     // Usar salario del cargo
                CuentaBancaria = item.Cuenta,                                   // Cuenta
                TipoCuentaBancaria = Funcs.IdTipoCuentaBancariaToCodigo(item.TipoCuenta),   // Tipo cuenta
                IdEntidadFinanciera = banco == null ? 0 : banco.NumIdContrato,  // Entidad financiera

                IdAdminsitradoraRiesgosLabARL = arl == null ? null : (decimal?)arl.NumIdContrato,             // Id ARL
                IdEntidadAdministraPensionAFP = afpPe == null ? null : (decimal?)afpPe.NumIdContrato,         // Id AFP pensión
                IdEntidadAdminsitraCesantiasAFP = afpCe == null ? null : (decimal?)afpCe.NumIdContrato,       // Id AFP cesantías
                IdEntidadPrestadoraSaludEPS = eps == null ? null : (decimal?)eps.NumIdContrato,               // Id EPS
                IdCajaCompensacionCCF = ccf == null ? null : (decimal?)ccf.NumIdContrato,                     // Id CCF

                SubsidioTransporte = true,                      // Rel. subsidio transporte
                SalarioIntegral = item.SalarioIntegral,         // Salario integral
                ValorSalario = item.SalBasico,                  // Salario básico

                IdTipoContrato = item.TipoContrato,             // Tipo de contrato
                EvvaRex_NM_TiposDeContrato = await cxApp.Select<EvvaRex_NM_TiposDeContrato>().Where(x => x.Id == item.TipoContrato).FirstOrDefaultAsync(),

                IdTagTipoEmpleado = tagTipoTrab == null ? 0 : tagTipoTrab.IdTag,                              // Tipo de trabajador
                IdTagSubtipoEmpleado = tagSubtTrab == null ? 0 : tagSubtTrab.IdTag,                           // Subtipo de trabajador  (ítem 20)

                AltoRiesgoPension = item.AltoRiesgoPension,      // Trab. alto riesgo pensional   (ítem 40)
            };

            // The check below relies on this call setting contrato.Id. If the Id is still 0, no
            // dependent concepts are created.
            await TerceroFuncs.ValidateContratoNomina(tercero, contrato, cxApp, VldConstants.ValidateAll);

            if (contrato.Id != 0)
            {
                // conceptos dependientes
                await CrearAusentismoProgramadoDesdeImportacionAsync(contrato, item, cxApp, cxApp);
            }
        }


        /// <summary>
        /// Because &amp; binds tighter than ||, a null result always falls back to the previous
        /// cycle, whatever heredar says. An empty list falls back only when heredar is true.
        /// Otherwise the empty list is returned. The previous cycle is taken to be the key minus
        /// one, so cycle 15 reads cycle 14.
        /// </summary>
        static async Task<List<EvvaRex_NM_Nomina>> GetDetalleNominaCicloHeredadoAsync(decimal numClaveCiclo, bool heredar, DapperContext dpCx)
        {
            // detalle en nómina del ciclo actual
            List<EvvaRex_NM_Nomina> tmpDetalle = await GetDetalleNominaCicloAsync(numClaveCiclo, dpCx);

            // sin detalle: se toma el del ciclo anterior
            if (tmpDetalle == null || tmpDetalle.Count() == 0 & heredar)
                tmpDetalle = await GetDetalleNominaCicloAsync(numClaveCiclo - 1, dpCx);

            return tmpDetalle;
        }


        /// <summary>
        /// Adds one template to templates for each active contract in the cycle. When the contract
        /// query returns null, nothing is added.
        /// </summary>
        static async Task CargarPlantillasNominaLiteAsync(
                            decimal numClaveCiclo,
                            bool heredar,
                            bool modoInteractivo,
                            ObservableCollection<NominaLiteTemplate> templates,
                            List<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato> conceptos,
                            List<EvvaRex_NM_Nomina> detalle,
                            DapperContext dpCx)
        {
            List<EvvaRex_NM_Contratos> contratos = await GetContratosActivosCicloAsync(numClaveCiclo, dpCx);

            if (contratos == null)
                return;

            foreach (EvvaRex_NM_Contratos contrato in contratos)
            {
                // Replaces the contract type's legal concepts with those of this contract type.
                // AplicaConceptoSalud and ApropiacionPensionAsync read this collection, so it must
                // be set before any totals are calculated.
                contrato.EvvaRex_NM_TiposDeContrato.EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato =
                    new ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>(conceptos.Where(x => x.IdTipoContrato == contrato.IdTipoContrato).ToList());

                NominaLiteTemplate tmpTemplate = await CompletarPlantillaNominaLiteAsync(null, numClaveCiclo, contrato, dpCx);

                // When inheriting, rows from the previous cycle are moved onto this cycle.
                // Otherwise the template keeps only its own contract's rows from detalle.
                if (heredar)
                    HeredarDetalleNomina(tmpTemplate, detalle, numClaveCiclo);
                else
                    tmpTemplate.DetalleNomina = detalle.Where(x => x.IdContrato == tmpTemplate.Contrato.Id).ToList();

                LlenarTemplateNomina(tmpTemplate);

                // Handlers are attached only in interactive mode, so batch runs do not react to
                // property changes.
                if (modoInteractivo)
                    tmpTemplate.PropertyChanged += TmpTemplate_PropertyChanged;

                templates.Add(tmpTemplate);
            }
        }


        /// <summary>
        /// Changes the rows in detalle itself, not copies: each one gets the new cycle and Id 0, so
        /// it is treated as a new row in this cycle, and is then added to the template.
        /// </summary>
        static void HeredarDetalleNomina(NominaLiteTemplate template, List<EvvaRex_NM_Nomina> detalle, decimal numClaveCiclo)
        {
            foreach (EvvaRex_NM_Nomina d in detalle.Where(x => x.IdContrato == template.Contrato.Id).ToList())
            {
                d.IdCiclo = numClaveCiclo;
                d.Id = 0;
                template.DetalleNomina.Add(d);
            }
        }


        /// <summary>
        /// The first Totalizar sets BaseSeguridadSocial, which decides the branch. A base of zero
        /// or less removes the health and pension rows instead of calculating them. Health and
        /// pension run before the solidarity fund, and the final Totalizar adds in every value they
        /// set.
        /// </summary>
        public static async Task CalcularTotalesNominaAsync(NominaLiteTemplate t)
        {
            Totalizar(t);

            // Si no aplica seg. social...
            if (t.BaseSeguridadSocial <= 0)
            {
                await EliminarConceptosPrestacionPagadosSSAsync(t);
                // Totals are recalculated because rows were just removed from DetalleNomina.
                Totalizar(t);
                return;
            }

            // Nómina
            await ApropiacionSaludAsync(t);
            await ApropiacionPensionAsync(t);
            await FondoSolidaridadPensionalAsync(t);

            Totalizar(t);
        }


        /// <summary>
        /// Part-time workers pay the employee percentage on the actual base. Everyone else goes
        /// through AplicarPorcentajeEmpleadoConBaseOMinimo. The result is stored in both the row
        /// and t.ValorEPS.
        /// </summary>
        static async Task ApropiacionSaludAsync(NominaLiteTemplate t)
        {
            if (AplicaConceptoSalud(t))
            {
                EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(ConceptosNominaSys.Salud, (DapperContext)t.Context);

                if (t.Contrato.TrabajadorDeTiempoParcial)
                    registro.Valor = AplicarPorcentajeEmpleado(t.BaseSeguridadSocial, registro.EvvaRex_NM_ConceptosDeNomina);
                else
                    registro.Valor = await AplicarPorcentajeEmpleadoConBaseOMinimo(t.Contrato, t.BaseSeguridadSocial, registro.EvvaRex_NM_ConceptosDeNomina, (DapperContext)t.Context);

                registro.Porcentaje = registro.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleado;
                t.ValorEPS = registro.Valor;

                await new LiteTemplateScope { t = t }.CreaODesapareceConceptoAsync(registro);
            }
        }


        /// <summary>
        /// Health applies only if the contract type lists it as a legal concept. A contract-level
        /// row then decides through its Activo flag. With no contract-level row, health applies by
        /// default.
        /// </summary>
        static bool AplicaConceptoSalud(NominaLiteTemplate t)
        {
            EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato conceptoLey = t.Contrato.EvvaRex_NM_TiposDeContrato.EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato
                                                                            .Where(x => x.IdConcepto == (int)ConceptosNominaSys.Salud)
                                                                            .FirstOrDefault();
            if (conceptoLey == null)
                return false;

            EvvaRex_NM_Contratos_Conceptos conceptoContrato = t.Contrato.EvvaRex_NM_Contratos_Conceptos
                                                                    .Where(x => x.IdConcepto == (int)ConceptosNominaSys.Salud)
                                                                    .FirstOrDefault();

            return conceptoContrato != null ? conceptoContrato.Activo : true;
        }


        /// <summary>
        /// Unlike health, pension uses AplicarPorcentajeEmpleadoConBaseOMinimo for every worker,
        /// part-time ones included. A contract type without a pension legal concept leaves the rows
        /// and ValorPension untouched.
        /// </summary>
        static async Task ApropiacionPensionAsync(NominaLiteTemplate t)
        {
            EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato existepension = t.Contrato.EvvaRex_NM_TiposDeContrato.EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato
                                                                            .Where(x => x.IdConcepto == (int)ConceptosNominaSys.Pension)
                                                                            .FirstOrDefault();
            if (existepension != null)
            {
                // When pension is optional for the contract type, the contract must carry an
                // active pension concept row. FirstOrDefault returns null when there is none, and
                // then pension does not apply.
                if (!existepension.Opcional
                    || t.Contrato.EvvaRex_NM_Contratos_Conceptos.Where(x => x.IdConcepto == (int)ConceptosNominaSys.Pension).FirstOrDefault()?.Activo == true)
                {
                    EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(ConceptosNominaSys.Pension, (DapperContext)t.Context);

                    registro.Valor = await AplicarPorcentajeEmpleadoConBaseOMinimo(t.Contrato, t.BaseSeguridadSocial, registro.EvvaRex_NM_ConceptosDeNomina, (DapperContext)t.Context);
                    registro.Porcentaje = registro.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleado;
                    t.ValorPension = registro.Valor;

                    await new LiteTemplateScope { t = t }.CreaODesapareceConceptoAsync(registro);
                }
            }
        }


        /// <summary>
        /// Resets ValorEPS and ValorPension, then removes the health and pension rows from
        /// DetalleNomina and deletes them from the database.
        /// </summary>
        static async Task EliminarConceptosPrestacionPagadosSSAsync(NominaLiteTemplate t)
        {
            t.ValorEPS = 0;
            t.ValorPension = 0;

            // Deletes run on a cloned context, which is disposed when the block ends, while the
            // row lookups still use the template's own context.
            using (DapperContext dpCx = Cx.Clone((DapperContext)t.Context))
            {
                EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(ConceptosNominaSys.Salud, (DapperContext)t.Context);

                if (registro != null)
                    await dpCx.DeleteAsync<EvvaRex_NM_Nomina>(registro);

                t.DetalleNomina.Remove(registro);

                registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(ConceptosNominaSys.Pension, (DapperContext)t.Context);

                t.DetalleNomina.Remove(registro);

                if (registro != null)
                    await dpCx.DeleteAsync<EvvaRex_NM_Nomina>(registro);
            }
        }


        /// <summary>
        /// The fund applies when the monthly salary or the social security base reaches minimum
        /// wage times the concept's ValorBase. For example, a minimum wage of 1,000,000 and a
        /// ValorBase of 4 give 4,000,000. A salary of 3,500,000 with a base of 4,200,000 still
        /// qualifies through the base. Below the threshold, an existing fund row is set to 0
        /// instead of being left unchanged.
        /// </summary>
        static async Task FondoSolidaridadPensionalAsync(NominaLiteTemplate t)
        {
            using (DapperContext dpCx = Cx.Clone((DapperContext)t.Context))
            {
                EvvaRex_NM_ConceptosDeNomina conceptoFondoSP = await Cache.GetAsync<EvvaRex_NM_ConceptosDeNomina>((int)ConceptosNominaSys.FondoSolidaridadPensional, dpCx);
                decimal salarioMinimo = await Cache.GetParmAsync<decimal>("NomSalarioMinimoLegalVigente", dpCx);
                decimal montoMinimo = salarioMinimo * conceptoFondoSP.ValorBase;
                decimal salarioBase = await GetSalarioMensual(t.Contrato, dpCx);

                if (salarioBase >= montoMinimo || t.BaseSeguridadSocial >= montoMinimo)
                {
                    // The percentage comes from the range chosen for this salary, not a fixed
                    // rate, so higher salaries can fall into higher ranges.
                    EvvaRex_NM_TablaRangosPorItem rangoFondoSP = await new SalarioFondoScope { salarioMinimo = salarioMinimo, salarioBase = salarioBase, fondoScope = new FondoSPScope { dpCx = dpCx, liteScope = new LiteTemplateScope { t = t } } }.GetRangoFondoSPAsync();
                    EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(ConceptosNominaSys.FondoSolidaridadPensional, dpCx);

                    registro.Valor = AplicarPorcentaje(t.BaseSeguridadSocial, rangoFondoSP.PorcentajeEmpleado);
                    registro.Porcentaje = registro.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleado;
                    t.ValorFondoSP = registro.Valor;

                    await new LiteTemplateScope { t = t }.CreaODesapareceConceptoAsync(registro);
                }
                else if (new LiteTemplateScope { t = t }.ExisteConcepto(ConceptosNominaSys.FondoSolidaridadPensional, dpCx))
                {
                    EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(ConceptosNominaSys.FondoSolidaridadPensional, dpCx);

                    registro.Valor = 0;
                    t.ValorFondoSP = 0;

                    await new LiteTemplateScope { t = t }.CreaODesapareceConceptoAsync(registro);
                }
            }
        }


        /// <summary>
        /// The value is hours times the hourly base salary, rounded to whole units: 8 hours at
        /// 5,000 gives 40,000. For the two leave concepts, horas counts days. The days are turned
        /// into hours and the value is recalculated from them.
        /// </summary>
        static async Task HorasParcialesAsync(NominaLiteTemplate t, ConceptosNominaSys concepto, decimal horas, decimal horasDia)
        {
            decimal valor = Math.Round(horas * t.SalarioBasicoHora, 0);

            // registro de nómina
            EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(concepto, (DapperContext)t.Context);

            registro.CantidadHoras = horas;
            registro.Valor = valor;

            switch (concepto)
            {
                case ConceptosNominaSys.HorasDiaBasicoDia:
                    t.HorasBasicoVal = valor;
                    break;
                case ConceptosNominaSys.DiasLicenciaRemunerada:
                    // With horasDia 8, 2 days give 16 hours and a value of 16 times the hourly
                    // salary.
                    registro.CantidadHoras = horas * horasDia;
                    registro.CantidadDias = horas;
                    registro.Valor = Math.Round(registro.CantidadHoras * t.SalarioBasicoHora, 0);
                    t.DiasLicenciaRemuneradaVal = registro.Valor;
                    break;
                case ConceptosNominaSys.InasistenciaPorMaternidadPaternidadAdoptante:
                    // This case multiplies by t.HorasDia, not by the horasDia parameter.
                    registro.CantidadHoras = horas * t.HorasDia;
                    registro.CantidadDias = horas;
                    registro.Valor = Math.Round(registro.CantidadHoras * t.SalarioBasicoHora, 0);
                    t.DiasLicenciaMaternidadPaternidadVal = registro.Valor;
                    break;
            }

            await new LiteTemplateScope { t = t }.CreaODesapareceConceptoAsync(registro);
        }

        /// <summary>
        /// Stores the given value on the concept row as it is, with no percentage or rounding
        /// applied.
        /// </summary>
        static async Task ValorSaludAsync(NominaLiteTemplate t, ConceptosNominaSys concepto, decimal valor)
        {
            EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(concepto, (DapperContext)t.Context);
            registro.Valor = valor;

            await new LiteTemplateScope { t = t }.CreaODesapareceConceptoAsync(registro);
        }


        /// <summary>
        /// The value is the hourly salary times the hours times the employer percentage, rounded to
        /// whole units. For example, 5,000 × 4 × (35 / 100) = 7,000. Concepts other than the three
        /// surcharges below get their row updated but no template total.
        /// </summary>
        static async Task HorasEmpleadorAsync(NominaLiteTemplate t, ConceptosNominaSys concepto, decimal horas)
        {
            // regsitro de nómina
            EvvaRex_NM_Nomina registro = await new LiteTemplateScope { t = t }.GetCrearConcepto(concepto, (DapperContext)t.Context);

            registro.CantidadHoras = horas;
            registro.Porcentaje = registro.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleador;
            registro.Valor = Math.Round(t.SalarioBasicoHora * horas * (registro.EvvaRex_NM_ConceptosDeNomina.PorcentajeEmpleador / 100), 0);

            switch (concepto)
            {
                case ConceptosNominaSys.RecargoHoraNocturna:
                    t.HRNVal = registro.Valor;
                    break;
                case ConceptosNominaSys.RecargoHoraDominicalOFestivoDiurno:
                    t.HRDDFVal = registro.Valor;
                    break;
                case ConceptosNominaSys.RecargoHoraDominicalOFestivoNocturno:
                    t.HRNDFVal = registro.Valor;
                    break;
            }

            await new LiteTemplateScope { t = t }.CreaODesapareceConceptoAsync(registro);
        }
    }
}
