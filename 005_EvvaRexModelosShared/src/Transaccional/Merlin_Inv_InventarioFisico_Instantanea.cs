/*
 * Holds one per-item snapshot row of a physical inventory: quantity and cost values captured under
 * NumIdInventarioFisico and NumIdConcepto, the nullable counted figures, nullable adjustment
 * amounts, who and when for the count and the adjustment, an adjusted flag and a document string.
 * No value is computed from another here; every setter only hands the value to
 * BaseModel.SetProperty, so any relation between the captured and counted figures is kept by the
 * caller. The concept and header objects are ignored by sqlite-net and stay null until assigned.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_Inv_InventarioFisico_Instantanea : BaseModel
{

    private decimal _NumIdInventarioFisico;
    public decimal NumIdInventarioFisico
    {
        get => _NumIdInventarioFisico;
        set => SetProperty(ref _NumIdInventarioFisico, value, nameof(NumIdInventarioFisico));
    }


    private decimal _NumIdConcepto;
    public decimal NumIdConcepto
    {
        get => _NumIdConcepto;
        set => SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto));
    }


    /// <summary>
    /// Non-nullable like the two cost fields after it, so each holds a number (0 by default), while
    /// the counted and adjustment values below are nullable.
    /// </summary>
    private decimal _NumCantidad;
    public decimal NumCantidad
    {
        get => _NumCantidad;
        set => SetProperty(ref _NumCantidad, value, nameof(NumCantidad));
    }


    private decimal _NumCostoUnitario;
    public decimal NumCostoUnitario
    {
        get => _NumCostoUnitario;
        set => SetProperty(ref _NumCostoUnitario, value, nameof(NumCostoUnitario));
    }


    private decimal _NumCostoTotal;
    public decimal NumCostoTotal
    {
        get => _NumCostoTotal;
        set => SetProperty(ref _NumCostoTotal, value, nameof(NumCostoTotal));
    }


    /// <summary>
    /// Null stays distinct from a counted 0, and reading .Value while it is null throws
    /// InvalidOperationException, as it also does for the other nullable figures below.
    /// </summary>
    private decimal? _NumCantidadFisico;
    public decimal? NumCantidadFisico
    {
        get => _NumCantidadFisico;
        set => SetProperty(ref _NumCantidadFisico, value, nameof(NumCantidadFisico));
    }


    private decimal? _NumCostoUnitarioFisico;
    public decimal? NumCostoUnitarioFisico
    {
        get => _NumCostoUnitarioFisico;
        set => SetProperty(ref _NumCostoUnitarioFisico, value, nameof(NumCostoUnitarioFisico));
    }


    /// <summary>
    /// The adjustment figures are set separately from BitEstadoAjustado and the user and date
    /// fields, and the class does not require them together, so a row can show adjusted with no
    /// adjustment amount or the reverse.
    /// </summary>
    private decimal? _NumCantidadAjuste;
    public decimal? NumCantidadAjuste
    {
        get => _NumCantidadAjuste;
        set => SetProperty(ref _NumCantidadAjuste, value, nameof(NumCantidadAjuste));
    }


    private decimal? _NumCostoTotalAjuste;
    public decimal? NumCostoTotalAjuste
    {
        get => _NumCostoTotalAjuste;
        set => SetProperty(ref _NumCostoTotalAjuste, value, nameof(NumCostoTotalAjuste));
    }


    private string _StrUsuarioFisico;
    public string StrUsuarioFisico
    {
        get => _StrUsuarioFisico;
        set => SetProperty(ref _StrUsuarioFisico, value, nameof(StrUsuarioFisico));
    }


    private DateTime? _DatFechaFisico;
    public DateTime? DatFechaFisico
    {
        get => _DatFechaFisico;
        set => SetProperty(ref _DatFechaFisico, value, nameof(DatFechaFisico));
    }


    private string _StrUsuarioAjuste;
    public string StrUsuarioAjuste
    {
        get => _StrUsuarioAjuste;
        set => SetProperty(ref _StrUsuarioAjuste, value, nameof(StrUsuarioAjuste));
    }


    /// <summary>
    /// Spelled with a lower-case d, unlike DatFechaFisico; the property name, and so the sqlite-net
    /// column name, follows that spelling.
    /// </summary>
    private DateTime? _datFechaAjuste;
    public DateTime? datFechaAjuste
    {
        get => _datFechaAjuste;
        set => SetProperty(ref _datFechaAjuste, value, nameof(datFechaAjuste));
    }


    /// <summary>
    /// Separate from the header's BitEstadoAjustado; setting one does not change the other.
    /// </summary>
    private bool _BitEstadoAjustado;
    public bool BitEstadoAjustado
    {
        get => _BitEstadoAjustado;
        set => SetProperty(ref _BitEstadoAjustado, value, nameof(BitEstadoAjustado));
    }


    private string _Striddocumento;
    public string Striddocumento
    {
        get => _Striddocumento;
        set => SetProperty(ref _Striddocumento, value, nameof(Striddocumento));
    }


    private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
    [Ignore]
    public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
    {
        get => _Merlin_ConceptosFacturacion;
        set => SetProperty(ref _Merlin_ConceptosFacturacion, value, nameof(Merlin_ConceptosFacturacion));
    }


    /// <summary>
    /// A back-reference to the header that is not stored, and it is not set when this row is added
    /// to the header's Merlin_Inv_InventarioFisico_Instantanea collection, since that collection is
    /// a plain ObservableCollection.
    /// </summary>
    private Merlin_Inv_InventarioFisico_Enc _Merlin_Inv_InventarioFisico_Enc;
    [Ignore]
    public virtual Merlin_Inv_InventarioFisico_Enc Merlin_Inv_InventarioFisico_Enc
    {
        get => _Merlin_Inv_InventarioFisico_Enc;
        set => SetProperty(ref _Merlin_Inv_InventarioFisico_Enc, value, nameof(Merlin_Inv_InventarioFisico_Enc));
    }
}
}
