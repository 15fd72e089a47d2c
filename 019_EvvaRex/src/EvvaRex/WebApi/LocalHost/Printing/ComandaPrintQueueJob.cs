/*
 * Carry one queued print request and the outcome of a coordinator run, as init-only data.
 */
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.WebApi.LocalHost.Printing;

public sealed class ComandaPrintJob
{
    public UserCredentials Credentials { get; init; }
    public string ConnectionString { get; init; } = string.Empty;
    public string IdDocumento { get; init; } = string.Empty;
    public int IdUbicacion { get; init; }
    public PrintVersionOptions PrintVersion { get; init; }
    public IReadOnlyList<int>? OnlyCenIds { get; init; }
}

public sealed class ComandaPrintRunResult
{
    /// <summary>
    /// Null when the print produced no alert, and also when the run was blocked.
    /// </summary>
    public Modelos.Shared.Printing.ComandaPrintAlert Alert { get; init; }
    /// <summary>
    /// Set only when another user already held the print lock for the same tenant and document.
    /// </summary>
    public Modelos.Shared.Base.EstadoProceso BlockedEstado { get; init; }
    /// <summary>
    /// True only when the run got past the lock and the print call returned.
    /// </summary>
    public bool Started { get; init; }
}
