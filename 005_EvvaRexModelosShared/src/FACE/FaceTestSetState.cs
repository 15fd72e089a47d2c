/*
 * Test-set state: SinEstado (0, the default), then sent, approved and rejected.
 */
namespace EvvaRex.Modelos.Shared.FACE
{
    public enum FaceTestSetState
    {
        SinEstado = 0,
        Enviado = 1,
        Aprobado = 2,
        Rechazado = 3,
        
    }
}
