/*
 * Four inventory adjustment kinds, numbered 0 to 3: Cantidad, Costo, CostoCantidad and
 * NoRequiereAjuste.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Transaccional.Attributes;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects.Inventario
{
    public enum TipoAjusteInventario
    {
        Cantidad = 0,
        Costo = 1,
        CostoCantidad = 2,
        NoRequiereAjuste = 3
    }
}
