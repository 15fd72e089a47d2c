/*
 * Links two Merlin_ConceptosFacturacion rows through the decimal ids NumIdConcepto and
 * NumIdConcepto_Interes, alongside a decimal NumRubro; only these three numbers are mapped by
 * sqlite-net.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
public class Merlin_Intereses_x_ConceptoCBC : BaseModel
{

    private decimal _NumRubro;
    public decimal NumRubro
    {
        get => _NumRubro;
        set => SetProperty(ref _NumRubro, value, nameof(NumRubro));
    }


    private decimal _NumIdConcepto;
    public decimal NumIdConcepto
    {
        get => _NumIdConcepto;
        set => SetProperty(ref _NumIdConcepto, value, nameof(NumIdConcepto));
    }


    private decimal _NumIdConcepto_Interes;
    public decimal NumIdConcepto_Interes
    {
        get => _NumIdConcepto_Interes;
        set => SetProperty(ref _NumIdConcepto_Interes, value, nameof(NumIdConcepto_Interes));
    }


    /// <summary>
    /// Both navigation properties share the same type and are ignored by sqlite-net; nothing in
    /// this class ties either one to NumIdConcepto or NumIdConcepto_Interes, so which object goes
    /// into which property is decided by the code that fills them.
    /// </summary>
    private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
    [Ignore]
    public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
    {
        get => _Merlin_ConceptosFacturacion;
        set => SetProperty(ref _Merlin_ConceptosFacturacion, value, nameof(Merlin_ConceptosFacturacion));
    }


    private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion1;
    [Ignore]
    public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion1
    {
        get => _Merlin_ConceptosFacturacion1;
        set => SetProperty(ref _Merlin_ConceptosFacturacion1, value, nameof(Merlin_ConceptosFacturacion1));
    }
}
}
