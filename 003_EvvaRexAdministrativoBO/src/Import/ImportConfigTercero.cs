/*
 * Turns spreadsheet rows into contract records, optional patient data and opening receivable
 * balance documents, checks them, and inserts or updates them in the database. AddProperties
 * defines the importable columns and resets the two shared lists. ValidateRowStruct then maps each
 * row into a record added to Terceros and, when the row carries positive amounts, a document added
 * to MovimientoSaldosIniciales. ValidateBulkData checks across all rows and marks repeated
 * records, and UpLoad acts on each record's ImportOperation, saving balances, contract state and
 * items. Documents stay linked to their record through ImportId or the NIT.
 */
using EvvaRex.BussinessObjects.Cartera;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Excel;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using static Dapper.SqlMapper;


namespace EvvaRex.Administrativo.BO.Import
{
    public class ImportConfigTercero : ImportConfigBase
    {
        /// <summary>
        /// Parsed records, one per accepted row. It stays null until CleanUp creates it, so
        /// AddProperties must have run before rows are added.
        /// </summary>
        ObservableCollection<Merlin_Contratos> _Terceros = null;
        /// <summary>
        /// Opening balance documents built by ValidateRowStruct. Each points at its record through
        /// Merlin_Contratos, which GuardarSaldos uses to find the document again by ImportId or by
        /// NIT.
        /// </summary>
        List<Merlin_MovimientoDocumentosFacturacion_Enc> _MovimientoSaldosIniciales;
        /// <summary>
        /// Connection settings shared by the class. The constructor, AddProperties and UpLoad clone
        /// it, while several other steps open Cx.Default() directly.
        /// </summary>
        public DapperContext Context { get; set; } = Cx.Default();
        /// <summary>
        /// Column names that belong to the balance document header. Any other column of the balance
        /// group is written onto a movement in ValidateRowStruct.
        /// </summary>
        private string[] CamposSaldoInicialEnc = new string[] { nameof(Merlin_MovimientoDocumentosFacturacion_Enc.StrDocReferenciaCompras)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaDocumento)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaVencimiento)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.Dat_FechaFinanciacion)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.ValorCuota)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.ValorInicial)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.NumCuotasCuentaCorriente)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.PeriodoCuotaCuentaCorriente)
                                                             , nameof(Merlin_MovimientoDocumentosFacturacion_Enc.FrecuenciaCuotaCuentaCorriente)};
        /// <summary>
        /// Set while AddProperties runs, so a second call made in the meantime returns without
        /// rebuilding the column list.
        /// </summary>
        private bool LoadingProperties = false;
        public ImportConfigTercero() : base()
        {
            // Reads the two receivable items that the interest and expense amounts are booked
            // against. When either is missing, the import's own state gets an inconsistency, and
            // ValidateRowStruct and UpLoad then stop at their first check.
            using (var dpCx = Cx.Clone(this.Context))
            {
                this.ItemIntereses = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<decimal?>("SI_ItemCxCIntereses", dpCx);
                this.ItemGastos = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<decimal?>("SI_ItemCxCGastos", dpCx);
                if (ItemIntereses == null)
                    this.EstadoValidar.AddInconsistencia("", Errores.IMPORTAR_TerceroNoExisteItemIntereses, TipoInconsistencia.Ninguna, GrupoInconsistencias.Ninguna);
                if (ItemGastos == null)
                    this.EstadoValidar.AddInconsistencia("", Errores.IMPORTAR_TerceroNoExisteItemGastos, TipoInconsistencia.Ninguna, GrupoInconsistencias.Ninguna);
                this.Descripcion = Labels.IMPORT_ImportTerceroDescripcion;
                // Column groups offered to the user; only DatosDelTercero is mandatory. The group
                // Id is the ImportTerceroGroup value that each property's Group carries.
                this.Groups = new ObservableCollection<ImportGroup>
                {   new ImportGroup{Id = (int)ImportTerceroGroup.DatosDelTercero, Descripcion = Labels.IMPORT_DatosDelTercero, IsOptionl = false},
                    new ImportGroup{Id = (int)ImportTerceroGroup.ClasificacionDelTercero, Descripcion = Labels.IMPORT_ClasificacionDelTercero, IsOptionl = true},
                    new ImportGroup{Id = (int)ImportTerceroGroup.ContactoTercero, Descripcion = Labels.IMPORT_InforterceroContacto, IsOptionl = true},
                    new ImportGroup{Id = (int)ImportTerceroGroup.DatosCliente, Descripcion = Labels.IMPORT_InforterceroDatosCliente, IsOptionl = true},
                    new ImportGroup{Id = (int)ImportTerceroGroup.DatosProveedor, Descripcion = Labels.IMPORT_InforterceroDatosProveedor, IsOptionl = true},
                    new ImportGroup{Id = (int)ImportTerceroGroup.ClasificacionDelTercero, Descripcion = Labels.IMPORT_ClasificacionDelTercero, IsOptionl = true},
                    new ImportGroup{Id = (int)ImportTerceroGroup.SaldosInicialesDoc, Descripcion = Labels.IMPORT_SaldosInicialesEnc, IsOptionl = true},
                    new ImportGroup{Id = (int)ImportTerceroGroup.DatosContrato, Descripcion = Labels.IMPORT_DatosDelContrato, IsOptionl = true},
                    new ImportGroup{Id = (int)ImportTerceroGroup.DatosDelPaciente, Descripcion = Labels.IMPORT_DatosDelPaciente, IsOptionl = true},
                };
                // The first group in the list, DatosDelTercero, starts selected.
                this.SelectedGroup = Groups.FirstOrDefault();
            }
        }

        /// <summary>
        /// Lista con los registros encontrados para el import (Lista para segunda capa)
        /// </summary>
        public ObservableCollection<Merlin_Contratos> Terceros
        {
            get { return _Terceros; }
            set { SetProperty(ref _Terceros, value, nameof(Terceros)); }
        }

        /// <summary>
        /// Lista de documenos que se deben procesar para cargar los saldos inciales de cartera
        /// </summary>
        public List<Merlin_MovimientoDocumentosFacturacion_Enc> MovimientoSaldosIniciales
        {
            get { return _MovimientoSaldosIniciales; }
            set { SetProperty(ref _MovimientoSaldosIniciales, value, nameof(MovimientoSaldosIniciales)); }
        }
        /// <summary>
        /// Actua como un manager para generar la identificacion única del documento que está usando para los saldos iniciales.
        /// </summary>
        public EngineDocument DocMgr { get; set; }
        private decimal _IdDocumento;
        /// <summary>
        /// Id del documento que se está generando desde el import
        /// </summary>
        public decimal IdDocumento
        {
            get { return _IdDocumento; }
            set { SetProperty(ref _IdDocumento, value, nameof(IdDocumento)); }
        }

        /// <summary>
        /// Concepto configurado para los intereses de los saldos iniciales de Cartera
        /// </summary>
        public decimal? ItemIntereses { get; set; }
        /// <summary>
        /// Concepto configurado para los gastos de los saldos iniciales de Cartera
        /// </summary>
        public decimal? ItemGastos { get; set; }

        #region Override Methods
        /// <summary>
        /// Maps one spreadsheet row into a new contract record and, optionally, an opening balance
        /// document with up to three movements: principal, interest and expenses. Problems are
        /// written to the row's own state. Only a row without problems is validated further and
        /// kept.
        /// </summary>
        public override async Task ValidateRowStruct(ExcelRow fila)
        {
            // A configuration problem, such as a missing receivable item, is copied onto every
            // row, and no mapping is tried.
            if (this.EstadoValidar.TieneInconsistencias)
            {
                fila.EstadoValidar.Join(this.EstadoValidar);
                return;
            }

            // Builds the column list on first use. This also runs CleanUp, which creates the
            // Terceros and MovimientoSaldosIniciales lists that this method adds to.
            if (this.PropertiesList == null)
                await this.AddProperties();
            // Clears results from any earlier validation of the same row before new
            // inconsistencies are added.
            fila.EstadoValidar.Clean();

            // The balance document, its contract and the three movements are built for every row.
            // The document is kept only if at least one movement amount ends up positive.
            var Doc = new Merlin_MovimientoDocumentosFacturacion_Enc()
            {
                Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>(new List<Merlin_Movimientos>()),
            };

            var contrato = new Merlin_Contratos();
            Doc.Merlin_Contratos = contrato;
            var Mov = new Merlin_Movimientos();
            var MovIntereses = new Merlin_Movimientos();
            var MovGastos = new Merlin_Movimientos();

            bool SaldoProcesado = false;
            // Groups that are always reviewed. ContactoTercero and SaldosInicialesDoc are absent
            // here; each joins only through the next line, when at least one of its properties is
            // mapped to an Excel column.
            var GruposRevisar = new List<int>() { (int)ImportTerceroGroup.DatosDelTercero, (int)ImportTerceroGroup.ClasificacionDelTercero, (int)ImportTerceroGroup.DatosContrato, (int)ImportTerceroGroup.DatosDelPaciente, (int)ImportTerceroGroup.DatosCliente, (int)ImportTerceroGroup.DatosProveedor };
            GruposRevisar.AddRange(PropertiesList.Where(x => x.ExcelColumn != null).Select(s => s.Group).Distinct());
            // Description of the principal amount property; the interest and expense columns are
            // also passed through it below.
            var numValorProp = PropertiesList.Where(x => x.ColumnName == nameof(Mov.NumValor)).FirstOrDefault();

            // Distinct only filters the groups, so each property is visited once, in the order
            // AddProperties added it.
            foreach (var prop in PropertiesList.Where(x => GruposRevisar.Distinct().Contains(x.Group)).ToList())
            {
                // A required property with neither a mapped column nor a default fails the row.
                // Defaults are text, so the literal "null" that several properties use counts as a
                // default here.
                if (!prop.IsOptional && prop.ExcelColumn == null && prop.DefaultValue == null)
                    fila.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, string.Format(Errores.IMPORTAR_ColumnaRequeridaSinValor, prop.Description), TipoInconsistencia.Ninguna, GrupoInconsistencias.Progreso);
                else
                {
                    var TmpFilaColumnValue = prop.DefaultValue;
                    // An optional property with no column and no default also fails the row,
                    // reported by its column name rather than its description.
                    if (prop.ExcelColumn == null && prop.DefaultValue == null)
                        fila.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, string.Format(Errores.IMPORTAR_ColumnaRequeridaSinValor, prop.ColumnName), TipoInconsistencia.Ninguna, GrupoInconsistencias.Progreso);
                    else
                        switch ((ImportTerceroGroup)prop.Group)
                        {
                            // Balance columns. The row is marked as having touched the balance
                            // group, then header fields go to Doc and the rest go to the
                            // movements.
                            case ImportTerceroGroup.SaldosInicialesDoc:
                                #region Grupo Saldos
                                SaldoProcesado = true;
                                if (this.CamposSaldoInicialEnc.Contains(prop.ColumnName))
                                    this.SetValueFromExcel(Doc, TmpFilaColumnValue, prop, fila);
                                else
                                {
                                    switch (prop.ColumnName)
                                    {
                                        // The principal amount goes onto Mov.
                                        case nameof(Mov.NumValor):
                                            this.SetValueFromExcel(Mov, TmpFilaColumnValue, numValorProp, fila, prop);
                                            break;
                                        // The interest and expense columns are matched by the
                                        // NumValor name plus a suffix, the same names
                                        // AddProperties gives them.
                                        case nameof(MovIntereses.NumValor) + "Intereses":
                                            // ItemIntereses is not null at this point: when it is
                                            // missing, the constructor records an inconsistency
                                            // and the check at the top of the method returns
                                            // first. The movement takes the configured item as its
                                            // concept, and the amount goes in through
                                            // numValorProp.
                                            MovIntereses.NumIdConcepto = this.ItemIntereses.Value;
                                            this.SetValueFromExcel(MovIntereses, TmpFilaColumnValue, numValorProp, fila, prop);
                                            break;
                                        case nameof(MovGastos.NumValor) + "Gastos":
                                            MovGastos.NumIdConcepto = this.ItemGastos.Value;
                                            this.SetValueFromExcel(MovGastos, TmpFilaColumnValue, numValorProp, fila, prop);
                                            break;
                                        // The balance type is shared, so it is copied onto all
                                        // three movements, whichever of them ends up kept.
                                        case nameof(Mov.TipoSaldo):
                                            this.SetValueFromExcel(Mov, TmpFilaColumnValue, prop, fila);
                                            this.SetValueFromExcel(MovGastos, TmpFilaColumnValue, prop, fila);
                                            this.SetValueFromExcel(MovIntereses, TmpFilaColumnValue, prop, fila);
                                            break;
                                        // Other balance columns, such as NumCuotas, land on the
                                        // principal movement only.
                                        default:
                                            this.SetValueFromExcel(Mov, TmpFilaColumnValue, prop, fila);
                                            break;
                                    }
                                }
                                #endregion Grupo Saldos
                                break;
                            case ImportTerceroGroup.DatosDelPaciente:
                                #region Grupo Datos del paciente
                                // Patient data is created only when a property of that group is
                                // reviewed, so other records keep a null
                                // Merlin_Terceros_DatosPaciente.
                                if (contrato.Merlin_Terceros_DatosPaciente == null) contrato.Merlin_Terceros_DatosPaciente = new Merlin_Terceros_DatosPaciente();
                                this.SetValueFromExcel(contrato.Merlin_Terceros_DatosPaciente, TmpFilaColumnValue, prop, fila);
                                #endregion Grupo Datos del paciente
                                break;
                            default:
                                // The sector column holds a lookup value rather than the id.
                                // BuscarSector resolves it, and a result equal to the default,
                                // zero, is reported as invalid.
                                if (prop.ColumnName == nameof(contrato.NumIdSector))
                                {
                                    try
                                    {
                                        var tmpvalue = GetExcelValue(fila, prop);
                                        var IdSector = await TerceroFuncs.BuscarSector(tmpvalue);
                                        if (IdSector != default)
                                            contrato.NumIdSector = IdSector;
                                        else
                                            fila.EstadoValidar.AddInconsistencia(Labels.GENERAL_Importar, string.Format(Errores.IMPORTAR_ValorParaLaPropiedadNoEsValido, tmpvalue, prop.ColumnName, "decimal"), TipoInconsistencia.Ninguna, GrupoInconsistencias.Progreso);
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed sector lookup ends here. The message is read,
                                        // no inconsistency is added, and the row goes on with the
                                        // remaining columns.
                                        string s = ex.Message;
                                    }
                                }
                                else
                                    this.SetValueFromExcel(contrato, TmpFilaColumnValue, prop, fila);
                                break;
                        }
                }
            }

            // Only a row that mapped without problems is checked against the database and kept.
            // The checks' inconsistencies are joined to the row, and the record is added to
            // Terceros either way.
            if (!fila.EstadoValidar.TieneInconsistencias)
            {
                await this.ValidateRowData(contrato);
                fila.EstadoValidar.Join(contrato.EstadoValidar);
                // ImportId ties the record to its balance document; GuardarSaldos looks up
                // contract documents by it.
                contrato.ImportId = Guid.NewGuid();
                this.Terceros.Add(contrato);
                // A document is kept only when the balance group was reviewed and some movement is
                // positive. Its movement list is replaced so that only positive movements enter:
                // principal 1000, expenses 0 and interest 50 give a document with two movements,
                // principal and interest.
                if (SaldoProcesado)
                    if (Mov.NumValor > 0 || MovGastos.NumValor > 0 || MovIntereses.NumValor > 0)
                    {
                        Doc.Merlin_Contratos = contrato;
                        Doc.Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
                        this.MovimientoSaldosIniciales.Add(Doc);
                        if (Mov.NumValor > 0) Doc.Merlin_Movimientos.Add(Mov);
                        if (MovGastos.NumValor > 0) Doc.Merlin_Movimientos.Add(MovGastos);
                        if (MovIntereses.NumValor > 0) Doc.Merlin_Movimientos.Add(MovIntereses);
                    }
            }
        }
        /// <summary>
        /// Runs the identification, classification, contract and customer checks on one record and
        /// returns the record's state; the import's own state is left to its configuration checks.
        /// </summary>
        public override async Task<EstadoProceso> ValidateRowData(Object fila)
        {
            // StartNew with an async lambda returns a task of a task. The double await waits for
            // the inner checks to finish, not just for them to start.
            await await Task.Factory.StartNew(async () =>
            {
                using (var dpCx = Cx.Default())
                {
                    // The caller must pass a Merlin_Contratos; any other type fails at this cast.
                    var ter = (Merlin_Contratos)fila;

                    await TerceroFuncs.IdentificationData(ter, dpCx);
                    TerceroFuncs.ClasificationData(ter, dpCx);
                    await TerceroFuncs.ContractData(ter, PropositoValidacion.Otro, dpCx);
                    await TerceroFuncs.CustomerValidation(ter, dpCx);
                }
            });
            // The results of the four checks live in the record's EstadoValidar, which
            // ValidateRowStruct joins into the row.
            return ((Merlin_Contratos)fila).EstadoValidar;
        }
        /// <summary>
        /// Runs the checks that need all rows at once, after every row has gone through
        /// ValidateRowStruct. It covers configured items, city codes, contract states,
        /// current-account balances, existing records and repeated records. All problems go into
        /// one state built over the rows.
        /// </summary>
        public override async Task<EstadoProceso> ValidateBulkData(List<ExcelRow> filas, ProgresoTarea progreso)
        {
            EstadoProceso estado = new EstadoProceso(filas);

            // Both items are checked again here so that the bulk result reports them as well.
            if (!ItemGastos.HasValue)
                estado.AddInconsistencia(Labels.GENERAL_Importar, Errores.SALDOSINICIALES_ItemCxC_GastosNoConfigurado, TipoInconsistencia.Ninguna, GrupoInconsistencias.Ninguna);
            if (!ItemIntereses.HasValue)
                estado.AddInconsistencia(Labels.GENERAL_Importar, Errores.SALDOSINICIALES_ItemCxC_InteresesNoConfigurado, TipoInconsistencia.Ninguna, GrupoInconsistencias.Ninguna);
            progreso.Descripcion = Labels.IMPORT_ValidandoDatos;
            // The city property is always in the list built by AddProperties; the recoding below
            // only runs when the user mapped it to a column.
            var prop = PropertiesList.Where(x => x.ColumnName == nameof(Merlin_Contratos.StrCodigoGeo)).FirstOrDefault();
            if (prop.ExcelColumn != null)
            {
                var ciudadesExcel = GetExcelColumnData(filas, prop);
                foreach (var ciudad in ciudadesExcel.Distinct())
                {
                    // Each distinct city value is looked up once. An unknown value gets one
                    // inconsistency telling the user to give a code instead of a name. A known
                    // value is replaced, trimmed, in every record that carries it.
                    var ciudadCodificada = await TerceroFuncs.BuscarCiudad(ciudad);

                    if (ciudadCodificada == null)
                        estado.AddInconsistencia(Labels.GENERAL_Importar
                                                , string.Format(Errores.IMPORT_CampoNoTieneElValorEsperado, prop.Description, ciudad) + ", " + Errores.IMPORT_RecuerdeUsarCodigoenLugarDeNombre
                                                , TipoInconsistencia.Ninguna
                                                , GrupoInconsistencias.Ninguna);
                    else
                    {
                        // ToList copies the matches before the loop changes StrCodigoGeo, the
                        // field the filter reads.
                        foreach (var terc in Terceros.Where(x => x.StrCodigoGeo == ciudad).ToList())
                        {
                            terc.StrCodigoGeo = ciudadCodificada.Trim();
                        }
                    }
                }
            }
            // Contract checks run only when some record is flagged BitEsContrato. The service
            // defaults are cleared and reloaded first, and any problem from loading them is joined
            // to the result.
            if (Terceros.Where(x => x.BitEsContrato == true).Count() > 0)
            {
                EvvaRex.BussinessObjects.ServiciosPublicosBO.EspFuncs.CleanDefaults();
                estado.Join( await EvvaRex.BussinessObjects.ServiciosPublicosBO.EspFuncs.LoadDefaults(Cx.Default()));
                prop = PropertiesList.Where(x => x.ColumnName == nameof(Merlin_Contratos.EstadoContrato)).FirstOrDefault();
                if (prop.ExcelColumn != null)
                {
                    // Distinct state values from the column are compared against these four codes
                    // with ordinal, case-sensitive string equality, so a lower-case code, for
                    // example, is reported.
                    var EstadosPermitidos = new List<string>() { "A", "C", "S", "R" };
                    var estados = GetExcelColumnData(filas, prop);
                    foreach (var estadoContrato in estados.Distinct())
                    {
                        if (!EstadosPermitidos.Contains(estadoContrato))
                            estado.AddInconsistencia(Labels.GENERAL_Importar
                                                    , string.Format(Errores.IMPORT_CampoNoTieneElValorEsperado, prop.Description, estadoContrato)
                                                    , TipoInconsistencia.Ninguna
                                                    , GrupoInconsistencias.Ninguna);
                    }
                }
            }

            #region Validaciones para saldos de cuenta de cuenta
            // Documents with current-account instalments need both a period and a frequency,
            // because GuardarSaldos casts both to build the payment projection. Each missing value
            // is reported with the record name and the document reference.
            var SaldosCtaCte = this.MovimientoSaldosIniciales.Where(x => x.NumCuotasCuentaCorriente > 0).ToList();
            foreach (var doc in SaldosCtaCte)
            {
                if (doc.PeriodoCuotaCuentaCorriente == null)
                    estado.AddInconsistencia(Labels.GENERAL_Importar
                                            , doc.Merlin_Contratos.StrNombreUsuario.Trim() + " " + Labels.DOCUMENTO_Documento + ": " + doc.StrDocReferenciaCompras + ": " + Errores.IMPORTAR_CtaCorriente_SinPeriodoCuota
                                            , TipoInconsistencia.Ninguna
                                            , GrupoInconsistencias.Ninguna);
                if (doc.FrecuenciaCuotaCuentaCorriente == null)
                    estado.AddInconsistencia(Labels.GENERAL_Importar
                                            , doc.Merlin_Contratos.StrNombreUsuario.Trim() + " " + Labels.DOCUMENTO_Documento + ": " + doc.StrDocReferenciaCompras + ": " + Errores.IMPORTAR_CtaCorriente_SinFrecuenciaCuota
                                            , TipoInconsistencia.Ninguna
                                            , GrupoInconsistencias.Ninguna);
            }
            #endregion Validaciones para saldos de cuenta de cuenta
            // Basic data for all existing records is loaded once and handed to ExisteInList for
            // each record, rather than one query per record.
            var TercInfoBasica = await TerceroFuncs.GetAllBasicInfoAsync(this.Context);
            progreso.NumeroTareasAProcesar = Terceros.Count();
            progreso.NumeroTareasProcesadas = 0;
            progreso.Descripcion = Labels.IMPORT_ValidandoExistentes;

            // Progress counts the records, and each record's state after the lookup is joined into
            // the result.
            using (var dpCx = Cx.Default())
                foreach (var terc in this.Terceros)
                {
                    progreso.NumeroTareasProcesadas++;
                    await TerceroFuncs.ExisteInList(terc, TercInfoBasica, dpCx);
                    estado.Join(terc.EstadoValidar);
                }
            // Repetition marking comes last and resets the progress counters for its own pass.
            VerificarRepetidosEnElArchivo(progreso);
            return estado;
        }
        /// <summary>
        /// One entry per NIT and contract number pair, with the number of records that share it.
        /// </summary>
        private class ImportRepetidos
        {
            public string Nit { get; set; }
            public int Veces { get; set; }
            public decimal Contrato { get; set; }
        }
        /// <summary>
        /// Decides the import operation for records that repeat a NIT and contract number pair. For
        /// each such pair it takes every record with that NIT, whatever its contract number, and
        /// sets all of them to Ignorar. It then gives the first one Actualizar if Existe is set, or
        /// Crear otherwise.
        /// </summary>
        private void VerificarRepetidosEnElArchivo(ProgresoTarea progreso)
        {
             var Repetidos = this.Terceros.GroupBy(g => new { g.StrNitUsuario, g.NumContratoNumero}).Select(
                grp => new ImportRepetidos
                {
                    Nit = grp.Key.StrNitUsuario
                    , Contrato = grp.Key.NumContratoNumero
                    ,
                    Veces = grp.Count()
                }
             ).ToList();
            // Progress counts repeated pairs only.
            progreso.NumeroTareasAProcesar = Repetidos.Where(x => x.Veces > 1).Count();
            progreso.NumeroTareasProcesadas = 0;
            foreach (var rep in Repetidos.Where(x => x.Veces > 1))
            {//Proceso los registros repetidos a partir del segundo
                progreso.NumeroTareasProcesadas++;
                var Primero = true;
                // Example: three records with NIT 900 and contract 0, none existing. The first
                // becomes Crear and the other two Ignorar, so only one is inserted later. Records
                // that are not repeated keep the operation they already had.
                var Terceros = this.Terceros.Where(x => x.StrNitUsuario == rep.Nit).ToList();
                var id = Terceros.FirstOrDefault().ImportId;
                foreach (var ter in Terceros)
                {
                    ter.ImportOperation = ImportOperations.Ignorar;
                    if (ter.Existe)
                    {
                        if (Primero)
                            ter.ImportOperation = ImportOperations.Actualizar;
                    }
                    else
                    {
                        if (Primero)
                            ter.ImportOperation = ImportOperations.Crear;
                    }
                    Primero = false;
                }
            }
        }

        /// <summary>
        /// Replaces both lists with empty ones, dropping records and documents from earlier rows.
        /// AddProperties calls it, so reloading the columns restarts the import data.
        /// </summary>
        public override void CleanUp()
        {
            this.Terceros = new ObservableCollection<Merlin_Contratos>();
            this.MovimientoSaldosIniciales = new List<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }
        /// <summary>
        /// Writes the records in list order, following each one's ImportOperation. New records are
        /// inserted with their balances, contract state and per-contract items. Existing ones get
        /// seven name, address and phone fields updated, and ignored ones are not written. The
        /// portfolio is reprocessed for every record, whatever its operation.
        /// </summary>
        public override async Task UpLoad(ProgresoTarea progreso)
        {
            // Nothing is written while the import's own state has inconsistencies.
            if (this.EstadoValidar.TieneInconsistencias) return;
            using (var dpCx = Cx.Clone(this.Context))
            {
                var CarteraManager = new CarteraBO(this.Context);
                progreso.NumeroTareasAProcesar = Terceros.Count();
                progreso.NumeroTareasProcesadas = 0;
                progreso.Descripcion = Labels.IMPORT_ImportandoTerceros;
                // Numbers for new contracts start at the next free number and rise by one. If that
                // number is 150, the first two new records without a number get 150 and 151.
                // Records that brought a number keep it.
                var ConsecutivoTercero = await TercerosRepository.GetNewContratNumberAsync(this.Context);
                var IdContraro = ConsecutivoTercero;
                var ContNum = 0;
                var Terceros_ImportadosBD = new List<Merlin_Contratos>();
                foreach (var tmpTercero in this.Terceros)
                {
                    try
                    {
                        switch (tmpTercero.ImportOperation)
                        {
                            case ImportOperations.Crear:
                                progreso.Descripcion = Labels.IMPORT_CreandoTercero;
                                if (tmpTercero.NumContratoNumero == 0)
                                {
                                    tmpTercero.NumContratoNumero = IdContraro;
                                    IdContraro++;
                                }
                                // Inserted on the cloned connection, the same one later passed to
                                // GuardarSaldos.
                                await dpCx.InsertAsync(tmpTercero);
                                break;
                            case ImportOperations.Actualizar:
                                // The stored record is found again by NIT. If none is found,
                                // nothing is updated and the record moves on without an error.
                                var cont = await TerceroFuncs.GetByIdentificacionAsync(tmpTercero.StrNitUsuario, this.Context);
                                if (cont!=null)
                                {
                                    cont.PrimerNombre = tmpTercero.PrimerNombre ;
                                    cont.SegundoNombre = tmpTercero.SegundoNombre;
                                    cont.PrimerApellido = tmpTercero.PrimerApellido ;
                                    cont.SegundoApellido = tmpTercero.SegundoApellido;
                                    cont.StrDireccion = tmpTercero.StrDireccion ;
                                    cont.StrDireccionFacturacion = tmpTercero.StrDireccionFacturacion ;
                                    cont.StrTelefono = tmpTercero.StrTelefono ;
                                    // Only the seven copied columns are written; the rest of the
                                    // stored record keeps its values.
                                    await dpCx.UpdateAsync(cont, cont.GetMemberNames(g => new { g.PrimerNombre, g.SegundoNombre, g.PrimerApellido, g.SegundoApellido, g.StrDireccion, g.StrDireccionFacturacion, g.StrTelefono }));
                                    Terceros_ImportadosBD.Add(cont);
                                }

                                break;
                            default:
                                break;
                        }
                        // Balances, contract state and items are set up only for new records.
                        if (tmpTercero.ImportOperation == ImportOperations.Crear)
                        {
                            progreso.Descripcion = Labels.IMPORT_SaldosIniciales;
                            await GuardarSaldos(tmpTercero, dpCx);
                            if (tmpTercero.BitEsContrato)
                            {
                                progreso.Descripcion = Labels.IMPORT_InfoContrato;
                                #region Cambiar estado del contrato
                                // Applies the state read from the sheet to the new contract,
                                // converted from its text code to the enum.
                                await EvvaRex.BussinessObjects.ServiciosPublicosBO.EspFuncs.AplicarEstadoSaldoInicialAsync(tmpTercero
                                                                                                                            , tmpTercero.IntTipoAsociado
                                                                                                                            , EvvaRex.Modelos.Shared.Enums.ConstantesESP.ConstToEnum(tmpTercero.EstadoContrato)
                                                                                                                            , Cx.Default());
                                #endregion Cambiar estado del contrato

                                #region Generar Items configurados por contrato (CBC)
                                // Without a list of items, every item applicable to the contract
                                // is generated. Otherwise the comma-separated list is split and
                                // each part is parsed as a decimal id, so a part that is not a
                                // number throws and stops the upload.
                                if (String.IsNullOrEmpty(tmpTercero.ListaItemsCBC))
                                {
                                    await EvvaRex.BussinessObjects.ServiciosPublicosBO.EspFuncs.GenerarCBC(tmpTercero.NumIdContrato, tmpTercero.IntTipoAsociado, tmpTercero.IntIdListaPrecios, new ItemsCBC_AplicablesAlContrato[] { ItemsCBC_AplicablesAlContrato.All }, Cx.Default());
                                }
                                else
                                    await EvvaRex.BussinessObjects.ServiciosPublicosBO.EspFuncs.GenerarCBC(tmpTercero.NumIdContrato
                                                                             , tmpTercero.IntTipoAsociado
                                                                             , tmpTercero.IntIdListaPrecios
                                                                             , EvvaRex.Modelos.Shared.Helpers.ListHelper.ComaSepToListString(tmpTercero.ListaItemsCBC, ',').Select(s=>decimal.Parse(s)).ToList()
                                                                             ,Cx.Default());
                                #endregion Generar Items configurados por contrato (CBC)
                            }
                        }
                        // Reprocessing runs for every record, including ignored ones, using the
                        // manager created on this.Context.
                        progreso.Descripcion = Labels.IMPORT_ActualizandoCartera;
                        await CarteraManager.ReprocesarCarteraByTercAsync(tmpTercero.NumIdContrato);
                    }
                    catch (Exception ex)
                    {
                        // The failure is recorded on the import state under the record's first
                        // name. It is then rethrown wrapped with the full name, which ends the
                        // loop, so later records are not processed.
                        this.EstadoValidar.AddInconsistencia("", tmpTercero.PrimerNombre, ex, TipoInconsistencia.Ninguna, GrupoInconsistencias.Ninguna);
                        throw new EvvaRex.Modelos.Shared.EvvaRexException(tmpTercero.StrNombreUsuario, ex);
                    }
                    ContNum++;
                    progreso.NumeroTareasProcesadas++;
                }


            }
        }
        /// <summary>
        /// Saves the opening balance documents of a newly created record. A contract owns at most
        /// one document, matched by ImportId. Any other record gathers every document whose NIT
        /// matches after trimming, so balances from repeated rows of the same NIT go to the one
        /// record being created.
        /// </summary>
        private async Task GuardarSaldos(Merlin_Contratos tercero, DapperContext context)
        {
            if (tercero.BitEsContrato)
            {
                var doc = this.MovimientoSaldosIniciales.Where(x => x.Merlin_Contratos.ImportId == tercero.ImportId).FirstOrDefault();
                if (doc != null)
                {
                    await PrepararDocumentoParaGuardar(doc, context);
                }
            }
            else
            {
                var Docs = this.MovimientoSaldosIniciales.Where(x => x.Merlin_Contratos.StrNitUsuario.Trim() == tercero.StrNitUsuario.Trim()).ToList();
                if (Docs.Count() > 0)
                {
                    // Each gathered document is pointed at the first record with that NIT marked
                    // Crear before it is prepared.
                    var terceroFinal = this.Terceros.Where(x => x.StrNitUsuario.Trim() == tercero.StrNitUsuario.Trim() && x.ImportOperation == ImportOperations.Crear).FirstOrDefault();
                    foreach (var doc in Docs)
                    {
                        doc.Merlin_Contratos = terceroFinal;
                        await PrepararDocumentoParaGuardar(doc, context);
                    }
                    // Projections are generated in a second pass, after every document of the NIT
                    // has been prepared. Only documents with instalments get one, built from the
                    // period and frequency that ValidateBulkData required.
                    foreach (var doc in Docs)
                    {
                        if (doc.NumCuotasCuentaCorriente > 0)
                        {
                            var ctacorriente = new EvvaRex.BussinessObjects.Cartera.CuentaCorrienteBO();
                            await ctacorriente.GenerarProyeccionDePagosSaldosInicialesAsync(doc.StrIdDocumento,(PeriodoCuentaCorriente)doc.PeriodoCuotaCuentaCorriente, (int)doc.FrecuenciaCuotaCuentaCorriente);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// GuardarSaldos calls this once for each document it saves, passing the upload connection.
        /// </summary>
        public async Task PrepararDocumentoParaGuardar(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
        }
        /// <summary>
        /// Builds the list of importable properties with their groups, types, required flags and
        /// text defaults. Most defaults are taken from company parameters or from the first sector
        /// and associate type in the database.
        /// </summary>
        public override async Task AddProperties()
        {
            // Reentry guard: a call made while the list is being built returns at once.
            if (!LoadingProperties)
            {
                LoadingProperties = true;
                // Clearing first discards any rows validated against an older column list.
                CleanUp();
                using(var cx = Cx.Clone(Context))
                {
                    try
                    {
                        var cont = new Merlin_Contratos();
                        var sector = await cx.Select<Merlin_Sectores>().FirstOrDefaultAsync();
                        var asociado = await cx.Select<Merlin_TipoAsociado>().FirstOrDefaultAsync();
                        // A missing default sales price list is recorded on the import state, and
                        // that skips building the list below.
                        var listap = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<decimal?>("IntIdListaVentasPorDefecto", this.Context);
                        if (listap == null)
                            this.EstadoValidar.AddInconsistencia("", Errores.CONFIGURACION_FaltaListaPreciosVentaPredeterminada, TipoInconsistencia.Ninguna, GrupoInconsistencias.Ninguna);

                        var GeoEmpresa = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<string>("StrCodigoGeo", this.Context);
                        var MonEmpresa = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<int>("IntIdMoneda", this.Context);
                        var IdEmpresa = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<int>("IntIdEmpresa", this.Context);
                        var concTrVta = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<int>("IntIdConceptoTransaccionalVentas", this.Context);
                        var concTrCpr = EvvaRex.BussinessObjects.CacheInfo.Cache.GetParm<int?>("IntIdConceptoTransaccionalCompras", this.Context);
                        // The default identification type is the one with code CC.
                        var tipoIdent = await cx.Select<Merlin_Terceros_Tipos_De_Identificacion>().Where(x => x.StrCodigoTipoIdentificacion == "CC").FirstOrDefaultAsync();
                        // When there is an inconsistency the list is not rebuilt, but
                        // PropertiesLoaded is still set below.
                        if (!this.EstadoValidar.TieneInconsistencias)
                        {//Si no hay inconsistencias continúo agregando las propiedades
                            this.PropertiesList = new ObservableCollection<IImportProperty>();
                            //Datos del Tercero:
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntIdempresa)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(int), IsOptional = false, NotAllowedForUser = true, DefaultValue = IdEmpresa.ToString() });
                            // The creation date default is taken once, when the list is built, so
                            // every record of the import gets the same text timestamp.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrFechaCrea)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(DateTime), IsOptional = false, DefaultValue = DateTime.Now.ToString() });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrNitUsuario)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string) });
                            // PrimerNombre is required with no default, and its group is always
                            // reviewed, so every import must map it to a column.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.PrimerNombre)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = false });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.SegundoNombre)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = string.Empty });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.PrimerApellido)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = string.Empty });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.SegundoApellido)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = string.Empty });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrNombreComercial)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = false, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrDireccion)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string) });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrTelefono)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = false, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrEmail)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = false, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitEsDeclarante)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            // Fields without a column fall back to the company's city, currency
                            // and the other parameters read above.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrCodigoGeo)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = GeoEmpresa.ToString() });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntIdTipoIdentificacion)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(short), IsOptional = false,DefaultValue=tipoIdent.IntIdTipoIdentificacion.ToString() });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrTeleFonoMoviltercero)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = false, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrFaxTercero)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntTipoPersona)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(short), IsOptional = true, DefaultValue = "1" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntDigitoVerificacion)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(short?), IsOptional = false, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrAliasNitTercero)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrCodigoDeEmpresaAsignado)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.SaludAseguradoraCodigo)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.MyColor)) { Group = (int)ImportTerceroGroup.DatosDelTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "#FF5F9EA0" });

                            //Datos de cliente:
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntIdMoneda)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = MonEmpresa.ToString() });
                            // Convert.ToInt32 turns a null price list into 0, though the list is
                            // only built when the parameter exists.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntIdListaPrecios)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(int), IsOptional = true, DefaultValue = Convert.ToInt32(listap).ToString() });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntIdConceptoTransaccionalVentas)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = concTrVta.ToString() });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntPlazoPagodias)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(int), IsOptional = true, DefaultValue = "30" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.NumCupoCredito)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(decimal), IsOptional = true, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitBloquearFacturacionxCupoCredio)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.NumPorcentajeDescuentoPieFactura)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(decimal), IsOptional = true, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitPreguntarSiAplicaDescuento)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitFijarTasaDeDescuentoEnTransaccion)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.NumMinValFactAplicarDsctoComerc)) { Group = (int)ImportTerceroGroup.DatosCliente, ExpectedValueType = typeof(decimal), IsOptional = true, DefaultValue = "0" });

                            //Datos de Proveedores:
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntIdConceptoTransaccionalCompras)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = concTrCpr.ToString() });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntIdMonedaProv)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = MonEmpresa.ToString() });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntPlazoPagodiasProv)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = "30" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.NumCupoCreditoProv)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(decimal?), IsOptional = true, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitAdvertirCupoExcedidoProv)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(bool?), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.NumPorcentajeDescuentoFinancieroProv)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(decimal?), IsOptional = true, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitAplicarRetencionesProv)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(bool?), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitExcentoImpuestos)) { Group = (int)ImportTerceroGroup.DatosProveedor, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });

                            //Datos de contacto:
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrNombreContacto)) { Group = (int)ImportTerceroGroup.ContactoTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrTelefonoContacto)) { Group = (int)ImportTerceroGroup.ContactoTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrEMailContacto)) { Group = (int)ImportTerceroGroup.ContactoTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrtelefonomovilContacto)) { Group = (int)ImportTerceroGroup.ContactoTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrFaxContacto)) { Group = (int)ImportTerceroGroup.ContactoTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.StrAreaDelContacto)) { Group = (int)ImportTerceroGroup.ContactoTercero, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "" });

                            //Clasificacion tercero:
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitCliente)) { Group = (int)ImportTerceroGroup.ClasificacionDelTercero, ExpectedValueType = typeof(bool), IsOptional = false, DefaultValue = "true"});
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitEmpleado)) { Group = (int)ImportTerceroGroup.ClasificacionDelTercero, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitProveedor)) { Group = (int)ImportTerceroGroup.ClasificacionDelTercero, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitVendedor)) { Group = (int)ImportTerceroGroup.ClasificacionDelTercero, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitOtros)) { Group = (int)ImportTerceroGroup.ClasificacionDelTercero, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitEnteGubernamental)) { Group = (int)ImportTerceroGroup.ClasificacionDelTercero, ExpectedValueType = typeof(bool?), IsOptional = true, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitPaciente)) { Group = (int)ImportTerceroGroup.ClasificacionDelTercero, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "false" });

                            //Saldos inciciales cartera documento encabezado
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.StrDocReferenciaCompras)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(string), IsOptional = false });
                            // The document reference and these two dates have no default. Whenever
                            // any balance column is mapped, these three must be mapped too, or
                            // every row fails.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaDocumento)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(DateTime), IsOptional = false });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.DatFechaVencimiento)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(DateTime), IsOptional = false });
                            // The three amounts are required but default to 0, so an unmapped one
                            // never fails a row. A zero amount drops its movement in
                            // ValidateRowStruct.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_Movimientos.NumValor)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(decimal), IsOptional = false, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_Movimientos.NumValor)+"Intereses") { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(decimal), IsOptional = false, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_Movimientos.NumValor)+"Gastos") { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(decimal), IsOptional = false, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_Movimientos.NumCuotas)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(short), IsOptional = true, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.NumCuotasCuentaCorriente)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(int), IsOptional = true, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_Movimientos.TipoSaldo)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(int), IsOptional = false, DefaultValue = "0" });
                            // Required with the text default "null", which passes the
                            // required-column check.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.Dat_FechaFinanciacion)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(DateTime?), IsOptional = false, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.ValorCuota)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(decimal?), IsOptional = false, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.ValorInicial)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(decimal?), IsOptional = false, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.PeriodoCuotaCuentaCorriente)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_MovimientoDocumentosFacturacion_Enc.FrecuenciaCuotaCuentaCorriente)) { Group = (int)ImportTerceroGroup.SaldosInicialesDoc, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = "null" });

                            //Datacontrato
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntTipoAsociado)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(int), IsOptional = true, DefaultValue = asociado.IntTipoAsociado.ToString() });
                            // BitEsContrato later decides which checks run and whether contract
                            // state and items are set up on upload.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitEsContrato)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(bool), IsOptional = false, DefaultValue = "false" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.NumIdSector)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(decimal), IsOptional = true, DefaultValue = sector.NumIdSector.ToString()});
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.NumContratoNumero)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(decimal), IsOptional = true, DefaultValue = "0" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.BitContratoNuevo)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(bool), IsOptional = true, DefaultValue = "true" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.DatFechaInstalacion)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(DateTime), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IntCantidadEquipos)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(int), IsOptional = true, DefaultValue = "0" });
                            // EstadoContrato is checked against the allowed codes in
                            // ValidateBulkData, and ListaItemsCBC is the comma-separated item list
                            // used on upload.
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.EstadoContrato)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IdContratoRelacionado)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(decimal), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.ListaItemsCBC)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.IpAddress)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.MacAddress)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(string), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.Estrato)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(cont.AnchoDeBanda)) { Group = (int)ImportTerceroGroup.DatosContrato, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = "0" });
                            //Datos adicionales
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_Terceros_DatosPaciente.DatFechaNacimiento)) { Group = (int)ImportTerceroGroup.DatosDelPaciente, ExpectedValueType = typeof(DateTime?), IsOptional = true, DefaultValue = "null" });
                            PropertiesList.Add(new ImportPropertyTercero(nameof(Merlin_Terceros_DatosPaciente.IntIdSexo)) { Group = (int)ImportTerceroGroup.DatosDelPaciente, ExpectedValueType = typeof(int?), IsOptional = true, DefaultValue = "null" });

                        }
                    }
                    catch (Exception ex)
                    {
                        this.EstadoValidar.AddInconsistencia("", "ImportConfigTercero.AddProperties()", ex, TipoInconsistencia.Ninguna, GrupoInconsistencias.Ninguna);
                    }
                    // Marked loaded even when a problem stopped the build.
                    this.PropertiesLoaded = true;
                }
                // Reset outside the try, so after a caught failure the list can be built again.
                LoadingProperties = false;
            }
        }

        /// <summary>
        /// Reads a saved column list as ImportPropertyTercero objects and returns them as the
        /// interface type.
        /// </summary>
        public override List<IImportProperty> Deserialize(string jsonPropertiesList)
        {
            var tmp = base.Deserialize<ImportPropertyTercero>(jsonPropertiesList);
            return tmp.Cast<IImportProperty>().ToList();
        }

        #endregion Override Methods
    }

}
