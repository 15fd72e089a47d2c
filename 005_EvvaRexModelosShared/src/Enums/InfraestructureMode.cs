/*
 * Hosting modes: Wcf is 0, WindowsService is 1, and Service is set to 2.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum InfraestructureMode
    {
        Wcf,
        WindowsService,
        Service = 2,
    }
}
