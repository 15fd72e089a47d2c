/*
 * Three modes, implicitly valued 0, 1 and 2 in order.
 */
namespace EvvaRex.Administrativo.BO.ViewModel
{
    public enum ModoEditorImagenes
    {
        Visor,
        Foto,
        Edicion
    }
}
