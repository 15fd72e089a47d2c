/*
 * Models one billing cycle: its key, billing date, an optional period, status flags, the range of
 * document numbers it produced and audit fields. It also carries two child collections, the
 * billing document headers and the payment projections. Every property writes through
 * BaseModel.SetProperty. The collections are marked [Ignore], so they are not mapped to columns
 * and must be loaded and assigned by the code that reads the cycle.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Ciclos : BaseModel
    {
        /// <summary>
        /// The constructor creates both collections so a new cycle exposes empty, non-null lists.
        /// Code can still replace them through the setters, including with null.
        /// </summary>
        public Merlin_Ciclos()
        {
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            this.Merlin_ProyeccionPagos = new ObservableCollection<Merlin_ProyeccionPagos>();
        }
        public decimal NumIdCiclo { get => _NumIdCiclo; set => this.SetProperty(ref _NumIdCiclo, value); }
        public decimal NumClaveCiclo { get => _NumClaveCiclo; set => this.SetProperty(ref _NumClaveCiclo, value); }
        /// <summary>
        /// DatFechaFacturacion is non-nullable and reads DateTime.MinValue until assigned, while
        /// the period and result dates below are nullable.
        /// </summary>
        public DateTime DatFechaFacturacion { get => _DatFechaFacturacion; set => this.SetProperty(ref _DatFechaFacturacion, value); }
        /// <summary>
        /// DatFechaDesde and DatFechaHasta may each be absent, so readers must check HasValue. This
        /// class does not check that Desde comes before Hasta.
        /// </summary>
        public DateTime? DatFechaDesde { get => _DatFechaDesde; set => this.SetProperty(ref _DatFechaDesde, value); }
        public DateTime? DatFechaHasta { get => _DatFechaHasta; set => this.SetProperty(ref _DatFechaHasta, value); }
        /// <summary>
        /// BitEstadoFacturado and DatFechaFacturado are set independently; nothing here keeps the
        /// flag and the date consistent.
        /// </summary>
        public bool BitEstadoFacturado { get => _BitEstadoFacturado; set => this.SetProperty(ref _BitEstadoFacturado, value); }
        public bool BitEstadoImpresion { get => _BitEstadoImpresion; set => this.SetProperty(ref _BitEstadoImpresion, value); }
        public DateTime? DatFechaFacturado { get => _DatFechaFacturado; set => this.SetProperty(ref _DatFechaFacturado, value); }
        public int? IntIdDocumento { get => _IntIdDocumento; set => this.SetProperty(ref _IntIdDocumento, value); }
        /// <summary>
        /// NumDocumentoNumeroInicial and NumDocumentoNumeroFinal are a nullable pair. Neither their
        /// order nor whether both are present is enforced in this class.
        /// </summary>
        public decimal? NumDocumentoNumeroInicial { get => _NumDocumentoNumeroInicial; set => this.SetProperty(ref _NumDocumentoNumeroInicial, value); }
        public decimal? NumDocumentoNumeroFinal { get => _NumDocumentoNumeroFinal; set => this.SetProperty(ref _NumDocumentoNumeroFinal, value); }
        public string StrUsuarioGenera { get => _StrUsuarioGenera; set => this.SetProperty(ref _StrUsuarioGenera, value); }

        /// <summary>
        /// The audit pair uses Tip-prefixed names, unlike the Str-prefixed audit fields in
        /// Merlin_cajas. DatFechaCrea is non-nullable, while DatFechaModifica stays null until set.
        /// </summary>
        public string TipUsuarioCrea { get => _TipUsuarioCrea; set => this.SetProperty(ref _TipUsuarioCrea, value); }
        public DateTime DatFechaCrea { get => _DatFechaCrea; set => this.SetProperty(ref _DatFechaCrea, value); }
        public string TipUsuarioModifica { get => _TipUsuarioModifica; set => this.SetProperty(ref _TipUsuarioModifica, value); }
        public DateTime? DatFechaModifica { get => _DatFechaModifica; set => this.SetProperty(ref _DatFechaModifica, value); }
        /// <summary>
        /// Both limit dates are optional and independent; no ordering between the plain limit and
        /// the surcharge limit is checked here.
        /// </summary>
        public DateTime? DatFechaLimitePago { get => _DatFechaLimitePago; set => this.SetProperty(ref _DatFechaLimitePago, value); }
        public DateTime? DatFechaLimitePagoRecargo { get => _DatFechaLimitePagoRecargo; set => this.SetProperty(ref _DatFechaLimitePagoRecargo, value); }
        /// <summary>
        /// [Ignore] keeps sqlite-net from treating the collection as a column. Its contents depend
        /// entirely on what the caller assigns or adds.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc { get => _Merlin_MovimientoDocumentosFacturacion_Enc; set => this.SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        [Ignore]
        public virtual ObservableCollection<Merlin_ProyeccionPagos> Merlin_ProyeccionPagos { get => _Merlin_ProyeccionPagos; set => this.SetProperty(ref _Merlin_ProyeccionPagos, value); }

        /// <summary>
        /// Backing fields for the properties above. Collection fields start non-null only because
        /// the constructor assigns them.
        /// </summary>
        private decimal _NumIdCiclo;
        private decimal _NumClaveCiclo;
        private DateTime _DatFechaFacturacion;
        private DateTime? _DatFechaDesde;
        private DateTime? _DatFechaHasta;
        private bool _BitEstadoFacturado;
        private bool _BitEstadoImpresion;
        private DateTime? _DatFechaFacturado;
        private int? _IntIdDocumento;
        private decimal? _NumDocumentoNumeroInicial;
        private decimal? _NumDocumentoNumeroFinal;
        private string _StrUsuarioGenera;
        private string _TipUsuarioCrea;
        private DateTime _DatFechaCrea;
        private string _TipUsuarioModifica;
        private DateTime? _DatFechaModifica;
        private DateTime? _DatFechaLimitePago;
        private DateTime? _DatFechaLimitePagoRecargo;
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        private ObservableCollection<Merlin_ProyeccionPagos> _Merlin_ProyeccionPagos;
    }
}
