/*
 * Holds a grama header: its id, type and initial grama, whether it is modifiable, an optional
 * appointment id, and its detail rows.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IDatosGramaEncabezado
	{
		decimal IdGrama { get; set; }
		bool Modificable { get; set; }
		decimal? IdCitaElabora { get; set; }
		decimal IdGramaInicial { get; set; }
		decimal IdTipoGrama { get; set; }
		/// <summary>
		/// GramaDetalle has no setter, so callers change the list's contents instead of replacing
		/// it.
		/// </summary>
		List<IDatosGramaDetalle> GramaDetalle { get; }
	}
}
