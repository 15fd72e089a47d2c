/*
 * Meldadex driver with the same structure as the other contable drivers, keyed to driver 1.
 * GetData opens a Dapper connection and loads that driver's field and source configuration rows
 * into Fields and Sources. QueryBuilder and GetOrderBy turn those rows into one select per source,
 * with an optional parameterised filter and an order by. GenerateFiles awaits GetData first.
 */
using System;
using Dapper;
using System.Linq;
using System.Data.Common;
using System.Collections.Generic;
using EvvaRex.Helpers;
using EvvaRex.FileManager;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class Meldadex_Driver : IDriver
    {
        #region Props
        private decimal IdLote { get; set; }
        /// <summary>
        /// Loaded by GetData. QueryBuilder and GetOrderBy read this list and throw on null if
        /// called before GetData.
        /// </summary>
        private List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        #endregion

        #region Constructor
        public Meldadex_Driver(decimal idLote)
        {
            //Init
            this.IdLote = idLote;
        }
        #endregion

        /// <summary>
        /// Get the data
        /// </summary>
        /// <returns></returns>
        public async Task GetData()
        {
            //Here the logic to get the data

            //Get connection
            using (DbConnection dpCx = Modelos.Transaccional.Credentials.DapperCxFromEfFactory.Invoke(Modelos.Transaccional.Credentials.Db))
            {
                //Get fields
                this.Fields = (await dpCx.QueryAsync<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 1 })).ToList();
                // IdDriver 1 picks this driver's rows from configuration tables that other drivers
                // share.
                this.Sources = (await dpCx.QueryAsync<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 1 })).ToList();
                
                throw new NotImplementedException("Driver: Meldadex, No ha sido implementado correctamente");
            }
        }

        public async Task<EstadoProceso> GenerateFiles()
        {
            await GetData();
            //RetVal
            EstadoProceso estado = new EstadoProceso();
            //Instance the engine
            FileGenerator engine = new FileGenerator();
            return estado;
        }

        #region QueryBuilder
        private string QueryBuilder(int idOrigen)
        {
            // select
            List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields> fields = this.Fields.Where(x=>x.IdOrigen == idOrigen).OrderBy(o=>o.Orden).ToList();
            // Null until the first field is added, which decides whether a comma comes before it.
            // With no fields it stays null, and select.Trim() throws.
            string select = null;
            Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Origenes fuente = this.Sources.Where(x=>x.IdOrigen == idOrigen).First();
            foreach (Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields field in fields)
                {
                    string fieldSource = null;
                    // Campo and Campo_Custom both use FieldSource unchanged. Any other type leaves
                    // fieldSource null, which prints as empty.
                    switch (field.FieldSourceType)
                    {
                        case (int)PN_enContaDriversFieldType.Campo:
                            fieldSource = field.FieldSource;
                            break;
                        case (int)PN_enContaDriversFieldType.Campo_Custom:
                            fieldSource = field.FieldSource;
                            break;
                        case (int)PN_enContaDriversFieldType.Fijo:
                            // A string-typed fixed value " 01 " becomes '01', and a non-string " 0
                            // " becomes 0.
                            fieldSource = field.FieldType=="string"? $"'{field.FieldSource.Trim()}'": field.FieldSource.Trim();
                            break;
                    }
                    string fieldHead = $" {fieldSource} as {StringHelper.StringToObjectName(field.FieldHeader)}";
                    select += (select==null? fieldHead : "," + fieldHead); 
                }
            //////// Base
            //Build
            string query = $"select {select.Trim()}  from {fuente.Vista.Trim()} ";
            // The parameter name equals the column name, so the object passed with this query must
            // have a member named after QueryKey.
            if (fuente.QueryKey!=null) query+=$" where {fuente.QueryKey.Trim()} = @{fuente.QueryKey.Trim()} ";
            //Ended
            query+=GetOrderBy(fields);
            return query;
        }

        /// <summary>
        /// Lists the converted headers of fields with OrderBy greater than zero, in OrderBy order,
        /// after " order by ". For example, OrderBy values 2, 1 and 0 give the second field, then
        /// the first. It returns an empty string when no field qualifies.
        /// </summary>
        private string GetOrderBy(List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields> fields)
        {
            //Order By ->
            List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields> fieldsOrderBy = fields.Where(x=>x.OrderBy>0).OrderBy(o=>o.OrderBy).ToList();
            string orderBy = string.Empty;
            foreach (Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields field in fieldsOrderBy)
            {
                string iOrderBy = StringHelper.StringToObjectName(field.FieldHeader);
                orderBy += string.IsNullOrEmpty(orderBy)==true? iOrderBy : "," + iOrderBy;
            }
            orderBy = string.IsNullOrEmpty(orderBy)? string.Empty:" order by "+orderBy;
            //<- End Order By
            return orderBy;
        }
        #endregion

    }
}
