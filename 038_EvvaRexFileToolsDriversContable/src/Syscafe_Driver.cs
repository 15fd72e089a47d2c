/*
 * Loads the field and source definitions stored for driver 6 and turns them into SQL text for a
 * chosen source. GetData reads both lists over a Dapper connection built from the Db credentials.
 * QueryBuilder then takes one source's fields in Orden sequence, aliases each column by its header
 * and adds an optional key filter. GetOrderBy supplies the sort clause. GenerateFiles calls
 * GetData first, so Fields and Sources are filled before anything reads them.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using static EvvaRex.Modelos.Transaccional.Credentials;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class Syscafe_Driver : IDriver
    {
        private decimal IdLote { get; set; }
        /// <summary>
        /// Column definitions for every source of the driver; QueryBuilder filters them by
        /// IdOrigen.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        #region Constructores
        public Syscafe_Driver(decimal idLote)
        {
            IdLote = idLote;
        }
        #endregion
        /// <summary>
        /// Carga de la Información Necesaria del Driver a ser procesado
        /// </summary>
        public async Task GetData()
        {
            // The connection is disposed when the block ends, so both definition queries must run
            // inside it.
            using (DbConnection dpCx = DapperCxFromEfFactory.Invoke(Db))
            {
                // The driver id is fixed at 6, so only rows configured for this driver are read.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 6 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 6 })).ToList();

                throw new NotImplementedException("Driver: Syscafé, No ha sido implementado correctamente");
            }
        }
        /// <summary>
        /// Generación de Archivos a partir de la Estructura del Driver, retorna el estado del proceso
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles()
        {
            await GetData();
            EstadoProceso estado = new EstadoProceso();
            FileGenerator engine = new FileGenerator();
            return estado;

        }

        /// <summary>
        /// Construcción de la consulta SQL del origen indicado
        /// </summary>
        private string QueryBuilder(int idOrigen)
        {
            // Only the requested source's fields are kept, in ascending Orden, which sets the
            // column order of the SELECT list.
            List<EvvaRex_ContabilidadDrivers_Fields> dbFields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();
            string query = null;
            // First throws InvalidOperationException when no source has this IdOrigen.
            EvvaRex_ContabilidadDrivers_Origenes source = Sources.Where(x => x.IdOrigen == idOrigen).First();
            foreach (EvvaRex_ContabilidadDrivers_Fields dr in dbFields)
            {
                string newField = null;
                // Codes 206 and 207 copy FieldSource as written, while 208 treats it as a literal
                // and quotes it when FieldType is "string", so X becomes 'X'. Any other code
                // leaves newField null, and the column text becomes just " as" plus the alias.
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
                // The first field starts the list and later ones get a leading comma; with no
                // fields, query stays null and the Trim below throws NullReferenceException.
                query += query == null ? field : "," + field;
            }
            // With field cod (206, header H1) and field X (208, string, header H2) on view V, this
            // gives "select cod as N1, 'X' as N2  from V ". Here N1 and N2 are whatever
            // StringToObjectName returns for the headers.
            string sqlQuery = "select " + query.Trim() + "  from " + source.Vista.Trim() + " ";
            // The trimmed QueryKey serves as both column name and parameter name, so the caller
            // must supply a parameter with that name.
            if (source.QueryKey != null)
                sqlQuery += " where " + source.QueryKey.Trim() + " = @" + source.QueryKey.Trim() + " ";
            sqlQuery += GetOrderBy(dbFields);
            return sqlQuery;
        }

        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields)
        {
            // Only fields with a positive OrderBy take part, sorted by that value; zero or
            // negative values are left out.
            List<EvvaRex_ContabilidadDrivers_Fields> dbFields = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).ToList();
            string sqlQuery = string.Empty;
            foreach (EvvaRex_ContabilidadDrivers_Fields dr in dbFields)
            {
                // The sort reuses the SELECT aliases, so OrderBy 1 on H1 and 2 on H2 yields "
                // order by N1,N2".
                string newField = StringHelper.StringToObjectName(dr.FieldHeader);
                sqlQuery += string.IsNullOrEmpty(sqlQuery) ? newField.ToString() : "," + newField.ToString();
            }
            // With no sortable fields this returns an empty string, and the query has no ORDER BY.
            sqlQuery = string.IsNullOrEmpty(sqlQuery) ? string.Empty : " order by " + sqlQuery;
            return sqlQuery;
        }
    }
}
