/*
 * Holds one contract's state as a bindable model: identifiers, user name, associate type, four
 * state flags, retirement and installation dates, an inactive-party flag and two addresses. Every
 * property reads its private backing field and writes through SetProperty inherited from
 * BaseModel, so all changes pass through that one base method.
 */
using System;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DataRepository
{
  #region DTOS
  /// <summary>
  /// Has no constructor or validation. A new instance starts with zero numbers, false flags and
  /// null strings and dates until a caller sets them.
  /// </summary>
  public class ContratosInfoEstado : EvvaRex.Modelos.Shared.Base.BaseModel
  {
    /// <summary>
    /// Writing these fields directly skips SetProperty. Assign through the properties so every
    /// change takes the base-class path.
    /// </summary>
    private decimal _NumIdContrato;
    private decimal _NumContratoNumero;
    private string _StrNombreUsuario;
    /// <summary>
    /// No range is checked, so any int reaches SetProperty unchanged.
    /// </summary>
    private int _IntTipoAsociado;
    /// <summary>
    /// The four state flags are independent booleans. Nothing here keeps them consistent, so a
    /// contract can be marked installed, terminated and suspended at the same time.
    /// </summary>
    private bool _BitEstadoInstalacion;
    private bool _BitEstadoContrato;
    private bool _BitEstadoTerminado;
    private bool _BitEstadoSuspendido;
    /// <summary>
    /// Nullable, so a missing date stays null instead of becoming DateTime.MinValue.
    /// </summary>
    private DateTime? _FechaRetiro;
    private DateTime? _DatFechaInstalacion;
    private bool _TerceroInactivo;
    /// <summary>
    /// The billing address and the other address are stored separately. Neither falls back to the
    /// other when one is null.
    /// </summary>
    private string _StrDireccionFacturacion;
    private string _StrDireccion;

    public decimal NumIdContrato
    {
      get
      {
        return this._NumIdContrato;
      }
      set
      {
        SetProperty(ref _NumIdContrato, value);
      }
    }

    public decimal NumContratoNumero
    {
      get
      {
        return this._NumContratoNumero;
      }
      set
      {
        SetProperty(ref _NumContratoNumero, value);
      }
    }

    public string StrNombreUsuario
    {
      get
      {
        return this._StrNombreUsuario;
      }
      set
      {
        SetProperty(ref _StrNombreUsuario, value);
      }
    }

    public int IntTipoAsociado
    {
      get
      {
        return this._IntTipoAsociado;
      }
      set
      {
        SetProperty(ref _IntTipoAsociado, value);
      }
    }

    public bool BitEstadoInstalacion
    {
      get
      {
        return this._BitEstadoInstalacion;
      }
      set
      {
        SetProperty(ref _BitEstadoInstalacion, value);
      }
    }

    public bool BitEstadoContrato
    {
      get
      {
        return this._BitEstadoContrato;
      }
      set
      {
        SetProperty(ref _BitEstadoContrato, value);
      }
    }

    public bool BitEstadoTerminado
    {
      get
      {
        return this._BitEstadoTerminado;
      }
      set
      {
        SetProperty(ref _BitEstadoTerminado, value);
      }
    }

    public bool BitEstadoSuspendido
    {
      get
      {
        return this._BitEstadoSuspendido;
      }
      set
      {
        SetProperty(ref _BitEstadoSuspendido, value);
      }
    }

    public DateTime? FechaRetiro
    {
      get
      {
        return this._FechaRetiro;
      }
      set
      {
        SetProperty(ref _FechaRetiro, value);
      }
    }

    public DateTime? DatFechaInstalacion
    {
      get
      {
        return this._DatFechaInstalacion;
      }
      set
      {
        SetProperty(ref _DatFechaInstalacion, value);
      }
    }

    /// <summary>
    /// Sits outside the Bit prefix convention but behaves the same: a plain flag that defaults to
    /// false.
    /// </summary>
    public bool TerceroInactivo
    {
      get
      {
        return this._TerceroInactivo;
      }
      set
      {
        SetProperty(ref this._TerceroInactivo, value);
      }
    }

    public string StrDireccionFacturacion
    {
      get
      {
        return this._StrDireccionFacturacion;
      }
      set
      {
        SetProperty(ref this._StrDireccionFacturacion, value);
      }
    }

    public string StrDireccion
    {
      get
      {
        return this._StrDireccion;
      }
      set
      {
        SetProperty(ref this._StrDireccion, value);
      }
    }
  }
  #endregion
}
