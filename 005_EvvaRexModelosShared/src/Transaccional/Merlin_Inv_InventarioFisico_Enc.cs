/*
 * Holds the header of a physical inventory count: a decimal id, inventory and creation dates,
 * creating user, an optional warehouse, state flags and count settings, and two in-memory child
 * collections of detail and snapshot rows. The constructor fills both collections with empty
 * ObservableCollection instances, and, like the warehouse object, they are marked [Ignore], so
 * sqlite-net stores only the scalar properties. Merlin_Inv_InventarioFisico_Instantanea carries
 * the same NumIdInventarioFisico and a reference back to this header, and nothing here sets either
 * side of that link automatically.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_Inv_InventarioFisico_Enc : BaseModel
{
    /// <summary>
    /// Creating both collections here means a new or sqlite-net-loaded header starts with empty,
    /// non-null children; their items are not read from the database by this class, and assigning
    /// either property later swaps the whole collection.
    /// </summary>
    public Merlin_Inv_InventarioFisico_Enc()
    {
        this.Merlin_Inv_InventarioFisico_Detalle = new ObservableCollection<Merlin_Inv_InventarioFisico_Detalle>();
        this.Merlin_Inv_InventarioFisico_Instantanea = new ObservableCollection<Merlin_Inv_InventarioFisico_Instantanea>();
    }


    private decimal _NumIdInventarioFisico;
    public decimal NumIdInventarioFisico
    {
        get => _NumIdInventarioFisico;
        set => SetProperty(ref _NumIdInventarioFisico, value, nameof(NumIdInventarioFisico));
    }


    /// <summary>
    /// Non-nullable, as is DatFechaCrea, so a header built without assigning it holds
    /// DateTime.MinValue rather than null.
    /// </summary>
    private DateTime _DatFechaInventario;
    public DateTime DatFechaInventario
    {
        get => _DatFechaInventario;
        set => SetProperty(ref _DatFechaInventario, value, nameof(DatFechaInventario));
    }


    private string _StrUsuariocrea;
    public string StrUsuariocrea
    {
        get => _StrUsuariocrea;
        set => SetProperty(ref _StrUsuariocrea, value, nameof(StrUsuariocrea));
    }


    private DateTime _DatFechaCrea;
    public DateTime DatFechaCrea
    {
        get => _DatFechaCrea;
        set => SetProperty(ref _DatFechaCrea, value, nameof(DatFechaCrea));
    }


    /// <summary>
    /// Nullable, unlike the int warehouse ids in Merlin_INV_MaestroInventarios and
    /// Merlin_Inv_HistoricoInventario, so a header can exist without a warehouse; the
    /// Merlin_INV_Bodegas object below is set separately from this value.
    /// </summary>
    private int? _IntIdBodega;
    public int? IntIdBodega
    {
        get => _IntIdBodega;
        set => SetProperty(ref _IntIdBodega, value, nameof(IntIdBodega));
    }


    /// <summary>
    /// Each Merlin_Inv_InventarioFisico_Instantanea row also has a BitEstadoAjustado; the flags are
    /// separate fields, and nothing here keeps them in agreement.
    /// </summary>
    private bool _BitEstadoAjustado;
    public bool BitEstadoAjustado
    {
        get => _BitEstadoAjustado;
        set => SetProperty(ref _BitEstadoAjustado, value, nameof(BitEstadoAjustado));
    }


    /// <summary>
    /// The class does no check on this value, so zero or negative counts are accepted as given.
    /// </summary>
    private int _IntNumeroConteos;
    public int IntNumeroConteos
    {
        get => _IntNumeroConteos;
        set => SetProperty(ref _IntNumeroConteos, value, nameof(IntNumeroConteos));
    }


    /// <summary>
    /// Spelled striddocumento here but Striddocumento in Merlin_Inv_InventarioFisico_Instantanea,
    /// so C# code must use each class's exact casing.
    /// </summary>
    private string _striddocumento;
    public string striddocumento
    {
        get => _striddocumento;
        set => SetProperty(ref _striddocumento, value, nameof(striddocumento));
    }


    private string _StrNombreInventario;
    public string StrNombreInventario
    {
        get => _StrNombreInventario;
        set => SetProperty(ref _StrNombreInventario, value, nameof(StrNombreInventario));
    }


    private bool _PermitirMultiplesRegistrosPorConteo;
    public bool PermitirMultiplesRegistrosPorConteo
    {
        get => _PermitirMultiplesRegistrosPorConteo;
        set => SetProperty(ref _PermitirMultiplesRegistrosPorConteo, value, nameof(PermitirMultiplesRegistrosPorConteo));
    }


    private bool _CapturaTipoPOS;
    public bool CapturaTipoPOS
    {
        get => _CapturaTipoPOS;
        set => SetProperty(ref _CapturaTipoPOS, value, nameof(CapturaTipoPOS));
    }


    private Merlin_INV_Bodegas _Merlin_INV_Bodegas;
    [Ignore]
    public virtual Merlin_INV_Bodegas Merlin_INV_Bodegas
    {
        get => _Merlin_INV_Bodegas;
        set => SetProperty(ref _Merlin_INV_Bodegas, value, nameof(Merlin_INV_Bodegas));
    }


    /// <summary>
    /// The collection holds only what code adds to it; adding a detail row does not set any
    /// back-reference or id on that row, because a plain ObservableCollection only stores the item.
    /// </summary>
    private ObservableCollection<Merlin_Inv_InventarioFisico_Detalle> _Merlin_Inv_InventarioFisico_Detalle;
    [Ignore]
    public virtual ObservableCollection<Merlin_Inv_InventarioFisico_Detalle> Merlin_Inv_InventarioFisico_Detalle
    {
        get => _Merlin_Inv_InventarioFisico_Detalle;
        set => SetProperty(ref _Merlin_Inv_InventarioFisico_Detalle, value, nameof(Merlin_Inv_InventarioFisico_Detalle));
    }


    private ObservableCollection<Merlin_Inv_InventarioFisico_Instantanea> _Merlin_Inv_InventarioFisico_Instantanea;
    [Ignore]
    public virtual ObservableCollection<Merlin_Inv_InventarioFisico_Instantanea> Merlin_Inv_InventarioFisico_Instantanea
    {
        get => _Merlin_Inv_InventarioFisico_Instantanea;
        set => SetProperty(ref _Merlin_Inv_InventarioFisico_Instantanea, value, nameof(Merlin_Inv_InventarioFisico_Instantanea));
    }
}
}
