/*
 * Carries document, transaction, product, quantity and kit-component data as a bindable model:
 * each public property keeps its value in a private backing field, and every setter goes through
 * BaseModel's SetProperty with the property name passed as a string literal. No property computes
 * anything or validates input, so ranges, nulls and consistency between fields are left to whoever
 * fills the object. Among the value-type members, only IntIdTiempo and NumIdtransaccionParent
 * accept null.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_ABH_Comanda : BaseModel
    {
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            // The third argument is a hand-written copy of the property name, so renaming the
            // property means changing this string too, or the name passed to SetProperty no longer
            // matches.
            set { SetProperty(ref _StrIdDocumento, value, "StrIdDocumento"); }
        }
        private int _Orden;
        public int Orden
        {
            get { return _Orden; }
            set { SetProperty(ref _Orden, value, "Orden"); }
        }
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value, "NumIdTransaccion"); }
        }
        /// <summary>
        /// Nullable, so a missing value stays distinct from zero; readers must handle null before
        /// using it as an int.
        /// </summary>
        private int? _IntIdTiempo;
        public int? IntIdTiempo
        {
            get { return _IntIdTiempo; }
            set { SetProperty(ref _IntIdTiempo, value, "IntIdTiempo"); }
        }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value, "NumIdConcepto"); }
        }
        private string _DescripcionProducto;
        public string DescripcionProducto
        {
            get { return _DescripcionProducto; }
            set { SetProperty(ref _DescripcionProducto, value, "DescripcionProducto"); }
        }
        /// <summary>
        /// Cantidad and CantidadEnElkit are separate decimals that nothing here ties together;
        /// setting Cantidad to 3 leaves CantidadEnElkit at whatever it held.
        /// </summary>
        private decimal _Cantidad;
        public decimal Cantidad
        {
            get { return _Cantidad; }
            set { SetProperty(ref _Cantidad, value, "Cantidad"); }
        }
        private string _ComponenteKit;
        public string ComponenteKit
        {
            get { return _ComponenteKit; }
            set { SetProperty(ref _ComponenteKit, value, "ComponenteKit"); }
        }
        private decimal _CantidadEnElkit;
        public decimal CantidadEnElkit
        {
            get { return _CantidadEnElkit; }
            set { SetProperty(ref _CantidadEnElkit, value, "CantidadEnElkit"); }
        }
        private string _Condicion;
        public string Condicion
        {
            get { return _Condicion; }
            set { SetProperty(ref _Condicion, value, "Condicion"); }
        }
        private string _IdProduccion;
        public string IdProduccion
        {
            get { return _IdProduccion; }
            set { SetProperty(ref _IdProduccion, value, "IdProduccion"); }
        }
        private int _IdCen;
        public int IdCen
        {
            get { return _IdCen; }
            set { SetProperty(ref _IdCen, value, "IdCen"); }
        }
        private bool _ExcluirEnFoodCheck;
        public bool ExcluirEnFoodCheck
        {
            get { return _ExcluirEnFoodCheck; }
            set { SetProperty(ref _ExcluirEnFoodCheck, value, "ExcluirEnFoodCheck"); }
        }
        /// <summary>
        /// A plain flag: setting it changes nothing else in the object, so rows marked true are
        /// still present and must be filtered by the caller.
        /// </summary>
        private bool _Eliminado;
        public bool Eliminado
        {
            get { return _Eliminado; }
            set { SetProperty(ref _Eliminado, value, "Eliminado"); }
        }
        /// <summary>
        /// A new object starts with null here, while the non-nullable NumIdTransaccion starts at 0.
        /// </summary>
        private decimal? _NumIdtransaccionParent;
        public decimal? NumIdtransaccionParent
        {
            get { return _NumIdtransaccionParent; }
            set { SetProperty(ref _NumIdtransaccionParent, value, "NumIdtransaccionParent"); }
        }

    }
}
