/*
 * Heads a group of flexible parameters: an id and name for the group, image data held both as a
 * string and as a nullable int, a BitNoCrearNodo flag, a container object name, and an
 * ObservableCollection of Merlin_parametrosEmpresa_Flex items. The constructor creates that
 * collection through its setter, so a new header starts with an empty, non-null list. All other
 * members keep their defaults until assigned, and every setter passes its value to SetProperty
 * along with its name as a string.
 */
using EvvaRex;
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations;
using System.CodeDom.Compiler;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_parametrosEmpresa_Flex_Enc: BaseModel 
    {
        public  Merlin_parametrosEmpresa_Flex_Enc()
		{
            // Going through the setter means SetProperty runs during construction; the backing
            // field is null before this line.
            this.Merlin_parametrosEmpresa_Flex = new ObservableCollection<Merlin_parametrosEmpresa_Flex>();
            
        }
        private int _IntIdGrupoParametros;
        public  int IntIdGrupoParametros
        {
            get
            {
                return _IntIdGrupoParametros;
            }
            set
            {
                SetProperty(ref _IntIdGrupoParametros, value, "IntIdGrupoParametros");
                
            }
        }
        /// <summary>
        /// A plain string with no length or emptiness check here.
        /// </summary>
        private string _StrGrupoParametros;
        public  string StrGrupoParametros
        {
            get
            {
                return _StrGrupoParametros;
            }
            set
            {
                SetProperty(ref _StrGrupoParametros, value, "StrGrupoParametros");
                
            }
        }
        private string _StrRutaImagen;
        public  string StrRutaImagen
        {
            get
            {
                return _StrRutaImagen;
            }
            set
            {
                SetProperty(ref _StrRutaImagen, value, "StrRutaImagen");
                
            }
        }
        /// <summary>
        /// StrIdimagen and IntIdimagen are separate properties with no conversion between them; one
        /// may be set while the other stays null.
        /// </summary>
        private string _StrIdimagen;
        public  string StrIdimagen
        {
            get
            {
                return _StrIdimagen;
            }
            set
            {
                SetProperty(ref _StrIdimagen, value, "StrIdimagen");
                
            }
        }
        /// <summary>
        /// Nullable, so null marks an unset value as distinct from 0.
        /// </summary>
        private int? _IntIdimagen;
        public  int? IntIdimagen
        {
            get
            {
                return _IntIdimagen;
            }
            set
            {
                SetProperty(ref _IntIdimagen, value, "IntIdimagen");
                
            }
        }
        /// <summary>
        /// A plain bool that reads false until assigned; this class only stores it.
        /// </summary>
        private bool _BitNoCrearNodo;
        public  bool BitNoCrearNodo
        {
            get
            {
                return _BitNoCrearNodo;
            }
            set
            {
                SetProperty(ref _BitNoCrearNodo, value, "BitNoCrearNodo");
                
            }
        }
        /// <summary>
        /// Stored as a name string only; nothing here looks up or checks the object it names.
        /// </summary>
        private string _StrNombreObjetoContenedor;
        public  string StrNombreObjetoContenedor
        {
            get
            {
                return _StrNombreObjetoContenedor;
            }
            set
            {
                SetProperty(ref _StrNombreObjetoContenedor, value, "StrNombreObjetoContenedor");
                
            }
        }
        /// <summary>
        /// Ignored by sqlite-net, so the collection is not saved with the header; callers must fill
        /// it, and adding items does not set any group id on them.
        /// </summary>
        private ObservableCollection<Merlin_parametrosEmpresa_Flex> _Merlin_parametrosEmpresa_Flex;
        [SQLite.IgnoreAttribute()]
        public virtual  ObservableCollection<Merlin_parametrosEmpresa_Flex> Merlin_parametrosEmpresa_Flex
        {
            get
            {
                return _Merlin_parametrosEmpresa_Flex;
            }
            set
            {
                SetProperty(ref _Merlin_parametrosEmpresa_Flex, value, "Merlin_parametrosEmpresa_Flex");
                
            }
        }

    } 
} 
