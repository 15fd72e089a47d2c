/*
 * Records one inventory movement line with its sequence and string id, transaction, warehouse,
 * moved quantity, quantity and value balances, origin, concept and document references, plus an
 * error flag and optional code and date. Every setter goes through BaseModel.SetProperty, and the
 * two [Ignore] properties carry the related concept and document header objects only in memory.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_Inv_HistoricoInventario : BaseModel
{

    private decimal _Secuencia;
    public decimal Secuencia
    {
        get => _Secuencia;
        set => SetProperty(ref _Secuencia, value, nameof(Secuencia));
    }


    private string _Id;
    public string Id
    {
        get => _Id;
        set => SetProperty(ref _Id, value, nameof(Id));
    }


    private decimal _NumIdTransaccion;
    public decimal NumIdTransaccion
    {
        get => _NumIdTransaccion;
        set => SetProperty(ref _NumIdTransaccion, value, nameof(NumIdTransaccion));
    }


    /// <summary>
    /// A plain int, matching IntIdBodega in Merlin_INV_MaestroInventarios but not the int? of
    /// Merlin_Inv_InventarioFisico_Enc, so copying a value from the latter needs a rule for null.
    /// </summary>
    private int _Bodega;
    public int Bodega
    {
        get => _Bodega;
        set => SetProperty(ref _Bodega, value, nameof(Bodega));
    }


    private decimal _CantidadMovimiento;
    public decimal CantidadMovimiento
    {
        get => _CantidadMovimiento;
        set => SetProperty(ref _CantidadMovimiento, value, nameof(CantidadMovimiento));
    }


    private decimal _SaldoCantidad;
    public decimal SaldoCantidad
    {
        get => _SaldoCantidad;
        set => SetProperty(ref _SaldoCantidad, value, nameof(SaldoCantidad));
    }


    private decimal _SaldoValor;
    public decimal SaldoValor
    {
        get => _SaldoValor;
        set => SetProperty(ref _SaldoValor, value, nameof(SaldoValor));
    }


    private string _OrigenMov;
    public string OrigenMov
    {
        get => _OrigenMov;
        set => SetProperty(ref _OrigenMov, value, nameof(OrigenMov));
    }


    private decimal _NumIdConcepto;
    public decimal NumIdConcepto
    {
        get => _NumIdConcepto;
        set => SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto));
    }


    private string _StrIdDocumento;
    public string StrIdDocumento
    {
        get => _StrIdDocumento;
        set => SetProperty(ref _StrIdDocumento, value, nameof(StrIdDocumento));
    }


    /// <summary>
    /// ErrorStatus and IdError are set independently; the class does not force IdError to be
    /// non-null when ErrorStatus is true or null when it is false.
    /// </summary>
    private bool _ErrorStatus;
    public bool ErrorStatus
    {
        get => _ErrorStatus;
        set => SetProperty(ref _ErrorStatus, value, nameof(ErrorStatus));
    }


    /// <summary>
    /// There is no navigation to Merlin_Inv_HistoricoInventarioErrorCodes here, so a description
    /// has to be looked up by this value, and a null code matches none of those int ids.
    /// </summary>
    private int? _IdError;
    public int? IdError
    {
        get => _IdError;
        set => SetProperty(ref _IdError, value, nameof(IdError));
    }


    /// <summary>
    /// Nullable, so a movement can be stored without a date; code that sorts or filters on it has
    /// to handle null.
    /// </summary>
    private DateTime? _FechaMovimiento;
    public DateTime? FechaMovimiento
    {
        get => _FechaMovimiento;
        set => SetProperty(ref _FechaMovimiento, value, nameof(FechaMovimiento));
    }


    /// <summary>
    /// Unlike NumCantidad_Um_Opcional in Merlin_INV_MaestroInventarios, this is a non-nullable
    /// decimal, so an absent value cannot be told apart from 0 once stored.
    /// </summary>
    private decimal _SaldoCantidadOpcional;
    public decimal SaldoCantidadOpcional
    {
        get => _SaldoCantidadOpcional;
        set => SetProperty(ref _SaldoCantidadOpcional, value, nameof(SaldoCantidadOpcional));
    }


    private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
    [Ignore]
    public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
    {
        get => _Merlin_ConceptosFacturacion;
        set => SetProperty(ref _Merlin_ConceptosFacturacion, value, nameof(Merlin_ConceptosFacturacion));
    }


    /// <summary>
    /// Nothing here states which mapped field identifies this header; the code filling the property
    /// decides that, and sqlite-net neither stores nor loads it.
    /// </summary>
    private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
    [Ignore]
    public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
    {
        get => _Merlin_MovimientoDocumentosFacturacion_Enc;
        set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value, nameof(Merlin_MovimientoDocumentosFacturacion_Enc));
    }
}
}
