namespace EvvaRex.ReportsHelper
{
  /// <summary>
  /// Tells PrintGenericReport whether to open the viewer now or keep queuing.
  /// </summary>
  public enum ImprimirAhora
  {
    Si,
    No,
    // what 024's auxiliary tasks ask for before the report window opens
    Antes
  }
}
