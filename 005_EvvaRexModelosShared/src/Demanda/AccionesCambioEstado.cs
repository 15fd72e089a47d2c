/*
 * State-change actions; the values differ from Acciones (ArmarLios is 1 here, 10 there).
 */
namespace EvvaRex.Modelos.Shared.Demanda
{
    public enum AccionesCambioEstado
    {
        Ninguna,
        ArmarLios,
        GenerarAnticipo,
        Facturar,
        Remisionar,
        PerdidasRupturas
    }
}
