using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Works a saved tax out again from the line (entry) of the document that carries it, with
        /// the tax calculator of the line's module (for a reseller's liquor consumption tax on a
        /// purchase, the reseller rule), and stores the tax's rate, base and values.
        /// </summary>
        internal static async Task RecalcularImpuestoGuardadoAsync(EngineDocument doc, IImpuestos impuesto)
        {
            IDetalleMovimiento detalle = doc.Detail.FirstOrDefault(d => d.NumIdTransaccion == impuesto.NumIdTransaccion);
            if (detalle == null)
                return;
            InfoImpuesto infoImpuesto = (await GetImpuestosPorItemAsync(doc, detalle))
                .FirstOrDefault(i => i.NumIdConcepto_Impuesto == impuesto.NumIdConcepto_Impuesto);
            if (infoImpuesto == null)
                return;
            InfoCalculoImpuesto info = await GetInfoCalculoImpuesto(doc, detalle);
            await ProcesarRegistroSinImpuestos(info);
            info.ImpuestoActual = infoImpuesto;
            await ProcesarImpuesto(info);
            using (DapperContext dpCx = Cx.CloneOrDefault(doc.Context))
                await dpCx.UpdateAsync(impuesto, impuesto.GetMemberNames(p => new { p.NumTasa, p.NumValor, p.NumValorImpuesto, p.NumValorImpuestoObsequios }),
                    null, impuesto.GetType());
        }
    }
}

namespace EvvaRex.BussinessObjects.PortafolioDocuments
{
    /// <summary>
    /// Corrections of saved documents of the company's portfolio.
    /// </summary>
    public static class PortafolioFuncs
    {
        /// <summary>
        /// A reseller's consumption tax of a saved purchase, worked out again from the entry that
        /// carries it and stored.
        /// </summary>
        public static Task ActualizarImpoComDesdeAsientos(EngineDocument doc, IImpuestos impuesto)
            => EngineFuncs.RecalcularImpuestoGuardadoAsync(doc, impuesto);
    }
}
