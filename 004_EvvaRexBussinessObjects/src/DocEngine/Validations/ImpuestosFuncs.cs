using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The tax rows of the engine's lines.
    /// </summary>
    public static class ImpuestosFuncs
    {
        /// <summary>
        /// Each tax of the line is filed under the movement it belongs to: the company, third party,
        /// document, module, line number, item and movement of the line, whether it is a withholding
        /// (its tax concept), in force, and whether it bears on the cost of stock (a module that moves
        /// inventory and carries costs). These are the values the adjusted-tax procedures take.
        /// </summary>
        public static Task ClasificacionMovimientoImpuestosAsync(IDetalleMovimiento detalle, EngineDocument doc, Merlin_MovimientoDocumentosFacturacion_Enc header, bool afectaInventario, bool afectaCostos)
        {
            int numLinea = doc.Detail.IndexOf(detalle as MovimientoBase) + 1;
            foreach (var impuesto in detalle.Impuestos?.ToList() ?? Enumerable.Empty<IImpuestos>())
            {
                impuesto.Compania = detalle.IntIdEmpresa;
                impuesto.Tercero = header.NumIdContrato;
                impuesto.Documento = header.StrIdDocumento;
                impuesto.ModuloOrigen = header.IntIdModulo;
                impuesto.NumLinea = numLinea;
                impuesto.Item = detalle.NumIdConcepto;
                impuesto.IdMovimiento = detalle.NumIdTransaccion;
                impuesto.Retenido = impuesto.Merlin_ConceptosFacturacion_Impuesto?.BitEsretencion == true;
                impuesto.Activo = true;
                impuesto.Afecta = afectaInventario && afectaCostos;
            }
            return Task.CompletedTask;
        }
    }
}
