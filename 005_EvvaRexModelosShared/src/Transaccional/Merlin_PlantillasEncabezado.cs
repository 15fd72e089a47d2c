/*
 * Holds one header row of a template as a model mapped with the SQLite library. It has scalar id,
 * text and ordering columns, plus two navigation members marked SQLite.Ignore so they are not
 * stored as columns. NumIdPlantilla ties the header to its template and NumIdEncPlantilla names
 * the header itself. The sub-header rows in the collection carry both of these values plus an id
 * of their own. Every setter passes its backing field and the new value to the base class's
 * SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_PlantillasEncabezado : BaseModel
    {
        private int _NumIdPlantilla;
        public int NumIdPlantilla
        {
            get => _NumIdPlantilla;
            set => SetProperty(ref _NumIdPlantilla, value);
        }

        /// <summary>
        /// Header-level id that Merlin_PlantillasSubEncabezado repeats, beside NumIdPlantilla, to
        /// refer back to this row.
        /// </summary>
        private int _NumIdEncPlantilla;
        public int NumIdEncPlantilla
        {
            get => _NumIdEncPlantilla;
            set => SetProperty(ref _NumIdEncPlantilla, value);
        }

        private string _StrEncabezado;
        public string StrEncabezado
        {
            get => _StrEncabezado;
            set => SetProperty(ref _StrEncabezado, value);
        }

        /// <summary>
        /// Same name and int type as the field in Merlin_Plantillas_PropiedadesxControl, which is
        /// the only shown link between a header and the property-per-control rows.
        /// </summary>
        private int _IntIdTipoPresentacion;
        public int IntIdTipoPresentacion
        {
            get => _IntIdTipoPresentacion;
            set => SetProperty(ref _IntIdTipoPresentacion, value);
        }

        private string _StrDescripcionEncabezado;
        public string StrDescripcionEncabezado
        {
            get => _StrDescripcionEncabezado;
            set => SetProperty(ref _StrDescripcionEncabezado, value);
        }

        /// <summary>
        /// Held as one raw string; nothing in this class splits or checks it.
        /// </summary>
        private string _StrListaPropiedadesEncabezado;
        public string StrListaPropiedadesEncabezado
        {
            get => _StrListaPropiedadesEncabezado;
            set => SetProperty(ref _StrListaPropiedadesEncabezado, value);
        }

        private string _StrNombreObjeto;
        public string StrNombreObjeto
        {
            get => _StrNombreObjeto;
            set => SetProperty(ref _StrNombreObjeto, value);
        }

        private int _IntIdSeccion;
        public int IntIdSeccion
        {
            get => _IntIdSeccion;
            set => SetProperty(ref _IntIdSeccion, value);
        }

        /// <summary>
        /// Plain int with no range check; the class neither sorts by it nor compares it with other
        /// headers.
        /// </summary>
        private int _IntOrden;
        public int IntOrden
        {
            get => _IntOrden;
            set => SetProperty(ref _IntOrden, value);
        }

        /// <summary>
        /// Not mapped to a column and not kept in step with NumIdPlantilla: setting one leaves the
        /// other unchanged.
        /// </summary>
        private Merlin_Plantillas _Merlin_Plantillas;
        [SQLite.Ignore()]
        public virtual Merlin_Plantillas Merlin_Plantillas
        {
            get => _Merlin_Plantillas;
            set => SetProperty(ref _Merlin_Plantillas, value);
        }

        private ObservableCollection<Merlin_PlantillasSubEncabezado> _Merlin_PlantillasSubEncabezado;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_PlantillasSubEncabezado> Merlin_PlantillasSubEncabezado
        {
            get => _Merlin_PlantillasSubEncabezado;
            set => SetProperty(ref _Merlin_PlantillasSubEncabezado, value);
        }

        /// <summary>
        /// Starts the sub-header collection empty so callers can add or enumerate without a null
        /// check, though the setter still accepts null or a replacement collection.
        /// </summary>
        public Merlin_PlantillasEncabezado()
        {
            Merlin_PlantillasSubEncabezado = new ObservableCollection<Merlin_PlantillasSubEncabezado>();
        }
    }
}
