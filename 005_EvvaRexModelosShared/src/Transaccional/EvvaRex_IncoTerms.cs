/*
 * Holds one IncoTerms record as a bindable model. Id, Codigo and Descripcion are stored columns,
 * and each setter goes through BaseModel.SetProperty. The header-document collection is marked
 * [Ignore], so sqlite-net leaves it out of the table and other code must fill it.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_IncoTerms : BaseModel
    {

        /// <summary>
        /// Starts the collection empty so callers can add to it without a null check; it becomes
        /// null again only if null is assigned through the setter.
        /// </summary>
        public EvvaRex_IncoTerms()
        {
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }
    

		#region Propiedades

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }

        private string _Codigo;
        public string Codigo
        {
            get { return _Codigo; }
            set { this.SetProperty(ref _Codigo, value); }
        }

        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { this.SetProperty(ref _Descripcion, value); }
        }

		#endregion

		#region Navegación

        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { this.SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        #endregion
}

}
