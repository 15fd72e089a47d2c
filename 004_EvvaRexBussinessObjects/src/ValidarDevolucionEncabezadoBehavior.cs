/*
 * Validates the header of a return document. The constructors fill the inherited totals and header
 * flag objects, either from a given module or from fixed values. Without a module, totals show
 * withholdings but not the AIU base or deductions, and the header hides the transaction concept,
 * order auxiliary data and ship-to. Validar picks the allowed third-party role from the document's
 * module and stores it on the behavior instance, so that role always reflects the last document
 * validated.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Busquedas;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects
{
    public  class ValidarDevolucionEncabezadoBehavior : ValidarEncabezadoBehaviorBase
    {
        public ValidarDevolucionEncabezadoBehavior(Modules Module)
        {
            TotGuiFlags = new DocsInterfaces.TotalesFlags(Module);
            EncGuiFlags = new DocsInterfaces.EncabezadoFlags(Module);
        }

        public ValidarDevolucionEncabezadoBehavior()
        {
            TotGuiFlags = new DocsInterfaces.TotalesFlags
            {
                MostrarBaseAIU = false,
                MostrarDeducciones = false,
                MostrarRetenciones = true
            };
            EncGuiFlags = new DocsInterfaces.EncabezadoFlags
            {
                MostrarConceptoTransaccion = false,
                MostrarDatosAuxiliaresPedido = false,
                MostrarShipTo = false
            };
        }

        /// <summary>
        /// Never throws for a missing salesperson; it records an inconsistency in the returned
        /// estado, and it may also change the document.
        /// </summary>
        public override async Task<EstadoProceso> Validar(Merlin_MovimientoDocumentosFacturacion_Enc doc, EvvaRexEntities dbContext)
        {

            var estado = new EstadoProceso(doc);

                        if (doc.IntIdModulo == (int)Modules.INVMMT)
                        { 
                        RolTerceroPermitido = RolDelTercero.Vendedor;
                        // For INVMMT the salesperson id is cleared on the document itself, so any
                        // value entered is discarded rather than reported as an error.
                        doc.NumIdTerceroVendedor = null;
                        }
                        else
                        {
                        RolTerceroPermitido = RolDelTercero.Cliente;

                        // Null and zero both count as a missing salesperson; only modules other
                        // than INVMMT require one.
                        if (!doc.NumIdTerceroVendedor.HasValue || doc.NumIdTerceroVendedor == 0)
                            estado.AddInconsistencia(doc.Merlin_Modulos.StrDescripcion, Recursos.Lenguaje.Errores.DOCUMENTO_RequiereVendedor);
                        }

            return estado;
        }
    }
}
