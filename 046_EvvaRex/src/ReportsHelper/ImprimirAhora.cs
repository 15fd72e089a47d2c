namespace EvvaRex.ReportsHelper
{
  /// <summary>
  /// Tells PrintGenericReport whether to open the viewer now or keep queuing.
  /// </summary>
  public enum ImprimirAhora
  {
    Si,
    No
  }
}
