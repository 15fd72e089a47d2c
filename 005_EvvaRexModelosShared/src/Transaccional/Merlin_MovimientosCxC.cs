/*
 * Holds one receivables/payables movement line as a bindable model. Each value lives in a private
 * field, and its property writes it only through BaseModel.SetProperty. The movement's own
 * document is named by three values (IntIdDocumento, NumDocumentonumero, StrIdDocumento), and the
 * crossed document by a matching trio whose numeric parts are nullable. So a line may carry its
 * own document with no document crossed against it.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Receivables/payables ledger entry (table Merlin_MovimientosCxC): one movement line of a
    /// document against the document it crosses (StrIdDocumentoCruce), with its side (StrIdCr_Db)
    /// and kind of portfolio (StrTipoCobrarPagar).
    /// </summary>
    public class Merlin_MovimientosCxC : BaseModel
    {
        /// <summary>
        /// The backing fields are declared apart from their properties, and every property below
        /// reads its field directly. Assigning one of these fields inside the class skips the
        /// SetProperty call that the public setter makes.
        /// </summary>
        private decimal _NumIdtransaccion;
        private int _IntIdempresa;
        private decimal _NumIdContrato;
        private int _IntIdDocumento;
        private decimal _NumDocumentonumero;
        private string _StrIdDocumento;
        private DateTime _DatFechaGenera;
        private string _StrDetalleTransaccion;
        private decimal _NumIdConcepto;
        private decimal _NumValor;
        /// <summary>
        /// Taxes are the only nullable amount. When unset, value, retentions and discounts read as
        /// 0, while taxes read as null.
        /// </summary>
        private decimal? _NumValorImpuestos;
        private decimal _NumValorRetenciones;
        private decimal _NumValorDescuentosDeducciones;
        private int _IntTipoRegistro;
        private string _StrCuentaDestino;
        private string _StrIdCr_Db;
        /// <summary>
        /// The crossed document's id and number are nullable; StrIdDocumentoCruce is a string and
        /// can be null too. Together they let a movement stand with nothing crossed.
        /// </summary>
        private int? _IntIdDocumentoCruce;
        private decimal? _NumDocumentoNumeroCruce;
        private string _StrIdDocumentoCruce;
        private int _IntIdModulo;
        private int _IntIdConceptoTransaccional;
        private string _StrTipoCobrarPagar;
        private string _StrDocReferenciaCompras;
        private string _StrUsuarioCrea;
        /// <summary>
        /// DatFechaCrea is not nullable and reads as DateTime.MinValue until set. DatFechaModifica,
        /// two fields below, stays null until something assigns it.
        /// </summary>
        private DateTime _DatFechaCrea;
        private string _StrUsuarioModifica;
        private DateTime? _DatFechaModifica;

        /// <summary>
        /// The properties follow the fields in the same order. Each setter passes its own field by
        /// ref, so a property must point at its own field.
        /// </summary>
        public decimal NumIdtransaccion { get => _NumIdtransaccion; set => SetProperty(ref _NumIdtransaccion, value); }
        public int IntIdempresa { get => _IntIdempresa; set => SetProperty(ref _IntIdempresa, value); }
        public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty(ref _NumIdContrato, value); }
        public int IntIdDocumento { get => _IntIdDocumento; set => SetProperty(ref _IntIdDocumento, value); }
        public decimal NumDocumentonumero { get => _NumDocumentonumero; set => SetProperty(ref _NumDocumentonumero, value); }
        public string StrIdDocumento { get => _StrIdDocumento; set => SetProperty(ref _StrIdDocumento, value); }
        public DateTime DatFechaGenera { get => _DatFechaGenera; set => SetProperty(ref _DatFechaGenera, value); }
        public string StrDetalleTransaccion { get => _StrDetalleTransaccion; set => SetProperty(ref _StrDetalleTransaccion, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public decimal NumValor { get => _NumValor; set => SetProperty(ref _NumValor, value); }
        /// <summary>
        /// Adding this amount to the other, non-nullable amounts needs a null check or a ?? 0.
        /// Otherwise the sum comes out null.
        /// </summary>
        public decimal? NumValorImpuestos { get => _NumValorImpuestos; set => SetProperty(ref _NumValorImpuestos, value); }
        public decimal NumValorRetenciones { get => _NumValorRetenciones; set => SetProperty(ref _NumValorRetenciones, value); }
        public decimal NumValorDescuentosDeducciones { get => _NumValorDescuentosDeducciones; set => SetProperty(ref _NumValorDescuentosDeducciones, value); }
        public int IntTipoRegistro { get => _IntTipoRegistro; set => SetProperty(ref _IntTipoRegistro, value); }
        public string StrCuentaDestino { get => _StrCuentaDestino; set => SetProperty(ref _StrCuentaDestino, value); }
        public string StrIdCr_Db { get => _StrIdCr_Db; set => SetProperty(ref _StrIdCr_Db, value); }
        /// <summary>
        /// Code that reads the crossed document must test HasValue on these two before using them.
        /// For example, a line with no cross gives null here rather than 0.
        /// </summary>
        public int? IntIdDocumentoCruce { get => _IntIdDocumentoCruce; set => SetProperty(ref _IntIdDocumentoCruce, value); }
        public decimal? NumDocumentoNumeroCruce { get => _NumDocumentoNumeroCruce; set => SetProperty(ref _NumDocumentoNumeroCruce, value); }
        public string StrIdDocumentoCruce { get => _StrIdDocumentoCruce; set => SetProperty(ref _StrIdDocumentoCruce, value); }
        public int IntIdModulo { get => _IntIdModulo; set => SetProperty(ref _IntIdModulo, value); }
        public int IntIdConceptoTransaccional { get => _IntIdConceptoTransaccional; set => SetProperty(ref _IntIdConceptoTransaccional, value); }
        public string StrTipoCobrarPagar { get => _StrTipoCobrarPagar; set => SetProperty(ref _StrTipoCobrarPagar, value); }
        public string StrDocReferenciaCompras { get => _StrDocReferenciaCompras; set => SetProperty(ref _StrDocReferenciaCompras, value); }
        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); }
        public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); }
        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => SetProperty(ref _StrUsuarioModifica, value); }
        public DateTime? DatFechaModifica { get => _DatFechaModifica; set => SetProperty(ref _DatFechaModifica, value); }
    }
}
