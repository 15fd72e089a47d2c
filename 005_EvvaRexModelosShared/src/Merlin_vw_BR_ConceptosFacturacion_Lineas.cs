using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_vw_BR_ConceptosFacturacion_LineasRepository.
    ///<para>
    ///Table: Merlin_vw_BR_ConceptosFacturacion_Lineas
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - NumIdClaseProducto</br>
    ///<br> - NumIdLineaProducto</br>
    ///</para>
    ///</summary>   
    public class Merlin_vw_BR_ConceptosFacturacion_Lineas : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Lineas
        ///</para>
        /// <para>
        ///Table Field Name: NumIdClaseProducto
        ///</para>
        /// <para>        
        ///Type: numeric(30,0)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private decimal _numIdClaseProducto;
        /// <summary>
        /// This forms the key together with NumIdLineaProducto, so a class id alone can match
        /// several rows.
        /// </summary>
        public decimal NumIdClaseProducto
        {
            get { return _numIdClaseProducto; }
            set { SetProperty(ref _numIdClaseProducto, value, nameof(NumIdClaseProducto)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Lineas
        ///</para>
        /// <para>
        ///Table Field Name: NumIdLineaProducto
        ///</para>
        /// <para>        
        ///Type: numeric(30,0)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private decimal _numIdLineaProducto;
        /// <summary>
        /// This is the second key column. Both values must be set to identify a single row.
        /// </summary>
        public decimal NumIdLineaProducto
        {
            get { return _numIdLineaProducto; }
            set { SetProperty(ref _numIdLineaProducto, value, nameof(NumIdLineaProducto)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Lineas
        ///</para>
        /// <para>
        ///Table Field Name: StrCodigoLinea
        ///</para>
        /// <para>        
        ///Type: varchar(30)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strCodigoLinea;
        /// <summary>
        /// The column is not nullable and limited to 30 characters. It is outside the key, so
        /// nothing here keeps codes distinct.
        /// </summary>
        public string StrCodigoLinea
        {
            get { return _strCodigoLinea; }
            set { SetProperty(ref _strCodigoLinea, value, nameof(StrCodigoLinea)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Lineas
        ///</para>
        /// <para>
        ///Table Field Name: StrDescripcion
        ///</para>
        /// <para>        
        ///Type: varchar(100)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strDescripcion;
        public string StrDescripcion
        {
            get { return _strDescripcion; }
            set { SetProperty(ref _strDescripcion, value, nameof(StrDescripcion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Lineas
        ///</para>
        /// <para>
        ///Table Field Name: BitIncluir_BR
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _bitIncluir_BR;
        /// <summary>
        /// The column is a not nullable bit, so a new instance reads false until it is set.
        /// </summary>
        public bool BitIncluir_BR
        {
            get { return _bitIncluir_BR; }
            set { SetProperty(ref _bitIncluir_BR, value, nameof(BitIncluir_BR)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Lineas
        ///</para>
        /// <para>
        ///Table Field Name: StrRGB_BR
        ///</para>
        /// <para>        
        ///Type: varchar(12)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strRGB_BR;
        /// <summary>
        /// varchar(12) and not nullable, so values longer than 12 characters do not fit.
        /// </summary>
        public string StrRGB_BR
        {
            get { return _strRGB_BR; }
            set { SetProperty(ref _strRGB_BR, value, nameof(StrRGB_BR)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Lineas
        ///</para>
        /// <para>
        ///Table Field Name: StrLinkImagen
        ///</para>
        /// <para>        
        ///Type: varchar(500)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _strLinkImagen;
        /// <summary>
        /// This is the only nullable column of the type, up to 500 characters, so readers must
        /// handle a missing image.
        /// </summary>
        public string StrLinkImagen
        {
            get { return _strLinkImagen; }
            set { SetProperty(ref _strLinkImagen, value, nameof(StrLinkImagen)); }
        }


    }
}
