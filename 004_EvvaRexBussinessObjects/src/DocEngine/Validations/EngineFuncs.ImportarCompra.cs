using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Tools.Dapper;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Reads an electronic purchase invoice from a .zip (its first .xml) or an .xml file: header,
        /// lines, totals and the tax authority's answer, and checks it for import. The report keeps
        /// the file it came from and the supplier NIT expected (null when any). A failure the
        /// reading does not catch is recorded on the report, and on vld.
        /// </summary>
        public static async Task<InformeRecepcionFactECompra> GetCompraFromZipAsync(BaseModel vld, string path, string nitEsperado,
            ProgresoTarea progreso, DapperContext context, bool loadInvoice = false)
        {
            var lectura = new dmm
            {
                invoice = new XmlDocument(),
                dianResponse = new XmlDocument(),
                informeCompra = new InformeRecepcionFactECompra { NitProveedorEsperado = nitEsperado, RutaArchivoImportado = path },
                contexto = new dml
                {
                    dpCx = context,
                    parametros = new dmk { path = path, progreso = progreso, loadInvoice = loadInvoice }
                }
            };
            try
            {
                lectura.LoadXmlDocumentsFromZip();
                await lectura.ProcessCompraDocumentAsync();
            }
            catch (Exception ex)
            {
                lectura.informeCompra.EstadoValidar.AddInconsistencia("", "EngineFuncs.GetCompraFromZipAsync()", ex);
                vld?.EstadoValidar.AddInconsistencia("", "EngineFuncs.GetCompraFromZipAsync()", ex);
            }
            return lectura.informeCompra;
        }

        /// <summary>
        /// Average unit cost of the item in the warehouse (Merlin_INV_MaestroInventarios); 0 when
        /// the item has no stock record there.
        /// </summary>
        public static async Task<decimal> GetCostByItemStore(decimal idItem, int idBodega, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
                return (await dpCx.QueryAsync<decimal?>(
                    "select NumCostoPromedioUnitario from Merlin_INV_MaestroInventarios with(nolock) where NumIdConcepto = @idItem and IntIdBodega = @idBodega",
                    new { idItem, idBodega })).FirstOrDefault() ?? 0;
        }
    }
}
