namespace EvvaRex.Modelos.Shared.Api2;

/// <summary>
/// Licence mode sent to the customer care service in LicencingModel.Modo: Production when the web API
/// service asks for its certificate, Oficina when a tenant is activated on an office machine.
/// </summary>
public enum Modo
{
    Production,
    Oficina
}
