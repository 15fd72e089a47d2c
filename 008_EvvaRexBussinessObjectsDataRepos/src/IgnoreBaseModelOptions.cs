namespace EvvaRex.BussinessObjects.DataRepository;

/// <summary>
/// What IgnoreBaseModelJsonContract leaves out: IgnoreValidations (the default) also drops
/// EstadoValidar; FromBaseModel drops only the BaseModel infrastructure.
/// </summary>
public enum IgnoreBaseModelOptions
{
    IgnoreValidations,
    FromBaseModel
}
