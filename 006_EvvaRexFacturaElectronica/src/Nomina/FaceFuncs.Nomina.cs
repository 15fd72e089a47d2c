using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>How payroll documents are written: UTF-8, indented.</summary>
        static readonly XmlWriterSettings s_xmlWriterSettings = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };

        /// <summary>One XmlSerializer per payroll document type (GetSerializer).</summary>
        static readonly Dictionary<Type, XmlSerializer> s_typeCache = new Dictionary<Type, XmlSerializer>();

        /// <summary>
        /// The payroll document in force for a contract and report period: the last one issued for
        /// them (a note replaces or deletes the one before it); null when there is none.
        /// </summary>
        public static async Task<Merlin_MovimientoDocumentosFacturacion_Enc> GetDocumentoVigenteContratoAsync(decimal idContratoNomina, string periodoReporte, DapperContext context)
        {
            const string cmd = "select top 1 * from Merlin_MovimientoDocumentosFacturacion_Enc " +
                               "where IdContratoNomina = @IdContrato and NominaPeriodoReporte = @PeriodoReporte " +
                               "order by DatFechaDocumento desc, NumDocumentonumero desc";
            return (await context.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(cmd, new { IdContrato = idContratoNomina, PeriodoReporte = periodoReporte })).FirstOrDefault();
        }
    }
}
