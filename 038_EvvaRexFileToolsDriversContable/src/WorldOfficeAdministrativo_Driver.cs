/*
 * Exports two Excel workbooks, Nits and Movimiento, for one batch. GetData reads the column and
 * source configuration rows for driver 8. It then uses QueryBuilder to turn each origin's
 * configured fields into a select against that origin's view, and loads the rows into Nits and
 * Movimiento. GenerateFiles calls GetData first, because every later step reads the lists it
 * fills. It then builds one workbook per origin and writes the rows through a FileGenerator
 * configured from that origin's source row; origin 1 feeds Nits and origin 2 feeds Movimiento.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Threading.Tasks;
using Dapper;
using DocumentFormat.OpenXml.Packaging;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class WorldOfficeAdministrativo_Driver : IDriver
    {
        #region params

        private decimal IdLote { get; set; }
        /// <summary>
        /// Fields holds per-column configuration and Sources holds each origin's view and key. Both
        /// stay null until GetData runs, and QueryBuilder reads both.
        /// </summary>
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        #endregion

        #region init

        public WorldOfficeAdministrativo_Driver(decimal idLote)
        {
            IdLote = idLote;
        }
        #endregion

        #region avoidals

        public async Task GetData()
        {
            // One connection serves all four queries in sequence and is disposed when the block
            // ends.
            using (DbConnection dpCx = Credentials.DapperCxFromEfFactory.Invoke(Credentials.Db))
            {
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>(
                    @"select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver",
                    new { IdDriver = 8 })).ToList();

                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>(
                    @"select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver",
                    new { IdDriver = 8 })).ToList();

                // Fields and Sources must already be loaded here, since QueryBuilder reads them.
                // Origin 1's query gets no parameters, so its source row needs a null QueryKey.
                // Origin 2 gets only IdLote, so its QueryKey must be IdLote for the value to bind.
                Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder(1))).ToList();
                Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder(2),new {IdLote})).ToList();

            }
        }

        public async Task<EstadoProceso> GenerateFiles()
        {
            ///----> Descarga de información
            await GetData();
            //----> Creación del documento excel
            EstadoProceso estado = new EstadoProceso();

            FileGenerator engine = new FileGenerator();

            #region Gen Nits

            // Colons in the timestamp become dashes, so the workbook name, built from batch, time
            // and dataset, holds no colons.
            SpreadsheetDocument document = FileHelper.CreateExcelSheetInterface("World Office Administrativo", IdLote, "_" + FechasHelper.ToANSI(DateTime.Now).Replace(":", "-") + "_Nits", "Nits");

            //----> Configuración del entorno <----//
            FieldsToExportConfiguration config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == 1).First());
            // The engine is rebuilt from origin 1's source row, so the column layout follows that
            // origin; First throws if no such row exists.
            engine = new FileGenerator(config);

            await engine.EntityToExcel(this.Nits, document, false);

            #endregion

            #region Gen Movimiento

            document = FileHelper.CreateExcelSheetInterface("World Office Administrativo", IdLote, "_" + FechasHelper.ToANSI(DateTime.Now).Replace(":", "-") + "_Movimiento", "Movimiento");

            //----> Configuración del entorno <----//
            config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == 2).First());
            engine = new FileGenerator(config);

            await engine.EntityToExcel(Movimiento, document, false);
            #endregion
            
            // estado is returned as constructed; nothing in this method sets it.
            return estado;
        }

        /// <summary>
        /// Filled by GetData; Dapper maps columns to these properties by name, so the aliases
        /// QueryBuilder produces must match the property names.
        /// </summary>
        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }

        #endregion

        #region Utils

        private string QueryBuilder(int idOrigen)
        {
            // Columns come out in Orden order. At least one field is needed, because with none
            // queryFields stays null and the Trim below throws.
            var fields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();
            string queryFields = null;
            var source = Sources.Where(x => x.IdOrigen == idOrigen).First();

            foreach (var item in fields)
            {
                string sourceField = null;
                // Types 206 and 207 use FieldSource as written. Type 208 is a constant, quoted
                // when FieldType is "string"; for example, " CC " of type string becomes 'CC'.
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
                var queryField = " " + sourceField + " as " + item.FieldHeader.StringToObjectName();
                // Comma-joins the items; the first one gets no leading comma.
                queryFields += queryFields == null ? queryField : "," + queryField;
            }

            // Example: a field "t.nit" with header Nit plus a string constant CC with header Tipo
            // gives "select t.nit as Nit, 'CC' as Tipo from V", if StringToObjectName leaves the
            // headers unchanged and the view is V.
            string query = "select " + queryFields.Trim() + "  from " + source.Vista.Trim() + " ";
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

            queryOrderBy = string.IsNullOrEmpty(queryOrderBy) ? string.Empty : $" order by {queryOrderBy}";

            return queryOrderBy;

        }

        #endregion


        #region Structs

        /// <summary>
        /// Row shape for the Nits query. Every column is read as a string, and the parameterless
        /// constructor lets Dapper create instances.
        /// </summary>
        public class Nits_Struct
        {
            public String Strcodigotipoidentificacion { get; set; }
            public String Strnitusuario { get; set; }
            public String Strciudad { get; set; }
            public String Primernombre { get; set; }
            public String Segundonombre { get; set; }
            public String Primerapellido { get; set; }
            public String Segundoapellido { get; set; }
            public String Terceros_Propiedades { get; set; }
            public String Tipocontribuyente { get; set; }
            public String Strdireccion { get; set; }
            public String Strtelefono { get; set; }
            public String Stremail { get; set; }
            public String Tipodireccion { get; set; }
            public String Strnombregeografico { get; set; }
            public Nits_Struct() { }
        }

        /// <summary>
        /// Row shape for the Movimiento query; amounts and dates are also read as strings, in the
        /// form the view returns them.
        /// </summary>
        public class Movimiento_Struct
        {
            public String Strcodigo { get; set; }
            public String Tipodocumento { get; set; }
            public String Numerodocumento { get; set; }
            public String Docreferencia { get; set; }
            public String Fechadocumento { get; set; }
            public String Identificacion { get; set; }
            public String Anulado { get; set; }
            public String Strobservacionconcepto { get; set; }
            public String Clasificacion { get; set; }
            public String Cantidad { get; set; }
            public String Base { get; set; }
            public String Tasa { get; set; }
            public String Valorimpuesto { get; set; }
            public String Esretencion { get; set; }
            public Movimiento_Struct() { }
        }
        #endregion
    }
}
