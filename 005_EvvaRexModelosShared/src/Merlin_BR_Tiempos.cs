using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_BR_TiemposRepository.
    ///<para>
    ///Table: Merlin_BR_Tiempos
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - IntIdTiempo</br>
    ///</para>
    ///</summary>   
    public class Merlin_BR_Tiempos : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Tiempos
        ///</para>
        /// <para>
        ///Table Field Name: IntIdTiempo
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
        private int _intIdTiempo;
        /// <summary>
        /// This is the only listed key column, so each IntIdTiempo value identifies exactly one
        /// row.
        /// </summary>
        public int IntIdTiempo
        {
            get { return _intIdTiempo; }
            set { SetProperty(ref _intIdTiempo, value, nameof(IntIdTiempo)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Tiempos
        ///</para>
        /// <para>
        ///Table Field Name: StrDescripcion
        ///</para>
        /// <para>        
        ///Type: varchar(100)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _strDescripcion;
        /// <summary>
        /// The column allows null, so readers must handle a missing description.
        /// </summary>
        public string StrDescripcion
        {
            get { return _strDescripcion; }
            set { SetProperty(ref _strDescripcion, value, nameof(StrDescripcion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Tiempos
        ///</para>
        /// <para>
        ///Table Field Name: IntOrden
        ///</para>
        /// <para>        
        ///Type: int
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private int _intOrden;
        /// <summary>
        /// This is outside the key, so nothing here keeps the values distinct. Two rows may carry
        /// the same IntOrden.
        /// </summary>
        public int IntOrden
        {
            get { return _intOrden; }
            set { SetProperty(ref _intOrden, value, nameof(IntOrden)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Tiempos
        ///</para>
        /// <para>
        ///Table Field Name: NumColor
        ///</para>
        /// <para>        
        ///Type: numeric(11,0)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private decimal _numColor;
        /// <summary>
        /// numeric(11,0) holds whole numbers of up to 11 digits, at most 99,999,999,999. That
        /// exceeds int's maximum of 2,147,483,647, so it is a decimal rather than an int.
        /// </summary>
        public decimal NumColor
        {
            get { return _numColor; }
            set { SetProperty(ref _numColor, value, nameof(NumColor)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Tiempos
        ///</para>
        /// <para>
        ///Table Field Name: BitSistema
        ///</para>
        /// <para>        
        ///Type: bit
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private bool _bitSistema;
        public bool BitSistema
        {
            get { return _bitSistema; }
            set { SetProperty(ref _bitSistema, value, nameof(BitSistema)); }
        }

    }
}
