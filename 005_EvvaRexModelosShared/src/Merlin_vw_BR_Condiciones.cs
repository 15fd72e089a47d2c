using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    /// <summary>
    ///Used by repository Merlin_vw_BR_CondicionesRepository.
    ///<para>
    ///Table: Merlin_vw_BR_Condiciones
    ///</para>
    ///<para>
    ///Primary Keys:
    ///<br> - IntIdGrupoCondiciones</br>
    ///<br> - StrCondicion</br>
    ///<br> - IntIdCondicion</br>
    ///<br> - StrDescripcionGrupo</br>
    ///</para>
    ///</summary>   
    public class Merlin_vw_BR_Condiciones : BaseModel
    {
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_Condiciones
        ///</para>
        /// <para>
        ///Table Field Name: IntIdGrupoCondiciones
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
        private int _intIdGrupoCondiciones;
        /// <summary>
        /// This is one of a four-column key that includes the texts StrCondicion and
        /// StrDescripcionGrupo. Editing either text changes which row this object denotes.
        /// </summary>
        public int IntIdGrupoCondiciones
        {
            get { return _intIdGrupoCondiciones; }
            set { SetProperty(ref _intIdGrupoCondiciones, value, nameof(IntIdGrupoCondiciones)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_Condiciones
        ///</para>
        /// <para>
        ///Table Field Name: StrCondicion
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
        private string _strCondicion;
        public string StrCondicion
        {
            get { return _strCondicion; }
            set { SetProperty(ref _strCondicion, value, nameof(StrCondicion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_Condiciones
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
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private int _intIdCondicion;
        /// <summary>
        /// The same IntIdCondicion can appear under different groups, because the key also includes
        /// the group and both texts.
        /// </summary>
        public int IntIdCondicion
        {
            get { return _intIdCondicion; }
            set { SetProperty(ref _intIdCondicion, value, nameof(IntIdCondicion)); }
        }
        /// <summary>
        ///<para>
        ///Database table: Merlin_vw_BR_Condiciones
        ///</para>
        /// <para>
        ///Table Field Name: StrDescripcionGrupo
        ///</para>
        /// <para>        
        ///Type: nchar(100)
        ///</para>
        /// <para>
        ///Nullable: False
        ///</para>
        ///<para>
        ///Primary Key
        ///</para>
        /// </summary>
        private string _strDescripcionGrupo;
        /// <summary>
        /// nchar(100) is fixed length, so values read back can be space-padded to 100 characters.
        /// Since this is a key part, an untrimmed and a trimmed text compare unequal as strings.
        /// </summary>
        public string StrDescripcionGrupo
        {
            get { return _strDescripcionGrupo; }
            set { SetProperty(ref _strDescripcionGrupo, value, nameof(StrDescripcionGrupo)); }
        }

    }
}
