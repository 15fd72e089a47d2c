/*
 * Lists the orders for tags: by code, by name, or by selection.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public enum EtiquetasOrder
	{
		Codigo,
		Nombre,
		Seleccionados
	}
}
