/*
 * Rule row for a module (IntIdModulo) with an AplicaA target, a Prioridad and an Activo flag.
 * Optional conditions on document (Doc_) and movement (Mov_) attributes lead to a Clasificacion
 * string. It shares IntIdModulo and Clasificacion with EvvaRex_Contabilidad_PostingTemplates,
 * which is where the two kinds of row can be matched.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Catálogo de reglas de clasificación por módulo y tipo de documento.
    /// </summary>
    public class EvvaRex_Contabilidad_ClasificacionReglas : BaseModel
	{
        /// <summary>
        /// The key is decimal, while IntIdModulo is the int link to Merlin_Modulos.
        /// </summary>
        private decimal _IdClasificacionRegla;
		private int _IntIdModulo;
		private int _AplicaA;
		/// <summary>
		/// Prioridad is a plain int with no range set here, so any ordering among a module's rules
		/// depends on how callers compare it.
		/// </summary>
		private int _Prioridad;
		private bool _Activo;
        /// <summary>
        /// The condition fields are nullable, so each holds true, false or null. A rule can leave
        /// any of them without a value, unlike Activo and Prioridad, which always have one.
        /// </summary>
        private bool? _Doc_BitEstadoAnulado;
        private bool? _Doc_BitAnticipos;
        private bool? _Doc_BitOtrosIngresosEgresosNoCausados;
        private bool? _Doc_BitLegalizarAnticipos;
        private bool? _Mov_BitOtrosItms_Anticipos;
        private bool? _Mov_BitEsretencion;
        /// <summary>
        /// Mov_IntTipoEspecialItem and Mov_IntTipoRegistro are int? for the same reason and hold
        /// either a code or null.
        /// </summary>
        private int? _Mov_IntTipoEspecialItem;
        private int? _Mov_IntTipoRegistro;
        private string _Clasificacion;
		private Merlin_Modulos _Merlin_Modulos;

		public decimal IdClasificacionRegla { get => _IdClasificacionRegla; set => SetProperty(ref _IdClasificacionRegla, value); }
		public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }
		public int AplicaA { get => _AplicaA; set => SetProperty(ref _AplicaA, value); }
		public int Prioridad { get => _Prioridad; set => SetProperty(ref _Prioridad, value); }
		public bool Activo { get => _Activo; set => SetProperty(ref _Activo, value); }
        public bool? Doc_BitEstadoAnulado { get => _Doc_BitEstadoAnulado; set => SetProperty(ref _Doc_BitEstadoAnulado, value); }
        public bool? Doc_BitAnticipos { get => _Doc_BitAnticipos; set => SetProperty(ref _Doc_BitAnticipos, value); }
        public bool? Doc_BitOtrosIngresosEgresosNoCausados { get => _Doc_BitOtrosIngresosEgresosNoCausados; set => SetProperty(ref _Doc_BitOtrosIngresosEgresosNoCausados, value); }
        public bool? Doc_BitLegalizarAnticipos { get => _Doc_BitLegalizarAnticipos; set => SetProperty(ref _Doc_BitLegalizarAnticipos, value); }
        public bool? Mov_BitOtrosItms_Anticipos { get => _Mov_BitOtrosItms_Anticipos; set => SetProperty(ref _Mov_BitOtrosItms_Anticipos, value); }
        public bool? Mov_BitEsretencion { get => _Mov_BitEsretencion; set => SetProperty(ref _Mov_BitEsretencion, value); }
        public int? Mov_IntTipoEspecialItem { get => _Mov_IntTipoEspecialItem; set => SetProperty(ref _Mov_IntTipoEspecialItem, value); }
        public int? Mov_IntTipoRegistro { get => _Mov_IntTipoRegistro; set => SetProperty(ref _Mov_IntTipoRegistro, value); }
        public string Clasificacion { get => _Clasificacion; set => SetProperty(ref _Clasificacion, value); }

		/// <summary>
		/// Ignored by sqlite-net, so only IntIdModulo is stored.
		/// </summary>
		[SQLite.Ignore]
        public virtual Merlin_Modulos Merlin_Modulos { get => _Merlin_Modulos; set => SetProperty(ref _Merlin_Modulos, value); }
	}
}
