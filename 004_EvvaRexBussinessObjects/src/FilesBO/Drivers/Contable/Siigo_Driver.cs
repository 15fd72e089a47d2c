/*
 * Exports one accounting batch as Excel interface files: a "Nits" file (optional) and a
 * "Movimiento" file. GetData loads the field, origin and record-limit configuration for driver id
 * 3 and the batch header. It then builds one SELECT per origin from that configuration with
 * QueryBuilder and GetOrderBy, and loads the rows into the Nits and Movimiento lists.
 * GenerateFiles calls GetData first, stops early if validation failed, writes each list through
 * FileGenerator and DriverExportWriter, reports any documents hard-split by MaxRecords as a
 * warning, and then opens the output location.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System;

using EvvaRex.Tools.Dapper;

using System.Collections.Generic;

using System.Linq;
using System.Threading.Tasks;


using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.BussinessObjects.FilesBO;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    /// <summary>
    /// Holds per-batch state: the configuration, header and row lists filled by GetData are read
    /// later by QueryBuilder and GenerateFiles, so GetData must run first.
    /// </summary>
    public class Siigo_Driver : BaseModel, IDriver
    {
        /// <summary>
        /// Batch number; used to look up the batch header and passed as the NumIdLote query
        /// parameter for the movement rows.
        /// </summary>
        decimal IdLote { get; set; }

        /// <summary>
        /// Per-document row limit from the driver row; stays null when no driver row is found and
        /// is forwarded unchanged to both writers.
        /// </summary>
        int? MaxRecords { get; set; }

        public Siigo_Driver(decimal idLote)
        {
            IdLote = idLote;
        }

        /// <summary>
        /// Batch header; may be null when no batch matches, in which case the dates and description
        /// given to the writers are null.
        /// </summary>
        Merlin_LotesContabilizados Lote { get; set; }

        /// <summary>
        /// Column definitions for every origin of the driver; QueryBuilder filters them by IdOrigen
        /// and sorts them by Orden.
        /// </summary>
        List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }

        /// <summary>
        /// Origin definitions (view name and optional key column); QueryBuilder and GenerateFiles
        /// each expect exactly one origin per IdOrigen they use, since First throws when none
        /// exists.
        /// </summary>
        List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        /// <summary>
        /// The three configuration reads happen before the try block, so QueryBuilder can rely on
        /// Fields and Sources being loaded. Only query building and execution are guarded.
        /// </summary>
        public async Task GetData()
        {
            using (var dpCx = Cx.Default())
            {
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 3 })).ToList();

                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 3 })).ToList();

                MaxRecords = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers>("select * from EvvaRex_ContabilidadDrivers where IdDriver = @IdDriver", new { IdDriver = 3 }))
                    .FirstOrDefault()?.MaxRecords;

                Lote = (await dpCx.QueryAsync<Merlin_LotesContabilizados>("select * from Merlin_LotesContabilizados where NumIdLote = @NumIdLote"
                    , new { NumIdLote = IdLote })).FirstOrDefault();

                try
                {
                    // Origin 1 feeds Nits and origin 2 feeds Movimiento. Only the second query
                    // receives a NumIdLote parameter.
                    var query = this.QueryBuilder(1);

                    Nits = (await dpCx.QueryAsync<Nits_Struct>(query)).ToList();

                    query = this.QueryBuilder(2);

                    Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(query, new { NumIdLote = IdLote })).ToList();

                }
                catch (Exception ex)
                {
                    // Any failure while building or running either query is recorded as an
                    // inconsistency carrying the last query text that was built, so GenerateFiles
                    // sees an invalid state instead of an exception.
                    EstadoValidar.AddInconsistencia("", LastQuery ?? "", ex);
                }
            }
        }

        /// <summary>
        /// Returns an EstadoProceso that carries the validation results. Progress is always started
        /// and finished, including on the early return after a failed GetData.
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso)
        {
            progreso = progreso ?? new ProgresoTarea();
            progreso.IniciarProgreso("...");

            await GetData();

            var r = new EstadoProceso();

            if (!EstadoValidar.IsValid)
            {
                progreso.FinalizarProgreso();
                r.JoinSimple(EstadoValidar);
                return r;
            }

            // The default generator is replaced by a configured one in each export block; the
            // origin's row must exist or First throws here.
            var engine = new FileGenerator();

            // Collects the path of the most recent file written and every document id that the
            // writers had to split because it exceeded MaxRecords, across both exports.
            string lastDocument = null;
            var hardSplitDocumentIds = new List<string>();

            if (generarNits)
            {
                progreso.ActualizarProgreso("Merlin_vw_Nits_SIIGO");

                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Nits).First(), true);

                engine = new FileGenerator(config);

                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "SIIGO",
                    DriverDescripcion = "SIIGO",
                    OriginDescripcion = "Nits",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };

                // The key selector for origin 1 tells the writer which rows belong to the same
                // document, so splitting respects document boundaries.
                var nitResult = await DriverExportWriter.WriteExcelAsync(
                    engine,
                    Nits,
                    writeContext,
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<Nits_Struct>(1),
                    progreso);

                if (nitResult.HardSplitDocumentIds != null && nitResult.HardSplitDocumentIds.Count > 0)
                {
                    hardSplitDocumentIds.AddRange(nitResult.HardSplitDocumentIds);
                }

                // Keeps the previous path when this export reports none.
                lastDocument = nitResult.LastDocumentPath ?? lastDocument;
            }

            progreso.ActualizarProgreso("merlin_vw_LotesContabilizados_Detalle_Interfase_Consolidado_SIIGO");

            {
                var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)DriverConstants.IDS_ORIGEN.Movimiento).First(), true);
                engine = new FileGenerator(config);

                var writeContext = new DriverExportWriteContext
                {
                    DestinoFolder = "SIIGO",
                    DriverDescripcion = "SIIGO",
                    OriginDescripcion = "Movimiento",
                    FechaIni = Lote?.DatFechaIni,
                    FechaFin = Lote?.DatFechaFin,
                    LotePrefijosDescripcion = Lote?.StrDescripcion,
                    MaxRecords = MaxRecords,
                    Extension = "xlsx"
                };

                var movimientoResult = await DriverExportWriter.WriteExcelAsync(
                    engine,
                    Movimiento,
                    writeContext,
                    DriverExportSplitKey.DocumentKeySelectorForOrigen<Movimiento_Struct>(2),
                    progreso);

                if (movimientoResult.HardSplitDocumentIds != null && movimientoResult.HardSplitDocumentIds.Count > 0)
                {
                    hardSplitDocumentIds.AddRange(movimientoResult.HardSplitDocumentIds);
                }

                // If the movement export reports no path, the Nits path, if any, stays as the one
                // to open.
                lastDocument = movimientoResult.LastDocumentPath ?? lastDocument;
            }

            // Distinct removes ids reported more than once, e.g. "D1, D1, D2" becomes "D1, D2" in
            // the message, while the raised condition still uses the raw count.
            var hardSplitSummary = string.Join(", ", hardSplitDocumentIds.Distinct());
            // The warning is tied to whether any document was hard-split; its message arguments
            // are the joined ids and the row limit, with 0 when MaxRecords is null.
            HandleError(hardSplitDocumentIds.Count > 0, Errors.CONTABILIDAD_InterfazDocumentoExcedeMaxRecords, new object[] { hardSplitSummary, MaxRecords.GetValueOrDefault() }, tipo: TipoInconsistencia.Warning);

            // Joined after the warning is handled, so the returned state includes it.
            r.JoinSimple(EstadoValidar);

            progreso.FinalizarProgreso();

            var interfaseFolder = FileHelper.InterfaceFolder("SIIGO");

            // Opens the folder of the last written file when there is one; otherwise opens the
            // SIIGO interface folder, but only if it is not already open.
            if (!string.IsNullOrEmpty(lastDocument))
            {
                FileHelper.OpenFileFolder(lastDocument);
            }
            else
            {
                long hwnd;
                if (!FileHelper.IsFolderOpen(interfaseFolder, out hwnd))
                {
                    FileHelper.OpenFolder(interfaseFolder);
                }
            }

            return r;
        }



        /// <summary>
        /// Row shape for origin 1. Dapper binds each selected alias to the property with the same
        /// name, so the aliases derived from the field headers must match these names; unmatched
        /// columns are ignored.
        /// </summary>
        public class Nits_Struct
        {
            public string IdentificacionObligatorio { get; set; }

            public string SucursalObligatorio { get; set; }

            public string DigitoDeVerificacion { get; set; }

            public string Nombre { get; set; }

            public string RazonSocial { get; set; }

            public string PrimerNombre { get; set; }

            public string SegundoNombre { get; set; }

            public string PrimerApellido { get; set; }

            public string SegundoApellido { get; set; }

            public string NumeroDeIdentificacionDelExtranjero { get; set; }

            public string CodigoIdentificacionFiscal { get; set; }

            public string NombreDelContacto { get; set; }

            public string TipoDeTercero { get; set; }

            public string Direccion { get; set; }

            public string Pais { get; set; }

            public string Ciudad { get; set; }

            public string Activo { get; set; }

            public string Telefono1 { get; set; }

            public string Telefono2 { get; set; }

            public string Telefono3 { get; set; }

            public string Telefono4 { get; set; }

            public string TelefonoCelular { get; set; }

            public string Fax { get; set; }

            public string ApartadoAereo { get; set; }

            public string Sexo { get; set; }

            public string AnoDeCumpleanos { get; set; }

            public string MesDeCumpleanos { get; set; }

            public string DiaDeCumpleanos { get; set; }

            public string TipoDePersona { get; set; }

            public string CorreoElectronico { get; set; }

            public string ContactoDeFacturacion { get; set; }

            public string CorreoElect_ContactoDeFacturacion { get; set; }

            public string TipoDeIdentificacion { get; set; }

            public string ClasificacionClaseDeTercero { get; set; }

            public string BeneficioDianReteivaCompras { get; set; }

            public string TarifaDiferencialReteIvaVentas { get; set; }

            public string PorcentajeDiferencialReteIvaVentas { get; set; }

            public string TarifaDiferencialReteIvaCompras { get; set; }

            public string PorcentajeDiferencialReteIvaCompras { get; set; }

            public string TipoContribuyente { get; set; }

            public string CodigoActividadEconomica { get; set; }

        }

        /// <summary>
        /// Row shape for origin 2, bound the same way by alias name; most numeric columns map to
        /// decimal.
        /// </summary>
        public class Movimiento_Struct
        {
            public string TipoDeComprobanteObligatorio { get; set; }
            public string CodigoComprobanteObligatorio { get; set; }
            public decimal NumeroDeDocumentoObligatorio { get; set; }
            public string CuentaContableObligatorio { get; set; }
            public string DebitoOCreditoObligatorio { get; set; }
            public decimal ValorDeLaSecuenciaObligatorio { get; set; }
            public decimal AnoDelDocumento { get; set; }
            public decimal MesDelDocumento { get; set; }
            public decimal DiaDelDocumento { get; set; }
            public decimal CodigoDelVendedor { get; set; }
            public string CodigoDeLaCiudad { get; set; }
            public string CodigoDeLaZona { get; set; }
            public decimal Secuencia { get; set; }
            public string CentroDeCosto { get; set; }
            public string SubcentroDeCosto { get; set; }
            public string Nit { get; set; }
            public decimal Sucursal { get; set; }
            public string DescripcionDeLaSecuencia { get; set; }
            public decimal NumeroDeCheque { get; set; }
            public string ComprobanteAnulado { get; set; }
            public decimal CodigoDelMotivoDeDevolucion { get; set; }
            public decimal FormaDePago { get; set; }
            public decimal PorcentajeDelIvaDeLaSecuencia { get; set; }
            public decimal ValorDeIvaDeLaSecuencia { get; set; }
            public decimal BaseDeRetencion { get; set; }
            public decimal BaseParaCuentasMarcadasComoReteiva { get; set; }
            public string SecuenciaGravadaOExcenta { get; set; }
            public string PorcentajeAiu { get; set; }
            public string BaseIvaAiu { get; set; }
            public string GrupoActivos { get; set; }
            public string CodigoActivo { get; set; }
            public string AdicionOMejora { get; set; }
            public decimal VecesAdicionalesADepreciarPorAdicionOMejora { get; set; }
            public decimal VecesADepreciarNiif { get; set; }
            public decimal NumeroDelDocumentoDelProveedor { get; set; }
            public string PrefijoDelDocumentoDelProveedor { get; set; }
            public decimal AnoDocumentoDelProveedor { get; set; }
            public decimal MesDocumentoDelProveedor { get; set; }
            public decimal DiaDocumentoDelProveedor { get; set; }
            public string TipoDocumentoDePedido { get; set; }
            public decimal CodigoComprobanteDePedido { get; set; }
            public decimal NumeroDeComprobantePedido { get; set; }
            public decimal SecuenciaDePedido { get; set; }
            public string TipoYComprobanteCruce { get; set; }
            public decimal NumeroDeDocumentoCruce { get; set; }
            public decimal NumeroDeVencimiento { get; set; }
            public decimal AnoVencimientoDeDocumentoCruce { get; set; }
            public decimal MesVencimientoDeDocumentoCruce { get; set; }
            public decimal DiaVencimientoDeDocumentoCruce { get; set; }
            public string StrIdDocumentoFinal { get; set; }
        }

        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }

        /// <summary>
        /// Set by QueryBuilder just before it returns, so after a failure it holds the last query
        /// built successfully, or null if none was.
        /// </summary>
        string LastQuery { get; set; }


        private string QueryBuilder(int idOrigen)
        {
            var fieldsOrdenados = Fields
                .Where(x => x.IdOrigen == idOrigen)
                .OrderBy(o => o.Orden)
                .ToList();

            string selectFieldsString = null;

            var origenDatos = Sources.Where(x => x.IdOrigen == idOrigen).First();

            foreach (var field in fieldsOrdenados)
            {
                string fieldComposition = null;

                // Columna and Consulta sources are inserted verbatim as the select expression.
                // Fijo values are trimmed and quoted only when FieldType is "string", so numeric
                // constants stay unquoted.
                switch (field.FieldSourceType)
                {
                    case (int)DriverConstants.FIELDSOURCETYPE.Columna:
                        fieldComposition = field.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Consulta:
                        fieldComposition = field.FieldSource;
                        break;
                    case (int)DriverConstants.FIELDSOURCETYPE.Fijo:
                        fieldComposition = field.FieldType == "string" ? "'" + field.FieldSource.Trim() + "'" : field.FieldSource.Trim();
                        break;
                }

                var stringConcat = " " + fieldComposition + " as " + field.FieldHeader.StringToObjectName() + " \n ";

                selectFieldsString += selectFieldsString == null ? stringConcat : "," + stringConcat;
            }

            var query = "select " + selectFieldsString.Trim() + " \n " +
                " from " + origenDatos.Vista.Trim() + " \n ";

            // The parameter takes the key column's own name, so the caller must pass a value with
            // that exact name.
            if (origenDatos.QueryKey != null)
            {
                query += " where " + origenDatos.QueryKey.Trim() + " = @" + origenDatos.QueryKey.Trim() + " ";
            }

            query += GetOrderBy(fieldsOrdenados, idOrigen);

            // Runs after ORDER BY is appended and receives the full query, so DriverExportSplitKey
            // can check the finished statement for this origin.
            query = DriverExportSplitKey.EnsureSelectedInQuery(query, idOrigen);

            LastQuery = query;

            return query;
        }


        /// <summary>
        /// Fields with OrderBy 0 or less are left out; the rest are sorted by OrderBy and
        /// referenced by their aliases. For example, OrderBy values 0, 2 and 1 yield the aliases of
        /// the fields with 1 and then 2. DriverExportSplitKey turns that list into the clause for
        /// this origin.
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields, int idOrigen)
        {
            var orders = fields
                .Where(x => x.OrderBy > 0)
                .OrderBy(o => o.OrderBy)
                .Select(o => o.FieldHeader.StringToObjectName())
                .ToList();

            return DriverExportSplitKey.ComposeOrderByClause(idOrigen, orders);
        }
    }
}
