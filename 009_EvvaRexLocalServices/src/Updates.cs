using System;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;

namespace EvvaRex.LocalServices;

/// <summary>
/// The update check of the local services that LocalServices' update timer runs: it asks the customer-care service
/// whether an update newer than the running version waits for the licensed customer, and keeps the answer in
/// <see cref="UpdateStatus"/>, whose preferred hour sets when the timer checks again.
/// </summary>
public class Updates
{
    public UpdateStatus UpdateStatus { get; } = new UpdateStatus();

    /// <summary>
    /// The check as a task that is not started yet: the caller chains its continuation and then starts it.
    /// </summary>
    public Task CheckForupdate(LicencingCustomerInfo customerInfo, CancellationToken token)
        => new Task(() => CheckAsync(customerInfo, token).GetAwaiter().GetResult(), token);

    private async Task CheckAsync(LicencingCustomerInfo customerInfo, CancellationToken token)
    {
        UpdateStatus.HoraPreferidaActualizar = UpdateStatus.ReadPreferredHour();
        UpdateStatus.VersionActual = UpdateStatus.VersionName(Assembly.GetExecutingAssembly().GetName().Version);
        using (var svc = ServicesFactory.GetCustomerService())
        {
            var body = Zipper.ToZJson(new LicencingModel
            {
                Identificacion = customerInfo?.Identificacion,
                CustToken = customerInfo?.Token,
                Reporte = UpdateStatus.VersionActual
            });
            UpdateStatus.UltimaActualizacion = await svc.CheckForUpdateAsync(body, token);
        }
    }
}

/// <summary>
/// The state of the last update check: the running version, the update the service named (null when none waits) and
/// the hour of the day at which the local services prefer to be updated (registry value "HoraPreferidaActualizar",
/// hh:mm; 03:00 when it is not set).
/// </summary>
public class UpdateStatus
{
    public static readonly TimeSpan HoraPorDefecto = new TimeSpan(3, 0, 0);

    public TimeSpan HoraPreferidaActualizar { get; set; } = HoraPorDefecto;

    public string VersionActual { get; set; }

    public string UltimaActualizacion { get; set; }

    /// <summary>The version in the form the update service names updates: {Major}-{Minor}-{Build}-{Revision}.</summary>
    public static string VersionName(Version version) => version.ToString().Replace('.', '-');

    public static TimeSpan ReadPreferredHour()
    {
        string value = RegistryHelper.GetRegistry(RegistryPath.HKCU, "HoraPreferidaActualizar");
        return TimeSpan.TryParse(value, out TimeSpan hora) && hora >= TimeSpan.Zero && hora < TimeSpan.FromDays(1)
            ? hora
            : HoraPorDefecto;
    }
}
