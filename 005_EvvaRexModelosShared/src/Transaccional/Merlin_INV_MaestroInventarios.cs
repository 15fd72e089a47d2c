/*
 * Holds one inventory record as a bindable object whose every setter hands the new value, the
 * backing field by reference and the nameof property name to BaseModel.SetProperty. The two
 * properties marked [Ignore] carry whole related objects, a Merlin_ConceptosFacturacion and a
 * Merlin_INV_Bodegas, which sqlite-net leaves out of the table mapping, so they exist only in
 * memory. The mapped link to those rows is NumIdConcepto and IntIdBodega, and nothing in this
 * class copies values between a navigation object and its id field in either direction.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_INV_MaestroInventarios : BaseModel
{

    /// <summary>
    /// Stored as decimal, as are NumId and the quantity fields, while the warehouse id below is
    /// int, so code joining on these keys works with both numeric types.
    /// </summary>
    private decimal _NumIdConcepto;
    public decimal NumIdConcepto
    {
        get => _NumIdConcepto;
        set => SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto));
    }


    private int _IntIdBodega;
    public int IntIdBodega
    {
        get => _IntIdBodega;
        set => SetProperty(ref _IntIdBodega, value, nameof(IntIdBodega));
    }


    private decimal _NumCantidad;
    public decimal NumCantidad
    {
        get => _NumCantidad;
        set => SetProperty(ref _NumCantidad, value, nameof(NumCantidad));
    }


    private decimal _NumCantidadTransitoEntrante;
    public decimal NumCantidadTransitoEntrante
    {
        get => _NumCantidadTransitoEntrante;
        set => SetProperty(ref _NumCantidadTransitoEntrante, value, nameof(NumCantidadTransitoEntrante));
    }


    private decimal _NumCantidadTransitoSaliente;
    public decimal NumCantidadTransitoSaliente
    {
        get => _NumCantidadTransitoSaliente;
        set => SetProperty(ref _NumCantidadTransitoSaliente, value, nameof(NumCantidadTransitoSaliente));
    }


    private decimal _NumCantidadPedidos;
    public decimal NumCantidadPedidos
    {
        get => _NumCantidadPedidos;
        set => SetProperty(ref _NumCantidadPedidos, value, nameof(NumCantidadPedidos));
    }


    private string _StrLote;
    public string StrLote
    {
        get => _StrLote;
        set => SetProperty(ref _StrLote, value, nameof(StrLote));
    }


    private string _StrOrdenProduccion;
    public string StrOrdenProduccion
    {
        get => _StrOrdenProduccion;
        set => SetProperty(ref _StrOrdenProduccion, value, nameof(StrOrdenProduccion));
    }


    /// <summary>
    /// No quantity or cost property here is computed from another; each holds whatever was last
    /// assigned, so any relation between them, such as totals against unit values, is kept by the
    /// code that sets them.
    /// </summary>
    private decimal _NumCostoPromedioUnitario;
    public decimal NumCostoPromedioUnitario
    {
        get => _NumCostoPromedioUnitario;
        set => SetProperty(ref _NumCostoPromedioUnitario, value, nameof(NumCostoPromedioUnitario));
    }


    private decimal _NumCostoPromedioTotal;
    public decimal NumCostoPromedioTotal
    {
        get => _NumCostoPromedioTotal;
        set => SetProperty(ref _NumCostoPromedioTotal, value, nameof(NumCostoPromedioTotal));
    }


    private decimal _NumUltimoCosto;
    public decimal NumUltimoCosto
    {
        get => _NumUltimoCosto;
        set => SetProperty(ref _NumUltimoCosto, value, nameof(NumUltimoCosto));
    }


    private decimal _NumUltimoCostoTotal;
    public decimal NumUltimoCostoTotal
    {
        get => _NumUltimoCostoTotal;
        set => SetProperty(ref _NumUltimoCostoTotal, value, nameof(NumUltimoCostoTotal));
    }


    private decimal _NumId;
    public decimal NumId
    {
        get => _NumId;
        set => SetProperty(ref _NumId, value, nameof(NumId));
    }


    /// <summary>
    /// The only nullable quantity in this class: null stays distinct from an explicit 0, sqlite-net
    /// maps it to a nullable column, and reading .Value while it is null throws
    /// InvalidOperationException.
    /// </summary>
    private decimal? _NumCantidad_Um_Opcional;
    public decimal? NumCantidad_Um_Opcional
    {
        get => _NumCantidad_Um_Opcional;
        set => SetProperty(ref _NumCantidad_Um_Opcional, value, nameof(NumCantidad_Um_Opcional));
    }


    /// <summary>
    /// The setter does no range check of its own, so any int, including zero or negative values, is
    /// passed on as given.
    /// </summary>
    private int _ModoReproceso;
    public int ModoReproceso
    {
        get => _ModoReproceso;
        set => SetProperty(ref _ModoReproceso, value, nameof(ModoReproceso));
    }


    /// <summary>
    /// Ignored by sqlite-net, so a row read from the database has this null until code assigns it;
    /// only NumIdConcepto is persisted for the relation.
    /// </summary>
    private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
    [Ignore]
    public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
    {
        get => _Merlin_ConceptosFacturacion;
        set => SetProperty(ref _Merlin_ConceptosFacturacion, value, nameof(Merlin_ConceptosFacturacion));
    }


    /// <summary>
    /// Same treatment as the concept object: not mapped, null after loading, and not kept in step
    /// with IntIdBodega.
    /// </summary>
    private Merlin_INV_Bodegas _Merlin_INV_Bodegas;
    [Ignore]
    public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
    {
        get => _Merlin_INV_Bodegas;
        set => SetProperty(ref _Merlin_INV_Bodegas, value, nameof(Merlin_INV_Bodegas));
    }
}
}
