/*
 * A document payload built on BaseModel. Its detail lines, header, totals, portfolio balance and
 * payment movements raise change notifications through SetProperty. Plain auto-properties hold the
 * credentials, party ids, module and POS mode, printing options, due days, base-note reference and
 * parking data.
 */
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Cartera;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;

using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Api
{
    public class DocModel : BaseModel
    {

        #region Campos Protegidos

        /// <summary>
        /// Backing fields exist only for the five notifying properties; every other property is an
        /// auto-property and raises no notification.
        /// </summary>
        private ObservableCollection<DocumentoDetalleBase> _Detalle;

        private Merlin_MovimientoDocumentosFacturacion_Enc _DocInfo;

        private Engine.EngineTotals _Totales;

        private SaldoCarteraResumido _EstadoCartera;

        private ObservableCollection<Merlin_MediosPago> _MovimientoCaja;
        #endregion

        #region Propiedades
        public string Creds { get; set; }
        public decimal PersonId { get; set; }
        public decimal IdTerceroCondicionesComerciales { get; set; }
        public decimal IdTerceroABH { get; set; }
        public decimal ValorPropinaABH { get; set; }
        public decimal Vendedor { get; set; }
        public string IdDoc { get; set; }
        public string IdDocConfirmado { get; set; }
        public Modules Module { get; set; }
        public ModoDocumentoPOS ModoPos { get; set; }
        public int CustomizationId { get; set; }
        public DummieInfo DummieInfo { get; set; }

        /// <summary>
        /// Replacing the collection notifies through SetProperty. Adding or removing items raises
        /// only the collection's own events, not a change of this property.
        /// </summary>
        public ObservableCollection<DocumentoDetalleBase> Detalle
        {
            get => _Detalle;
            set
            {
                SetProperty(ref _Detalle, value);
            }
        }

        public Merlin_MovimientoDocumentosFacturacion_Enc DocInfo
        {
            get => _DocInfo;
            set => SetProperty(ref _DocInfo, value);
        }

        public Engine.EngineTotals Totales
        {
            get => _Totales;
            set => SetProperty(ref _Totales, value);
        }

        public SaldoCarteraResumido EstadoCartera
        {
            get => _EstadoCartera;
            set => SetProperty(ref _EstadoCartera, value);
        }

        /// <summary>
        /// Unlike DocInfo, this header is an auto-property and raises no change notification.
        /// </summary>
        public Merlin_MovimientoDocumentos_Pedidos_Enc EncAux { get; set; }

        public ObservableCollection<Merlin_MediosPago> MovimientoCaja
        {
            get => _MovimientoCaja;
            set => SetProperty(ref _MovimientoCaja, value);
        }
        public bool Imprimir { get; set; }

        public string IdDocRespuesta { get; set; }
        public int IdUbicacion { get; set; }
        public decimal ValorAnticipo { get; set; }
        public string CheckInInfo { get; set; }

        public int PrintVersionOption { get; set; }

        public int? IdTipoDocPosElectronico { get; set; }

        public int DiasVencimiento { get; set; }
        public string IdDocumentoBaseNota { get; set; }

        public string ParkingPedidoStrIdDocumento { get; set; }
        public string ParkingStrPlaca { get; set; }
        public bool ParkingRequiresInvoiceLink { get; set; }

        public bool RecargarPorCambioCondicionesComerciales { get; set; }
        #endregion
    }
}
