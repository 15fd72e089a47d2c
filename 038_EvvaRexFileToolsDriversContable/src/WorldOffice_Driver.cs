/*
 * Uses the same configuration-driven query building as the administrative driver, but for driver
 * id 2. GetData loads this driver's field and source rows and then throws NotImplementedException.
 * GenerateFiles awaits GetData first, so that exception reaches its caller before any workbook is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class WorldOffice_Driver : IDriver
    {
        #region params

        /// <summary>
        /// Batch key passed in by the constructor.
        /// </summary>
        private decimal IdLote { get; set; }
        /// <summary>
        /// Both lists stay null until GetData assigns them, and QueryBuilder reads both.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        #endregion

        #region init

        public WorldOffice_Driver(decimal idLote)
        {
            IdLote = idLote;
        }
        #endregion

        #region avoidals

        public async Task GetData()
        {
            // The connection is disposed when the block exits, including when the exception below
            // leaves it.
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory.Invoke(Credentials.Db))
            {
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(
                    @"select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver",
                    new { IdDriver = 2 })).ToList();

                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(
                    @"select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver",
                    new { IdDriver = 2 })).ToList();

                throw new NotImplementedException("Driver: World Office, No ha sido implementado correctamente");
            }
        }

        public async Task<EstadoProceso> GenerateFiles()
        {
            ///----> Descarga de información
            await GetData();

            //----> Creación del documento excel
            EstadoProceso estado = new EstadoProceso();

            FileGenerator engine = new FileGenerator();

            return estado;
        }

        #endregion

        #region Utils

        private string QueryBuilder(int idOrigen)
        {
            // Columns come out in Orden order; with no fields, queryFields stays null and Trim
            // below throws.
            var fields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();
            string queryFields = null;
            // First throws when the origin has no source row.
            var source = Sources.Where(x => x.IdOrigen == idOrigen).First();

            foreach (var item in fields)
            {
                string sourceField = null;
                // Types 206 and 207 copy FieldSource verbatim. Type 208 is a constant, quoted when
                // FieldType is "string", so " CC " becomes 'CC'.
                switch (item.FieldSourceType)
                {
                    case 207:
                        sourceField = item.FieldSource;
                        break;
                    case 206:
                        sourceField = item.FieldSource;
                        break;
                    // Valor constante
                    case 208:
                        sourceField = item.FieldType == "string" ? "'" + item.FieldSource.Trim() + "'" : item.FieldSource.Trim();
                        break;
                }
                // Each column is aliased with its header converted by StringToObjectName, the name
                // a row class maps to.
                var queryField = " " + sourceField + " as " + item.FieldHeader.StringToObjectName();
                queryFields += queryFields == null ? queryField : "," + queryField;
            }

            string query = "select " + queryFields.Trim() + "  from " + source.Vista.Trim() + " ";
            // The parameter name repeats the key column; for example, QueryKey IdLote gives "
            // where IdLote = @IdLote", which the caller must supply.
            if (source.QueryKey != null) query += " where " + source.QueryKey.Trim() + " = @" + source.QueryKey.Trim() + " ";
            query += GetOrderBy(fields);
            return query;
        }

        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields)
        {
            //----> Construcción de consulta <--------->>
            List<EvvaRex_ContabilidadDrivers_Fields> fieldsToOrderBy = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).ToList();

            string queryOrderBy = string.Empty;
            foreach (EvvaRex_ContabilidadDrivers_Fields item in fieldsToOrderBy)
            {
                string orderField = item.FieldHeader.StringToObjectName();
                queryOrderBy += string.IsNullOrEmpty(queryOrderBy) ? $"{orderField}" : $",{orderField}";
            }

            // With no sorting fields, an empty string is returned, so the query ends without an
            // order by clause.
            queryOrderBy = string.IsNullOrEmpty(queryOrderBy) ? string.Empty : $" order by {queryOrderBy}";

            return queryOrderBy;

        }

        #endregion


        #region Structs

        #endregion
    }
}
