/*
 * Data model for a Merlin station: its name and the Merlin_ArchivoXCliente entries attached to it.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace EvvaRex.Modelos.Shared.Archivos
{
    public class Merlin_Estacion : BaseModel
    {
        private string _strNombreEstacion;
        private ICollection<Merlin_ArchivoXCliente> _merlin_ArchivoXCliente;

        public Merlin_Estacion()
        {
            // Starts with an empty set so callers can add entries without a null check; assigning
            // null through the setter removes that guarantee.
            this.Merlin_ArchivoXCliente = new HashSet<Merlin_ArchivoXCliente>();
        }

        public string StrNombreEstacion
        {
            get
            {
                return _strNombreEstacion;
            }
            set
            {
                SetProperty(ref _strNombreEstacion, value, nameof(StrNombreEstacion));
            }
        }

        /// <summary>
        /// When the default HashSet is in place, an entry equal to one already present is skipped,
        /// using that type's equality.
        /// </summary>
        public virtual ICollection<Merlin_ArchivoXCliente> Merlin_ArchivoXCliente
        {
            get
            {
                return _merlin_ArchivoXCliente;
            }
            set
            {
                SetProperty(ref _merlin_ArchivoXCliente, value, nameof(Merlin_ArchivoXCliente));
            }
        }
    }
}
