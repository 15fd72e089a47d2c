/*
 * Payroll routines that load contracts for an electronic-payroll reporting period, open and close
 * payroll cycles, export active contracts to Excel, keep ledger accounts per position and payroll
 * concept in step with the concepts, mark cycles as electronically transmitted and queue payment
 * receipts for printing. Each public method clones the given context into its own connection and
 * disposes it when done. Validation problems are recorded in the entity's EstadoValidar instead of
 * being thrown, so callers must inspect it afterwards. UpdateCuentasCargoConCuentaConceptosAsync
 * chains GetCuentasContablesCargoAsync and SaveCuentasPorCargoAsync, so changes to either affect
 * it.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.BussinessObjects.Tasks;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Printing.FastReport;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using static EvvaRex.BussinessObjects.ReportsBO.ReportFuncs;
namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {

        /// <summary>
        /// Obtener los contratos que vienen en el archivo del periodo de reporte indicado
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_NM_Contratos>> GetContratosPeriodoReporteAsync(
            string periodoReporte,            
            DapperContext context)
        {            
            // The cloned connection lives only for this call; everything below, including the
            // per-contract concept lookups, runs on it.
            using (var dpCx = Cx.Clone(context))
            {
                // Each row is split at the _SplitPoint_ marker columns into four objects:
                // contract, third party, position and contract type. The left joins keep contracts
                // that lack any of these. Inside the subquery the alias c names the payroll cycle,
                // not the contract. That subquery picks every contract with at least one payroll
                // row in a cycle whose reporting period matches the parameter.
                var cmd = @"select c.*,'split' as _SplitPoint_, 
    t.* , 'split' as _SplitPoint_, 
    g.* , 'split' as _SplitPoint_, 
    tc.* 
from EvvaRex_NM_Contratos as c 
        left outer join Merlin_Contratos as t on c.IdTercero = t.NumIdContrato 
        left outer join EvvaRex_NM_Cargos as g on c.IdCargo = g.Id 
        left outer join EvvaRex_NM_TiposDeContrato as tc on c.IdTipoContrato = tc.Id 
where c.Id in 
   ( select distinct IdContrato 
       from Evvarex_NM_Nomina as n 
       left outer join Merlin_nm_CiclosDeNomina as c on n.IdCiclo = c.NumClaveCiclo 
       where c.PeriodoReporteNominaElectronica = @PeriodoReporteNominaElectronica 
   ) 
";   
                // The order of the Type array must match the order of the column groups in the
                // select, because the mapper reads obs by position.
                var contratos = (await dpCx.QueryAsync<EvvaRex_NM_Contratos>(cmd, new Type[] { typeof(EvvaRex_NM_Contratos), typeof(Merlin_Contratos), typeof(EvvaRex_NM_Cargos), typeof(EvvaRex_NM_TiposDeContrato) }, (obs) =>
                {
                    // obs[0] is the contract; the related objects are attached to it, so each
                    // result row yields one contract with its navigation properties filled.
                    var cn = ((EvvaRex_NM_Contratos)obs[0]);
                    cn.Merlin_Contratos = (Merlin_Contratos)obs[1];
                    cn.EvvaRex_NM_Cargos = (EvvaRex_NM_Cargos)obs[2];
                    cn.EvvaRex_NM_TiposDeContrato = (EvvaRex_NM_TiposDeContrato)obs[3];
                    return cn;
                },
                new { PeriodoReporteNominaElectronica = periodoReporte })).ToList();
                
                // The optional concepts are loaded with one extra query per contract, run one
                // after another on the same connection.
                foreach (var contrato in contratos)
                {
                    var conceptosOpcionales = await TerceroFuncs.GetConceptosOpcionalesContratoAsync(contrato.Id, dpCx);
                    contrato.EvvaRex_NM_Contratos_Conceptos = new ObservableCollection<EvvaRex_NM_Contratos_Conceptos>(conceptosOpcionales);
                }
                
                return contratos;
            }
        }

        /// <summary>
        /// Abre en modo lite el ciclo de nómina, únicamente se modifica el BitTerminado para desbloquear el proceso
        /// </summary>
        /// <param name="ciclo"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task AbrirCicloNominaLite(
            Merlin_nm_CiclosDeNomina ciclo,
            DapperContext context)
        {
            // All three flags (Read, Edit and LiteMode) are requested together. If authorization
            // is refused, this method changes nothing and records nothing itself.
            if (await SeguFuncs.AuthorizeAsync(ciclo, SecurityFlags.Read | SecurityFlags.Edit | SecurityFlags.LiteMode, default(AuthorizeMode), context)) {
                using (var dpCx = Cx.Clone(context)) {
                    dpCx.BeginTransaction();
                    try
                    {
                        // Only BitTerminado is listed for the update, so any other in-memory
                        // changes to the cycle are not written.
                        ciclo.BitTerminado = false;
                        await dpCx.UpdateAsync(ciclo, ciclo.GetMemberNames(g => new { g.BitTerminado }));
                        dpCx.Commit();
                    }
                    catch (Exception ex)
                    {
                        // The exception is stored as an inconsistency on the cycle instead of
                        // propagating, and the transaction is rolled back. The in-memory
                        // BitTerminado stays false even though the database keeps its old value.
                        ciclo.EstadoValidar.AddInconsistencia("", "", null, ex);
                        dpCx.Rollback();
                    }
                }
            }

        }

        /// <summary>
        /// Cierra el ciclo de nómina
        /// </summary>
        /// <param name="ciclo"></param>
        /// <param name="fechaPago"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task CerrarCicloAsync(
            Merlin_nm_CiclosDeNomina ciclo,
            DateTime fechaPago,
            DapperContext context)
        {

            using (var dpCx = Cx.Clone(context))
            {
                // Every active contract of the cycle must have a non-negative net balance before
                // the cycle can close.
                var contratos = await GetContratosActivosCicloAsync(ciclo.NumClaveCiclo, dpCx);
                foreach (var contrato in contratos)
                {
                    var resultados = await dpCx.Select<EvvaRex_NM_Nomina>()
                        .Where(g => g.IdCiclo == ciclo.NumClaveCiclo && g.IdContrato == contrato.Id)
                        .ToListAsync();
                    // Net balance is total earnings minus total deductions over the contract's
                    // payroll rows in this cycle. For example, 1,000,000 earned and 1,200,000
                    // deducted gives -200,000, which is flagged. A contract with no rows sums to 0
                    // and passes.
                    var totales = resultados.Sum(g => g.ValorDevengos) - resultados.Sum(g => g.ValorDeducciones);
                    if (totales < 0)
                    {
                        // The message reads the contract's third-party name, so Merlin_Contratos
                        // must be loaded on each contract returned above.
                        ciclo.EstadoValidar.HandleError(true, Errors.GENERAL_InconsistenciaFlexible, new object[] { $"El contrato de {contrato.Merlin_Contratos.StrNombreUsuario} no tiene suficiente saldo para estar incluido en este ciclo" });
                    }
                }                
                // An unset payment date (DateTime default) is also flagged.
                ciclo.EstadoValidar.HandleError(fechaPago == default(DateTime), Errors.NOMINA_FechaDePagoRequeridaParaCierreDeCiclo);
                // The check covers every inconsistency on the cycle, including any it carried
                // before this call, so any of them blocks closing.
                if (!ciclo.EstadoValidar.TieneInconsistencias)
                {
                    ciclo.BitTerminado = true;
                    ciclo.FechaDePago = fechaPago;
                    // Only the payment date and the closed flag are written, without an explicit
                    // transaction.
                    await dpCx.UpdateAsync(ciclo, ciclo.GetMemberNames(g => new { g.FechaDePago, g.BitTerminado }));
                }
            }
        }        

        /// <summary>
        /// Builds one ImportarContratosTemplate row per active contract and sends the list to
        /// Excel, reporting progress per contract.
        /// </summary>
        public static async Task ExportarContratosActivosAsync(ProgresoTarea progreso, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                var contratosActivos = await GetContratosActivosAsync(dpCx);
                var contratosTemplate = new List<ImportarContratosTemplate>();
                var contador = 0;
                // The progress total is the contract count, and each loop pass advances it with
                // the employee's name.
                progreso.IniciarProgreso(contratosActivos.Count);
                foreach (var contrato in contratosActivos)
                {
                    progreso.ActualizarProgreso(contrato.Merlin_Contratos.StrNombreUsuario);
                    // A missing patient record becomes an empty object, so gender and birth date
                    // fall back to their defaults instead of failing.
                    var datosPaciente = await TerceroFuncs.GetDatosPacienteByIdAsync(contrato.IdTercero, dpCx, true) ?? new Merlin_Terceros_DatosPaciente();
                    // A null entity id is passed as 0. The lookups' results are read with ?.
                    // below, so a missing EPS, pension fund, severance fund or bank leaves those
                    // columns null.
                    var eps = await TerceroFuncs.GetByIdAsync(contrato.IdEntidadPrestadoraSaludEPS.GetValueOrDefault(), dpCx);
                    var pension = await TerceroFuncs.GetByIdAsync(contrato.IdEntidadAdministraPensionAFP.GetValueOrDefault(), dpCx);
                    var cesantias = await TerceroFuncs.GetByIdAsync(contrato.IdEntidadAdminsitraCesantiasAFP.GetValueOrDefault(), dpCx);
                    var banco = await TerceroFuncs.GetByIdAsync(contrato.IdEntidadFinanciera.GetValueOrDefault(), dpCx);
                    // Item numbering starts at 1 and follows the order of the active contracts.
                    contador++;
                    // CodigoLugarTrabajo is looked up only when a work site is set. The
                    // identification type and payment method come from the cache and are read
                    // without null checks. FormaPago is fixed at 1. Both phone numbers are merged
                    // into one text. Employee type and subtype ids are cast to EvvaRexTags to get
                    // their codes.
                    contratosTemplate.Add(new ImportarContratosTemplate
                    {
                        Item = contador,
                        Genero = TerceroFuncs.IdSexoToDescripcion(datosPaciente.IntIdSexo.GetValueOrDefault(), ModoSexo.Humanos),
                        TipoIdentificacion = (await Cache.GetAsync<Merlin_Terceros_Tipos_De_Identificacion>(contrato.Merlin_Contratos.IntIdTipoIdentificacion, dpCx)).StrCodigoTipoIdentificacion,
                        NumeroIdentificacion = contrato.Merlin_Contratos.StrNitUsuario,
                        PrimerNombre = contrato.Merlin_Contratos.PrimerNombre,
                        SegundoNombre = contrato.Merlin_Contratos.SegundoNombre,
                        PrimerApellido = contrato.Merlin_Contratos.PrimerApellido,
                        SegundoApellido = contrato.Merlin_Contratos.SegundoApellido,
                        CodigoLugarResidencia = contrato.Merlin_Contratos.StrCodigoGeo,
                        CodigoLugarTrabajo = contrato.IdSedeLaboral.HasValue ? (await Funcs.GetSedeByIdAsync(contrato.IdSedeLaboral.Value, dpCx)).CodigoGeo : null,
                        DireccionVivienda = contrato.Merlin_Contratos.StrDireccion,
                        Telefono = $"Teléfono Fijo: {contrato.Merlin_Contratos.StrTelefono}, Telefono Movil: {contrato.Merlin_Contratos.StrTeleFonoMoviltercero}",
                        Email = contrato.Merlin_Contratos.StrEmail,
                        FechaNacimiento = datosPaciente.DatFechaNacimiento.GetValueOrDefault(),
                        TipoTrabajador = EvvaRexTagsInfo.GetTagInfo((EvvaRexTags)contrato.IdTagTipoEmpleado).Codigo,
                        SubtipoTrabajador = EvvaRexTagsInfo.GetTagInfo((EvvaRexTags)contrato.IdTagSubtipoEmpleado).Codigo,
                        AltoRiesgoPension = contrato.AltoRiesgoPension,
                        TipoContrato = contrato.IdTipoContrato,
                        SalarioIntegral = contrato.SalarioIntegral,
                        FechaIngreso = contrato.FechaIngreso,
                        FechaRetiro = contrato.FechaRetiro,
                        NitEPS = eps?.StrNitUsuario,
                        NombreEps = eps?.StrNombreUsuario,
                        NitAfpPension = pension?.StrNitUsuario,
                        NombreAFPPension = pension?.StrNombreUsuario,
                        NitAfpCesantias = cesantias?.StrNitUsuario,
                        NombreAfpCesantias = cesantias?.StrNombreUsuario,
                        SalBasico = contrato.ValorSalario,
                        FormaPago = 1,
                        MedioPago = (await Cache.GetAsync<Merlin_MediosPago>(contrato.IdMedioDePago, dpCx)).StrDescripcionMedioPago,
                        Cuenta = contrato.CuentaBancaria,
                        TipoCuenta = Funcs.CodigoTipoCuentaBancariaToId(contrato.TipoCuentaBancaria),
                        Banco = banco?.StrNombreUsuario,
                        UsarSalarioDelCargo = contrato.UsarSalarioDelCargo,
                        Cargo = contrato.EvvaRex_NM_Cargos.Descripcion,
                        UltimasVacaciones = contrato.UltimasVacaciones,
                        UltimasCesantias = contrato.UltimasCesantias,
                        UltimaPrima = contrato.UltimaPrima,
                        UltimoAumento = contrato.UltimoAumento,
                        FechaVenceContrato = contrato.FechaVence.GetValueOrDefault()
                    });
                }
                // These absence, ARL and compensation-fund columns of the template are left out,
                // as are unmapped properties. The folder and the file are opened after writing.
                var config = new FieldsToExportConfiguration {
                    ExcludedFields = new List<string> { "FechaAusentismoFinal", "FechaAusentismoInicial", "ConceptoAusentismo", "NitArl", "NombreArl", "NitCajaCompensacion", "NombreCajaCompensacion" },
                    ExcludeNotMapped = true,
                    OpenFolder = true,
                    OpenFile = true                    
                };
                // The current time is appended to the file name so repeated exports do not share a
                // name.
                await Funcs.SendToExcel(contratosTemplate, $"ContratosActivos_{DateTime.Now.ToAnsiPlain()}", config, progreso, dpCx);                
            }
        }

        /// <summary>
        /// Devuelve las cuentas por cargo según conceptos, si no tiene cuenta le pone la cuenta contable destino del concepto
        /// </summary>
        /// <param name="idCargo"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_NM_CuentasCargoConcepto>> GetCuentasContablesCargoAsync(
            int idCargo,                        
            DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {

                // The result holds the stored accounts for the position first; then every concept
                // with a mandatory destination account that has no row yet gets one built from the
                // concept's default account.
                var result = new List<EvvaRex_NM_CuentasCargoConcepto>();
                await AssignCuentasCargoConcepto(result);
                await InsertCuentasCargoFaltantes(result);
                // The rows added for missing concepts are not inserted here; they persist only if
                // the caller passes the list to SaveCuentasPorCargoAsync.
                return result;

                // Both local functions mutate the same list from Task.Run. They are awaited one
                // after the other, so the list is never touched by both at once.
                Task InsertCuentasCargoFaltantes(List<EvvaRex_NM_CuentasCargoConcepto> cuentas)
                {
                    return Task.Run(async () => {
                        // Only concepts whose destination account is not optional are considered;
                        // concepts with optional accounts are never added automatically.
                        var conceptosSinCuenta =  await dpCx.Select<EvvaRex_NM_ConceptosDeNomina>()
                            .Where(g => !g.CuentaContableDestinoEsOpcional)
                            .ToListAsync();
                        foreach (var concepto in conceptosSinCuenta)
                        {
                            // For example, if the position already has rows for concepts 3 and 5
                            // and the mandatory concepts are 3, 5 and 7, only concept 7 gets a new
                            // row, carrying concept 7's CuentaContableDestino.
                            if (cuentas.Count(g => g.IdConcepto == concepto.Id) == 0)
                            {
                                var cuentaCargo = new EvvaRex_NM_CuentasCargoConcepto
                                {
                                    IdCargo = idCargo,
                                    IdConcepto = concepto.Id,
                                    CuentaDestino = concepto.CuentaContableDestino
                                };
                                cuentas.Add(cuentaCargo);
                            }
                        }
                    });
                    
                }

                // Loads every stored account row for idCargo into the shared list.
                Task AssignCuentasCargoConcepto(List<EvvaRex_NM_CuentasCargoConcepto> cuentas)
                {
                    return Task.Run(async () => {
                        var cuentasCargo = await dpCx.Select<EvvaRex_NM_CuentasCargoConcepto>()
                            .Where(g => g.IdCargo == idCargo)
                            .ToListAsync();
                        foreach (var cuenta in cuentasCargo)
                        {
                            cuentas.Add(cuenta);
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Loads every payroll concept without filtering.
        /// </summary>
        private static async Task<List<EvvaRex_NM_ConceptosDeNomina>> GetConceptosAsync(DapperContext dpCx) => await dpCx.Select<EvvaRex_NM_ConceptosDeNomina>().ToListAsync();

        /// <summary>
        /// Guarda las cuentas contables por cargo
        /// </summary>
        /// <param name="cuentas"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task SaveCuentasPorCargoAsync(
            List<EvvaRex_NM_CuentasCargoConcepto> cuentas,            
            DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                foreach (var cuenta in cuentas)
                {
                    // A blank or whitespace account flags the row, and the row is skipped; the
                    // remaining rows are still saved.
                    cuenta.EstadoValidar.HandleError(cuenta.CuentaDestino.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_CuentaContableRequerida);
                    if (!cuenta.EstadoValidar.HasError(Errors.GENERAL_CuentaContableRequerida))
                    {
                        // A row is identified by the (IdCargo, IdConcepto) pair. If it exists,
                        // only CuentaDestino is updated from the passed object; otherwise the
                        // object is inserted. Each row is written on its own, without a
                        // transaction.
                        var existe = await dpCx.Select<EvvaRex_NM_CuentasCargoConcepto>()
                            .Where(x => x.IdCargo == cuenta.IdCargo && x.IdConcepto == cuenta.IdConcepto)
                            .FirstOrDefaultAsync();
                        if (existe != null)
                            await dpCx.UpdateAsync(cuenta, cuenta.GetMemberNames(g => new { g.CuentaDestino }));
                        else
                            await dpCx.InsertAsync(cuenta);
                    }
                }
            }
            
        }

        public static async Task DeleteCuentaCargoAsync(
            EvvaRex_NM_CuentasCargoConcepto cuenta,
            DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Deletes the given row on a connection opened only for this call.
                await dpCx.DeleteAsync(cuenta);
            }
        }

        /// <summary>
        /// Actualiza la cuenta de las cuentas por cargo cuando no coincide con la cuenta de los conceptos
        /// </summary>
        /// <param name="idCargo"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<EvvaRex_NM_CuentasCargoConcepto>> UpdateCuentasCargoConCuentaConceptosAsync(
            int idCargo,            
            DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // The original context is passed here because GetCuentasContablesCargoAsync clones
                // its own connection. The list includes rows not yet stored for mandatory
                // concepts, which the save below inserts.
                var cuentasCargo = await GetCuentasContablesCargoAsync(idCargo, context);
                var conceptos = await GetConceptosAsync(dpCx);
                foreach (var cuenta in cuentasCargo)
                {
                    // First throws if no concept with the row's IdConcepto is in the loaded list.
                    var concepto = conceptos.Where(x => x.Id == cuenta.IdConcepto).First();
                    // Every row is overwritten with the concept's current default account, whether
                    // or not it already matched.
                    cuenta.CuentaDestino = concepto.CuentaContableDestino;
                }
                // Rows whose concept has a blank default account get an error in their
                // EstadoValidar and are not saved, but they are still returned with the blank
                // value.
                await SaveCuentasPorCargoAsync(cuentasCargo, dpCx);
                return cuentasCargo;
            }
        }

        /// <summary>
        /// Marca como enviada la nómina electrónica
        /// </summary>
        /// <param name="peridoReporte"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task MarcarNominaElectronicaEnviadaAsync(string peridoReporte, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Every cycle tied to the reporting period is marked, one update per cycle,
                // writing only the transmitted flag.
                var ciclos = await GetCiclosPeriodoReporte(peridoReporte, dpCx);
                foreach (var ciclo in ciclos)
                {
                    ciclo.NominaElectronicaTransmitida = true;
                    await dpCx.UpdateAsync(ciclo, ciclo.GetMemberName(g => g.NominaElectronicaTransmitida));
                }
            }
        }

        /// <summary>
        /// Imprimir comprobantes de pago para los contratos enviados
        /// </summary>
        /// <param name="ciclo"></param>
        /// <param name="contratosImprimir"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task PrintComprobantePagoAsync(
            Merlin_nm_CiclosDeNomina ciclo,
            List<EvvaRex_NM_Contratos> contratosImprimir,
            DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // An empty list returns before any report is built or queued.
                if (contratosImprimir.Count() == 0) return;
                // One holder collects one receipt report per contract, so all receipts are printed
                // as a single job.
                var holder = new ReportHolder("Imprimir: Nómina", PrintProccessMode.PrintWithoutConfiguration);
                foreach (var item in contratosImprimir)
                {                    
                    // Each contract gets its own receipt report. The inner AddParameter's result
                    // is the first argument of the outer call, chaining the cycle key and then the
                    // contract id as the report's parameters.
                    var rpt = await EvvaRex.BussinessObjects.ReportsBO.ReportFuncs.AddGenericReport(holder, ReportesEmpresa.FRRP_NominaComprobantesDePago, 0, dpCx);
                    EvvaRex.BussinessObjects.ReportsBO.ReportFuncs.AddParameter(
                       EvvaRex.BussinessObjects.ReportsBO.ReportFuncs.AddParameter(
                           rpt,
                           ParmsAllowed.CodigoCicloNomina,
                           ciclo.NumClaveCiclo),
                       ParmsAllowed.IdContrato,
                       item.Id);
                }
                // Printing is not done here: the holder is queued as a REPORTSPrintDocByDocId task
                // with the original context and broadcast to other sessions.
                await TaskFuncs.PutTaskAsync("REPORTSPrintDocByDocId", holder, context, DifundirAOtrasSessiones.Si);
            }
        }

    }
}
