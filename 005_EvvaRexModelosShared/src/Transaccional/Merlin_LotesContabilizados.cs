/*
 * Holds one batch row: its id, company, description, interface date, confirmed and voided flags
 * with a user and date for each, and an optional start and end date. Creation fields are
 * non-nullable, while the confirmation, voiding and range dates are DateTime?, so they can stay
 * null until set. Detail rows, per-module parameter rows and billing document headers hang off
 * three collections that sqlite-net ignores. Merlin_LotesContabilizados_ParametrosModulos carries
 * the same NumIdLote and a back reference to this class.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_LotesContabilizados : BaseModel
    {
       	/// <summary>
       	/// The id is a decimal rather than an int. Merlin_LotesContabilizados_ParametrosModulos
       	/// also stores its NumIdLote as a decimal, so the two compare without conversion.
       	/// </summary>
       	private decimal _NumIdLote;
		
		public decimal NumIdLote
		{
			get { return  _NumIdLote; }
			set { SetProperty(ref  _NumIdLote, value); }
		}
       	private int _IntIdEmpresa;
		
		public int IntIdEmpresa
		{
			get { return  _IntIdEmpresa; }
			set { SetProperty(ref  _IntIdEmpresa, value); }
		}
       	private string _StrDescripcion;
		
		public string StrDescripcion
		{
			get { return  _StrDescripcion; }
			set { SetProperty(ref  _StrDescripcion, value); }
		}
       	private DateTime _DatFechaInterfase;
		
		public DateTime DatFechaInterfase
		{
			get { return  _DatFechaInterfase; }
			set { SetProperty(ref  _DatFechaInterfase, value); }
		}
       	/// <summary>
       	/// This flag and BitEstadoAnulado are stored apart from their user and date fields. Setting
       	/// a flag does not fill DatFechaConfirma or StrUsuarioConfirma, or the matching voiding
       	/// fields, so each is written on its own.
       	/// </summary>
       	private bool _BitEstadoConfirmado;
		
		public bool BitEstadoConfirmado
		{
			get { return  _BitEstadoConfirmado; }
			set { SetProperty(ref  _BitEstadoConfirmado, value); }
		}
       	private bool _BitEstadoAnulado;
		
		public bool BitEstadoAnulado
		{
			get { return  _BitEstadoAnulado; }
			set { SetProperty(ref  _BitEstadoAnulado, value); }
		}
       	/// <summary>
       	/// Non-nullable, like DatFechaInterfase, so a value that was never set reads as
       	/// default(DateTime), which is DateTime.MinValue, rather than null.
       	/// </summary>
       	private DateTime _DatFechaCrea;
		
		public DateTime DatFechaCrea
		{
			get { return  _DatFechaCrea; }
			set { SetProperty(ref  _DatFechaCrea, value); }
		}
       	private string _StrUsuarioCrea;
		
		public string StrUsuarioCrea
		{
			get { return  _StrUsuarioCrea; }
			set { SetProperty(ref  _StrUsuarioCrea, value); }
		}
       	
		/// <summary>
		/// Nullable, unlike the creation date. A null here means no confirmation date has been
		/// recorded, and the same holds for DatFechaAnula below.
		/// </summary>
		private DateTime? _DatFechaConfirma;
		public DateTime? DatFechaConfirma 
        {
			get { return  _DatFechaConfirma; }
			set { SetProperty(ref  _DatFechaConfirma, value); }
		}


       	private string _StrUsuarioConfirma;
		public string StrUsuarioConfirma 
        {
			get { return  _StrUsuarioConfirma; }
			set { SetProperty(ref  _StrUsuarioConfirma, value); }
		}


       	
		private DateTime? _DatFechaAnula;
		public DateTime? DatFechaAnula 
        {
			get { return  _DatFechaAnula; }
			set { SetProperty(ref  _DatFechaAnula, value); }
		}


       	private string _StrUsuarioAnula;
		public string StrUsuarioAnula 
        {
			get { return  _StrUsuarioAnula; }
			set { SetProperty(ref  _StrUsuarioAnula, value); }
		}


       	
		/// <summary>
		/// Optional start of a range that pairs with DatFechaFin. Either end may be null, and no
		/// order between the two is checked here.
		/// </summary>
		private DateTime? _DatFechaIni;
		public DateTime? DatFechaIni 
        {
			get { return  _DatFechaIni; }
			set { SetProperty(ref  _DatFechaIni, value); }
		}


       	
		private DateTime? _DatFechaFin;
		public DateTime? DatFechaFin 
        {
			get { return  _DatFechaFin; }
			set { SetProperty(ref  _DatFechaFin, value); }
		}


    
        private ObservableCollection<Merlin_LotesContabilizados_Detalle> _Merlin_LotesContabilizados_Detalle;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_LotesContabilizados_Detalle> Merlin_LotesContabilizados_Detalle
		{
			get { return  _Merlin_LotesContabilizados_Detalle; }
			set { SetProperty(ref  _Merlin_LotesContabilizados_Detalle, value); }
		}
    
        private ObservableCollection<Merlin_LotesContabilizados_ParametrosModulos> _Merlin_LotesContabilizados_ParametrosModulos;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_LotesContabilizados_ParametrosModulos> Merlin_LotesContabilizados_ParametrosModulos
		{
			get { return  _Merlin_LotesContabilizados_ParametrosModulos; }
			set { SetProperty(ref  _Merlin_LotesContabilizados_ParametrosModulos, value); }
		}
    
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
		{
			get { return  _Merlin_MovimientoDocumentosFacturacion_Enc; }
			set { SetProperty(ref  _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
		}

        /// <summary>
        /// Assigns empty instances to the three collections, so detail, parameter and document rows
        /// can be added at once without null checks. Because sqlite-net ignores these members, they
        /// hold only what calling code adds.
        /// </summary>
        public Merlin_LotesContabilizados()
        {
            this.Merlin_LotesContabilizados_Detalle = new ObservableCollection<Merlin_LotesContabilizados_Detalle>();
            this.Merlin_LotesContabilizados_ParametrosModulos = new ObservableCollection<Merlin_LotesContabilizados_ParametrosModulos>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }
    }
}
