/*
 * Exports one batch of ContaPyme accounting data to CSV files. GetData opens a Dapper connection
 * and loads the field and source configuration rows for driver 4. It then runs one generated
 * select per source: source 1 fills Nits with no parameters, and source 2 fills Movimiento with
 * the batch id as a parameter. QueryBuilder and GetOrderBy build that SQL from Fields and Sources,
 * so those lists must be loaded first. GenerateFiles calls GetData, then for each source builds a
 * FileGenerator from that source's configuration, converts the list to CSV and writes a
 * timestamped file.
 */
using System;
using Dapper;
using System.Linq;
using System.Data.Common;
using System.Collections.Generic;
using EvvaRex.Helpers;
using EvvaRex.FileManager;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class ContaPyme_Driver : IDriver
    {
        #region Props
        private decimal IdLote { get; set; }
        /// <summary>
        /// Column definitions for every source of driver 4. QueryBuilder filters them by IdOrigen
        /// and sorts them by Orden.
        /// </summary>
        private List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        /// <summary>
        /// One row per source of driver 4, giving the view to read (Vista) and an optional filter
        /// column (QueryKey).
        /// </summary>
        private List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }
        /// <summary>
        /// Rows from source 1. Dapper fills properties from the column aliases that QueryBuilder
        /// makes from FieldHeader, so a property with no matching alias stays null.
        /// </summary>
        public List<Nits_Struct> Nits { get; set; }
        /// <summary>
        /// IdOrigen: 1
        /// </summary>
        public class Nits_Struct { 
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
        /// Rows from source 2 for this batch, mapped the same way as Nits; every value is held as a
        /// string.
        /// </summary>
        public List<Movimiento_Struct> Movimiento { get; set; }
        /// <summary>
        /// IdOrigen: 2
        /// </summary>
        public class Movimiento_Struct { 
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
        #endregion

        #region Constructor
        public ContaPyme_Driver(decimal idLote)
        {
            //Init
            this.IdLote = idLote;
        }
        #endregion

        /// <summary>
        /// Get the data
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task GetData()
        {
            //Here the logic to get the data

            //Get connection
            using (DbConnection dpCx = Modelos.Transaccional.Credentials.DapperCxFromEfFactory.Invoke(Modelos.Transaccional.Credentials.Db))
            {
                //Get fields
                this.Fields = (await dpCx.QueryAsync<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver", new { IdDriver = 4 })).ToList();
                // Both lists must be in place before the QueryBuilder calls below, which read
                // Fields and Sources.
                this.Sources = (await dpCx.QueryAsync<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver", new { IdDriver = 4 })).ToList();
                /////////////////
                // Source: 1
                this.Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(1))).ToList();
                /////////////////
                // Source: 2
                this.Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(2), new { IdLote = this.IdLote })).ToList();
                
            }
        }

        /// <summary>
        /// Every call reloads all data from the database before writing. First() throws
        /// InvalidOperationException when driver 4 has no source row with IdOrigen 1 or 2.
        /// </summary>
        public async System.Threading.Tasks.Task<EstadoProceso> GenerateFiles()
        {
            await GetData();
            //RetVal
            EstadoProceso estado = new EstadoProceso();
            //Instance the engine
            FileGenerator engine = new FileGenerator();
            #region Nits
            //Get the config from the origen
            FieldsToExportConfiguration config = FileGenerator.NewConfigFromOrigen(Sources.Where(x=>x.IdOrigen == 1).First(), true);
            engine = new FileGenerator(config);
            //Parse
            string dataGen = await engine.EntityToCSV(Nits.AsQueryable());
            //Escribir archivo
            FileHelper.WriteInterface(dataGen, "ContaPyme", $"{FechasHelper.ToANSI(DateTime.Now, false, "-").Replace(":", "-")}_Nits");
            #endregion
            #region Movimiento
            //Get the config from the origen
            config = FileGenerator.NewConfigFromOrigen(Sources.Where(x=>x.IdOrigen == 2).First(), true);
            // Each file name uses the current time from FechasHelper with colons replaced by
            // hyphens, because colons are not allowed in Windows file names. The two timestamps
            // are taken separately and can differ.
            engine = new FileGenerator(config);
            //Parse
            dataGen = await engine.EntityToCSV(Movimiento.AsQueryable());
            //Escribir archivo
            FileHelper.WriteInterface(dataGen, "ContaPyme", $"{FechasHelper.ToANSI(DateTime.Now, false, "-").Replace(":", "-")}_Movimiento");
            #endregion
            //Exit
            return estado;
        }

        #region QueryBuilder
        /// <summary>
        /// Builds a select over the source's view from its fields in Orden order, giving each one
        /// an alias from its FieldHeader after StringToObjectName converts it. For example, a Campo
        /// field with source icuenta gives " icuenta as H1", where H1 is the converted header.
        /// </summary>
        private string QueryBuilder(int idOrigen)
        {
            // select
            List<Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields> fields = this.Fields.Where(x=>x.IdOrigen == idOrigen).OrderBy(o=>o.Orden).ToList();
            // Stays null until the first field is appended, which tells the loop whether to add a
            // comma. If the source has no fields it stays null, and select.Trim() throws
            // NullReferenceException.
            string select = null;
            // First() throws if Sources has no row for this IdOrigen.
            Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Origenes fuente = this.Sources.Where(x=>x.IdOrigen == idOrigen).First();
            foreach (Modelos.Transaccional.EvvaRex_ContabilidadDrivers_Fields field in fields)
                {
                    string fieldSource = null;
                    // A FieldSourceType that matches no case leaves fieldSource null, which
                    // becomes an empty string in the interpolation.
                    switch (field.FieldSourceType)
                    {
                        case (int)PN_enContaDriversFieldType.Campo:
                            fieldSource = field.FieldSource;
                            break;
                        case (int)PN_enContaDriversFieldType.Campo_Custom:
                            fieldSource = field.FieldSource;
                            break;
                        case (int)PN_enContaDriversFieldType.Fijo:
                            // Fixed values become SQL literals. A string field with " 01 " becomes
                            // '01', and any other type with " 0 " becomes 0 without quotes.
                            fieldSource = field.FieldType=="string"? $"'{field.FieldSource.Trim()}'": field.FieldSource.Trim();
                            break;
                    }
                    string fieldHead = $" {fieldSource} as {StringHelper.StringToObjectName(field.FieldHeader)}";
                    select += (select==null? fieldHead : "," + fieldHead); 
                }
            //////// Base
            //Build
            string query = $"select {select.Trim()}  from {fuente.Vista.Trim()} ";
            // QueryKey names both the filtered column and the parameter, so the caller's parameter
            // object needs a member with that name.
            if (fuente.QueryKey!=null) query+=$" where {fuente.QueryKey.Trim()} = @{fuente.QueryKey.Trim()} ";
            //Ended
            query+=GetOrderBy(fields);
            return query;
        }

        /// <summary>
        /// Builds " order by X,Y" from the fields whose OrderBy is greater than zero, sorted by
        /// that value and using the converted headers, which are the select aliases. Fields A
        /// (OrderBy 2), B (1) and C (0) give " order by B,A"; with none it returns an empty string.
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
