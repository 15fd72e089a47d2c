using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The pending note (nota por aplicar) a credit return leaves to its third party: a document
        /// of the notes-to-apply module of purchases or sales (as the return), of the type that module
        /// is configured with, holding one line of the configured note item (parameter
        /// ItemNotaPorAplicarDevCompras or ItemNotaPorAplicarDevVentas) for the return's total.
        /// The caller saves it.
        /// </summary>
        public static async Task<EngineDocument> GenerarNotaPorAplicar(this EngineDocument doc)
        {
            bool compras = doc.Header.Merlin_Modulos.BitAplicaCompras;
            EngineDocDefinition docDef = compras ? GetDocDefinitionNotaPorAplicarCompras() : GetDocDefinitionNotaPorAplicarVentas();
            docDef.Config.IdTercero = doc.Header.NumIdContrato;
            docDef.Config.IdTipoDocumento = (await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)docDef.Config.Module, doc.Context))?.IntIdDocumento ?? 0;
            docDef.Config.Credentials = doc.Context.GetCredentials();

            EngineDocument nota = await CreateDocument(docDef.Config, doc.Context);
            decimal idItem = await Cache.GetParmAsync<decimal>(compras ? "ItemNotaPorAplicarDevCompras" : "ItemNotaPorAplicarDevVentas", doc.Context);
            var linea = await AddItem(nota, idItem, 1);
            linea.NumValor = doc.Totals?.ValorTotal ?? decimal.Zero;
            await nota.Config.Behavior.ValidateDet(nota, linea, nameof(linea.NumValor));
            return nota;
        }
    }
}
