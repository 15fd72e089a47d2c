/*
 * Bridge row pairing a presentation type id with a property id, with an SQLite-ignored reference
 * to the property object.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Plantillas_PropiedadesxControl : BaseModel
    {
        private int _IntIdTipoPresentacion;
        public int IntIdTipoPresentacion
        {
            get => _IntIdTipoPresentacion;
            set => SetProperty(ref _IntIdTipoPresentacion, value);
        }

        private int _IntIdPropiedad;
        public int IntIdPropiedad
        {
            get => _IntIdPropiedad;
            set => SetProperty(ref _IntIdPropiedad, value);
        }

        /// <summary>
        /// Ignored by the SQLite mapping, so IntIdPropiedad is the stored value, and assigning this
        /// object does not update it.
        /// </summary>
        private Merlin_Plantillas_Propiedades _Merlin_Plantillas_Propiedades;
        [SQLite.Ignore()]
        public virtual Merlin_Plantillas_Propiedades Merlin_Plantillas_Propiedades
        {
            get => _Merlin_Plantillas_Propiedades;
            set => SetProperty(ref _Merlin_Plantillas_Propiedades, value);
        }

        public Merlin_Plantillas_PropiedadesxControl()
        {
        }
    }
}
