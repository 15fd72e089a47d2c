using EvvaRex.Modelos.Shared.Base;
using System;
using EvvaRex.Modelos.Shared.FACE;

namespace EvvaRex.Modelos.Shared.Engine
{
    /// <summary>
    /// Header of a received electronic purchase invoice. Detalle, Totales, PaymentMeans and
    /// EngineDocument start null until assigned.
    /// </summary>
    public class InformeRecepcionFactECompra : BaseModel
    {
        private string _NitProveedor;
        public string NitProveedor
        {
            get => _NitProveedor;
            set => SetProperty(ref _NitProveedor, value);
        }

        /// <summary>
        /// Held apart from NitProveedor, and this class does not check that the two match.
        /// </summary>
        private string _NitProveedorEsperado;
        public string NitProveedorEsperado
        {
            get => _NitProveedorEsperado;
            set => SetProperty(ref _NitProveedorEsperado, value);
        }

        private string _NitComprador;
        public string NitComprador
        {
            get => _NitComprador;
            set => SetProperty(ref _NitComprador, value);
        }

        private string _Nombre;
        public string Nombre
        {
            get => _Nombre;
            set => SetProperty(ref _Nombre, value);
        }

        private PaymentMeans _PaymentMeans;
        public PaymentMeans PaymentMeans
        {
            get => _PaymentMeans;
            set => SetProperty(ref _PaymentMeans, value);
        }

        /// <summary>
        /// Kept separately from PaymentMeans and not derived from it, so both must be set together.
        /// </summary>
        private int _IdMedioDePago;
        public int IdMedioDePago
        {
            get => _IdMedioDePago;
            set => SetProperty(ref _IdMedioDePago, value);
        }

        private decimal _IdTerceroEvvaRex;
        public decimal IdTerceroEvvaRex
        {
            get => _IdTerceroEvvaRex;
            set => SetProperty(ref _IdTerceroEvvaRex, value);
        }

        private string _UUID;
        public string UUID
        {
            get => _UUID;
            set => SetProperty(ref _UUID, value);
        }

        private string _InvoiceTypeCode;
        public string InvoiceTypeCode
        {
            get => _InvoiceTypeCode;
            set => SetProperty(ref _InvoiceTypeCode, value);
        }

        /// <summary>
        /// Both dates default to DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _FechaEmision;
        public DateTime FechaEmision
        {
            get => _FechaEmision;
            set => SetProperty(ref _FechaEmision, value);
        }

        private DateTime _FechaVencimiento;
        public DateTime FechaVencimiento
        {
            get => _FechaVencimiento;
            set => SetProperty(ref _FechaVencimiento, value);
        }

        private string _Documento;
        public string Documento
        {
            get => _Documento;
            set => SetProperty(ref _Documento, value);
        }

        /// <summary>
        /// A separate count, not tied to Detalle.Count. Update it whenever lines are added or
        /// removed.
        /// </summary>
        private int _Lineas;
        public int Lineas
        {
            get => _Lineas;
            set => SetProperty(ref _Lineas, value);
        }

        private string _Moneda;
        public string Moneda
        {
            get => _Moneda;
            set => SetProperty(ref _Moneda, value);
        }

        private AsyncObservableCollection<InformeRecepcionFacECompraDetalle> _Detalle;
        public AsyncObservableCollection<InformeRecepcionFacECompraDetalle> Detalle
        {
            get => _Detalle;
            set => SetProperty(ref _Detalle, value);
        }

        /// <summary>
        /// The only property here that bypasses SetProperty. It is typed as object, so readers must
        /// cast it to whatever the producer stored.
        /// </summary>
        public object EngineDocument { get; set; }

        private EngineTotals _Totales;
        public EngineTotals Totales
        {
            get => _Totales;
            set => SetProperty(ref _Totales, value);
        }

        private string _RutaArchivoImportado;
        public string RutaArchivoImportado
        {
            get => _RutaArchivoImportado;
            set => SetProperty(ref _RutaArchivoImportado, value);
        }
        
        /// <summary>
        /// Nullable, so an unset value stays null rather than 0, and code reading it must handle
        /// null.
        /// </summary>
        private int? _IdCentroDeCostos;
        public int? IdCentroDeCostos
        {
            get => _IdCentroDeCostos;
            set => SetProperty(ref _IdCentroDeCostos, value);
        }

        /// <summary>
        /// Warehouse that the imported purchase enters: the document header's and every line's.
        /// </summary>
        private int? _IdBodega;
        public int? IdBodega
        {
            get => _IdBodega;
            set => SetProperty(ref _IdBodega, value);
        }

        /// <summary>
        /// Values of the supplier's invoice that the import puts on the document: date, tax rates
        /// and totals, the taxes' concept ids, discount, employee credit, and the AIU (administration,
        /// contingencies and profit) base, payable quantity and value from which the unit cost is
        /// worked out (CostoUnitarioCalculado). InfoMenu is the module the import was started from.
        /// </summary>
        public DateTime FechaDocumento { get; set; }
        public decimal PorcIVA { get; set; }
        public decimal PorcRetefte { get; set; }
        public decimal PorcRetefteICA { get; set; }
        public decimal? IdImpuestoICA { get; set; }
        public decimal? IdImpuestoDescuento { get; set; }
        public decimal? IdImpuesto4 { get; set; }
        public decimal TotalIVA { get; set; }
        public decimal TotalRetefte { get; set; }
        public decimal TotalReconsumo { get; set; }
        public decimal TotalReIVA { get; set; }
        public decimal TotalReICA { get; set; }
        public decimal Descuento { get; set; }
        public decimal Credito { get; set; }
        public decimal BaseParaAIU { get; set; }
        public decimal CantidadPagable { get; set; }
        public decimal ValorAIU { get; set; }
        public decimal CostoUnitarioCalculado { get; set; }
        public int InfoMenu { get; set; }

        /// <summary>
        /// Persons the import found for the supplier and, under resolution 085, for the final
        /// customer; the electronic document type of the file (invoice, application response ...);
        /// whether a correction may import it (null until decided) and whether the company's
        /// contract is not the final customer.
        /// </summary>
        public decimal IdPersonaProveedor { get; set; }
        public decimal IdPersonaResolucion085ClienteFinal { get; set; }
        public int Fedocumento { get; set; }
        public bool? PuedeImportarAlCorregir { get; set; }
        public bool COMPRA_TerceroEvvaRexNoEsClienteFinal { get; set; }
    }
}
