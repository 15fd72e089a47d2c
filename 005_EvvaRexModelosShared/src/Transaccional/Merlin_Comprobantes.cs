/*
 * Describes one voucher record: an int id, two code strings and a description, written through
 * BaseModel.SetProperty. The constructor creates its two [Ignore] collections empty, so code can
 * add related Merlin_TiposDocumentos and EvvaRex_Contabilidad_Detalle rows at once. sqlite-net
 * neither loads nor saves those collections.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    using SQLite;



    
    public class Merlin_Comprobantes  : BaseModel
    {
        public Merlin_Comprobantes()
        {
            Merlin_TiposDocumentos = new ObservableCollection<Merlin_TiposDocumentos>();
            EvvaRex_Contabilidad_Detalle = new ObservableCollection<EvvaRex_Contabilidad_Detalle>();
        }
        /// <summary>
        /// An int key, unlike the decimal ids of the appointment classes.
        /// </summary>
        int _IntIdComprobante;
        public int IntIdComprobante
        {
            get { return _IntIdComprobante; }
            set { SetProperty(ref _IntIdComprobante , value); }
        }
        string _StrCodigo;
        public string StrCodigo
        {
            get { return _StrCodigo; }
            set { SetProperty(ref _StrCodigo , value); }
        }
        string _StrDescripcion;
        public string StrDescripcion
        {
            get { return _StrDescripcion; }
            set { SetProperty(ref _StrDescripcion , value); }
        }
        /// <summary>
        /// A second code column kept apart from StrCodigo; the class does not relate the two.
        /// </summary>
        string _StrCodigo2;
        public string StrCodigo2
        {
            get { return _StrCodigo2; }
            set { SetProperty(ref _StrCodigo2 , value); }
        }
        /// <summary>
        /// Like the collection below, it is replaced through SetProperty only when assigned as a
        /// whole; adding items changes it in place.
        /// </summary>
        ObservableCollection<Merlin_TiposDocumentos> _Merlin_TiposDocumentos;
        [Ignore]
        public virtual ObservableCollection<Merlin_TiposDocumentos> Merlin_TiposDocumentos
        {
            get { return _Merlin_TiposDocumentos; }
            set { SetProperty(ref _Merlin_TiposDocumentos , value); }
        }
        ObservableCollection<EvvaRex_Contabilidad_Detalle> _EvvaRex_Contabilidad_Detalle;
        [Ignore]
        public virtual ObservableCollection<EvvaRex_Contabilidad_Detalle> EvvaRex_Contabilidad_Detalle
        {
            get { return _EvvaRex_Contabilidad_Detalle; }
            set { SetProperty(ref _EvvaRex_Contabilidad_Detalle , value); }
        }
       

        
    }
}
