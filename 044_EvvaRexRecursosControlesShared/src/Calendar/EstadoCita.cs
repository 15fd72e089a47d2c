namespace EvvaRex.Recursos.Controles.Shared
{
	/// <summary>
	/// State of an appointment detail: its value is NumIdEstado of Merlin_Citas_Estados (NumEstado of
	/// Merlin_Citas_Detalle), so the states themselves are the rows of that table.
	/// </summary>
	public enum EstadoCita
	{
		FacturadaDian = 1,
		Confirmada = 2,
	}
}
