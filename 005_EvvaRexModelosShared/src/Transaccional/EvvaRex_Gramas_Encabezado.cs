/*
 * Models a chart header with its scalar ids (IdGrama, IdGramaInicial, IdTipoGrama and an optional
 * IdCitaElabora) and a Modificable flag. It also holds navigation to two billing-document
 * collections, the chart type, its entries and an appointment header. All five navigation
 * properties carry [Ignore], so they are filled and kept in step by the code that builds the
 * object rather than by the table mapping.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Dental-chart header. It owns its chart entries through EvvaRex_Gramas_Movimiento and
    /// exposes them through IDatosGramaDetalle.
    /// </summary>
    public class EvvaRex_Gramas_Encabezado : BaseModel, IDatosGramaEncabezado
    {
        private decimal _IdGrama;
        private bool _Modificable;
        private decimal? _IdCitaElabora;
        private decimal _IdGramaInicial;
        private decimal _IdTipoGrama;
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc1;
        private EvvaRex_Gramas_Tipos _EvvaRex_Gramas_Tipos;
        private ObservableCollection<EvvaRex_Gramas_Movimiento> _EvvaRex_Gramas_Movimiento;
        private Merlin_Citas_Encabezado _Merlin_Citas_Encabezado;

        /// <summary>
        /// A fresh list copy is made on every read. Adding to or removing from it leaves
        /// EvvaRex_Gramas_Movimiento unchanged. Setting that collection to null makes this getter
        /// throw.
        /// </summary>
        public List<IDatosGramaDetalle> GramaDetalle
        {
            get { return EvvaRex_Gramas_Movimiento.Cast<IDatosGramaDetalle>().ToList(); }
        }

        /// <summary>
        /// Creates the three collection navigations so callers can add to them without null checks,
        /// and so a new header's GramaDetalle returns an empty list. EvvaRex_Gramas_Tipos and
        /// Merlin_Citas_Encabezado stay null. The assignments go through the property setters and
        /// so through SetProperty.
        /// </summary>
        public EvvaRex_Gramas_Encabezado()
        {
            Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            Merlin_MovimientoDocumentosFacturacion_Enc1 = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            EvvaRex_Gramas_Movimiento = new ObservableCollection<EvvaRex_Gramas_Movimiento>();
        }

        public decimal IdGrama
        {
            get { return _IdGrama; }
            set { SetProperty(ref _IdGrama, value); }
        }

        public bool Modificable
        {
            get { return _Modificable; }
            set { SetProperty(ref _Modificable, value); }
        }

        /// <summary>
        /// Nullable, unlike IdGramaInicial and IdTipoGrama, which read 0 when never set, so only
        /// this link can be absent.
        /// </summary>
        public decimal? IdCitaElabora
        {
            get { return _IdCitaElabora; }
            set { SetProperty(ref _IdCitaElabora, value); }
        }

        public decimal IdGramaInicial
        {
            get { return _IdGramaInicial; }
            set { SetProperty(ref _IdGramaInicial, value); }
        }

        public decimal IdTipoGrama
        {
            get { return _IdTipoGrama; }
            set { SetProperty(ref _IdTipoGrama, value); }
        }

        /// <summary>
        /// Two collections of the same type sit side by side. The class gives no rule for which
        /// documents go in which, and it puts nothing into either.
        /// </summary>
        [Ignore()]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        [Ignore()]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc1
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc1; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1, value); }
        }

        [Ignore()]
        public virtual EvvaRex_Gramas_Tipos EvvaRex_Gramas_Tipos
        {
            get { return _EvvaRex_Gramas_Tipos; }
            set { SetProperty(ref _EvvaRex_Gramas_Tipos, value); }
        }

        /// <summary>
        /// Replacing this collection does not change GramaDetalle lists already returned, since
        /// each list was copied when it was read; only later reads see the new entries. Setting an
        /// entry's EvvaRex_Gramas_Encabezado does not add the entry here, and adding it here does
        /// not set that property.
        /// </summary>
        [Ignore()]
        public virtual ObservableCollection<EvvaRex_Gramas_Movimiento> EvvaRex_Gramas_Movimiento
        {
            get { return _EvvaRex_Gramas_Movimiento; }
            set { SetProperty(ref _EvvaRex_Gramas_Movimiento, value); }
        }

        [Ignore()]
        public virtual Merlin_Citas_Encabezado Merlin_Citas_Encabezado
        {
            get { return _Merlin_Citas_Encabezado; }
            set { SetProperty(ref _Merlin_Citas_Encabezado, value); }
        }
    }
}
