/*
 * Holds one row of a price import: the target list, the item by id, barcode and loaded concept,
 * the new and current prices, notes, an apply flag, the system price record and an update script
 * text. Every property raises change notice through SetProperty, so a bound grid can follow each
 * row.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Items
{
    public class InformeImportarPrecios : BaseModel
    {
        /// <summary>
        /// An int, matching PrecioSistema.IntIdLista, while the item ids here are decimal.
        /// </summary>
        int _Idlista;
        string _DescripcionItem;
        decimal _NumIdConcepto;
        string _StrCodBarras;
        Merlin_ConceptosFacturacion _Item;
        decimal _NuevoPrecio;
        decimal _PrecioActual;
        string _Observaciones;
        bool _Actualizar;
        PrecioSistema _InfoPrecio;
        string _ScriptActualizarPrecio;

        public int Idlista { get => _Idlista; set => SetProperty(ref _Idlista, value); }
        public string DescripcionItem { get => _DescripcionItem; set => SetProperty(ref _DescripcionItem, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public string StrCodBarras { get => _StrCodBarras; set => SetProperty(ref _StrCodBarras, value); }
        public Merlin_ConceptosFacturacion Item { get => _Item; set => SetProperty(ref _Item, value); }
        /// <summary>
        /// NuevoPrecio and PrecioActual are kept side by side; equal values are not filtered out
        /// here.
        /// </summary>
        public decimal NuevoPrecio { get => _NuevoPrecio; set => SetProperty(ref _NuevoPrecio, value); }
        public decimal PrecioActual { get => _PrecioActual; set => SetProperty(ref _PrecioActual, value); }
        public string Observaciones { get => _Observaciones; set => SetProperty(ref _Observaciones, value); }
        /// <summary>
        /// A per-row flag stored as given; the class does not derive it from the prices or from
        /// Observaciones.
        /// </summary>
        public bool Actualizar { get => _Actualizar; set => SetProperty(ref _Actualizar, value); }
        public PrecioSistema InfoPrecio { get => _InfoPrecio; set => SetProperty(ref _InfoPrecio, value); }
        /// <summary>
        /// Script text held per row; the class neither builds nor runs it.
        /// </summary>
        public string ScriptActualizarPrecio { get => _ScriptActualizarPrecio; set => SetProperty(ref _ScriptActualizarPrecio, value); }
        /// <summary>
        /// True when the item already has a price in the list, so the import changes it rather than
        /// creating one.
        /// </summary>
        private bool _EsExistente;
        public bool EsExistente { get => _EsExistente; set => SetProperty(ref _EsExistente, value); }
        /// <summary>
        /// Progress text of the row while the import applies the prices.
        /// </summary>
        private string _EstadoDeProcesamiento;
        public string EstadoDeProcesamiento { get => _EstadoDeProcesamiento; set => SetProperty(ref _EstadoDeProcesamiento, value); }
    }

}
