/*
 * Values 0 to 3; Archivada and Disponible are distinct values, not aliases.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum NCNotificationState
    {
        Archived, Available, Archivada, Disponible
    }
}
