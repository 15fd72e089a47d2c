/*
 * Models an access-control rule as flat, persisted fields: a name, a sort position, an enabled
 * flag, a tolerance in minutes, two purpose flags, a unit-of-measure string and an
 * execution-method id. There are no navigation properties, so every property maps to a column. All
 * values are routed through BaseModel's SetProperty. None of the setters validates ranges or
 * combinations.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_ReglasControlDeAcceso : BaseModel
    {
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        private string _NombreRegla;
        public string NombreRegla
        {
            get { return _NombreRegla; }
            set
            {
                SetProperty(ref _NombreRegla, value);
            }
        }

        /// <summary>
        /// A plain int. No uniqueness or range is enforced here, so two rules can share the same
        /// Orden value.
        /// </summary>
        private int _Orden;
        public int Orden
        {
            get { return _Orden; }
            set
            {
                SetProperty(ref _Orden, value);
            }
        }

        /// <summary>
        /// Defaults to false, so a newly constructed rule is disabled until a caller sets this
        /// flag.
        /// </summary>
        private bool _Habilitada;
        public bool Habilitada
        {
            get { return _Habilitada; }
            set
            {
                SetProperty(ref _Habilitada, value);
            }
        }

        /// <summary>
        /// An int with no range check. Zero and negative values are accepted as given.
        /// </summary>
        private int _MinutosTolerancia;
        public int MinutosTolerancia
        {
            get { return _MinutosTolerancia; }
            set
            {
                SetProperty(ref _MinutosTolerancia, value);
            }
        }

        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set
            {
                SetProperty(ref _Descripcion, value);
            }
        }

        /// <summary>
        /// ParaControlAcceso and ParaLiquidarDevengados are independent flags. Both can be true at
        /// once, or both false.
        /// </summary>
        private bool _ParaControlAcceso;
        public bool ParaControlAcceso
        {
            get { return _ParaControlAcceso; }
            set
            {
                SetProperty(ref _ParaControlAcceso, value);
            }
        }

        private bool _ParaLiquidarDevengados;
        public bool ParaLiquidarDevengados
        {
            get { return _ParaLiquidarDevengados; }
            set
            {
                SetProperty(ref _ParaLiquidarDevengados, value);
            }
        }

        /// <summary>
        /// A free-form string. Nothing here restricts it to a fixed set of units.
        /// </summary>
        private string _UnidadDeMedida;
        public string UnidadDeMedida

        {
            get { return _UnidadDeMedida; }
            set
            {
                SetProperty(ref _UnidadDeMedida, value);
            }
        }

        /// <summary>
        /// How the rule is run (EJECUTARREGLACONTROLACCESO).
        /// </summary>
        private int _IdMetododEjecutar;
        /// <summary>
        /// Uses expression-bodied accessors but follows the same SetProperty routing as the other
        /// properties. It defaults to 0 on a new instance.
        /// </summary>
        public int IdMetododEjecutar
        {
            get => _IdMetododEjecutar;
            set => SetProperty(ref _IdMetododEjecutar, value);
        }
    }
}
