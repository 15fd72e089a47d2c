/*
 * Ninguno (0) means nothing is selected; values 1–6 follow explicitly.
 */
namespace EvvaRex.Administrativo.BO.Items
{
    public enum NivelSeleccionado
    {
        Ninguno = 0,
        Clase = 1,
        Linea = 2,
        Grupo = 3,
        Item = 4,
        SincronizarECommerce = 5,
        TiposDeImpuestos = 6
    }
}
