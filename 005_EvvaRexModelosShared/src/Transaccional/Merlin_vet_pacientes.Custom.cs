using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Imagenes;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Registro del catálogo de pacientes veterinarios
    /// </summary>

    public  partial class Merlin_vet_pacientes
    {
        /// <summary>
        /// Computed from Nombre on every read, so it is null when Nombre is null.
        /// </summary>
        public string Descripcion => this.Nombre;
    }
}
