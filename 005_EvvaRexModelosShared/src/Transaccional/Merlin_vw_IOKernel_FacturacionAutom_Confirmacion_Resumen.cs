/*
 * Holds one row of an automatic-billing confirmation summary. It covers contract and document
 * numbers, billing and plain addresses in free and structured form, sector, amounts, cycle values,
 * grouping data and print flags. All properties except ProcesadoImpresion keep a private field
 * written through SetProperty from BaseModel. The class computes nothing, so totals, flags and ids
 * are only as consistent as whatever fills them.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_IOKernel_FacturacionAutom_Confirmacion_Resumen : BaseModel
    {
        /// <summary>
        /// An int, not a bool, even though BitEstadoImpreso and ProcesadoImpresion sit beside it.
        /// Nothing here maps one to the others or limits its values.
        /// </summary>
        private int _Imprimir;
        public int Imprimir
        {
            get { return _Imprimir; }
            set { SetProperty(ref _Imprimir, value); }
        }

        /// <summary>
        /// Auto-property with no explicit backing field, so assigning it skips SetProperty, unlike
        /// every other property in this class. It starts as false.
        /// </summary>
        public bool ProcesadoImpresion { get; set; }

        private decimal _NumContratoNumero;
        public decimal NumContratoNumero
        {
            get { return _NumContratoNumero; }
            set { SetProperty(ref _NumContratoNumero, value); }
        }

        private string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value); }
        }

        private string _StrDireccionFacturacion;
        public string StrDireccionFacturacion
        {
            get { return _StrDireccionFacturacion; }
            set { SetProperty(ref _StrDireccionFacturacion, value); }
        }

        private decimal _NumIdSector;
        public decimal NumIdSector
        {
            get { return _NumIdSector; }
            set { SetProperty(ref _NumIdSector, value); }
        }

        private string _StrNombreSector;
        public string StrNombreSector
        {
            get { return _StrNombreSector; }
            set { SetProperty(ref _StrNombreSector, value); }
        }

        /// <summary>
        /// The three amounts are set separately, and the class never derives NumValorTotal from
        /// NumValor and NumValorImpuesto. If code adds them, lifted arithmetic applies: 100m + 19m
        /// gives 119m, but 100m + null gives null, so a missing tax makes the whole sum null.
        /// </summary>
        private decimal? _NumValor;
        public decimal? NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value); }
        }

        private decimal? _NumValorImpuesto;
        public decimal? NumValorImpuesto
        {
            get { return _NumValorImpuesto; }
            set { SetProperty(ref _NumValorImpuesto, value); }
        }

        private decimal? _NumValorTotal;
        public decimal? NumValorTotal
        {
            get { return _NumValorTotal; }
            set { SetProperty(ref _NumValorTotal, value); }
        }

        /// <summary>
        /// Paired with StrDireccionFacturacion, and StrDireccion with StrDireccionEstructurada in
        /// the same way. Each of the four is set on its own, and no member keeps a pair in step.
        /// </summary>
        private string _StrDireccionFacturacionEstructurada;
        public string StrDireccionFacturacionEstructurada
        {
            get { return _StrDireccionFacturacionEstructurada; }
            set { SetProperty(ref _StrDireccionFacturacionEstructurada, value); }
        }

        private string _SimboloEanContrato;
        public string SimboloEanContrato
        {
            get { return _SimboloEanContrato; }
            set { SetProperty(ref _SimboloEanContrato, value); }
        }

        private int _IntIdDocumento;
        public int IntIdDocumento
        {
            get { return _IntIdDocumento; }
            set { SetProperty(ref _IntIdDocumento, value); }
        }

        private decimal _NumDocumentonumero;
        public decimal NumDocumentonumero
        {
            get { return _NumDocumentonumero; }
            set { SetProperty(ref _NumDocumentonumero, value); }
        }

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        /// <summary>
        /// NumClaveCiclo, IdCicloFacturaESP and NumIdCicloGenera are three separate non-nullable
        /// decimal cycle values that read 0 when unset. BitCicloActual is set independently of all
        /// three.
        /// </summary>
        private decimal _NumClaveCiclo;
        public decimal NumClaveCiclo
        {
            get { return _NumClaveCiclo; }
            set { SetProperty(ref _NumClaveCiclo, value); }
        }

        private bool _BitEstadoImpreso;
        public bool BitEstadoImpreso
        {
            get { return _BitEstadoImpreso; }
            set { SetProperty(ref _BitEstadoImpreso, value); }
        }

        /// <summary>
        /// Plain settable string; nothing here builds it from the other fields.
        /// </summary>
        private string _StrSearchKey;
        public string StrSearchKey
        {
            get { return _StrSearchKey; }
            set { SetProperty(ref _StrSearchKey, value); }
        }

        private bool _BitCicloActual;
        public bool BitCicloActual
        {
            get { return _BitCicloActual; }
            set { SetProperty(ref _BitCicloActual, value); }
        }

        private decimal _IdCicloFacturaESP;
        public decimal IdCicloFacturaESP
        {
            get { return _IdCicloFacturaESP; }
            set { SetProperty(ref _IdCicloFacturaESP, value); }
        }

        /// <summary>
        /// Nullable, so it reads null when never assigned, whereas the non-nullable
        /// NumContratoNumero reads 0 in the same situation.
        /// </summary>
        private decimal? _IdContratoRelacionado;
        public decimal? IdContratoRelacionado
        {
            get { return _IdContratoRelacionado; }
            set { SetProperty(ref _IdContratoRelacionado, value); }
        }

        /// <summary>
        /// The id is an int? and NombreGrupo is a string, so both read null until set. Nothing
        /// requires one when the other is present.
        /// </summary>
        private int? _IdGrupoDireccion;
        public int? IdGrupoDireccion
        {
            get { return _IdGrupoDireccion; }
            set { SetProperty(ref _IdGrupoDireccion, value); }
        }

        private string _NombreGrupo;
        public string NombreGrupo
        {
            get { return _NombreGrupo; }
            set { SetProperty(ref _NombreGrupo, value); }
        }

        private decimal? _VlrIncluyeAnticipos;
        public decimal? VlrIncluyeAnticipos
        {
            get { return _VlrIncluyeAnticipos; }
            set { SetProperty(ref _VlrIncluyeAnticipos, value); }
        }

        private string _StrDireccion;
        public string StrDireccion
        {
            get { return _StrDireccion; }
            set { SetProperty(ref _StrDireccion, value); }
        }

        private string _StrDireccionEstructurada;
        public string StrDireccionEstructurada
        {
            get { return _StrDireccionEstructurada; }
            set { SetProperty(ref _StrDireccionEstructurada, value); }
        }

        private decimal _NumIdCicloGenera;
        public decimal NumIdCicloGenera
        {
            get { return _NumIdCicloGenera; }
            set { SetProperty(ref _NumIdCicloGenera, value); }
        }
    }
}
