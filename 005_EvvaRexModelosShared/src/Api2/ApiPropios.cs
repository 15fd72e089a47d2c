using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Api2;

/// <summary>
/// INPUT para activar licencia.
/// Contiene datos del cliente, dispositivo y credenciales necesarias para
/// la activación.
/// </summary>
public class LicencingModel
{
    public string? CustomerInfo { get; set; }
    /// <summary>
    /// Being a decimal, this is 0 when a caller never sets it, not null.
    /// </summary>
    public decimal CustomerId { get; set; }
    public string? DeviceId { get; set; }
    public string? CustIdInfo { get; set; }
    public bool LocalMode { get; set; }
    public string? Identificacion { get; set; }
    public string? ActivationCode { get; set; }
    public string? CustInfo { get; set; }
    public string? DeviceGuid { get; set; }
    public string? CustToken { get; set; }
    public int AppMode { get; set; }
    public string? Reporte { get; set; }
    /// <summary>
    /// An unset enum holds its zero value, so leaving this out still sends a mode.
    /// </summary>
    public Modo Modo { get; set; }
}

/// <summary>
/// Resultado de la prueba de servicios.
/// Contiene credenciales, NIT y nombre.
/// </summary>
public class TestServicesResult : BaseModel
{
    private UserCredentials? _Credentials;
    /// <summary>
    /// Each setter passes its backing field by reference to BaseModel.SetProperty, so new
    /// properties should follow the same field-plus-SetProperty pattern rather than
    /// auto-properties.
    /// </summary>
    public UserCredentials? Credentials { get => _Credentials; set => SetProperty(ref _Credentials, value); }

    private string? _Nit;
    public string? Nit { get => _Nit; set => SetProperty(ref _Nit, value); }

    private string? _Nombre;
    public string? Nombre { get => _Nombre; set => SetProperty(ref _Nombre, value); }
}
