/*
 * Builds SQL select statements for an accounting export from configuration rows. GetData loads the
 * field and source rows for driver 7 through Dapper into Fields and Sources, which QueryBuilder
 * needs before it runs. For one origin, QueryBuilder turns each field row into an aliased column
 * expression and reads from that origin's view. It can filter on a named parameter, and GetOrderBy
 * supplies the sort clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Common;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Transaccional;
using Dapper;
using static EvvaRex.Modelos.Transaccional.Credentials;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class Megasistemas_Driver : IDriver
    {
        /// <summary>
        /// Identificador del lote a generar.
        /// </summary>
        private decimal IdLote { get; set; }
        /// <summary>
        /// Field rows for this driver; QueryBuilder filters them by IdOrigen and orders them by
        /// Orden.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        /// <summary>
        /// Source rows for this driver; each names the view and optional key for one origin.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        
        public Megasistemas_Driver(decimal idLote)
        {
            IdLote = idLote;
        }
        /// <inheritdoc />
        public async Task GetData()
        {
            // The connection is disposed when the method exits.
            using var dapperConection = DapperCxFromEfFactory.Invoke(Db);

            Fields = (await dapperConection.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(
                "select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new {IdDriver =7})).ToList();
            Sources = (await dapperConection.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(
                "select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new {IdDriver =7 } )).ToList();
            
            throw new NotImplementedException("Driver: Megasistemas, No ha sido implementado correctamente");
        }

        public async Task<EstadoProceso> GenerateFiles()
        {
            await GetData(); // perform the queries to the driver.

            var estado = new EstadoProceso();

            FileGenerator engine = new FileGenerator();

            

            
            return estado;
        }

        

        private string QueryBuilder(int idOrigen)
        {
            var localFields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();

            string fieldsExpression = null;
            // First throws if no source row exists for this origin.
            var sourceData = Sources.Where(x => x.IdOrigen == idOrigen).First();

            foreach (var dr in localFields)
            {
                string fieldValue = null;

                // Any other source type leaves fieldValue null, so the part holds only the alias.
                switch (dr.FieldSourceType)
                {
                    case EvvaRex_ContabilidadDrivers_FieldsCatalog.FieldSourceTypes_Field:
                        fieldValue = dr.FieldSource;
                        break;
                    case EvvaRex_ContabilidadDrivers_FieldsCatalog.FieldSourceTypes_StoredProcedure:
                        fieldValue = dr.FieldSource;
                        break;
                    case EvvaRex_ContabilidadDrivers_FieldsCatalog.FieldSourceTypes_Default:
                        // String defaults are wrapped in single quotes; other defaults are emitted
                        // bare after trimming.
                        fieldValue = dr.FieldType == "string" ? "'" + dr.FieldSource.Trim() + "'" : dr.FieldSource.Trim();
                        break;
                }

                var sqlPart = " " + fieldValue + " as " + dr.FieldHeader.StringToObjectName();
                // A comma goes before every part except the first.
                fieldsExpression += fieldsExpression == null ? sqlPart : "," + sqlPart;
            }

            // With no fields for the origin, fieldsExpression stays null and Trim throws.
            var sqlQuery = "select " + fieldsExpression.Trim() + "  from " +
                           sourceData.Vista.Trim() + " ";

            // The parameter has the same name as the key column, so the caller must supply a value
            // under that name.
            if (sourceData.QueryKey != null) sqlQuery += " where " + sourceData.QueryKey.Trim() + " = @" + sourceData.QueryKey.Trim() + " ";
            sqlQuery += GetOrderBy(localFields);

            return sqlQuery;
        }

        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields)
        {
            // Only fields with a positive OrderBy sort the result, in ascending OrderBy order
            // rather than Orden.
            var localFields = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).ToList();

            var orderExpression = string.Empty;

            foreach (var by in localFields)
            {
                var headerName = by.FieldHeader.StringToObjectName();
                orderExpression += string.IsNullOrEmpty(orderExpression) ? headerName : "," + headerName;
            }

            // Returns an empty string when no field sorts, leaving the query unchanged.
            orderExpression = string.IsNullOrEmpty(orderExpression)
                ? string.Empty
                : " order by " + orderExpression;

            return orderExpression;
        }
    }
}
