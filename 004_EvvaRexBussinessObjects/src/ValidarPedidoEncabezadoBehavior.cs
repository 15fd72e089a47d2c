/*
 * Validates order headers. The constructor takes the totals and header flags from the MERORD
 * module. Validar makes sure the document has an order header and a sale mode, then checks for a
 * salesperson. It changes the document in place and returns an EstadoProceso that holds any
 * inconsistency found.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Busquedas;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects
{
    public class ValidarPedidoEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        public ValidarPedidoEncabezadoBehavior()
        {
            TotGuiFlags = new DocsInterfaces.TotalesFlags(Modules.MERORD);
            EncGuiFlags = new DocsInterfaces.EncabezadoFlags(Modules.MERORD);
        }

        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {
            // Creating an empty order header means the sale-mode checks below never read through a
            // null reference.
            if(doc.Merlin_MovimientoDocumentos_Pedidos_Enc == null)
            {
                doc.Merlin_MovimientoDocumentos_Pedidos_Enc = new Merlin_MovimientoDocumentos_Pedidos_Enc();
            }

            // When neither direct sale nor consignment is set, direct sale becomes the default; a
            // header already marked either way is left as it is.
            if (doc.Merlin_MovimientoDocumentos_Pedidos_Enc.BitVentaDirecta == false 
                && doc.Merlin_MovimientoDocumentos_Pedidos_Enc.BitConsignacion == false)
                doc.Merlin_MovimientoDocumentos_Pedidos_Enc.BitVentaDirecta = true;
                
            var estado = new EstadoProceso(doc);

            if (!doc.NumIdTerceroVendedor.HasValue || doc.NumIdTerceroVendedor == 0)
            {
                estado.AddInconsistencia(doc.Merlin_Modulos.StrDescripcion, Errores.DOCUMENTO_RequiereVendedor);

                // The allowed role is set to Cliente only when the salesperson is missing (null or
                // zero); otherwise it keeps whatever value the instance already held.
                RolTerceroPermitido = RolDelTercero.Cliente;
            }

            return estado;
        }

    }
}
