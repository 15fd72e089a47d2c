using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_BR_UbicacionesRepository.
    ///<para>
    ///Table: Merlin_BR_Ubicaciones
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - IntIdUbicacion</br>
    ///</para>
    ///</summary>   
    public class Merlin_BR_Ubicaciones : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: IntIdUbicacion
        ///</para>
        /// <para>        
        ///Type: int
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private int _intIdUbicacion;
        /// <summary>
        /// This is the only listed key column. Merlin_BR_Mesas rows refer to it through their own
        /// IntIdUbicacion.
        /// </summary>
        public int IntIdUbicacion
        {
            get { return _intIdUbicacion; }
            set { SetProperty(ref _intIdUbicacion, value, nameof(IntIdUbicacion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: StrDescripcionUbicacion
        ///</para>
        /// <para>        
        ///Type: varchar(100)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strDescripcionUbicacion;
        /// <summary>
        /// The column is marked not nullable and limited to 100 characters. A null or longer value
        /// only surfaces when the row is written.
        /// </summary>
        public string StrDescripcionUbicacion
        {
            get { return _strDescripcionUbicacion; }
            set { SetProperty(ref _strDescripcionUbicacion, value, nameof(StrDescripcionUbicacion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: StrLinkImage
        ///</para>
        /// <para>        
        ///Type: varchar(400)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strLinkImage;
        /// <summary>
        /// This column is marked not nullable, unlike StrLinkImage2. A new instance leaves it null
        /// until it is set.
        /// </summary>
        public string StrLinkImage
        {
            get { return _strLinkImage; }
            set { SetProperty(ref _strLinkImage, value, nameof(StrLinkImage)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: StrRGB_Ubi
        ///</para>
        /// <para>        
        ///Type: varchar(12)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private string _strRGB_Ubi;
        /// <summary>
        /// varchar(12) means values longer than 12 characters do not fit the column.
        /// </summary>
        public string StrRGB_Ubi
        {
            get { return _strRGB_Ubi; }
            set { SetProperty(ref _strRGB_Ubi, value, nameof(StrRGB_Ubi)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: BitDomicilios
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private bool _bitDomicilios;
        public bool BitDomicilios
        {
            get { return _bitDomicilios; }
            set { SetProperty(ref _bitDomicilios, value, nameof(BitDomicilios)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: BitMostrarEnVisorMesas
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private bool _bitMostrarEnVisorMesas;
        public bool BitMostrarEnVisorMesas
        {
            get { return _bitMostrarEnVisorMesas; }
            set { SetProperty(ref _bitMostrarEnVisorMesas, value, nameof(BitMostrarEnVisorMesas)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: StrTipoubicacion
        ///</para>
        /// <para>        
        ///Type: varchar(10)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _strTipoubicacion;
        /// <summary>
        /// This refers to Merlin_br_ubicacionesTipos.StrTipoUbicacion and may be null, so a
        /// location can have no type. Note the lowercase u: nameof passes this exact spelling to
        /// notifications.
        /// </summary>
        public string StrTipoubicacion
        {
            get { return _strTipoubicacion; }
            set { SetProperty(ref _strTipoubicacion, value, nameof(StrTipoubicacion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: StrLinkImage2
        ///</para>
        /// <para>        
        ///Type: varchar(400)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _strLinkImage2;
        public string StrLinkImage2
        {
            get { return _strLinkImage2; }
            set { SetProperty(ref _strLinkImage2, value, nameof(StrLinkImage2)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Ubicaciones
        ///</para>
        /// <para>
        ///Table Field Name: IntNumeroCopiasFactura
        ///</para>
        /// <para>        
        ///Type: int
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private int _intNumeroCopiasFactura;
        /// <summary>
        /// The column is int and not nullable. A new instance starts at 0 until it is set.
        /// </summary>
        public int IntNumeroCopiasFactura
        {
            get { return _intNumeroCopiasFactura; }
            set { SetProperty(ref _intNumeroCopiasFactura, value, nameof(IntNumeroCopiasFactura)); }
        }
        /// <summary>
        ///<para>Referneces from: Merlin_BR_Mesas.IntIdUbicacion</para>
        ///<para>Navigation property</para>
        /// <para>Name: Merlin_BR_Mesas</para> 
        ///</summary>
        private ICollection<Merlin_BR_Mesas> _merlin_BR_Mesas;
        /// <summary>
        /// This holds the tables whose IntIdUbicacion equals this location's key. It is virtual so
        /// a derived type can override it.
        /// </summary>
        public virtual ICollection<Merlin_BR_Mesas> Merlin_BR_Mesas
        {
            get { return _merlin_BR_Mesas; }
            set { SetProperty(ref _merlin_BR_Mesas, value, nameof(Merlin_BR_Mesas)); }
        }
        /// <summary>
        ///<para>Referneces to: Merlin_br_ubicacionesTipos.StrTipoUbicacion</para>
        ///<para>Navigation property</para>
        /// <para>Name: Merlin_br_ubicacionesTipos</para> 
        ///</summary>
        private Merlin_br_ubicacionesTipos _merlin_br_ubicacionesTipos;
        /// <summary>
        /// This is the inverse of Merlin_br_ubicacionesTipos.Merlin_BR_Ubicaciones. Both sides
        /// reference each other, so any walk that follows both directions meets a cycle.
        /// </summary>
        public virtual Merlin_br_ubicacionesTipos Merlin_br_ubicacionesTipos
        {
            get { return _merlin_br_ubicacionesTipos; }
            set { SetProperty(ref _merlin_br_ubicacionesTipos, value, nameof(Merlin_br_ubicacionesTipos)); }
        }

        /// <summary>
        /// The collection starts empty rather than null, so callers can add tables without a null
        /// check. The public setter can still replace it later, including with null.
        /// </summary>
        public Merlin_BR_Ubicaciones()
        {
            // This is assigned through the property, so it goes through SetProperty like any later
            // change.
            Merlin_BR_Mesas = new HashSet<Merlin_BR_Mesas>();
        }
    }
}
