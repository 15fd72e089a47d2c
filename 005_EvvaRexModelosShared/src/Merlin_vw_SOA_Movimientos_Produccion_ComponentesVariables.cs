using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariablesRepository.
    ///<para>
    ///Table: Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - NumIdTransaccion</br>
    ///<br> - IdProduccion</br>
    ///<br> - IdFichaTecnica</br>
    ///<br> - NumIdConcepto</br>
    ///<br> - NumCantidad</br>
    ///</para>
    ///</summary>   
    public class Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables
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
        /// This is one of a five-column key that includes NumCantidad. Rows for the same
        /// transaction, production, technical sheet and concept can differ by quantity alone, so
        /// changing NumCantidad changes which row this object denotes.
        /// </summary>
        public decimal NumIdTransaccion
        {
            get { return _numIdTransaccion; }
            set { SetProperty(ref _numIdTransaccion, value, nameof(NumIdTransaccion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables
        ///</para>
        /// <para>
        ///Table Field Name: IdProduccion
        ///</para>
        /// <para>        
        ///Type: varchar(50)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private string _idProduccion;
        /// <summary>
        /// Unlike the numeric ids beside it, this key part is a string of up to 50 characters and
        /// is compared as text.
        /// </summary>
        public string IdProduccion
        {
            get { return _idProduccion; }
            set { SetProperty(ref _idProduccion, value, nameof(IdProduccion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables
        ///</para>
        /// <para>
        ///Table Field Name: IdFichaTecnica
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
        private decimal _idFichaTecnica;
        /// <summary>
        /// numeric(30,0) is held as a decimal with scale 0, so only whole values are stored.
        /// </summary>
        public decimal IdFichaTecnica
        {
            get { return _idFichaTecnica; }
            set { SetProperty(ref _idFichaTecnica, value, nameof(IdFichaTecnica)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables
        ///</para>
        /// <para>
        ///Table Field Name: NumIdConcepto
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
        private decimal _numIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _numIdConcepto; }
            set { SetProperty(ref _numIdConcepto, value, nameof(NumIdConcepto)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables
        ///</para>
        /// <para>
        ///Table Field Name: NumCantidad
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
        private decimal _numCantidad;
        /// <summary>
        /// Scale 0 means the column keeps whole quantities only. A value such as 2.5 cannot be
        /// stored as given. Because this is part of the key, it also decides row identity.
        /// </summary>
        public decimal NumCantidad
        {
            get { return _numCantidad; }
            set { SetProperty(ref _numCantidad, value, nameof(NumCantidad)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_SOA_Movimientos_Produccion_ComponentesVariables
        ///</para>
        /// <para>
        ///Table Field Name: StrIdDocumento
        ///</para>
        /// <para>        
        ///Type: varchar(30)
        ///</para>
        /// <para>
        ///Nullable: True
        ///</para>
        /// </summary>
        private string _strIdDocumento;
        /// <summary>
        /// This is nullable and outside the key, so a movement need not be tied to a document.
        /// </summary>
        public string StrIdDocumento
        {
            get { return _strIdDocumento; }
            set { SetProperty(ref _strIdDocumento, value, nameof(StrIdDocumento)); }
        }


    }
}
