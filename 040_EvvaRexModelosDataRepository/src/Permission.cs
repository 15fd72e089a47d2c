/*
 * Holds the oGrAllowed flag, a supervised flag and the supervising user's name.
 */
namespace EvvaRex.Modelos.DataRepository
{
    public class Permission
    {
        public bool oGrAllowed { get; set; }
        public bool Supervised { get; set; }
        public string UgrNombreUsuarioSupervisor { get; set; }
    }
}
