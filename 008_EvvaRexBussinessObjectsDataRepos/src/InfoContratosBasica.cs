/*
 * Data model summarizing one contract: number and id, holder name and addresses, phones, status
 * flags, creation and change audit, network fields (IP, MAC, bandwidth) and a linked associate
 * type. It has no behavior of its own. Every property stores into its backing field through
 * SetProperty inherited from BaseModel. Nothing here keeps the status flags, the EstadoContrato
 * text or the two contract identifiers consistent with one another.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;

namespace EvvaRex.BussinessObjects.DataRepository;

/// <summary>
/// Flat contract summary built on BaseModel, with every setter going through SetProperty.
/// </summary>
public class InfoContratosBasica : BaseModel, IInfoContratosBasica {
    /// <summary>
    /// NumContratoNumero and _numIdContrato are separate decimals, and the class never relates one
    /// to the other.
    /// </summary>
    private decimal _numContratoNumero;
    private string _strNombreUsuario;
    private string _strDireccion;
    private DateTime? _datFechaInstalacion;
    /// <summary>
    /// Five independent flags; nothing here stops several being true at once, or all false.
    /// </summary>
    private bool _bitEstadoContrato;
    private bool _bitEstadoInstalacion;
    private bool _bitEstadoSuspendido;
    private bool _bitEstadoAnulado;
    private bool _bitEstadoTerminado;
    private string _strTelefono;
    private string _strUsuarioCrea;
    /// <summary>
    /// Despite its prefix this is a non-nullable DateTime, so it reads as DateTime.MinValue until
    /// set.
    /// </summary>
    private DateTime _strFechaCrea;
    private string _strUsuariomodifica;
    /// <summary>
    /// The change date is nullable, unlike the creation date, so an untouched contract can leave it
    /// empty.
    /// </summary>
    private DateTime? _strFechaModifica;
    private bool _bitEsContrato;
    private string _strTeleFonoMoviltercero;
    /// <summary>
    /// Nullable, so a contract may have no related contract.
    /// </summary>
    private decimal? _idContratoRelacionado;

    /// <summary>
    /// Free-text status held beside the boolean flags; changing one does not update the other.
    /// </summary>
    private string _estadoContrato;
    private string _ipAddress;
    private string _macAddress;
    /// <summary>
    /// Nullable int, so "not set" is distinct from 0.
    /// </summary>
    private int? _estrato;
    private decimal? _anchoDeBanda;
    private Merlin_TipoAsociado _merlin_TipoAsociado;
    /// <summary>
    /// Billing, plain and structured addresses are stored separately, and none is derived from
    /// another.
    /// </summary>
    private string _strDireccionFacturacion;
    private decimal _numIdContrato;
    private string _strDireccionEstructurada;

    public decimal NumContratoNumero { get => _numContratoNumero; set => SetProperty(ref _numContratoNumero, value); }
    public string StrNombreUsuario { get => _strNombreUsuario; set => SetProperty(ref _strNombreUsuario, value); }
    public string StrDireccion { get => _strDireccion; set => SetProperty(ref _strDireccion, value); }
    public DateTime? DatFechaInstalacion { get => _datFechaInstalacion; set => SetProperty(ref _datFechaInstalacion, value); }
    public bool BitEstadoContrato { get => _bitEstadoContrato; set => SetProperty(ref _bitEstadoContrato, value); }
    public bool BitEstadoInstalacion { get => _bitEstadoInstalacion; set => SetProperty(ref _bitEstadoInstalacion, value); }
    public bool BitEstadoSuspendido { get => _bitEstadoSuspendido; set => SetProperty(ref _bitEstadoSuspendido, value); }
    public bool BitEstadoAnulado { get => _bitEstadoAnulado; set => SetProperty(ref _bitEstadoAnulado, value); }
    public bool BitEstadoTerminado { get => _bitEstadoTerminado; set => SetProperty(ref _bitEstadoTerminado, value); }
    public string StrTelefono { get => _strTelefono; set => SetProperty(ref _strTelefono, value); }
    public string StrUsuarioCrea { get => _strUsuarioCrea; set => SetProperty(ref _strUsuarioCrea, value); }
    public DateTime StrFechaCrea { get => _strFechaCrea; set => SetProperty(ref _strFechaCrea, value); }
    public string StrUsuariomodifica { get => _strUsuariomodifica; set => SetProperty(ref _strUsuariomodifica, value); }
    public DateTime? StrFechaModifica { get => _strFechaModifica; set => SetProperty(ref _strFechaModifica, value); }
    public bool BitEsContrato { get => _bitEsContrato; set => SetProperty(ref _bitEsContrato, value); }
    public string StrTeleFonoMoviltercero { get => _strTeleFonoMoviltercero; set => SetProperty(ref _strTeleFonoMoviltercero, value); }
    public decimal? IdContratoRelacionado { get => _idContratoRelacionado; set => SetProperty(ref _idContratoRelacionado, value); }

    public string EstadoContrato { get => _estadoContrato; set => SetProperty(ref _estadoContrato, value); }
    public string IpAddress { get => _ipAddress; set => SetProperty(ref _ipAddress, value); }
    public string MacAddress { get => _macAddress; set => SetProperty(ref _macAddress, value); }
    public int? Estrato { get => _estrato; set => SetProperty(ref _estrato, value); }
    public decimal? AnchoDeBanda { get => _anchoDeBanda; set => SetProperty(ref _anchoDeBanda, value); }
    /// <summary>
    /// Virtual, so a derived class may override how the associate type is read or stored.
    /// </summary>
    public virtual Merlin_TipoAsociado Merlin_TipoAsociado { get => _merlin_TipoAsociado; set => SetProperty(ref _merlin_TipoAsociado, value); }

    public string StrDireccionFacturacion { get => _strDireccionFacturacion; set => SetProperty(ref _strDireccionFacturacion, value); }
    public decimal NumIdContrato { get => _numIdContrato; set => SetProperty(ref _numIdContrato, value); }
    public string StrDireccionEstructurada { get => _strDireccionEstructurada; set => SetProperty(ref _strDireccionEstructurada, value); }

}
