/*
 * Imports a payroll template from an Excel sheet, one record per data row. Each record is
 * completed with contract data from the database, and the payroll is calculated for every record
 * that has a contract. The file also deletes the payroll detail of a cycle, and validates and
 * saves payroll entries (novedades). ReadExcelNominaLiteTemplate maps columns to properties by
 * header name, CompletarPlantillaNominaLiteAsync overwrites identity and salary fields from the
 * contract, and ProcesarRegistroNominaLiteAsync does the calculation. Validation problems are
 * recorded on an EstadoValidar object through HandleError and AddInconsistencia, so callers must
 * check it after each call.
 */
using AutoMapper;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using static EvvaRex.Tools.Dapper.NameReaderExtensions;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    {
        /// <summary>
        /// Returns every row that was read without error, including rows whose contract was not
        /// found; only rows with a contract get a detail and a calculation.
        /// </summary>
        public static async Task<List<NominaLiteTemplate>> ImportarPlantillaNominaLite(IValidable validable, string pathToExcel, ProgresoTarea progreso, DapperContext context)
        {
            // One cloned context serves every query of the import and is disposed when the import
            // ends.
            using (var dpCx = Cx.Clone(context))
            {
                // Concepts for all contract types are loaded once here and filtered in memory for
                // each row, instead of being queried again per row.
                var conceptos = await GetConceptosTiposDeContrato(dpCx);
                var registros = await ReadExcelNominaLiteTemplate(validable, pathToExcel, progreso, dpCx);
                // The total comes from the rows already read, so reading the sheet itself is not
                // reported through this progress.
                progreso.IniciarProgreso(registros.Count(), "Importar");
                foreach (var registro in registros)
                {
                    var contrato = await GetContratoByIdAsync(registro.Idcontrato, dpCx);
                    // Passing registro.IdCiclo keeps the cycle read from Excel. The return value
                    // is not needed because the non-null template is changed in place.
                    await CompletarPlantillaNominaLiteAsync(registro, registro.IdCiclo, contrato, dpCx);
                    // Uses the contract's user name when a contract was found, otherwise the
                    // Nombre typed in the sheet, since completion returns early without a
                    // contract.
                    progreso.ActualizarProgreso(registro.Contrato?.Merlin_Contratos.StrNombreUsuario ?? registro.Nombre);
                    // Flags a row whose contract id matched no contract; the row is still returned
                    // but skips the block below.
                    validable.EstadoValidar.HandleError(registro.Contrato == null, Errors.NOMINA_TerceroSinContratoActivo);

                    if (registro.Contrato != null)
                    {
                        // Replaces the empty list set during completion with the payroll rows
                        // already stored for this cycle and contract.
                        registro.DetalleNomina = await GetDetalleNominaBytContratoCicloAsync(registro.IdCiclo, registro.Idcontrato, dpCx);
                        // Attaches to the contract's type only the concepts of that type, taken
                        // from the list loaded before the loop.
                        registro.Contrato.EvvaRex_NM_TiposDeContrato.EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato = new ObservableCollection<EvvaRex_NM_ConceptosDeLeyPorTipoDeContrato>(conceptos.Where(x => x.IdTipoContrato == registro.Contrato.IdTipoContrato).ToList());
                        await ProcesarRegistroNominaLiteAsync(registro, null);
                    }
                }
                progreso.FinalizarProgreso();
                return registros;
            }
        }

        /// <summary>
        /// With a null contract, only the cycle, the null contract and an empty detail list are
        /// set, so the sheet's values stay. Otherwise the monthly salary, identification, name and
        /// contract id read from Excel are overwritten with database values.
        /// </summary>
        private static async Task<NominaLiteTemplate> CompletarPlantillaNominaLiteAsync(NominaLiteTemplate template, decimal numClaveCiclo,
            EvvaRex_NM_Contratos contrato, DapperContext dpCx)
        {
            // A null template is replaced by a new one, so callers always get an object back.
            template = template ?? new NominaLiteTemplate();
            template.IdCiclo = numClaveCiclo;
            template.Contrato = contrato;
            // The detail list is reset on every call; the importer fills it afterwards.
            template.DetalleNomina = new List<EvvaRex_NM_Nomina>();
            if (contrato == null)
                return template;
            template.SalarioBasicoMes = await GetSalarioMensual(contrato, dpCx);
            template.SalarioBasicoHora = await GetSalarioBasicoHora(contrato, dpCx);
            template.HorasDia = await GetHorasDia(contrato.IdTipoContrato, dpCx);
            template.Identificacion = contrato.Merlin_Contratos.StrNitUsuario;
            template.Nombre = contrato.Merlin_Contratos.StrNombreUsuario;
            template.Idcontrato = contrato.Id;
            // Stores the context passed in, which in the import is the cloned one.
            template.Context = dpCx;
            return template;
        }

        /// <summary>
        /// Reads the first row as headers and each following row as one template. A row that fails
        /// is reported and skipped, and the remaining rows are still read.
        /// </summary>
        private static async Task<List<NominaLiteTemplate>> ReadExcelNominaLiteTemplate(IValidable validable, string excelPath, ProgresoTarea progreso, DapperContext context)
        {
            ExcelPackage excelinstance;
            // Opens the workbook at the path and returns a worksheet; the package itself comes
            // back through excelinstance.
            var sheet = excelPath.ReadSheet(null, out excelinstance);
            // Maps header text to column, so each GetValue below finds its column by the property
            // name given through nameof; renaming a property changes the header the sheet must
            // have.
            var headerToCol = sheet.Getheaders();
            int startRow = sheet.Dimension.Start.Row;
            List<NominaLiteTemplate> items = new List<NominaLiteTemplate>();
            int referenceCounter = 1;
            // Skips the header row and includes the last used row. For example, with used rows 1
            // to 11, rows 2 to 11 are read, giving ten records.
            for (int row = startRow + 1; row <= sheet.Dimension.End.Row; row++)
            {
                try
                {
                    // A single cell that cannot be converted throws, so the whole row is dropped
                    // rather than partly filled.
                    var newItem = new NominaLiteTemplate
                    {
                        Idcontrato = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.Idcontrato)),
                        Identificacion = sheet.GetValue<string>(headerToCol, row, nameof(NominaLiteTemplate.Identificacion)),
                        Nombre = sheet.GetValue<string>(headerToCol, row, nameof(NominaLiteTemplate.Nombre)),
                        IdCiclo = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.IdCiclo)),
                        SalarioBasicoMes = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.SalarioBasicoMes)),
                        AuxTpte = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.AuxTpte)),
                        HorasBasico = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HorasBasico)),
                        HRN = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HRN)),
                        HED = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HED)),
                        HEN = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HEN)),
                        HRDDF = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HRDDF)),
                        HRNDF = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HRNDF)),
                        HEDDF = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HEDDF)),
                        HENDF = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.HENDF)),
                        DiasLicenciaRemunerada = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasLicenciaRemunerada)),
                        DiasIncapComun = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasIncapComun)),
                        DiasIncapacidadLaboral = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasIncapacidadLaboral)),
                        DiasIncapProfesional = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasIncapProfesional)),
                        ValorDiasVacacionesComunes = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorDiasVacacionesComunes)),
                        DiasVacacionesComunes = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasVacacionesComunes)),
                        ValorDiasVacacionesCompensadas = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorDiasVacacionesCompensadas)),
                        DiasVacacionesCompensadas = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasVacacionesCompensadas)),
                        ValorDiasPrimaLegal = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorDiasPrimaLegal)),
                        DiasPrimaLegal = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasPrimaLegal)),
                        ValorCesantias = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorCesantias)),
                        ValorInteresesCesantias = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorInteresesCesantias)),
                        ValorOtrosIngresos = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorOtrosIngresos)),
                        DiasLicenciaNoRemunerada = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasLicenciaNoRemunerada)),
                        DiasLicenciaMaternidadPaternidad = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DiasLicenciaMaternidadPaternidad)),
                        ValorPrestamos = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorPrestamos)),
                        ValorLibranzas = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorLibranzas)),
                        ValorOtrasDeducciones = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorOtrasDeducciones)),
                        DeduccionPorEmbargo = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.DeduccionPorEmbargo)),
                        BonificacionSalarial = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.BonificacionSalarial)),
                        BonificacionNoSalarial = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.BonificacionNoSalarial)),
                        AuxilioSalarial = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.AuxilioSalarial)),
                        AuxilioNoSalarial = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.AuxilioNoSalarial)),
                        ValorFondoSP = sheet.GetValue<decimal>(headerToCol, row, nameof(NominaLiteTemplate.ValorFondoSP))
                    };
                    referenceCounter++;
                    items.Add(newItem);
                }
                catch (Exception ex)
                {
                    // The message names the row by its "Item" column, so the sheet needs that
                    // column for the report to be useful.
                    validable.EstadoValidar.AddInconsistencia("", "Errror importando Item " + sheet.GetValue<string>(headerToCol, row, "Item"), ex);
                }
            }
            return items;
        }


        /// <summary>
        /// Deletes the whole stored payroll detail of a cycle, for all contracts, but only while
        /// the cycle is neither closed nor transmitted.
        /// </summary>
        public async static Task EliminarDetalleNominaByCicloAsync(Merlin_nm_CiclosDeNomina ciclo, DapperContext context)
        {
            // Both checks are recorded independently, so a cycle that is closed and transmitted
            // reports both errors; the condition below repeats them to guard the delete.
            ciclo.EstadoValidar.HandleError(ciclo.BitTerminado, Errors.NOMINA_CicloAcumulado);
            ciclo.EstadoValidar.HandleError(ciclo.NominaElectronicaTransmitida, Errors.FACE_DocumentoYaEnviadoDian);
            if (!ciclo.BitTerminado && !ciclo.NominaElectronicaTransmitida)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // The cycle key goes in as a parameter, not as text in the command.
                    var cmd = $"delete from EvvaRex_NM_Nomina where IdCiclo = @IdCiclo ";
                    await dpCx.ExecuteAsync(cmd, new { IdCiclo = ciclo.NumClaveCiclo });
                }
            }
        }

        /// <summary>
        /// Runs the entry's rules for the changed field, checks that its cycle is not closed, then
        /// saves it. Any exception becomes an inconsistency on the entry instead of propagating.
        /// </summary>
        public async static Task ValidateNovedadNomina(EvvaRex_NM_Novedades novedad, DapperContext context, string fieldName)
        {
            // While the GUI is updating the entry, nothing is validated, saved or refreshed.
            if (!novedad.ActualizandoGui)
            {
                // Locked here and unlocked after the using block; the catch below keeps a failing
                // rule or save from skipping the unlock.
                novedad.LockINPC_Propagation();
                using (var dpCx = Cx.Clone(context))
                {
                    try
                    {
                        // The rule methods receive the original context and clone it themselves;
                        // the save uses the clone from this method.
                        await VldFuncs.ValidateObject(novedad, GetVldSetNovedadNomina(), context, fieldName, null);
                        // The closed-cycle check runs after the rules, with NumClaveCiclo as the
                        // message argument.
                        novedad.EstadoValidar.HandleError(novedad?.Merlin_nm_CiclosDeNomina != null && novedad.Merlin_nm_CiclosDeNomina.BitTerminado, Errors.NOMINA_CicloAcumulado, new object[] { novedad.NumClaveCiclo });
                        // tma is the local function declared below; it saves through NovedadScope
                        // with the cloned context while that context is still open.
                        await tma();
                    }
                    catch (Exception ex)
                    {
                        novedad.EstadoValidar.AddInconsistencia("", "", ex);
                    }

                    // the entry is saved (inserted or updated) only when the rules left no inconsistency
                    Task tma() => new NovedadScope { novedad = novedad, context = dpCx }.GuardarAsync();
                }
                novedad.UnLockINPC_Propagation();
                VldFuncs.RefreshFields(novedad);//Esta llamada con paramentro nulo actualiza todos los campos con dependencia
            }
        }

        /// <summary>
        /// Builds a new list of the nine rules on every call, numbered 101 to 109. Each rule is
        /// paired with the entry members it concerns, and the list order is the order in which they
        /// are added.
        /// </summary>
        public static List<ValidationItem<EvvaRex_NM_Novedades>> GetVldSetNovedadNomina()
        {
            List<ValidationItem<EvvaRex_NM_Novedades>> vlds = new List<ValidationItem<EvvaRex_NM_Novedades>>();
            // default(...) is a null instance; the call only turns the anonymous-type lambda into
            // member names.
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(101, ValidarTerceroNovedad, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.IdTercero })));
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(102, ValidarNovedadAsync, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.IdTercero, x.IdContrato })));
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(103, ValidarConceptoNovedad, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.IdConcepto })));
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(104, ValidarCiclo, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.NumClaveCiclo })));
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(105, ValidarUMCantidadNovedad, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.Merlin_UnidadesDeMedida })));
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(106, ValidarCantidadNovedad, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.UmCantidad, x.Cantidad })));
            // AjustarFechas is also called directly by ValidarCantidadNovedad, so the dates are
            // adjusted whenever the quantity rule runs.
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(107, AjustarFechas, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.FechaHoraInicial, x.Cantidad })));
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(108, ValidarFechaInicial, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.FechaHoraInicial, x.Cantidad })));
            vlds.Add(new ValidationItem<EvvaRex_NM_Novedades>(109, ValidarFechaFinal, default(EvvaRex_NM_Novedades).GetMemberNames(x => new { x.FechaHoraFinal, x.Cantidad })));
            return vlds;
        }

        /// <summary>
        /// FASE-2(Entrada de datos)
        /// Se valida que la novedad tenga un concepto asignado.
        /// </summary>
        public static void ValidarConceptoNovedad(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                novedad.EstadoValidar.HandleError(novedad.IdConcepto == 0, Errors.NOMINA_NovedadRequiereUnConcepto);
            }
        }

        /// <summary>
        /// Rejects a zero quantity and then adjusts the dates to the quantity.
        /// </summary>
        public static void ValidarCantidadNovedad(EvvaRex_NM_Novedades novedad, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                novedad.EstadoValidar.HandleError(novedad.Cantidad == 0, Errors.NOMINA_NovedadRequiereCantidad);
                // Runs even when the quantity is zero, so the dates are adjusted whether or not
                // the error above was recorded.
                AjustarFechas(novedad, context);
            }
        }

    }
}
