/*
 * Models one lot master row: a decimal lot id and code, a decimal Tercero value, a date, two
 * optional dates and the entry document key string. Its [Ignore] navigations hold a contract, a
 * header document and two child collections of inventory lots and lot movements. sqlite-net stores
 * none of them, so a lot movement is tied back to its lot only through its own IdLote, which uses
 * the same decimal type as IdLote here.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_inv_MaestroLotes : BaseModel
    {

        /// <summary>
        /// Both child collections are created empty here so that binding and Add calls work at
        /// once; the two single-object navigations stay null until other code assigns them.
        /// </summary>
        public EvvaRex_inv_MaestroLotes()
        {
            this.EvvaRex_inv_MaestroInventarioLotes = new ObservableCollection<EvvaRex_inv_MaestroInventarioLotes>();
            this.EvvaRex_inv_MovimientoLote = new ObservableCollection<EvvaRex_inv_MovimientoLote>();
        }
    

		#region Propiedades

        private decimal _IdLote;
        public decimal IdLote
        {
            get { return _IdLote; }
            set { this.SetProperty(ref _IdLote, value); }
        }

        private string _CodigoLote;
        public string CodigoLote
        {
            get { return _CodigoLote; }
            set { this.SetProperty(ref _CodigoLote, value); }
        }

        private decimal _Tercero;
        public decimal Tercero
        {
            get { return _Tercero; }
            set { this.SetProperty(ref _Tercero, value); }
        }

        private DateTime _Fecha;
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { this.SetProperty(ref _Fecha, value); }
        }

        /// <summary>
        /// Nullable, so a lot with no expiry holds null instead of DateTime.MinValue, and readers
        /// must handle HasValue being false.
        /// </summary>
        private Nullable<DateTime> _FechaVencimiento;
        public Nullable<DateTime> FechaVencimiento
        {
            get { return _FechaVencimiento; }
            set { this.SetProperty(ref _FechaVencimiento, value); }
        }

        private string _StrIdDocumentoEntrada;
        public string StrIdDocumentoEntrada
        {
            get { return _StrIdDocumentoEntrada; }
            set { this.SetProperty(ref _StrIdDocumentoEntrada, value); }
        }

        /// <summary>
        /// Also nullable, so null and a set value are distinct here, unlike Fecha, which falls back
        /// to DateTime.MinValue when never set.
        /// </summary>
        private Nullable<DateTime> _FechaLimiteExportar;
        public Nullable<DateTime> FechaLimiteExportar
        {
            get { return _FechaLimiteExportar; }
            set { this.SetProperty(ref _FechaLimiteExportar, value); }
        }

		#endregion

		#region Navegación

        private Merlin_Contratos _Merlin_Contratos;
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set { this.SetProperty(ref _Merlin_Contratos, value); }
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { this.SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        private ObservableCollection<EvvaRex_inv_MaestroInventarioLotes> _EvvaRex_inv_MaestroInventarioLotes;
        [Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MaestroInventarioLotes> EvvaRex_inv_MaestroInventarioLotes
        {
            get { return _EvvaRex_inv_MaestroInventarioLotes; }
            set { this.SetProperty(ref _EvvaRex_inv_MaestroInventarioLotes, value); }
        }

        /// <summary>
        /// Assigning through this setter replaces the whole collection instance, so anything
        /// subscribed to the old collection's CollectionChanged event keeps watching the old one.
        /// </summary>
        private ObservableCollection<EvvaRex_inv_MovimientoLote> _EvvaRex_inv_MovimientoLote;
        [Ignore]
        public virtual ObservableCollection<EvvaRex_inv_MovimientoLote> EvvaRex_inv_MovimientoLote
        {
            get { return _EvvaRex_inv_MovimientoLote; }
            set { this.SetProperty(ref _EvvaRex_inv_MovimientoLote, value); }
        }

        #endregion
}

}
