/*
 * Describes a warehouse type by int id and description and owns a collection of Merlin_INV_Bodegas
 * objects kept only in memory.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_Inv_Bodegas_Tipos : BaseModel
{
    /// <summary>
    /// Creating an empty ObservableCollection here lets callers add items without a null check, and
    /// since sqlite-net builds rows through this constructor, loaded objects start with an empty
    /// list too; the setter does not itself reject null, and assigning it replaces the whole
    /// collection.
    /// </summary>
    public Merlin_Inv_Bodegas_Tipos()
    {
        this.Merlin_INV_Bodegas = new ObservableCollection<Merlin_INV_Bodegas>();
    }


    private int _IntIdTipoBodega;
    public int IntIdTipoBodega
    {
        get => _IntIdTipoBodega;
        set => SetProperty(ref _IntIdTipoBodega, value, nameof(IntIdTipoBodega));
    }


    private string _StrDescripcionTipoBodega;
    public string StrDescripcionTipoBodega
    {
        get => _StrDescripcionTipoBodega;
        set => SetProperty(ref _StrDescripcionTipoBodega, value, nameof(StrDescripcionTipoBodega));
    }


    private ObservableCollection<Merlin_INV_Bodegas> _Merlin_INV_Bodegas;
    [Ignore]
    public virtual ObservableCollection<Merlin_INV_Bodegas> Merlin_INV_Bodegas
    {
        get => _Merlin_INV_Bodegas;
        set => SetProperty(ref _Merlin_INV_Bodegas, value, nameof(Merlin_INV_Bodegas));
    }
}
}
