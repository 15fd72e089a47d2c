/*
 * Result of a permission check: whether it is allowed, whether it is supervised, and the
 * supervising user's name.
 */
namespace EvvaRex.Modelos.Shared.Base
{
    public class Permission
    {
        public bool Allowed { get; set; }
        public bool Supervised { get; set; }
        public string UgrNombreUsuarioSupervisor { get; set; }
    }
}
