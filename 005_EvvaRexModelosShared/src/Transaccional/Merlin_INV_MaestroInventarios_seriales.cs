/*
 * Pairs a decimal NumId with a decimal NumIdSerial, both mapped by sqlite-net, and carries an
 * in-memory Merlin_ConceptosFacturacion_Seriales object that [Ignore] keeps out of the table.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_INV_MaestroInventarios_seriales : BaseModel
{

    private decimal _NumId;
    public decimal NumId
    {
        get => _NumId;
        set => SetProperty(ref _NumId, value, nameof(NumId));
    }


    private decimal _NumIdSerial;
    public decimal NumIdSerial
    {
        get => _NumIdSerial;
        set => SetProperty(ref _NumIdSerial, value, nameof(NumIdSerial));
    }


    /// <summary>
    /// Null after a sqlite-net read until assigned; it is not derived from NumIdSerial here.
    /// </summary>
    private Merlin_ConceptosFacturacion_Seriales _Merlin_ConceptosFacturacion_Seriales;
    [Ignore]
    public virtual Merlin_ConceptosFacturacion_Seriales Merlin_ConceptosFacturacion_Seriales
    {
        get => _Merlin_ConceptosFacturacion_Seriales;
        set => SetProperty(ref _Merlin_ConceptosFacturacion_Seriales, value, nameof(Merlin_ConceptosFacturacion_Seriales));
    }
}
}
