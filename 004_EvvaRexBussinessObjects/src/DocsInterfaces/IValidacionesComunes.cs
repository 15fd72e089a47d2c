/*
 * Declares shared checks for a billing document: validating it with a database context, validating
 * a detail from its arguments, and computing one detail line's taxes.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
    public interface IValidacionesComunes
    {
        EstadoProceso Validar(Merlin_MovimientoDocumentosFacturacion_Enc enc, EvvaRexEntities dbContext);
        EstadoProceso ValidarComunes(ArgumentosValidarDetalle args);
        void CalcularImpuestos(Merlin_MovimientoDocumentosFacturacion_Enc doc, Merlin_Movimientos Detalle, EvvaRexEntities dbContext);
    }
}
