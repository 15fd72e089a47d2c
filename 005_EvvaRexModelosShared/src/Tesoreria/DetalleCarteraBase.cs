/*
 * Every property except TotalesDocBase and Merlin_ConceptosFacturacion reads and writes a private
 * backing field through BaseModel.SetProperty. The class holds no logic of its own: balances,
 * applied values and deductions are stored as given, and nothing here derives one from another.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Tesoreria
{
    /// <summary>
    /// Open balance of one crossed document (receivable, payable or advance) in treasury, with the
    /// value the user applies to it. A row that groups several documents lists them in
    /// DetalleItems.
    /// </summary>
    public class DetalleCarteraBase : BaseModel
    {
        private string _Titulo;
        private string _StrDocreferenciaCompras;
        private string _IdDocumento;
        private string _StrIdDocumentoFinal;
        private string _StrIdDocumentoCruce;
        /// <summary>
        /// Both dates are nullable, so a row can carry no document or due date; they stay null
        /// until assigned.
        /// </summary>
        private DateTime? _FechaDocumento;
        private DateTime? _FechaVencimiento;
        private decimal _NumIdConcepto;
        private string _StrTipoCobrarPagar;
        /// <summary>
        /// Until set, Tipo holds the zero value of TipoCartera.
        /// </summary>
        private TipoCartera _Tipo;
        private decimal _TotalDebito;
        private decimal _TotalCredito;
        private decimal _TotalBalance;
        /// <summary>
        /// A decimal field, so the applied value starts at 0 until the user or the engine sets it.
        /// </summary>
        private decimal _ValorAplicado;
        private decimal _TotalDeduccionesRetencionesAplicadas;
        private decimal _BalanceFinal;
        private decimal _BalanceMenosDeducciones;
        private bool _ShowDocReference;
        private bool _ShowTipoUsarTesoreria;
        /// <summary>
        /// Has no initializer, so DetalleItems stays null on rows that group nothing; callers must
        /// check for null before iterating.
        /// </summary>
        private List<DetalleCarteraBase> _DetalleItems;

        public string Titulo { get => _Titulo; set => SetProperty(ref _Titulo, value); }
        public string StrDocreferenciaCompras { get => _StrDocreferenciaCompras; set => SetProperty(ref _StrDocreferenciaCompras, value); }
        public string IdDocumento { get => _IdDocumento; set => SetProperty(ref _IdDocumento, value); }
        public string StrIdDocumentoFinal { get => _StrIdDocumentoFinal; set => SetProperty(ref _StrIdDocumentoFinal, value); }
        public string StrIdDocumentoCruce { get => _StrIdDocumentoCruce; set => SetProperty(ref _StrIdDocumentoCruce, value); }
        public DateTime? FechaDocumento { get => _FechaDocumento; set => SetProperty(ref _FechaDocumento, value); }
        public DateTime? FechaVencimiento { get => _FechaVencimiento; set => SetProperty(ref _FechaVencimiento, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public string StrTipoCobrarPagar { get => _StrTipoCobrarPagar; set => SetProperty(ref _StrTipoCobrarPagar, value); }
        public TipoCartera Tipo { get => _Tipo; set => SetProperty(ref _Tipo, value); }
        /// <summary>
        /// TotalDebito, TotalCredito and TotalBalance are set independently, and no code here keeps
        /// TotalBalance in step with the other two, so whoever fills the row must set all three
        /// together.
        /// </summary>
        public decimal TotalDebito { get => _TotalDebito; set => SetProperty(ref _TotalDebito, value); }
        public decimal TotalCredito { get => _TotalCredito; set => SetProperty(ref _TotalCredito, value); }
        public decimal TotalBalance { get => _TotalBalance; set => SetProperty(ref _TotalBalance, value); }
        /// <summary>
        /// Typed by the user or applied by the engine; GrupoSaldos reacts to its changes.
        /// </summary>
        public decimal ValorAplicado { get => _ValorAplicado; set => SetProperty(ref _ValorAplicado, value); }
        public decimal TotalDeduccionesRetencionesAplicadas { get => _TotalDeduccionesRetencionesAplicadas; set => SetProperty(ref _TotalDeduccionesRetencionesAplicadas, value); }
        /// <summary>
        /// BalanceFinal and BalanceMenosDeducciones are plain stored values as well; changing
        /// ValorAplicado or the deductions does not update them here.
        /// </summary>
        public decimal BalanceFinal { get => _BalanceFinal; set => SetProperty(ref _BalanceFinal, value); }
        public decimal BalanceMenosDeducciones { get => _BalanceMenosDeducciones; set => SetProperty(ref _BalanceMenosDeducciones, value); }
        /// <summary>
        /// Both flags default to false until the loader sets them.
        /// </summary>
        public bool ShowDocReference { get => _ShowDocReference; set => SetProperty(ref _ShowDocReference, value); }
        public bool ShowTipoUsarTesoreria { get => _ShowTipoUsarTesoreria; set => SetProperty(ref _ShowTipoUsarTesoreria, value); }
        /// <summary>
        /// Assigning a new list goes through SetProperty, but adding or removing items in the
        /// existing list does not, since List&lt;T&gt; raises no change notice.
        /// </summary>
        public List<DetalleCarteraBase> DetalleItems { get => _DetalleItems; set => SetProperty(ref _DetalleItems, value); }
        /// <summary>
        /// Totals of the crossed document, worked out once and kept for the deduction bases.
        /// </summary>
        public EngineTotals TotalesDocBase { get; set; }

        /// <summary>
        /// Item (concept) of NumIdConcepto, when loaded.
        /// </summary>
        public Transaccional.Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get; set; }
    }
}
