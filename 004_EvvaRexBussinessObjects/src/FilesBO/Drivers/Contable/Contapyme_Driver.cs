/*
 * Exports an accounting batch as two text interface files: a third-party (Nits) file and a
 * movement file. The driver's configuration rows are all looked up with IdDriver 4. GenerateFiles
 * is the entry point. It first calls GetData, which loads the field and origin definitions, the
 * record cap and the batch header, then runs two generated queries that fill Nits and Movimiento.
 * Data-query failures are recorded in EstadoValidar instead of being thrown, and GenerateFiles
 * returns before writing anything when EstadoValidar is not valid. Each origin is written with its
 * own FileGenerator configuration. Hard-split document ids from both writes are reported together
 * through one HandleError call.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable;

public class ContaPyme_Driver(decimal idLote) : BaseModel, IDriver
{
    #region Properties
    //Atributos
    private decimal IdLote { get; set; } = idLote;
    /// <summary>
    /// Stays null when no driver row is found. It is passed as the cap to both write contexts.
    /// </summary>
    private int? MaxRecords { get; set; } = null;
    /// <summary>
    /// Can still be null when no batch row matches, so the write contexts read it with ?. and leave
    /// the dates and prefix description null.
    /// </summary>
    private Merlin_LotesContabilizados Lote { get; set; } = null!;
    /// <summary>
    /// The whole list is handed to DriverExportQueryBuilder.Build for every origin.
    /// </summary>
    private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; } = null!;
    /// <summary>
    /// Origins are picked with First by IdOrigen, so a missing origin row throws
    /// InvalidOperationException.
    /// </summary>
    private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; } = null!;
    #endregion
    #region Public Methods
    /// <summary>
    /// Fields and Sources must be loaded before QueryBuilder runs, because it reads both. All
    /// queries share one DapperContext that is disposed at method end. Only the two data queries
    /// sit inside the try, so a failing configuration query propagates to the caller.
    /// </summary>
    public async Task GetData()
    {
        using DapperContext dpCx = Cx.Default();
        Fields = [.. await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>($"select * from {nameof(EvvaRex_ContabilidadDrivers_Fields)} where " +
                                         $"{nameof(EvvaRex_ContabilidadDrivers_Fields.IdDriver)} = @IdDriver",
                                         new { IdDriver = 4 })];
        Sources = [.. await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>($"select * from {nameof(EvvaRex_ContabilidadDrivers_Origenes)} where " +
                                           $"{nameof(EvvaRex_ContabilidadDrivers_Origenes.IdDriver)} = @IdDriver",
                                 new { IdDriver = 4 })];
        var maxR = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>($"select * from {nameof(EvvaRex_ContabilidadDrivers)} where " +
                                           $"{nameof(EvvaRex_ContabilidadDrivers.IdDriver)} = @IdDriver",
                                 new { IdDriver = 4 });
        // FirstOrDefault with ?. yields null when the driver row is missing.
        MaxRecords = maxR.FirstOrDefault()?.MaxRecords;
        Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>($"select * from {nameof(Merlin_LotesContabilizados)} where " +
                                        $"{nameof(Merlin_LotesContabilizados.NumIdLote)} = @{nameof(Merlin_LotesContabilizados.NumIdLote)}",
                                new { NumIdLote = IdLote })).FirstOrDefault()!;
        try
        {
            // Origin 1 runs without parameters; origin 2 below receives the batch number as
            // @IdLote.
            Nits = [.. await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(1))];
            Movimiento = [.. await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(2), new { IdLote })];
        }
        catch (Exception ex)
        {
            // Appends the most recently built SQL. If the first QueryBuilder call failed before
            // building anything, only the exception message is kept.
            EstadoValidar.AddInconsistencia("", string.IsNullOrWhiteSpace(LastQuery) ? ex.Message : ex.Message + " | Query: " + LastQuery, ex);
        }
    }
    /// <summary>
    /// GetData runs on every call, so data is reloaded each time. A null progreso is replaced by a
    /// fresh ProgresoTarea, so later progress calls need no null checks.
    /// </summary>
    public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea? progreso)
    {
        progreso = progreso ?? new ProgresoTarea();
        progreso.IniciarProgreso("...");
        await GetData();
        EstadoProceso estado = new();
        // Ends the run before any file is written: progress is closed and the inconsistencies are
        // copied into the result.
        if (!EstadoValidar.IsValid)
        {
            progreso.FinalizarProgreso();
            estado.JoinSimple(EstadoValidar);
            return estado;
        }
        // Replaced before each write, so this default instance never writes a file.
        FileGenerator engine = new ();
        string? lastDocument = null;
        // Gathers ids from both writes so one combined error can be raised at the end.
        List<string> hardSplitDocumentIds = [];

        if (generarNits)
        {
            progreso.ActualizarProgreso("merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_ContaPyme");
            var originNits = Sources.First(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits);
            var configNits = FileGenerator.NewConfigFromOrigen(originNits, true);
            engine = new FileGenerator(configNits);

            DriverExportWriteContext ctxNits = new()
            {
                DestinoFolder = "ContaPyme",
                DriverDescripcion = "Conta pyme",
                OriginDescripcion = "Nits",
                FechaIni = Lote?.DatFechaIni,
                FechaFin = Lote?.DatFechaFin,
                LotePrefijosDescripcion = Lote?.StrDescripcion,
                MaxRecords = MaxRecords,
                Extension = "txt",
            };

            // The origin-specific key selector groups rows by document. The result carries
            // HardSplitDocumentIds and LastDocumentPath.
            var nitsResult = await DriverExportWriter.WriteCsvOrTxtAsync(engine, Nits, ctxNits,
                DriverExportSplitKey.DocumentKeySelectorForOrigen<Nits_Struct>(1));
            if (nitsResult.HardSplitDocumentIds != null && nitsResult.HardSplitDocumentIds.Count > 0)
                hardSplitDocumentIds.AddRange(nitsResult.HardSplitDocumentIds);
            // ?? keeps the previous path when this write produced none.
            lastDocument = nitsResult.LastDocumentPath ?? lastDocument;
        }

        // Unlike Nits, the movement file is always written. It uses the same folder, dates and cap
        // but its own origin configuration.
        progreso.ActualizarProgreso("merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_ContaPyme");
        var originMov = Sources.First(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento);
        var configMov = FileGenerator.NewConfigFromOrigen(originMov, true);
        engine = new FileGenerator(configMov);

        DriverExportWriteContext ctxMov = new()
        {
            DestinoFolder = "ContaPyme",
            DriverDescripcion = "Conta pyme",
            OriginDescripcion = "Movimiento",
            FechaIni = Lote?.DatFechaIni,
            FechaFin = Lote?.DatFechaFin,
            LotePrefijosDescripcion = Lote?.StrDescripcion,
            MaxRecords = MaxRecords,
            Extension = "txt",
        };

        var movResult = await DriverExportWriter.WriteCsvOrTxtAsync(engine, Movimiento, ctxMov,
            DriverExportSplitKey.DocumentKeySelectorForOrigen<Movimiento_Struct>(2));
        if (movResult.HardSplitDocumentIds != null && movResult.HardSplitDocumentIds.Count > 0)
            hardSplitDocumentIds.AddRange(movResult.HardSplitDocumentIds);
        // When both writes return a path, the movement path replaces the Nits one.
        lastDocument = movResult.LastDocumentPath ?? lastDocument;

        // Distinct drops ids reported by both writes; for example A, A, B becomes "A, B". The
        // count test uses the full list, which gives the same yes/no result.
        string hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
        // Passes whether any document was hard split, with the joined ids and the cap as message
        // arguments; a null cap shows as 0.
        HandleError(hardSplitDocumentIds.Count > 0, Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords,
            new object[] { hardSplitSummary, MaxRecords ?? 0 });

        // Joined after HandleError, so anything it records in EstadoValidar reaches the returned
        // estado.
        estado.JoinSimple(EstadoValidar);
        progreso.FinalizarProgreso();

        // Opens the folder of the last written file if there is one. Otherwise it opens the
        // ContaPyme interface folder, but only when that folder is not already open.
        string interfaseFolder = FileHelper.InterfaceFolder("ContaPyme");
        if (!string.IsNullOrEmpty(lastDocument))
            FileHelper.OpenFileFolder(lastDocument);
        else if (!FileHelper.IsFolderOpen(interfaseFolder, out long _, false))
            FileHelper.OpenFolder(interfaseFolder);
        return estado;
    }
    //Enumerables------------------------------------------------------------------------------------------------
    public class Nits_Struct
    {
        /// <summary>
        /// Dapper maps result columns to these string properties by name, so column names in the
        /// generated query must match.
        /// </summary>
        public string Iemp { get; set; }
        public string Fsoport { get; set; }
        public string Itdsop { get; set; }
        public string Inumsop { get; set; }
        public string Icuenta { get; set; }
        public string Iccsubcc { get; set; }
        public string Tdetalle { get; set; }
        public string Mdebito { get; set; }
        public string Mcredito { get; set; }
        public string Mvrbase { get; set; }
        public string Init { get; set; }
        public string Initcxx { get; set; }
        public string Fpagocxx { get; set; }
        public string Iflujoefec { get; set; }
        public string Referencia { get; set; }
        public string Icheque { get; set; }
        public string Iactivo { get; set; }
        public string Mvrotramon { get; set; }
        public string Scomandos { get; set; }
        public string Anulado { get; set; }
        public string Row { get; set; }
    }
    /// <summary>
    /// Same columns as Nits_Struct plus StrIdDocumentoFinal.
    /// </summary>
    public class Movimiento_Struct
    {
        public string Iemp { get; set; }
        public string Fsoport { get; set; }
        public string Itdsop { get; set; }
        public string Inumsop { get; set; }
        public string Icuenta { get; set; }
        public string Iccsubcc { get; set; }
        public string Tdetalle { get; set; }
        public string Mdebito { get; set; }
        public string Mcredito { get; set; }
        public string Mvrbase { get; set; }
        public string Init { get; set; }
        public string Initcxx { get; set; }
        public string Fpagocxx { get; set; }
        public string Iflujoefec { get; set; }
        public string Referencia { get; set; }
        public string Icheque { get; set; }
        public string Iactivo { get; set; }
        public string Mvrotramon { get; set; }
        public string Scomandos { get; set; }
        public string Anulado { get; set; }
        public string Row { get; set; }

        public string StrIdDocumentoFinal { get; set; }
    }
    /// <summary>
    /// Null until GetData's data queries succeed.
    /// </summary>
    public List<Nits_Struct> Nits { get; set; } = null!;
    public List<Movimiento_Struct> Movimiento { get; set; } = null!;
    #endregion
    #region Private Methods    
    /// <summary>
    /// Set by QueryBuilder before each data query runs, so the catch in GetData can quote the SQL.
    /// </summary>
    private string LastQuery { get; set; }
    /// <summary>
    /// Finds the origin row by id and builds its SELECT from the shared Fields list, storing the
    /// text in LastQuery.
    /// </summary>
    private string QueryBuilder(int idOrigen)
    {
        var origin = Sources.First(x => x.IdOrigen == idOrigen);
        LastQuery = DriverExportQueryBuilder.Build(Fields, origin, idOrigen);
        return LastQuery;
    }
    #endregion
}
