/*
 * Enumerates third-party roles, numbered from zero in declared order.
 */
namespace EvvaRex.Modelos.Transaccional.Busquedas
{
    public enum RolDelTercero
    {
        /// <summary>
        /// Being 0, RolNoDefinido is the default of an unset value.
        /// </summary>
        RolNoDefinido
        , Conductor
        , Agencia
        , Aerolinea
        , PuertoDeEmbarque
        , Vendedor
        , Empleado
        , Paciente
        , Aseguradora
        , Cliente
        , Proveedor
        , TerceroSistema
    }
}
