/*
 * Holds one component row that carries a NumIdConceptoPadre beside its own NumIdConcepto, along
 * with quantities, unit fields, flags and optional ids. Every setter routes its private field
 * through SetProperty inherited from BaseModel, and every getter returns the field unchanged. No
 * cross-field rule is enforced, so for example IdTagOpcionesCompVariable may stay null while
 * BitComponenteVariable is true. The three members after the region use expression-bodied
 * accessors but behave like the ones inside it.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_ABH_SOA_FichatecnicaProduccionCompKit : BaseModel
    {
        #region Variables
        private decimal _NumIdConceptoPadre;
        private decimal _NumIdConcepto;
        /// <summary>
        /// NumCantidad with NumCantidadPrincipal, and IntIdUM with IntIdUmPrincipal, form two
        /// independent pairs; no conversion between them happens here, so the caller fills each
        /// value.
        /// </summary>
        private decimal _NumCantidad;
        private int _IntIdUmPrincipal;
        private decimal _NumCantidadPrincipal;
        private bool _BitComponenteVariable;
        /// <summary>
        /// Nullable, so a row without this id is told apart from one whose id is 0.
        /// </summary>
        private int? _IdTagOpcionesCompVariable;
        private bool _ComponenteComoParteDeKit;
        private bool _ImprimirEnComanda;
        private string _StrDescripcionConcepto;
        private int _IntIdUM;
        private string _StrCodigoUM;
        /// <summary>
        /// Id is a nullable decimal, so a new object reads null here, while NumIdConcepto and the
        /// other non-nullable decimals start at 0.
        /// </summary>
        private decimal? _Id;
        /// <summary>
        /// A short holds -32768 to 32767; casting a larger int wraps in an unchecked context, so
        /// (short)40000 becomes -25536.
        /// </summary>
        private short _IntIdCEN;
        /// <summary>
        /// Not nullable, so an unset value reads as 0 rather than as missing.
        /// </summary>
        private decimal _CantidadSeleccionableCompVariable;
        #endregion

        #region Propiedades
        public decimal NumIdConceptoPadre
        {
            get { return _NumIdConceptoPadre; }
            set { SetProperty(ref _NumIdConceptoPadre, value); }
        }
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value); }
        }
        public int IntIdUmPrincipal
        {
            get { return _IntIdUmPrincipal; }
            set { SetProperty(ref _IntIdUmPrincipal, value); }
        }
        public decimal NumCantidadPrincipal
        {
            get { return _NumCantidadPrincipal; }
            set { SetProperty(ref _NumCantidadPrincipal, value); }
        }
        public bool BitComponenteVariable
        {
            get { return _BitComponenteVariable; }
            set { SetProperty(ref _BitComponenteVariable, value); }
        }
        public int? IdTagOpcionesCompVariable
        {
            get { return _IdTagOpcionesCompVariable; }
            set { SetProperty(ref _IdTagOpcionesCompVariable, value); }
        }
        public bool ComponenteComoParteDeKit
        {
            get { return _ComponenteComoParteDeKit; }
            set { SetProperty(ref _ComponenteComoParteDeKit, value); }
        }
        public bool ImprimirEnComanda
        {
            get { return _ImprimirEnComanda; }
            set { SetProperty(ref _ImprimirEnComanda, value); }
        }
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto, value); }
        }
        public int IntIdUM
        {
            get { return _IntIdUM; }
            set { SetProperty(ref _IntIdUM, value); }
        }
        public string StrCodigoUM
        {
            get { return _StrCodigoUM; }
            set { SetProperty(ref _StrCodigoUM, value); }
        }
        public decimal? Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }
        public short IntIdCEN
        {
            get { return _IntIdCEN; }
            set { SetProperty(ref _IntIdCEN, value); }
        }
        public decimal CantidadSeleccionableCompVariable
        {
            get { return _CantidadSeleccionableCompVariable; }
            set { SetProperty(ref _CantidadSeleccionableCompVariable, value); }
        }
        #endregion
        /// <summary>
        /// Declared outside the region but built the same way: a private field plus a property
        /// whose setter calls SetProperty.
        /// </summary>
        private decimal _NumIdItem;
        public decimal NumIdItem { get => _NumIdItem; set => SetProperty(ref _NumIdItem, value); }
        private bool _BitActivo;
        public bool BitActivo { get => _BitActivo; set => SetProperty(ref _BitActivo, value); }
        /// <summary>
        /// StrImprimible is a string kept beside the bool ImprimirEnComanda; nothing here keeps the
        /// two in step.
        /// </summary>
        private string _StrImprimible;
        public string StrImprimible { get => _StrImprimible; set => SetProperty(ref _StrImprimible, value); }
    }
}
