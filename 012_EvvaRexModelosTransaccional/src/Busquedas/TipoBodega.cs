/*
 * Enumerates warehouse types numbered from 1, so zero matches no member.
 */
namespace EvvaRex.Modelos.Transaccional.Busquedas
{
    public enum TipoBodega
    {
        ProductoTerminado = 1
        , ProductoEnProceso
        , MateriasPrimas
        , TodosLosTipos
    }
}
