/*
 * Describes one configurable property: its id and name, a second name column, range type,
 * representation, value list, default, validation function name and a display-name flag. The
 * SQLite-ignored collection holds Merlin_Plantillas_PropiedadesxControl rows, which pair a
 * property id with a presentation type. The constructor starts that collection empty. All values
 * are held as given, with no parsing or validation in this class.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Plantillas_Propiedades : BaseModel
    {
        private int _IntIdPropiedad;
        public int IntIdPropiedad
        {
            get => _IntIdPropiedad;
            set => SetProperty(ref _IntIdPropiedad, value);
        }

        private string _StrPropiedad;
        public string StrPropiedad
        {
            get => _StrPropiedad;
            set => SetProperty(ref _StrPropiedad, value);
        }

        private string _StrPropiedadFox;
        public string StrPropiedadFox
        {
            get => _StrPropiedadFox;
            set => SetProperty(ref _StrPropiedadFox, value);
        }

        private string _StrTipoRango;
        public string StrTipoRango
        {
            get => _StrTipoRango;
            set => SetProperty(ref _StrTipoRango, value);
        }

        private string _StrComoRepresentar;
        public string StrComoRepresentar
        {
            get => _StrComoRepresentar;
            set => SetProperty(ref _StrComoRepresentar, value);
        }

        /// <summary>
        /// StrListaValores, StrValorxDefecto and StrFuncionValidar are kept as strings that this
        /// class neither evaluates nor cross-checks, so a default missing from the list is not
        /// rejected here.
        /// </summary>
        private string _StrListaValores;
        public string StrListaValores
        {
            get => _StrListaValores;
            set => SetProperty(ref _StrListaValores, value);
        }

        private string _StrValorxDefecto;
        public string StrValorxDefecto
        {
            get => _StrValorxDefecto;
            set => SetProperty(ref _StrValorxDefecto, value);
        }

        private string _StrFuncionValidar;
        public string StrFuncionValidar
        {
            get => _StrFuncionValidar;
            set => SetProperty(ref _StrFuncionValidar, value);
        }

        /// <summary>
        /// False for a new instance, as with any bool field.
        /// </summary>
        private bool _BitGetDisplayName;
        public bool BitGetDisplayName
        {
            get => _BitGetDisplayName;
            set => SetProperty(ref _BitGetDisplayName, value);
        }

        /// <summary>
        /// Adding a link row to this collection does not set that row's own back-reference or
        /// IntIdPropiedad; each side has to be assigned separately.
        /// </summary>
        private ObservableCollection<Merlin_Plantillas_PropiedadesxControl> _Merlin_Plantillas_PropiedadesxControl;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_Plantillas_PropiedadesxControl> Merlin_Plantillas_PropiedadesxControl
        {
            get => _Merlin_Plantillas_PropiedadesxControl;
            set => SetProperty(ref _Merlin_Plantillas_PropiedadesxControl, value);
        }

        public Merlin_Plantillas_Propiedades()
        {
            Merlin_Plantillas_PropiedadesxControl = new ObservableCollection<Merlin_Plantillas_PropiedadesxControl>();
        }
    }
}
