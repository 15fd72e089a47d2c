/*
 * Handles the lightweight payroll template: importing contracts from an Excel sheet, building one
 * editable template row per contract for a payroll cycle, recalculating a row's concept lines when
 * one of its fields changes, and exporting the rows back to Excel. The import runs in a fixed
 * order: read the sheet, create missing positions, create one sector-tagged person per row, then
 * resolve each row's person and create its contract. Each method works on its own clone of the
 * DapperContext made with Cx.Clone. A template keeps the context it was loaded with in t.Context,
 * and the recalculation clones from that. Every recalculation ends with Totalizar, which rebuilds
 * the row's totals from its detail lines.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Nomina;
using EvvaRex.BussinessObjects.Options;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.Nomina
{
    public static partial class NominaFuncs
    { 
 
        /// <summary>
        /// Makes every feature of the cycle's feature set visible. Each id is awaited in turn, and
        /// the order follows the first appearance of each id in Features.
        /// </summary>
        private static async Task OpcionesNominaControl(IFeatureSet<Merlin_nm_CiclosDeNomina> obj)
        {

            // Distinct means an id listed by several features is set only once.
            var opc1 = obj.Features.Select(s => s.FeatureId).Distinct().ToList();
            foreach (var opcion in opc1)
            {
	            await obj.SetFeatureVisibleStatus(opcion, true);
            };



        } 

        /// <summary>
        /// Imports contracts from the spreadsheet at pathToExcel. Rows that cannot be read are
        /// recorded as inconsistencies on iValidable and leave the import. All other rows go
        /// through position creation, sector person creation and contract creation, in that order.
        /// </summary>
        public static async Task ImportarContratosAsync(IValidable iValidable, string pathToExcel, ProgresoTarea progreso, DapperContext context)
        {

            // All reads and writes of the import share this clone. The per-row person creation
            // also gets the caller's context.
            using var dpCx = Cx.Clone(context);
            {
            var registros = await ReadContratosExcelTemplate(iValidable, pathToExcel, progreso, dpCx);
            // GetCargosAsync returns only the positions it inserts during this call, not ones
            // already in the table. That list is what the contract creation receives.
            var cargos = await GetCargosAsync(registros, dpCx);

            // The sector persons are created for all rows before any row's own person or contract
            // is handled.
            await CrearTercerosxRol(registros, dpCx);
            // Payment methods are loaded once and shared by every row's contract creation.
            var mediosPago = await dpCx.Select<Merlin_MediosPago>().ToListAsync();
            foreach (var item in registros)
            {

                // Looks up the person by the row's identification number and creates one from the
                // row only when the lookup returns null.
                var tercero = await SetDefinicionCuenta(item);
                // A record whose NumIdContrato is 0 gets no contract, and the loop moves on to the
                // next row.
                if (tercero.NumIdContrato != 0)
                    await ImportarFormapagoContratoAsync(tercero, item);

              

            };

            // the row's person: the one with its identification, else created from the row
            async Task<Merlin_Contratos> SetDefinicionCuenta(ImportarContratosTemplate item) =>
                await TerceroFuncs.GetByIdentificacionAsync(item.NumeroIdentificacion, dpCx) ?? await CrearTerceroDesdeImportacionAsync(item, context, dpCx);

            // the row's contract, with its position, payment method and entities
            Task ImportarFormapagoContratoAsync(Merlin_Contratos tercero, ImportarContratosTemplate item) =>
                Terceros_Contratos_CreateFromAsync(tercero, item, cargos, mediosPago, dpCx);
            }
            
        }

        /// <summary>
        /// Creates one supplier person per row whose Sector is one of five exact, case-sensitive
        /// strings, and tags it with that sector's tag. The Nit joins three row values with no
        /// separator, so identification "123", type "CC" and sector "Dispensario" give
        /// "123CCDispensario". The same identification under two sectors therefore gives two
        /// different persons.
        /// </summary>
        private static async Task CrearTercerosxRol(List<ImportarContratosTemplate> registros, DapperContext context)
        {
            // The list is filled sector by sector, so persons are created grouped by sector rather
            // than in sheet order. Rows whose Sector matches none of the five strings produce no
            // entry.
            var tercerosRol = new List<TerceroRol>();
//            Sector Gestion Videos

            tercerosRol.AddRange(registros.Where(s => s.Sector == "Gestion Videos").Select(tr => new TerceroRol() { Nit = tr.NumeroIdentificacion+tr.TipoIdentificacion+tr.Sector, Nombre = tr.PrimerNombre + " " + tr.PrimerApellido, IdTag = (EvvaRexTags)CuentasTag.PropietarioStreaming }));
            
            //Sector dispensario
            tercerosRol.AddRange(registros.Where(s => s.Sector=="Dispensario").Select(tr=>new TerceroRol() { Nit = tr.NumeroIdentificacion + tr.TipoIdentificacion + tr.Sector,Nombre = tr.PrimerNombre +" " + tr.PrimerApellido,IdTag = (EvvaRexTags)CuentasTag.PropietarioDispensario}));
            //Sector Investigacion
            tercerosRol.AddRange(registros.Where(s => s.Sector == "Investigacion").Select(tr => new TerceroRol() { Nit = tr.NumeroIdentificacion + tr.TipoIdentificacion + tr.Sector, Nombre = tr.PrimerNombre + " " + tr.PrimerApellido, IdTag = (EvvaRexTags)CuentasTag.PropietarioSector }));
            
            //Sector Laboratorio
            tercerosRol.AddRange(registros.Where(s => s.Sector == "Laboratorio").Select(tr => new TerceroRol() { Nit = tr.NumeroIdentificacion + tr.TipoIdentificacion + tr.Sector, Nombre = tr.PrimerNombre + " " + tr.PrimerApellido, IdTag = (EvvaRexTags)CuentasTag.EmpleadoLab}));
            //            Administrativo
            tercerosRol.AddRange(registros.Where(s => s.Sector == "Administrativo").Select(tr => new TerceroRol() { Nit = tr.NumeroIdentificacion + tr.TipoIdentificacion + tr.Sector, Nombre = tr.PrimerNombre + " " + tr.PrimerApellido, IdTag = (EvvaRexTags)CuentasTag.AdminitrativoNomina }));

            // GetListaSistema is queried again for each person. Only the returned list's
            // IntIdLista is used.
            foreach (var tercero in tercerosRol)
            {
                // IntTipoPersona Juridica and IntIdTipoIdentificacion 4 are fixed for every imported
                // person, whatever the spreadsheet's TipoIdentificacion says. The address is set
                // to "." so the person is not left empty.
                var per = new EvvaRex_Person
                {
                    IntTipoPersona = (int)TipoPersona.Juridica,
                    StrNitUsuario = tercero.Nit,
                    PrimerNombre = tercero.Nombre,
                    StrDireccion = ".",
                    StrTelefono = "",
                    BitProveedor = true,
                    IntIdTipoIdentificacion = 4,
                    StrEmail = string.Empty,
                    StrTipoCuentaBancaria = string.Empty,
                    IntIdListaPrecios = (await ItemFuncs.GetListaSistema(context)).IntIdLista
                };
                // Validation runs on the caller's context before the person is written.
                await Tercero.TerceroFuncs.ValidatePerson(per, context);
                // This clone is disposed at the end of each iteration, after the person is created
                // and tagged.
                using var dpCx = Cx.Clone(context);
                var ter = await Tercero.TerceroFuncs.CreateFrom(per, dpCx, per.GetFieldsToUpdate());
                // The tag is added only when it is missing, so importing the same sheet again does
                // not tag the person twice.
                if ((await ter.IsTaggedAsync(tercero.IdTag, dpCx)) == false)
                    await ter.AddNew((int)tercero.IdTag, dpCx);
            }
        }

        /// <summary>
        /// Groups the rows by the exact Cargo text and inserts a position for each text not yet
        /// found in EvvaRex_NM_Cargos. Each group gets its own context clone.
        /// </summary>
        private static async Task<List<EvvaRex_NM_Cargos>> GetCargosAsync(List<ImportarContratosTemplate> registros, DapperContext context)
        {
            var cargos = new List<EvvaRex_NM_Cargos>();
            //Actualizando datos de Cargos
            foreach (var grp in registros.GroupBy(s => s.Cargo))
            {
                using var dpCX = Cx.Clone(context);
                // Matches on the exact description. A null result is treated as "not stored yet",
                // and anything else skips the group.
                var cargo = await dpCX.Select<EvvaRex_NM_Cargos>().SingleAsync(s => s.Descripcion == grp.Key);
                if (cargo != null)
                {
                    continue;
                }

                // A new position's base salary is the average SalBasico of its rows. Rows at
                // 1,000,000 and 1,200,000 give 1,100,000.
                var salarioBasico = grp.Average(a => a.SalBasico);
                var newCargo = new EvvaRex_NM_Cargos()
                {
                    Descripcion = grp.Key,
                    SalarioBasico = salarioBasico,
                    Categoria = -1,
                    Activo = true
                };
                var r = await dpCX.InsertAsync(newCargo);
                // The id comes back as the insert's return value and is converted to int before
                // the position is added to the result.
                newCargo.Id = Convert.ToInt32(r);
                cargos.Add(newCargo);
                // Runs after every inserted position, not once at the end, and is called without
                // await.
                dpCX.ExecuteProcedure("spMerlin_ActualizarContratosxCargo");

            }

            // Contains only positions inserted here. It is empty when every Cargo already existed
            // or there were no rows.
            return cargos;
        }

        /// <summary>
        /// Turns each sheet row into an ImportarContratosTemplate. A row that throws while any of
        /// its cells is read or converted is reported and left out, and the remaining rows are
        /// still read.
        /// </summary>
        private static async Task<List<ImportarContratosTemplate>> ReadContratosExcelTemplate(IValidable validable, string excelPath, ProgresoTarea progreso, DapperContext context)
        {
            // Progress of the read is reported through progreso.
            var sheet = await ExcelFuncs.ReadSheet(excelPath, null, progreso);

            var items = new List<ImportarContratosTemplate>();
            int referenceCounter = 1;
            foreach (var row in sheet.Rows)
            {
                try
                {

                    // Cells are looked up by header name, so column order does not matter. Each
                    // cell is converted to its field's type by GetValue.
                    var newItem = new ImportarContratosTemplate
                    {
                        Item = row.GetCellByHeader("Item").GetValue<int>(),
                        Genero = row.GetCellByHeader("Genero").GetValue<string>(),
                        TipoIdentificacion = row.GetCellByHeader("TipoIdentificacion").GetValue<string>(),
                        NumeroIdentificacion = row.GetCellByHeader("NumeroIdentificacion").GetValue<string>(),
                        PrimerNombre = row.GetCellByHeader("PrimerNombre").GetValue<string>(),
                        SegundoNombre = row.GetCellByHeader("SegundoNombre").GetValue<string>(),
                        PrimerApellido = row.GetCellByHeader("PrimerApellido").GetValue<string>(),
                        SegundoApellido = row.GetCellByHeader("SegundoApellido").GetValue<string>(),
                        EstadoCivil = row.GetCellByHeader("EstadoCivil").GetValue<string>(),
                        CodigoLugarResidencia = row.GetCellByHeader("CodigoLugarResidencia").GetValue<string>(),
                        CodigoLugarTrabajo = row.GetCellByHeader("CodigoLugarTrabajo").GetValue<string>(),
                        DireccionVivienda = row.GetCellByHeader("DireccionVivienda").GetValue<string>(),
                        Telefono = row.GetCellByHeader("Telefono").GetValue<string>(),
                        Email = row.GetCellByHeader("Email").GetValue<string>(),
                        FechaNacimiento = row.GetCellByHeader("FechaNacimiento").GetValue<DateTime>(),
                        TipoTrabajador = row.GetCellByHeader("TipoTrabajador").GetValue<string>(),
                        SubtipoTrabajador = row.GetCellByHeader("SubtipoTrabajador").GetValue<string>(),
                        AltoRiesgoPension = row.GetCellByHeader("AltoRiesgoPension").GetValue<bool>(),
                        TipoContrato = row.GetCellByHeader("TipoContrato").GetValue<int>(),
                        SalarioIntegral = row.GetCellByHeader("SalarioIntegral").GetValue<bool>(),
                        FechaIngreso = row.GetCellByHeader("FechaIngreso").GetValue<DateTime>(),
                        FechaRetiro = row.GetCellByHeader("FechaRetiro").GetValue<DateTime?>(),
                        PlantillaTurnos = row.GetCellByHeader("PlantillaTurnos").GetValue<string>(),
                        NitEPS = row.GetCellByHeader("NitEPS").GetValue<string>(),
                        NitAfpPension = row.GetCellByHeader("NitAfpPension").GetValue<string>(),
                        NitAfpCesantias = row.GetCellByHeader("NitAfpCesantias").GetValue<string>(),
                        SalBasico = row.GetCellByHeader("SalBasico").GetValue<decimal>(),
                        FormaPago = row.GetCellByHeader("FormaPago").GetValue<int>(),
                        MedioPago = row.GetCellByHeader("MedioPago").GetValue<string>(),
                        Cuenta = row.GetCellByHeader("Cuenta").GetValue<string>(),
                        TipoCuenta = row.GetCellByHeader("TipoCuenta").GetValue<int>(),
                        Banco = row.GetCellByHeader("Banco").GetValue<string>(),
                        UsarSalarioDelCargo=row.GetCellByHeader("UsarSalarioDelCargo").GetValue<bool>(),
                        Cargo = row.GetCellByHeader("Cargo").GetValue<string>(),
                        UltimasVacaciones = row.GetCellByHeader("UltimasVacaciones").GetValue<DateTime?>(),
                        UltimasCesantias = row.GetCellByHeader("UltimasCesantias").GetValue<DateTime?>(),
                        UltimosInteresesCesantias = row.GetCellByHeader("UltimosInteresesCesantias").GetValue<DateTime?>(),
                        UltimaPrima = row.GetCellByHeader("UltimaPrima").GetValue<DateTime?>(),
                        UltimoAumento = row.GetCellByHeader("UltimoAumento").GetValue<DateTime?>(),
                        NitArl = row.GetCellByHeader("NitArl").GetValue<string>(),
                        NitCajaCompensacion = row.GetCellByHeader("NitCajaCompensacion").GetValue<string>(),
                        NitBanco = row.GetCellByHeader("NitBanco").GetValue<string>(),
                        NombreEps = row.GetCellByHeader("NombreEps").GetValue<string>(),
                        NombreAFPPension = row.GetCellByHeader("NombreAFPPension").GetValue<string>(),
                        NombreAfpCesantias = row.GetCellByHeader("NombreAfpCesantias").GetValue<string>(),
                        NombreArl = row.GetCellByHeader("NombreArl").GetValue<string>(),
                        NombreCajaCompensacion = row.GetCellByHeader("NombreCajaCompensacion").GetValue<string>(),
                        FechaVenceContrato = row.GetCellByHeader("FechaVenceContrato").GetValue<DateTime>(),
                        FechaAusentismoInicial = row.GetCellByHeader("FechaAusentismoInicial").GetValue<DateTime>(),
                        FechaAusentismoFinal = row.GetCellByHeader("FechaAusentismoFinal").GetValue<DateTime>(),
                        ConceptoAusentismo = row.GetCellByHeader("ConceptoAusentismo").GetValue<int>()

                       

                    };
                    referenceCounter++;
                    items.Add(newItem);

                }
                catch (Exception e)
                {
                    // The message names the row by its Item cell. The caught exception is attached
                    // to the inconsistency.
                    validable.EstadoValidar.AddInconsistencia("", $"Errror importando Item {row.GetCellByHeader("Item")}", e);
                }



            }
            // Holds the rows that were read successfully, in sheet order. It is empty when every
            // row failed or the sheet had none.
            return items;
        }
        
        /// <summary>
        /// Builds the template rows for cycle numClaveCiclo from
        /// spMerlin_ObtenerPlantillaNominaLite, in the order the procedure streams them. Each row
        /// carries its contract's detail lines. When heredar is false, the row also gets a new line
        /// for every concept its contract type requires and does not yet have.
        /// </summary>
        public static async Task<ObservableCollection<NominaLiteTemplate>> GetPlantillaNominaLiteAsync(decimal numClaveCiclo, bool modoInteractivo, bool heredar, DapperContext context)
        {
            var templates = new ObservableCollection<NominaLiteTemplate>();


            using var dpCx = Cx.Clone(context);
            {

                //obtiene lo conceptos que debe llevar cada tipo de contrato
                var conceptos = await GetConceptosTiposDeContrato(dpCx);
                // The cycle's whole detail is loaded once here and filtered in memory for each
                // row, instead of one query per contract.
                var detalle = await GetTodoElDetalle();


                // The three arguments are passed to the stored procedure as idCiclo,
                // modointeractivo and heredar.
                await foreach (var t in dpCx.GetDataReaderAsStream<NominaLiteTemplate>("spMerlin_ObtenerPlantillaNominaLite", new { idCiclo = numClaveCiclo, modointeractivo = modoInteractivo, heredar }))
                {
                    // The row keeps this clone as its context. ProcesarRegistroNominaLiteAsync
                    // later clones from it.
                    t.Context = dpCx;
                    // DetalleNomina is a new list per row, so adding lines to one row does not
                    // change another row or the shared detail.
                    t.DetalleNomina = detalle.Where(s => s.IdContrato == t.Idcontrato).ToList();

                    // With heredar true, the row keeps only the lines already stored for the
                    // cycle.
                    if (!heredar)
                    {
                        var cptostipocontrato = conceptos.Where(s => s.IdTipoContrato == t.TipoDeContrato).ToList();
                        foreach (var c in cptostipocontrato)
                        {
                            // A concept is added only when none of the row's lines already has its
                            // IdConcepto. Running this twice adds nothing the second time.
                            if (t.DetalleNomina.All(s => s.IdConcepto != c.IdConcepto))
                            {
                                //inserta con el detalle por los conceptos de Ley
                                var defInsert = new EvvaRex_NM_Nomina()
                                {
                                    IdConcepto = c.IdConcepto,
                                    IdContrato = t.Idcontrato,
                                    Valor = await dpCx.ExecuteScalarAsync<decimal?>("Select SaldoBasico from Merlin_Contratos where NumIdContrato=@numIdContrato", new { numIdContrato = t.Idcontrato }) ?? 0,
                                    Id = 0,
                                    IdCiclo = numClaveCiclo

                                };
                                // The added line exists only in memory, with Id 0. Each missing
                                // concept gets the contract's SaldoBasico as its value, or 0 when
                                // that is null. A contract type needing three concepts where one
                                // is stored gets two new lines, each worth the basic salary.
                                t.DetalleNomina.Add(defInsert);
                            }
                        }
                    }


                    templates.Add(t);
                }


                return templates;

                // the cycle's detail lines with their concepts
                Task<List<EvvaRex_NM_Nomina>> GetTodoElDetalle() => GetDetalleNominaCicloAsync(numClaveCiclo, dpCx);
            }
        }
        /// <summary>
        /// Recalculates a row after one of its properties changes. The handler is async void, so
        /// every exception has to be caught inside it.
        /// </summary>
        private static async void TmpTemplate_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is NominaLiteTemplate t)
            {
                // A change to Ocupado itself is ignored, so setting the flag below does not
                // re-enter the handler. Changes that arrive while the row is busy are dropped, not
                // queued.
                if (e.PropertyName == nameof(t.Ocupado) || t.Ocupado)
                    return;
                t.Ocupado = true;

                try
                {
                    // The changed property's name picks which concept is recalculated.
                    await ProcesarRegistroNominaLiteAsync(t, e.PropertyName);
                }
                catch (Exception ex)
                {
                    // An error in the recalculation is recorded on the row, which stays editable.
                    t.EstadoValidar.AddInconsistencia("", "NominaFuncs.ProcesarRegistroNominaLiteAsync()", ex);
                }
                finally
                {
                    // Ocupado is cleared when the recalculation ends, whether it completed or
                    // threw, so later edits to this row are processed.
                    t.Ocupado = false;
                }

            }
        }
        
        /// <summary>
        /// Returns the range table for a concept, using referencia when the caller already holds
        /// it. A non-null referencia is returned as it is, even when empty, and is never reloaded.
        /// Only a null referencia queries the rows whose IdConcepto equals the concept's number.
        /// </summary>
        public static async Task<List<EvvaRex_NM_TablaRangosPorItem>> GetTablaReferenciaAsync(ConceptosNominaSys concepto, List<EvvaRex_NM_TablaRangosPorItem> referencia, DapperContext context)
        {

            using var dpCx = Cx.Clone(context);

            var tabla = referencia ?? await dpCx.Select<EvvaRex_NM_TablaRangosPorItem>().Where(x => x.IdConcepto == (int)concepto).ToListAsync();

            return tabla;

        }
        
        /// <summary>
        /// Recalculates the concept lines linked to the changed field and then the row's totals. A
        /// null field recalculates every concept below in order, so for a fresh row every line is
        /// rebuilt. A name matching no branch, such as a field not listed here, only refreshes the
        /// totals.
        /// </summary>
        public static async Task ProcesarRegistroNominaLiteAsync(NominaLiteTemplate t, string field)
        {
            var horasDia = 0M;
            using (var dpCx = Cx.Clone((DapperContext)t.Context))
            {
                // Hours per day come from the contract type. Only the partial-hours concepts use
                // them, through CalcularConcepto.
                horasDia = await GetHorasDia(t.Contrato.IdTipoContrato, dpCx);

            }

            #region // Conceptos de resta dias

            // When only HED changes, all branches skip except the one for daytime overtime, and
            // then Totalizar runs.
            if (field == nameof(t.HorasBasico) || field == null)
                await CalcularConcepto(ConceptosNominaSys.SueldoHorasPeriodoActual, t.HorasBasico);
           
            if (field == nameof(t.DiasLicenciaRemunerada) || field == null)
                await CalcularConcepto(ConceptosNominaSys.DiasLicenciaRemunerada, t.DiasLicenciaRemunerada);

            if (field == nameof(t.DiasLicenciaMaternidadPaternidad) || field == null)
                await CalcularConcepto(ConceptosNominaSys.DiasLicenciaMaternindadPaternidad,
                    t.DiasLicenciaMaternidadPaternidad);

            #endregion

            #region // Conceptos Devengados que se le suman al basico

            //hora recargo nocturno
            if (field == nameof(t.HRN) || field == null)
                await CalcularConceptoPorHoras(ConceptosNominaSys.HoraRecargoNocturno, t.HRN);

            //hora recargo nocturno dia festivo
            if (field == nameof(t.HRNDF) || field == null)
                await CalcularConceptoPorHoras(ConceptosNominaSys.HoraRecargoNocturnoDominicalFestivo, t.HRNDF);

            //hora recargo diurno dia festivo
            if (field == nameof(t.HRDDF) || field == null)
                await CalcularConceptoPorHoras(ConceptosNominaSys.HoraRecargoDiurnoDominicalFestivo, t.HRDDF);

            //Horas Extras Diurnas
            if (field == nameof(t.HED) || field == null)
                await CalcularConceptoPorHorasExtra(ConceptosNominaSys.HoraExtraDiurna, t.HED);

            //horas extras nocturnas
            if (field == nameof(t.HEN) || field == null)
                await CalcularConceptoPorHorasExtra(ConceptosNominaSys.HoraExtraNocturna, t.HEN);

            //horas extras diurnas en dia festivo
            if (field == nameof(t.HEDDF) || field == null)
                await CalcularConceptoPorHorasExtra(ConceptosNominaSys.HoraExtraDiurnaFestivo, t.HEDDF);

            //horas extras nocturnas en dia festivo
            if (field == nameof(t.HENDF) || field == null)
                await CalcularConceptoPorHorasExtra(ConceptosNominaSys.HoraExtraNocturnaFestivo, t.HENDF);

            #endregion

            #region // Conceptos Devengados diferentes al basico

            //dias incapacidad por enfermedad comun
            if (field == nameof(t.DiasIncapComun) || field == null)
                await CalcularConceptoPorDias(ConceptosNominaSys.IncapacidadComun, t.DiasIncapComun);

            //dias incapacidad laboral
            if (field == nameof(t.DiasIncapacidadLaboral) || field == null)
                await CalcularConceptoPorDias(ConceptosNominaSys.IncapacidadLaboral, t.DiasIncapacidadLaboral);

            //dias incapacidad profesional
            if (field == nameof(t.DiasIncapProfesional) || field == null)
                await CalcularConceptoPorDias(ConceptosNominaSys.IncapacidadProfesional, t.DiasIncapProfesional);

            //vacaciones
            if (field == nameof(t.DiasVacacionesCompensadas) ||
                field == nameof(t.ValorDiasVacacionesCompensadas) || field == null)
                await CalcularConceptoPorDiasYValor(ConceptosNominaSys.VacacionesCompensadas, t.DiasVacacionesCompensadas,
                    t.ValorDiasVacacionesCompensadas);
            // Either the days or the value field of a vacation or bonus concept triggers the same
            // call, which receives both values.
            if (field == nameof(t.DiasVacacionesComunes) ||
                field == nameof(t.ValorDiasVacacionesComunes) || field == null)
                await CalcularConceptoPorDiasYValor(ConceptosNominaSys.VacacionesComunes, t.DiasVacacionesComunes,
                    t.ValorDiasVacacionesComunes);

            if (field == nameof(t.DiasPrimaLegal) || field == nameof(t.ValorDiasPrimaLegal) ||
                field == null)
                await CalcularConceptoPorDiasYValor(ConceptosNominaSys.Prima, t.DiasPrimaLegal, t.ValorDiasPrimaLegal);

            //Cesantias
            if (field == nameof(t.ValorCesantias) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.Cesantias, t.ValorCesantias);

            //Intereses de cesantias
            if (field == nameof(t.ValorInteresesCesantias) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.InteresCesantias, t.ValorInteresesCesantias);

            //aux de transporte
            if (field == nameof(t.AuxTpte) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.AuxilioTransporte, t.AuxTpte);


            //otros ingresos
            if (field == nameof(t.ValorOtrosIngresos) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.OtrosIngresos, t.ValorOtrosIngresos);

            // Unpaid leave records only its days, with no value, so its line is kept while it has
            // days (a zero value would make CreaODesapareceConceptoAsync delete it) and removed
            // when they drop to zero.
            if (field == nameof(t.DiasLicenciaNoRemunerada) || field == null)
            {
                // The scope gives access to the row's lines and reads the context from the row.
                var scope = new LiteTemplateScope { t = t };
                var registro = await scope.GetCrearConcepto(ConceptosNominaSys.LicenciaNoRemunerada, (DapperContext)t.Context);
                registro.CantidadDias = t.DiasLicenciaNoRemunerada;
                using var cx = Cx.Clone((DapperContext)t.Context);
                // A line with days and Id 0 has not been stored yet, so it is inserted. Otherwise
                // the stored line is updated.
                if (registro.CantidadDias <= 0) await scope.CreaODesapareceConceptoAsync(registro);
                else if (registro.Id == 0) await cx.InsertAsync(registro);
                else await cx.UpdateAsync(registro);
            }

                #endregion

                #region // Conceptos Deducidos
                // Each deduction concept takes its value straight from the matching field through
                // ValorSaludAsync.
                if (field == nameof(t.ValorLibranzas) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.Libranzas, t.ValorLibranzas);


            //Prestamos
            if (field == nameof(t.ValorPrestamos) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.Prestamos, t.ValorPrestamos);

            //Otras deducciones
            if (field == nameof(t.ValorOtrasDeducciones) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.OtrasDeducciones, t.ValorOtrasDeducciones);

            //Deducciones por embargos
            if (field == nameof(t.DeduccionPorEmbargo) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.DeduccionPorEmbargo, t.DeduccionPorEmbargo);

            //Bonificacion Salarial
            if (field == nameof(t.BonificacionSalarial) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.BonificacionSalarial, t.BonificacionSalarial);

            //Bonificaciones no Salariales 
            if (field == nameof(t.BonificacionNoSalarial) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.BonificacionNoSalarial, t.BonificacionNoSalarial);

            //Auxilios Salariales 
            if (field == nameof(t.AuxilioSalarial) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.AuxilioSalarial, t.AuxilioSalarial);

            //Auxilios No Salariales 
            if (field == nameof(t.AuxilioNoSalarial) || field == null)
                await CalcularConceptoPorValor(ConceptosNominaSys.AuxilioNoSalarial, t.AuxilioNoSalarial);


            #endregion

            // Totals are recalculated after every call, whichever field changed, so they always
            // reflect the current detail lines.
            Totalizar(t);

            // the concepts of the row, valued as the template scope and the NominaFuncs.TotalesNomina helpers do
            Task CalcularConcepto(ConceptosNominaSys concepto, decimal cantidad) => HorasParcialesAsync(t, concepto, cantidad, horasDia);
            Task CalcularConceptoPorHoras(ConceptosNominaSys concepto, decimal horas) => HorasEmpleadorAsync(t, concepto, horas);
            // Overtime, incapacity and days-with-value concepts each use a new LiteTemplateScope
            // over the same row. Which lines are created or removed is decided there.
            Task CalcularConceptoPorHorasExtra(ConceptosNominaSys concepto, decimal horas) => new LiteTemplateScope { t = t }.CreaODesapareceConcepto(concepto, horas);
            Task CalcularConceptoPorDias(ConceptosNominaSys concepto, decimal dias) => new LiteTemplateScope { t = t }.CreaODesapareceConceptoIncapacidad(concepto, dias);
            Task CalcularConceptoPorDiasYValor(ConceptosNominaSys concepto, decimal dias, decimal valor) => new LiteTemplateScope { t = t }.CreaODesapareceConcepto(concepto, dias, valor);
            Task CalcularConceptoPorValor(ConceptosNominaSys concepto, decimal valor) => ValorSaludAsync(t, concepto, valor);

        }

        /// <summary>
        /// Rebuilds the row's totals from its detail lines using each concept's flags. A line's
        /// flags are checked on their own, so a line marked both devengado and deducción is counted
        /// in both totals.
        /// </summary>
        public static void Totalizar(NominaLiteTemplate t)
        {
            // Each detail line must have its EvvaRex_NM_ConceptosDeNomina loaded, otherwise the
            // filter dereferences null. An empty DetalleNomina gives zero for every total.
            t.BaseSeguridadSocial=t.DetalleNomina
                .Where(x => x.EvvaRex_NM_ConceptosDeNomina.BaseSeguridadSocial==true)
                .Sum(s => s.Valor);
            t.ValorTotalDevengado = t.DetalleNomina
                .Where(x => x.EvvaRex_NM_ConceptosDeNomina.Devengado == true)
                .Sum(s => s.Valor);
            t.ValorTotalDeducido = t.DetalleNomina
                .Where(x => x.EvvaRex_NM_ConceptosDeNomina.Deduccion == true)
                .Sum(s => s.Valor);
            // Earnings of 1,500,000 and 200,000 with a deduction of 120,000 give a devengado of
            // 1,700,000 and a payment of 1,580,000. More deductions than earnings give a negative
            // payment.
            t.ValorAPagar = t.ValorTotalDevengado - t.ValorTotalDeducido;
        }
        #region // Exportar Excel
        /// <summary>
        /// Exports the cycle's template rows to an Excel file and returns what SendToExcel returns.
        /// The file is never opened, and the folder is opened only when open is true.
        /// </summary>
        public static async Task<string> GenerarPlantillaExcelNominaLiteAsync(decimal idCiclo, ProgresoTarea progreso, bool clonar, DapperContext context,bool open=false)
        {
            using var dpCx = Cx.Clone(context);
            {
                // This instance is used only as the subject of the nameof expressions in the
                // exclusion list.
                var  t = new NominaLiteTemplate();
                // Rows are loaded non-interactively, with clonar passed as heredar, so clonar
                // decides whether missing concepts are added. This happens before the idCiclo
                // check.
                var plantilla = (await GetPlantillaNominaLiteAsync(idCiclo, false, clonar, dpCx)).ToList();
                // Cycle 0 returns null, and no file is written.
                if (idCiclo==0)
                    return null;
                // Takes the fifth and sixth characters of the period, which become the month name
                // in the file name. A period shorter than six characters makes Substring throw
                // ArgumentOutOfRangeException.
                var ciclo=( await GetCicloNomimaPorClaveAsync(idCiclo, dpCx)).PeriodoReporteNominaElectronica.Substring(4,2);
                // Leaves out the contract, the context, the detail lines, the computed *Val
                // columns, the totals and SalarioBasicoHora, along with every NotMapped property.
                var config=new FieldsToExportConfiguration()
                {
                    ExcludedFields = new List<string>()
{
                    nameof(t.Contrato),
                    nameof(t.Context),
                    "DetalleNomina",
                    nameof(t.HEDVal),
                    nameof(t.HENVal),
                    nameof(t.HEDDFVal),
                    nameof(t.HENDFVal),
                    nameof(t.HRNVal),
                    nameof(t.HRNDFVal),
                    nameof(t.HRDDFVal),
                    nameof(t.DiasIncapacidadLaboralVal),
                    nameof(t.DiasIncapComunVal),
                    nameof(t.DiasIncapProfesionalVal),
                    nameof(t.HorasBasicoVal),
                    nameof(t.DiasLicenciaRemuneradaVal),
                    nameof(t.ValorTotalDevengado),
                    nameof(t.ValorTotalDeducido),
                    nameof(t.ValorAPagar),
                    nameof(t.ValorEPS),
                    nameof(t.ValorPension),
                    nameof(t.BaseSeguridadSocial),
                    nameof(t.SalarioBasicoHora)}
                    ,ExcludeNotMapped=true,
                    OpenFile=false,
                    OpenFolder=open
                };              
                
                // Gives a file name such as PlantillaNominaDian_<month name>_<idCiclo>.
                return await plantilla.SendToExcel($@"PlantillaNominaDian_{ciclo.NombreMes(true)}_{idCiclo}",config,progreso,dpCx);
            }
        }

        #endregion


   
    }
}
