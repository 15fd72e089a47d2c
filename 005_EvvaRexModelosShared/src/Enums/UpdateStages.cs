/*
 * Update stages numbered 0 to 15. Done is 12; UpdateNotAllowed, UpdateAllowed and
 * DiscoveringReports come after it only by number.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum UpdateStages
    {
        PendingToStart = 0,
        Downloading = 1,
        Downloaded = 2,
        InstallingDb = 3,
        DbInstalled = 4,
        UpdatingWinService = 5,
        UpdateWinService = 6,
        UpdatingDb = 7,
        DbUpdated = 8,
        InstallingPackage = 9,
        PackageInstalled = 10,
        ServicesRestarted = 11,
        Done = 12,
        UpdateNotAllowed = 13,
        UpdateAllowed = 14,
        DiscoveringReports = 15
    }
}
