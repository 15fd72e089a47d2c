using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Administrativo.BO.PresupuestosPPS
{
    public partial class PresupuestoBO
    {
        /// <summary>
        /// Adds one line of the item to Documento with the warehouses and inventory movement given,
        /// validates it through the document's behavior (EngineFuncs.AddItem) and gathers the
        /// line's inconsistencies into estado. Runs on the worker thread of AddItemAsync.
        /// </summary>
        void AddItem(decimal idItem, decimal cantidad, int? bodega, int? bodegaPara, int? idMovInv, EstadoProceso estado)
        {
            var det = new MovimientoBase
            {
                DontHandleOnPropertyChanged = true,
                NumIdConcepto = idItem,
                NumCantidad = cantidad,
                NumCantidadDigitada = cantidad,
                NumPorcentajeDescuento = 0,
                IntIdBodega = bodega,
                IntIdBodegaPara = bodegaPara,
                IntIdMovimientoInv = idMovInv,
            };
            det.DontHandleOnPropertyChanged = false;
            EngineFuncs.AddItem(Documento, det, null).GetAwaiter().GetResult();
            estado.JoinSimple(det);
        }
    }
}
