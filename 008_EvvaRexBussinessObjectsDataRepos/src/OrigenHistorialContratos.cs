namespace EvvaRex.BussinessObjects.DataRepository;

/// <summary>
/// Source of a HistorialContratos entry: a posted movement or a service event.
/// </summary>
public enum OrigenHistorialContratos
{
    Movimiento,
    Eventos
}
