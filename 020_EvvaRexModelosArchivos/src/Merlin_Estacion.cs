/*
 * Entity holding a station name plus the collection of file-to-client links that point at it
 * through their Merlin_Estacion navigation.
 */
namespace EvvaRex.Modelos.Archivos
{
    using System.Collections.Generic;
    using EvvaRex.Modelos.Shared.Base;

    public partial class Merlin_Estacion : BaseModel
    {
        private string _strNombreEstacion;
        private ICollection<Merlin_ArchivoXCliente> _merlin_ArchivoXCliente;
        /// <summary>
        /// The collection starts as an empty HashSet so links can be added to a new instance
        /// without a null check.
        /// </summary>
        public Merlin_Estacion()
        {
            this.Merlin_ArchivoXCliente = new HashSet<Merlin_ArchivoXCliente>();
        }

        public string StrNombreEstacion { get => _strNombreEstacion; set => SetProperty(ref _strNombreEstacion, value); }
        public virtual ICollection<Merlin_ArchivoXCliente> Merlin_ArchivoXCliente { get => _merlin_ArchivoXCliente; set => SetProperty(ref _merlin_ArchivoXCliente, value); }
    }
}
