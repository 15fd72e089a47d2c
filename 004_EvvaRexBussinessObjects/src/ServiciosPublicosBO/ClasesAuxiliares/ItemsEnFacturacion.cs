/*
 * Empty internal class that declares no fields, properties or methods.
 */
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.ServiciosPublicosBO.ClasesAuxiliares
{
    class ItemsEnFacturacion
    {

    }
}
