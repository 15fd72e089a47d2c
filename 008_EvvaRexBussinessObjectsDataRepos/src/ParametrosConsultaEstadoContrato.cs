/*
 * Three tri-state flags, each null, true or false, so null can differ from false; setters go
 * through inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.BussinessObjects.DataRepository;
public class ParametrosConsultaEstadoContrato : BaseModelPrimario
{
    #region Fields
    private bool? _Activo;

    private bool? _Suspendido;

    private bool? _Terminado;
    #endregion

    #region Properties

    public bool? Activo { get => _Activo; set => SetProperty(ref _Activo, value); }

    public bool? Suspendido { get => _Suspendido; set => SetProperty(ref _Suspendido, value); }

    public bool? Terminado { get => _Terminado; set => SetProperty(ref _Terminado, value); }

    #endregion

}
