/*
 * Grama header with id, initial id, type, optional IdCitaElabora and an editable flag.
 * GramaDetalle has no setter, so the list can be filled but not replaced.
 */
namespace EvvaRex.Modelos.Transaccional
{
    using System.Collections.Generic;

    public interface IDatosGramaEncabezado
    {
        decimal IdGrama { get; set; }

        bool Modificable { get; set; }

        List<IDatosGramaDetalle> GramaDetalle { get; }

        decimal? IdCitaElabora { get; set; }

        decimal IdGramaInicial { get; set; }

        decimal IdTipoGrama { get; set; }
    }
}
