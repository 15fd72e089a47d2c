using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_vw_BR_ConceptosFacturacion_GruposRepository.
    ///<para>
    ///Table: Merlin_vw_BR_ConceptosFacturacion_Grupos
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - NumIdGrupoProducto</br>
    ///<br> - NumIdLineaProducto</br>
    ///</para>
    ///</summary>   
    public class Merlin_vw_BR_ConceptosFacturacion_Grupos : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
        ///</para>
        /// <para>
        ///Table Field Name: NumIdGrupoProducto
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
        private decimal _numIdGrupoProducto;
        /// <summary>
        /// This forms the key together with NumIdLineaProducto, so the same group id can appear
        /// once under each line.
        /// </summary>
        public decimal NumIdGrupoProducto
        {
            get { return _numIdGrupoProducto; }
            set { SetProperty(ref _numIdGrupoProducto, value, nameof(NumIdGrupoProducto)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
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
        /// This is the second key column. It must be set together with NumIdGrupoProducto to
        /// identify a row.
        /// </summary>
        public decimal NumIdLineaProducto
        {
            get { return _numIdLineaProducto; }
            set { SetProperty(ref _numIdLineaProducto, value, nameof(NumIdLineaProducto)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
        ///</para>
        /// <para>
        ///Table Field Name: StrCodigoGrupo
        ///</para>
        /// <para>        
        ///Type: varchar(30)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strCodigoGrupo;
        /// <summary>
        /// The column is not nullable and limited to 30 characters. It is not part of the key, so
        /// nothing here keeps codes distinct.
        /// </summary>
        public string StrCodigoGrupo
        {
            get { return _strCodigoGrupo; }
            set { SetProperty(ref _strCodigoGrupo, value, nameof(StrCodigoGrupo)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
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
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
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
        /// The column is a not nullable bit, so a new instance starts as false until it is set.
        /// </summary>
        public bool BitIncluir_BR
        {
            get { return _bitIncluir_BR; }
            set { SetProperty(ref _bitIncluir_BR, value, nameof(BitIncluir_BR)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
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
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
        ///</para>
        /// <para>
        ///Table Field Name: IntIdCEN
        ///</para>
        /// <para>        
        ///Type: smallint
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private short? _intIdCEN;
        /// <summary>
        /// This is short? because the column allows null, and null is distinct from 0. In
        /// Merlin_BR_Condiciones_x_Pedido the same field name is a non-nullable short. Values must
        /// lie in -32768 to 32767.
        /// </summary>
        public short? IntIdCEN
        {
            get { return _intIdCEN; }
            set { SetProperty(ref _intIdCEN, value, nameof(IntIdCEN)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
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
        /// This allows up to 500 characters and may be null, so readers must handle a group without
        /// an image.
        /// </summary>
        public string StrLinkImagen
        {
            get { return _strLinkImagen; }
            set { SetProperty(ref _strLinkImagen, value, nameof(StrLinkImagen)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
        ///</para>
        /// <para>
        ///Table Field Name: BitAplicarGrupoDeCondicionesTodosItems
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private bool _bitAplicarGrupoDeCondicionesTodosItems;
        public bool BitAplicarGrupoDeCondicionesTodosItems
        {
            get { return _bitAplicarGrupoDeCondicionesTodosItems; }
            set { SetProperty(ref _bitAplicarGrupoDeCondicionesTodosItems, value, nameof(BitAplicarGrupoDeCondicionesTodosItems)); }
        }

        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_ConceptosFacturacion_Grupos
        ///</para>
        /// <para>
        ///Table Field Name: BitSuperVisar_BR
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _bitSuperVisar_BR;
        /// <summary>
        /// The column is a not nullable bit, so a new instance starts as false until it is set.
        /// </summary>
        public bool BitSuperVisar_BR
        {
            get { return _bitSuperVisar_BR; }
            set { SetProperty(ref _bitSuperVisar_BR, value, nameof(BitSuperVisar_BR)); }
        }


    }
}
