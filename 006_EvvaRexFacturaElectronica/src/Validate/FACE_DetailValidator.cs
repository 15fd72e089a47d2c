/*
 * Declares an empty detail validator class that has no members and performs no checks.
 */
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;


namespace EvvaRex.FacturaElectronica.Validate
{
    public class FACE_DetailValidator
    {

    }
}
