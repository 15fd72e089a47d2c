/*
 * Two invoicing modes as an enum: Preview is 0 and Final is 1.
 */
using System.Data.Entity;
using EvvaRex.Helpers;
using EvvaRex.Modelos.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.BussinessObjects.Facturacion
{
    public enum ModoFactura
    {
        Preview = 0,
        Final = 1
    }
}
