/*
 * Stores one cost record for a billing concept: concept id, cost date, currency id, standard cost,
 * last cost, previous-last cost, the document that brought the last cost, and two flags. Setters
 * route values through SetProperty. The price details, taxes and both related objects are marked
 * with IgnoreAttribute and kept in memory only. Log_DetalleOperacionPendiente turns the
 * before-and-after cost into one line of text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ConceptosFacturacion_Costos : BaseModel
	{
		/// <summary>
		/// Unlike Lineas in the classes model, neither Precios nor Impuestos is created on read or
		/// in the constructor. Both are null until assigned, so callers must check before
		/// iterating.
		/// </summary>
		private AsyncObservableCollection<Merlin_ListaPreciosdetalle> precios;
		[IgnoreAttribute]
        public AsyncObservableCollection<Merlin_ListaPreciosdetalle> Precios
        {
            get { return precios; }
            set { SetProperty(ref precios, value); }
        }

		private List<Merlin_Impuestos_x_Concepto> impuestos;
		[IgnoreAttribute]
        public List<Merlin_Impuestos_x_Concepto> Impuestos
        {
            get { return impuestos; }
            set { SetProperty(ref impuestos, value); }
        }


		private decimal _NumIdConcepto;
		private DateTime _DatFechaCosto;
		private int _IntIdMoneda;
		/// <summary>
		/// The three costs are nullable, so a missing cost stays distinguishable from a cost of
		/// zero.
		/// </summary>
		private decimal? _NumCostoEstandar;
		private decimal? _NumCostoUltimo;
		private decimal? _NumCostoAnteriorUltimo;
		private string _StrIdDocumentoUltimoCosto;
		/// <summary>
		/// Plain stored flags; nothing in this class sets or clears them.
		/// </summary>
		private bool _PrecioActualizado;
		private bool _EtiquetaPreciosPorImprimir;
		private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
		private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;

		public decimal NumIdConcepto
		{
			get { return _NumIdConcepto; }
			set { SetProperty(ref _NumIdConcepto, value); }
		}

		public DateTime DatFechaCosto
		{
			get { return _DatFechaCosto; }
			set { SetProperty(ref _DatFechaCosto, value); }
		}

		public int IntIdMoneda
		{
			get { return _IntIdMoneda; }
			set { SetProperty(ref _IntIdMoneda, value); }
		}

		public decimal? NumCostoEstandar
		{
			get { return _NumCostoEstandar; }
			set { SetProperty(ref _NumCostoEstandar, value); }
		}

		public decimal? NumCostoUltimo
		{
			get { return _NumCostoUltimo; }
			set { SetProperty(ref _NumCostoUltimo, value); }
		}

		public decimal? NumCostoAnteriorUltimo
		{
			get { return _NumCostoAnteriorUltimo; }
			set { SetProperty(ref _NumCostoAnteriorUltimo, value); }
		}

		public string StrIdDocumentoUltimoCosto
		{
			get { return _StrIdDocumentoUltimoCosto; }
			set { SetProperty(ref _StrIdDocumentoUltimoCosto, value); }
		}

		public bool PrecioActualizado
		{
			get { return _PrecioActualizado; }
			set { SetProperty(ref _PrecioActualizado, value); }
		}

		public bool EtiquetaPreciosPorImprimir
		{
			get { return _EtiquetaPreciosPorImprimir; }
			set { SetProperty(ref _EtiquetaPreciosPorImprimir, value); }
		}

		[IgnoreAttribute]
		public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
		{
			get { return _Merlin_ConceptosFacturacion; }
			set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
		}

		[IgnoreAttribute]
		public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
		{
			get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
			set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
		}

		/// <summary>
		/// Leaves the collections and related objects null and DatFechaCosto at DateTime.MinValue.
		/// For Log_DetalleOperacionPendiente below, take NumIdConcepto 15, NumCostoAnteriorUltimo
		/// 10.50, NumCostoUltimo 12.00 and document " F-001 ": the text is "Item 15: costo 10.50 a
		/// 12.00, documento F-001". A null cost or document leaves that slot empty, and decimals
		/// format with the current culture.
		/// </summary>
		public Merlin_ConceptosFacturacion_Costos()
		{
		}

        /// <summary>
        /// Text of the pending price change that the authorization request logs: item, cost before
        /// and after, and the document that brought the last cost.
        /// </summary>
        public string Log_DetalleOperacionPendiente()
            => $"Item {NumIdConcepto}: costo {NumCostoAnteriorUltimo} a {NumCostoUltimo}, documento {StrIdDocumentoUltimoCosto?.Trim()}";
	}
}
