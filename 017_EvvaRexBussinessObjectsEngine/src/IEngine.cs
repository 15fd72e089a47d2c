/*
 * Names the kinds of concept the engine uses and defines a line-level concept: its type, an access
 * order, the validation steps it carries, and a Match test for whether it applies to a movement
 * line.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// There are only nine distinct values, from Retenciones at 0 to OtrosEgresosIngresos at 8.
    /// Each later name reuses one of them, so Inventario == ProductosServicios is true, and
    /// ToString on a shared value may print any of its names.
    /// </summary>
    public enum IConceptTypes
    {
        Retenciones,
        ProductosServicios,
        DocumentoGenerico,
        Alquiler,
        Produccion,
        Empty,
        Descuentos,
        Tesoreria,
        OtrosEgresosIngresos,
        // Names the newer engine files give the same concepts: the product/service line concept
        // (holds ValidarInventarios), the generic document header concept, and the rest by class.
        SelledItem = ProductosServicios,
        Inventario = ProductosServicios,
        Normal = ProductosServicios,
        DocumentDetail = ProductosServicios,
        GeneradoPorCliente = DocumentoGenerico,
        Facturacion = DocumentoGenerico,
        DocumentHeader = DocumentoGenerico,
        PreProcesado = DocumentoGenerico,
        InvalidConcept = Empty,
        Parent = Retenciones,
        ProduccionDeProductos = Produccion,
        transferenceEvent = Tesoreria,
        Detalle = ProductosServicios,
        ValorUnitarioMoneda = ProductosServicios,
        GenericDocConcept = DocumentoGenerico,
        NPag = DocumentoGenerico,
        Reg = ProductosServicios
    }
  
}
namespace EvvaRex.BussinessObjects.Engine
{
    public interface IEngineDetailConcept
    {
        List<ValidateSetElementDet> ValidationSet { get; }

        IConceptTypes ConceptType { get; }

        int AccessOrder { get; set; }

        bool Match(IDetalleMovimiento detalle);
    }
}
