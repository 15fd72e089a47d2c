/*
 * Exports third-party records for origin 3 of a fixed driver id to Excel files. GenerateFiles
 * starts progress and calls GetData, which loads the driver's fields, origins, record limit and
 * lote. GetData then builds and runs the origin-3 query into Otros, recording any failure of that
 * step in EstadoValidar. When validation holds, the rows go through DriverExportWriter with a
 * per-document key selector plus the lote's dates and description. Hard-split document ids are
 * summarized for HandleError, and then the last written file's folder or the interface folder is
 * opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    ///     ID Origen           Origen
    ///     3                   TERCEROS
    /// </summary>
    public class TercerosSupersolidaria_Driver : BaseModel, IDriver
    {
        #region Miembros
        /// <summary>
        /// Used both to find the lote row and as the value of the origin-3 query's key parameter.
        /// </summary>
        private decimal IdLote { get; set; } 
        /// <summary>
        /// Null when no driver row exists; it is copied unchanged into the write context and passed
        /// to HandleError as 0 when null.
        /// </summary>
        private int? MaxRecords { get; set; }
        /// <summary>
        /// Null when no lote row matches; the write context reads its dates and description through
        /// null-conditionals, so those become null too.
        /// </summary>
        private Merlin_LotesContabilizados Lote { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        #endregion

        public TercerosSupersolidaria_Driver(decimal idLote)
        {
            this.IdLote = idLote;
        }

        public async Task GetData()
        {
            using (DapperContext dpCx = Cx.Default())
            {
                this.Fields = new List<EvvaRex_ContabilidadDrivers_Fields>(await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(
                            @"
                                select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver
                            ", new { IdDriver = 9 }));

                this.Sources = new List<EvvaRex_ContabilidadDrivers_Origenes>(await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(
                            @"
                                select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver
                            ", new { IdDriver = 9 }));

                var driver = await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>(
                            @"
                                select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver
                            ", new { IdDriver = 9 });
                this.MaxRecords = driver.FirstOrDefault()?.MaxRecords;

                this.Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>(
                            @"
                                select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote
                            ", new { NumIdLote = IdLote })).FirstOrDefault();


                // Only the origin-3 step is guarded. Failures of the three earlier lookups
                // propagate to the caller. Failures here, including a missing origin 3 or an error
                // while building the query, are recorded as an inconsistency instead.
                try
                {
                    var otrosKey = Sources.Where(x => x.IdOrigen == 3).First().QueryKey?.Trim();
                    // The parameter name is origin 3's trimmed QueryKey and its value is IdLote;
                    // with a null or empty key no parameters are sent. QueryBuilder runs before
                    // the query executes, so LastQuery already holds this SQL if execution fails.
                    this.Otros = (await dpCx.QueryAsync<Otros_Struct>(QueryBuilder(3), string.IsNullOrEmpty(otrosKey) ? null : new Dictionary<string, object> { [otrosKey] = IdLote })).ToList();
                }
                catch (Exception ex)
                {
                    // When LastQuery is set, " | Query: " and the SQL are appended to the message.
                    // If building failed on a fresh instance, LastQuery is still null and only the
                    // exception message is kept.
                    base.EstadoValidar.AddInconsistencia("", string.IsNullOrWhiteSpace(LastQuery) ? ex.Message : ex.Message + " | Query: " + LastQuery, ex);
                }
            }
        }

        /// <summary>
        ///     Genera los archivos planos para la interfaz contable
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {

            #region Inicializar Progreso

            // A null progress argument is replaced, so the progress calls below need no null
            // checks.
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");

            #endregion

            #region Obtiene los Datos

            await this.GetData();

            #endregion

            #region Valida el Estado de la obtención de datos

            EstadoProceso estado = new EstadoProceso();

            // Any inconsistency recorded by GetData ends the run here. Progress is closed and the
            // messages are returned without writing files or opening folders.
            if (!this.EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();
                estado.JoinSimple(this.EstadoValidar);
                return estado;
            }

            #endregion

            #region Genera la exportacion

            FileGenerator engine = new FileGenerator();
            string lastDocument = null;
            var hardSplitDocumentIds = new List<string>();

            progreso.ActualizarProgreso(".");

            // Export settings come from the origin-3 row; First throws InvalidOperationException
            // if Sources has no such row.
            var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == 3).First(), true);
            engine = new FileGenerator(config);

            // The lote values use null-conditionals, so a missing lote gives null dates and
            // description rather than an exception. MaxRecords goes to the writer as is, including
            // null.
            var context = new DriverExportWriteContext
            {
                DestinoFolder = "Terceros Supersolidaria",
                DriverDescripcion = "Terceros Supersolidaria",
                OriginDescripcion = "Otros",
                FechaIni = Lote?.DatFechaIni,
                FechaFin = Lote?.DatFechaFin,
                LotePrefijosDescripcion = Lote?.StrDescripcion,
                MaxRecords = this.MaxRecords,
                Extension = "xlsx"
            };
            // Rows are grouped into documents by the origin-3 key selector. The result reports the
            // last path written and any document ids flagged as hard-split.
            var writeResult = await DriverExportWriter.WriteExcelAsync(
                engine,
                Otros,
                context,
                DriverExportSplitKey.DocumentKeySelectorForOrigen<Otros_Struct>(3),
                progreso);
            // A null id list from the writer is accepted and adds nothing.
            if (writeResult.HardSplitDocumentIds != null && writeResult.HardSplitDocumentIds.Count > 0)
                hardSplitDocumentIds.AddRange(writeResult.HardSplitDocumentIds);
            // A null path keeps the earlier value, which is null at this point, so the folder
            // fallback below applies.
            lastDocument = writeResult.LastDocumentPath ?? lastDocument;

            // Duplicates collapse before joining, so ids A, B, A give "A, B". This summary and
            // MaxRecords, or 0 when null, go to HandleError together with the condition that at
            // least one id was collected.
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            this.HandleError(hardSplitDocumentIds.Count > 0,
                Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords,
                new object[] { hardSplitSummary, this.MaxRecords ?? 0 });

            // Copies whatever EstadoValidar holds after the export into the state that is
            // returned.
            estado.JoinSimple(this.EstadoValidar);


            #endregion

            progreso.FinalizarProgreso();

            #region Abrir destino (carpeta o archivo) al terminar bien

            var interfaseFolder = FileHelper.InterfaceFolder("Terceros Supersolidaria");
            // With a written file, its folder is opened. Otherwise the interface folder is opened
            // only when IsFolderOpen reports it is not already open.
            if (!string.IsNullOrEmpty(lastDocument))
            {
                FileHelper.OpenFileFolder(lastDocument);
            }
            else
            {
                long hwnd;
                if (!FileHelper.IsFolderOpen(interfaseFolder, out hwnd))
                    FileHelper.OpenFolder(interfaseFolder);
            }

            #endregion

            return estado;
        }


        #region Generacion de Query Terceros Superintendencia de economia solidaria.

        /// <summary>
        /// Filled by GetData from the origin-3 query and read by GenerateFiles; it stays null when
        /// that query fails.
        /// </summary>
        public List<Otros_Struct> Otros { get; set; }

        private string LastQuery { get; set; }

        /// <summary>
        /// Construlle el query a ejecutar ademas
        /// de los campos que se exportaran en el archivo
        /// </summary>
        /// <param name="idOrigen"> El origen del elemento que se consultara </param>
        private string QueryBuilder(int idOrigen)
        {

            // First throws InvalidOperationException when Sources has no row for the id.
            var origen = Sources.Where(x => x.IdOrigen == idOrigen).First();
            // The SQL text comes from DriverExportQueryBuilder and is kept in LastQuery, so
            // GetData can include it in its error message.
            LastQuery = DriverExportQueryBuilder.Build(Fields, origen, idOrigen);
            return LastQuery;
        }

        #endregion

        #region Struct

        /// <summary>
        /// Dapper fills these properties by matching result column names to property names, so the
        /// aliases built for origin 3's fields need to match them. Columns without a matching
        /// property are ignored.
        /// </summary>
        public class Otros_Struct
        {
            public string Tipoidentificacion { get; set; }
            public string Identificacion { get; set; }
            public string Primerapellido { get; set; }
            public string Segundoapellido { get; set; }
            public string Nombres { get; set; }
            public string Fechaingreso { get; set; }
            public string Telefono { get; set; }
            public string Direccion { get; set; }
            public string Asociado { get; set; }
            public string Activo { get; set; }
            public string Actividadeconomica { get; set; }
            public string Codigomunicipio { get; set; }
            public string Email { get; set; }
            public string Genero { get; set; }
            public string Empleado { get; set; }
            public string Tipocontrato { get; set; }
            public string Escolaridad { get; set; }
            public string Estrato { get; set; }
            public string Nivelingresos { get; set; }
            public string Fechanacimiento { get; set; }
            public string Estadocivil { get; set; }
            public string Mujercabezadefamilia { get; set; }
            public string Ocupacion { get; set; }
            public string Sectoreconomico { get; set; }
            public string Jornadalaboral { get; set; }
            public string Fecharetiroasociado { get; set; }
            /// <summary>
            /// This is the only numeric property. Its column must hold a value Dapper can convert
            /// to int, while every other column is read as a string.
            /// </summary>
            public int Asisitioultimaasamblea { get; set; }
            public string Telefonomovil { get; set; }
        }

        #endregion
    }
}
