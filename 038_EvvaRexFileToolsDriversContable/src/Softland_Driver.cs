/*
 * Produces two CSV interface files for one batch, Nits and Movimiento, from select statements
 * assembled out of the configuration rows stored for driver 5. GetData loads Fields and Sources,
 * then builds and runs one query per origin. GenerateFiles calls GetData first and writes each
 * result through a FileGenerator configured from the matching origin row. Here the batch parameter
 * is bound to the Nits query rather than to the Movimiento query.
 */
using Dapper;
using DocumentFormat.OpenXml.Office2010.Excel;
using EvvaRex.Common;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using static EvvaRex.Modelos.Transaccional.Credentials;
using EvvaRex.Recursos.Lenguaje;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public  class Softland_Driver : IDriver
    {
        private decimal IdLote { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Fields> Fields { get; set; }
        private List<EvvaRex_ContabilidadDrivers_Origenes> Sources { get; set; }

        public Softland_Driver(decimal idLote)
        {
            this.IdLote = idLote;
        }
        public async Task GetData()
        {
            using (var dpCx = DapperCxFromEfFactory(Db))
            {
                // The literal 5 selects this driver's configuration rows. Both lists are assigned
                // before QueryBuilder reads them.
                Fields = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Fields>("select * from EvvaRex_ContabilidadDrivers_Fields where IdDriver = @IdDriver",
                    new { IdDriver = 5 })).ToList();
                Sources = (await dpCx.QueryAsync<EvvaRex_ContabilidadDrivers_Origenes>("select * from EvvaRex_ContabilidadDrivers_Origenes where IdDriver = @IdDriver",
                    new { IdDriver = 5 })).ToList();
                // Only this query receives @IdLote, which matches the where clause QueryBuilder
                // adds when the origin's QueryKey is IdLote.
                Nits = (await dpCx.QueryAsync<Nits_Struct>(QueryBuilder((int)EnumSountingDiversSources.UsuariosProveedores),
                    new { IdLote = IdLote })).ToList();
                Movimiento = (await dpCx.QueryAsync<Movimiento_Struct>(QueryBuilder((int)EnumSountingDiversSources.MovimientoEvvaRex))).ToList();
            }
        }
        /// <summary>
        /// Returns a new EstadoProceso that nothing here modifies; failures surface as exceptions.
        /// </summary>
        public async Task<EstadoProceso> GenerateFiles()
        {
            await GetData();
            EstadoProceso estado = new EstadoProceso();
            string dataGen;
            var engine = new FileGenerator();

            // First() throws if Sources has no row with the requested IdOrigen.
            var config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)EnumSiigoDriverCode.Origen_Contable).First());
            engine = new FileGenerator(config);
            // EntityToCSV returns the CSV text. WriteInterface then stores it under a timestamped
            // name, with colons replaced by dashes.
            dataGen = await engine.EntityToCSV(Nits.AsQueryable()); 
            FileHelper.WriteInterface(dataGen, "Softland" , FechasHelper.ToANSI(DateTime.Now, false, "-").Replace(":", "-") + "_Nits");

             config = FileGenerator.NewConfigFromOrigen(Sources.Where(x => x.IdOrigen == (int)EnumSiigoDriverCode.Movimiento).First());
            engine = new FileGenerator(config);
            dataGen = await engine.EntityToCSV(Movimiento.AsQueryable()); 
            FileHelper.WriteInterface(dataGen, "Softland", FechasHelper.ToANSI(DateTime.Now, false, "-").Replace(":", "-") + "_Movimiento");
            return estado;
        }

        /// <summary>
        /// Nested row types that Dapper fills by matching column aliases to property names.
        /// </summary>
        public class Nits_Struct
        {
           }
     
            public class Movimiento_Struct
        {
        }
        public List<Nits_Struct> Nits { get; set; }
        public List<Movimiento_Struct> Movimiento { get; set; }
 
        private string QueryBuilder(int idOrigen)
        {
            var fields = Fields.Where(x => x.IdOrigen == idOrigen).OrderBy(o => o.Orden).ToList();
            string queryMiddleFields = null;
            var origen = Sources.Where(x => x.IdOrigen == idOrigen).First();
            foreach (var item in fields)
            {
                string middleField = null;
                switch (item.FieldSourceType)
                {
                    case (int)EnumSaintDriverFieldSourceType.EntityField:
                        middleField = item.FieldSource;
                        break;
                    case (int)EnumSaintDriverFieldSourceType.StaticValue:
                        middleField = item.FieldSource;
                        break;
                    case (int)EnumSaintDriverFieldSourceType.FixedValue:
                        // FixedValue is the only type trimmed and, for FieldType "string", quoted;
                        // the other types pass the configured expression through as-is.
                        middleField = item.FieldType == "string" ? "'" + item.FieldSource.Trim() + "'" : item.FieldSource.Trim();
                        break;
                    default:
                        break;
                }

                var field = " " + middleField + " as " + StringHelper.StringToObjectName(item.FieldHeader);
                // Null means no field has been added yet, so the first one gets no leading comma.
                queryMiddleFields += queryMiddleFields == null ? field : "," + field;
            }
            string query = "select " + queryMiddleFields.Trim() + "  from " + origen.Vista.Trim() + " ";
            if (origen.QueryKey != null)
                query += " where " + origen.QueryKey.Trim() + " = @" + origen.QueryKey.Trim() + " ";
            query += GetOrderBy(fields);
            return query;
        }

        /// <summary>
        /// Example: alias P with OrderBy 1, alias Q with OrderBy 3 and R with 0 give " order by
        /// P,Q". When no field has a positive OrderBy, the result is an empty string.
        /// </summary>
        private string GetOrderBy(List<EvvaRex_ContabilidadDrivers_Fields> fields)
        {

            var idOrigenes = fields.Where(x => x.OrderBy > 0).OrderBy(o => o.OrderBy).ToList();
            string idOrigenesText = string.Empty;
            foreach (var item in idOrigenes)
            {
                var text = StringHelper.StringToObjectName(item.FieldHeader);
                idOrigenesText += string.IsNullOrEmpty(idOrigenesText) ? text : "," + text;
            }
            idOrigenesText = string.IsNullOrEmpty(idOrigenesText) ? string.Empty : " order by " + idOrigenesText;
            return idOrigenesText;
        }
    }
}
