using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// What changed on a document line, so that it is validated again from that field.
    /// </summary>
    public enum UpType
    {
        Quantity
    }

    /// <summary>
    /// Line helpers of the document engine: adding a line with the basic values, revalidating a
    /// line after a change and summarising the lines in the transaction (foreign) currency.
    /// </summary>
    public static class DetFuncs
    {
        /// <summary>
        /// Adds one unit of the item with the basic values (EngineFuncs.AddItem); a read-only line
        /// cannot be edited by the user.
        /// </summary>
        public static async Task<MovimientoBase> AddBaseItemAsync(EngineDocument doc, decimal idItem, bool soloLectura)
        {
            var det = await EngineFuncs.AddItem(doc, idItem, decimal.One);
            det.IsReadOnly = soloLectura;
            return det;
        }

        /// <summary>
        /// Validates the line again from the field that the change names; a line not on the
        /// document is left alone.
        /// </summary>
        public static async Task UpdateItemAsync(EngineDocument doc, decimal idTransaccion, UpType tipo)
        {
            var det = doc.Detail.FirstOrDefault(x => x.NumIdTransaccion == idTransaccion);
            if (det == null) return;
            string campo = tipo switch
            {
                UpType.Quantity => nameof(IDetalleMovimiento.NumCantidad),
                _ => null
            };
            await doc.Config.Behavior.ValidateDet(doc, det, campo);
        }

        /// <summary>
        /// Each line's value in the transaction currency becomes its foreign unit value times its
        /// quantity, and the document refreshes and stores that field.
        /// </summary>
        public static void SumarizarMonedaExtranjera(EngineDocument doc)
        {
            foreach (var det in doc.Detail)
                det.NumValorMonedaTrans = det.NumValorUnitarioItemME * det.NumCantidad;
            doc.AddToRefreshAndUpdateDetailList(nameof(IDetalleMovimiento.NumValorMonedaTrans));
        }
    }
}
