using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// A document whose cash movement is already in a cut X: a warning while the cut is open,
        /// an error once it is closed (BitEstado). Only the first movement with a cut is looked at.
        /// </summary>
        public static async Task DocumentoEnCorteX(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                decimal? idCorteX = (await dpCx.QueryAsync<decimal?>(
                    "select top 1 NumIdCorteX from Merlin_Movimientos_Caja with(nolock) where StrIdDocumento = @StrIdDocumento and NumIdCorteX is not null",
                    new { doc.StrIdDocumento })).FirstOrDefault();
                if (idCorteX == null)
                    return;
                bool cerrado = (await dpCx.QueryAsync<bool>(
                    "select BitEstado from Merlin_Movimientos_Caja_CteX_Enc with(nolock) where NumIdCorteX = @idCorteX",
                    new { idCorteX })).FirstOrDefault();
                doc.EstadoValidar.HandleError(!cerrado, Errors.DOCUMENTO_NoDeberiaAnularCorteXSinCerrar, new object[] { idCorteX }, TipoInconsistencia.WARNING);
                doc.EstadoValidar.HandleError(cerrado, Errors.DOCUMENTO_IncluidoEnCorteX, new object[] { idCorteX });
            }
        }

        /// <summary>
        /// The pickups that this document confirmed or settled are released, and their collection
        /// sheets lose the confirmed and settled marks (as the annulment of the remission does).
        /// The sheets are marked first, because they are found through the links cleared after.
        /// </summary>
        public static async Task ActualizarEstadoPlanillaAcopio(Merlin_MovimientoDocumentosFacturacion_Enc doc, DapperContext context)
        {
            await context.ExecuteAsync(
                @"update Merlin_MovimientoDocumentosFacturacion_Enc set PlanillaAcopioConfirmada = 0
                    where StrIdDocumento in (select StrIdDocumento from Acopio_Recogidas where StrIdDocumentoRemision = @StrIdDocumento)
                  update Merlin_MovimientoDocumentosFacturacion_Enc set PlanillaAcopioLiquidada = 0, PlanillaAcopioAporteLiquidado = 0
                    where StrIdDocumento in (select StrIdDocumento from Acopio_Recogidas where StrIdDocumentoLiquida = @StrIdDocumento)
                  update Acopio_Recogidas set StrIdDocumentoRemision = null, RecogidaConfirmada = 0
                    where StrIdDocumentoRemision = @StrIdDocumento
                  update Acopio_Recogidas set StrIdDocumentoLiquida = null, RecogidaLiquidada = 0, AporteLiquidado = 0
                    where StrIdDocumentoLiquida = @StrIdDocumento",
                new { doc.StrIdDocumento });
        }

        /// <summary>
        /// True for a saved sales invoice (module Ventas) issued under an electronic authorization.
        /// </summary>
        public static async Task<bool> EsFacturaVentaFace(string idDoc, DapperContext context)
        {
            if (string.IsNullOrWhiteSpace(idDoc)) return false;
            return await GetModuleIdByDocAsync(idDoc, context) == Modules.Ventas
                && await idDoc.EsDocElectronicoAsync(context);
        }
    }
}
