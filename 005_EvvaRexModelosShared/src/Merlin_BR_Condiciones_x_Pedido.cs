using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_BR_Condiciones_x_PedidoRepository.
    ///<para>
    ///Table: Merlin_BR_Condiciones_x_Pedido
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - StrIdDocumento</br>
    ///<br> - NumIdTransaccion</br>
    ///</para>
    ///</summary>   
    public class Merlin_BR_Condiciones_x_Pedido : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Condiciones_x_Pedido
        ///</para>
        /// <para>
        ///Table Field Name: StrIdDocumento
        ///</para>
        /// <para>        
        ///Type: varchar(30)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private string _strIdDocumento;
        /// <summary>
        /// Together with NumIdTransaccion this forms the listed key. A document id alone does not
        /// pick out a row, so both values must be set before a row can be matched.
        /// </summary>
        public string StrIdDocumento
        {
            get { return _strIdDocumento; }
            // nameof ties the notified name to the property, so renaming the property keeps change
            // notifications in step.
            set { SetProperty(ref _strIdDocumento, value, nameof(StrIdDocumento)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Condiciones_x_Pedido
        ///</para>
        /// <para>
        ///Table Field Name: NumIdTransaccion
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
        private decimal _numIdTransaccion;
        /// <summary>
        /// The column is numeric(30,0), so it is held as a decimal. Scale 0 means the stored value
        /// is always a whole number, such as 1045, never 1045.5.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _numIdTransaccion; }
            set { SetProperty(ref _numIdTransaccion, value, nameof(NumIdTransaccion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Condiciones_x_Pedido
        ///</para>
        /// <para>
        ///Table Field Name: IntIdCondicion
        ///</para>
        /// <para>        
        ///Type: int
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private int _intIdCondicion;
        /// <summary>
        /// This is not part of the listed key. A different condition id for the same document and
        /// transaction therefore updates the row rather than adding one.
        /// </summary>
        public int IntIdCondicion
        {
            get { return _intIdCondicion; }
            set { SetProperty(ref _intIdCondicion, value, nameof(IntIdCondicion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_BR_Condiciones_x_Pedido
        ///</para>
        /// <para>
        ///Table Field Name: IntIdCEN
        ///</para>
        /// <para>        
        ///Type: smallint
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        /// </summary>
        private short _intIdCEN;
        /// <summary>
        /// smallint maps to short, so only -32768 to 32767 fit. An int value above 32767 must be
        /// range-checked before it is cast here.
        /// </summary>
        public short IntIdCEN
        {
            get { return _intIdCEN; }
            set { SetProperty(ref _intIdCEN, value, nameof(IntIdCEN)); }
        }


    }
}
