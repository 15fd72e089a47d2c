/*
 * Maps an int IdError to a description string and a LimpiarEnInventarioFisico flag;
 * Merlin_Inv_HistoricoInventario refers to such codes only through its nullable int IdError, with
 * no navigation property either way.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_Inv_HistoricoInventarioErrorCodes : BaseModel
{

    private int _IdError;
    public int IdError
    {
        get => _IdError;
        set => SetProperty(ref _IdError, value, nameof(IdError));
    }


    private string _Descripcion;
    public string Descripcion
    {
        get => _Descripcion;
        set => SetProperty(ref _Descripcion, value, nameof(Descripcion));
    }


    private bool _LimpiarEnInventarioFisico;
    public bool LimpiarEnInventarioFisico
    {
        get => _LimpiarEnInventarioFisico;
        set => SetProperty(ref _LimpiarEnInventarioFisico, value, nameof(LimpiarEnInventarioFisico));
    }
}
}
