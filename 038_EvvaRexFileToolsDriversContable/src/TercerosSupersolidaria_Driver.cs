/*
 * Exports a batch's records to an Excel workbook, using the field and source definitions stored
 * for driver 9. GetData loads those definitions and builds the query for source 3 with
 * QueryBuilder and GetOrderBy. It binds IdLote to the source's key parameter and fills Otros with
 * the mapped rows. GenerateFiles runs GetData, creates a spreadsheet document and builds an export
 * configuration from source 3. FileGenerator.EntityToExcel then writes the rows. Fields and
 * Sources are instance state set by GetData, so QueryBuilder can run only after the two definition
 * queries.
 */
using Dapper;
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using static EvvaRex.Modelos.Transaccional.Credentials;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.FileManager;
namespace EvvaRex.FileTools.Drivers.Contable
{
    public class TercerosSupersolidaria_Driver : IDriver
    {
        /// <summary>
        /// Batch identifier; it becomes the value of source 3's key parameter and is also passed to
        /// CreateExcelSheetInterface.
        /// </summary>
        private decimal IdLote { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        #region Constructores
        public TercerosSupersolidaria_Driver(decimal idLote)
        {
            IdLote = idLote;
        }
        #endregion
        /// <summary>
        /// Carga de la Información Necesaria del Driver a ser procesado
        /// </summary>
        public async Task GetData()
        {
            using (DbConnection dpCx = DapperCxFromEfFactory.Invoke(Db))
            {
                // Driver id 9 selects this export's configuration rows.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 9 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 9 })).ToList();
                DynamicParameters parameters = new DynamicParameters();
                // Source 3 is the one whose rows become Otros; First throws when it is not
                // configured.
                EvvaRex_ContabilidadDrivers_Origenes otrosSource = Sources.Where(x => x.IdOrigen == 3).First();
                // The parameter name matches the @ placeholder QueryBuilder writes. When QueryKey
                // is null, both the parameter and the where clause are skipped, and the query
                // reads the whole view.
                if (otrosSource.QueryKey != null)
                    parameters.Add(otrosSource.QueryKey.Trim(), IdLote);
                // Dapper maps each result column to the Otros_Struct property of the same name, so
                // the aliases built from FieldHeader must match those property names.
                Otros = (await dpCx.QueryAsync<Otros_Struct>(QueryBuilder(3), parameters)).ToList();
            }
        }
        /// <summary>
        /// Generación del archivo Excel a partir de la Estructura del Driver, retorna el estado del proceso
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles()
        {
            await GetData();
            EstadoProceso estado = new EstadoProceso();
            FileGenerator engine = new FileGenerator();
            // The third argument is a suffix made of an underscore, the current time as text from
            // FechasHelper.ToANSI with every ':' replaced by '-', and "_Otros". The last argument
            // is "Otros".
            SpreadsheetDocument document = FileHelper.CreateExcelSheetInterface("Terceros Supersolidaria", IdLote, "_" + FechasHelper.ToANSI(DateTime.Now, false, "-").Replace(":", "-") + "_Otros", "Otros");
            // The configuration comes from the same source 3 record that drove the query, so the
            // written columns follow its definition.
            FieldsToExportConfiguration config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == 3).First(), true);
            engine = new FileGenerator(config);
            // Otros must already be filled by the GetData call above, because this call writes
            // that list into the document.
            await engine.EntityToExcel<Otros_Struct>(Otros, document);
            return estado;
        }
        /// <summary>
        /// Rows of source 3 for the batch; null until GetData completes.
        /// </summary>
        public List<Otros_Struct> Otros { get; set; }
        /// <summary>
        /// Construcción de la consulta SQL del origen indicado
        /// </summary>
        private string QueryBuilder(int idOrigen)
        {
            // The SELECT list is built the same way: source fields in Orden sequence, each aliased
            // by its header and joined with commas.
            List<EvvaRex_ContabilidadDrivers_Fields> dbFields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();
            string query = null;
            EvvaRex_ContabilidadDrivers_Origenes source = Sources.Where(x => x.IdOrigen == idOrigen).First();
            foreach (EvvaRex_ContabilidadDrivers_Fields dr in dbFields)
            {
                string newField = null;
                // 206 and 207 pass FieldSource through unchanged; 208 is a constant that is quoted
                // only for the string type; other codes leave the expression empty.
                switch (dr.FieldSourceType)
                {
                    case 207:
                        newField = dr.FieldSource;
                        break;
                    case 206:
                        newField = dr.FieldSource;
                        break;
                    case 208:
                        newField = dr.FieldType == "string" ? "'" + dr.FieldSource.Trim() + "'" : dr.FieldSource.Trim();
                        break;

                }
                string field = " " + newField + " as " + StringHelper.StringToObjectName(dr.FieldHeader);
                query += query == null ? field : "," + field;
            }
            // An empty field list leaves query null, so Trim throws here.
            string sqlQuery = "select " + query.Trim() + "  from " + source.Vista.Trim() + " ";
            if (source.QueryKey != null)
                sqlQuery += " where " + source.QueryKey.Trim() + " = @" + source.QueryKey.Trim() + " ";
            sqlQuery += GetOrderBy(dbFields);
            return sqlQuery;
        }

        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields)
        {
            // Positive OrderBy values set sort priority; for example, values 2 and 1 put the field
            // marked 1 first.
            List<EvvaRex_ContabilidadDrivers_Fields> dbFields = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).ToList();
            string sqlQuery = string.Empty;
            foreach (EvvaRex_ContabilidadDrivers_Fields dr in dbFields)
            {
                string newField = StringHelper.StringToObjectName(dr.FieldHeader);
                sqlQuery += string.IsNullOrEmpty(sqlQuery) ? newField.ToString() : "," + newField.ToString();
            }
            sqlQuery = string.IsNullOrEmpty(sqlQuery) ? string.Empty : " order by " + sqlQuery;
            return sqlQuery;
        }

        /// <summary>
        /// Row shape for the export. Every column is text except Asisitioultimaasamblea, so that
        /// column's values must convert to int when Dapper maps them.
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
            public int Asisitioultimaasamblea { get; set; }
            public string Telefonomovil { get; set; }

        }
    }
}
