/*
 * Carries per-concept figures for a list as a bindable model whose setters go through BaseModel's
 * SetProperty. Unlike the per-document class in the same folder, its quantity, values, period
 * count, decimal places and both dates are all nullable, so any of them may be absent and readers
 * have to handle null.
 */
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_RA_ActivosNoDisponiblesTotal : BaseModel
    {
        private decimal _NumIdLista;
        public decimal NumIdLista
        {
            get { return _NumIdLista; }
            set { SetProperty(ref _NumIdLista, value, "NumIdLista"); }
        }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value, "NumIdConcepto"); }
        }
        private string _StrObservacionConcepto;
        public string StrObservacionConcepto
        {
            get { return _StrObservacionConcepto; }
            set { SetProperty(ref _StrObservacionConcepto, value, "StrObservacionConcepto"); }
        }
        private decimal? _NumIdConceptoActivo;
        public decimal? NumIdConceptoActivo
        {
            get { return _NumIdConceptoActivo; }
            set { SetProperty(ref _NumIdConceptoActivo, value, "NumIdConceptoActivo"); }
        }
        private string _StrDescripcionConceptoActivo;
        public string StrDescripcionConceptoActivo
        {
            get { return _StrDescripcionConceptoActivo; }
            set { SetProperty(ref _StrDescripcionConceptoActivo, value, "StrDescripcionConceptoActivo"); }
        }
        /// <summary>
        /// Nullable numbers combine through lifted operators: a NumCantidad of 3 times a null
        /// NumValor gives null, not 0, so totals need GetValueOrDefault or a null check.
        /// </summary>
        private decimal? _NumCantidad;
        public decimal? NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value, "NumCantidad"); }
        }
        private decimal? _NumValor;
        public decimal? NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value, "NumValor"); }
        }
        /// <summary>
        /// NumValor and NumValorFacturacion are stored separately, and no code here computes one
        /// from the other or from the period count.
        /// </summary>
        private decimal? _NumValorFacturacion;
        public decimal? NumValorFacturacion
        {
            get { return _NumValorFacturacion; }
            set { SetProperty(ref _NumValorFacturacion, value, "NumValorFacturacion"); }
        }
        private decimal? _NumCantidadPeriodosAlquiler;
        public decimal? NumCantidadPeriodosAlquiler
        {
            get { return _NumCantidadPeriodosAlquiler; }
            set { SetProperty(ref _NumCantidadPeriodosAlquiler, value, "NumCantidadPeriodosAlquiler"); }
        }
        /// <summary>
        /// Both dates are nullable here, whereas the per-document class requires DatFechaEntrega,
        /// so copying from this class into that one needs a fallback for null.
        /// </summary>
        private DateTime? _DatFechaEntrega;
        public DateTime? DatFechaEntrega
        {
            get { return _DatFechaEntrega; }
            set { SetProperty(ref _DatFechaEntrega, value, "DatFechaEntrega"); }
        }
        private DateTime? _DatFehaRecogida;
        public DateTime? DatFehaRecogida
        {
            get { return _DatFehaRecogida; }
            set { SetProperty(ref _DatFehaRecogida, value, "DatFehaRecogida"); }
        }
        /// <summary>
        /// An int? that is only stored. Math.Round on a decimal throws for a decimals argument
        /// below 0 or above 28, so a value passed there must stay in that range.
        /// </summary>
        private int? _IntPlazasDecimales;
        public int? IntPlazasDecimales
        {
            get { return _IntPlazasDecimales; }
            set { SetProperty(ref _IntPlazasDecimales, value, "IntPlazasDecimales"); }
        }
    }
}
