/*
 * Model whose fields pair an order document and state with a required entry time, an optional exit
 * time, two nullable metric values, nullable ids named as next and previous, and creating and
 * modifying user names. Every setter passes through the base model's SetProperty. The document
 * header reference is marked Ignore, so SQLite-net maps no column for it.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// En esta tabla guardaremos los registros basados en la medicion de tiempos por estados en los pedidos
    /// </summary>
    public class Merlin_Movimientos_Pedidos_Metricas : BaseModel
    {
        public Merlin_Movimientos_Pedidos_Metricas()
        {
        }

        private decimal _NumId;

        public decimal NumId
        {
            get { return _NumId; }
            set { SetProperty(ref _NumId, value); }
        }

        private string _StrIdDocumento;

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        private int _IntIdEstadoPedido;

        public int IntIdEstadoPedido
        {
            get { return _IntIdEstadoPedido; }
            set { SetProperty(ref _IntIdEstadoPedido, value); }
        }

        private DateTime _DatFechaEntra;

        public DateTime DatFechaEntra
        {
            get { return _DatFechaEntra; }
            set { SetProperty(ref _DatFechaEntra, value); }
        }

        /// <summary>
        /// Nullable, unlike DatFechaEntra, so a row can be stored with an entry time and no exit
        /// time.
        /// </summary>
        private DateTime? _DatFechaSale;

        public DateTime? DatFechaSale
        {
            get { return _DatFechaSale; }
            set { SetProperty(ref _DatFechaSale, value); }
        }

        private decimal? _NumValorMetrica;

        public decimal? NumValorMetrica
        {
            get { return _NumValorMetrica; }
            set { SetProperty(ref _NumValorMetrica, value); }
        }

        /// <summary>
        /// Same decimal type as NumId, so it can hold another row's NumId. Null is allowed, and
        /// this class does not check the value against any row.
        /// </summary>
        private decimal? _NumIdProximo;

        public decimal? NumIdProximo
        {
            get { return _NumIdProximo; }
            set { SetProperty(ref _NumIdProximo, value); }
        }

        private decimal? _NumIdAnterior;

        public decimal? NumIdAnterior
        {
            get { return _NumIdAnterior; }
            set { SetProperty(ref _NumIdAnterior, value); }
        }

        /// <summary>
        /// Kept apart from NumValorMetrica; both are nullable, and this class never derives one
        /// from the other.
        /// </summary>
        private decimal? _NumValorMetricaTemporal;

        public decimal? NumValorMetricaTemporal
        {
            get { return _NumValorMetricaTemporal; }
            set { SetProperty(ref _NumValorMetricaTemporal, value); }
        }

        private string _StrUsuarioCrea;

        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        private string _StrUsuaRioModifica;

        public string StrUsuaRioModifica
        {
            get { return _StrUsuaRioModifica; }
            set { SetProperty(ref _StrUsuaRioModifica, value); }
        }

        #region REFERENCIAS

        /// <summary>
        /// Because of Ignore, SQLite-net neither stores nor loads this object. It stays null unless
        /// other code assigns it, even when StrIdDocumento is set.
        /// </summary>
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;

        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }

        #endregion
    }
}
