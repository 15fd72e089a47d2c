/*
 * Describes how a tag group applies to a taggable entity: the entity id, the group number, an
 * expected count and a multiplicity text, each set through the base model's SetProperty. The group
 * and entity objects are kept out of the SQLite mapping, so the table row holds only these four
 * values.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_Tags_GruposEntidad: BaseModel
	{
        
        private int _IdEntidad;
        public int IdEntidad
        { get { return _IdEntidad; } set { SetProperty(ref _IdEntidad, value); } }
        
        private int _Grupo;
        public int Grupo
        { get { return _Grupo; } set { SetProperty(ref _Grupo, value); } }
        
        /// <summary>
        /// The expected count and the multiplicity are stored as given; this model does not check
        /// one against the other or against any group contents.
        /// </summary>
        private int _CantidadEsperada;
        public int CantidadEsperada
        { get { return _CantidadEsperada; } set { SetProperty(ref _CantidadEsperada, value); } }
        
        private string _Multiplicidad;
        public string Multiplicidad
        { get { return _Multiplicidad; } set { SetProperty(ref _Multiplicidad, value); } }
        private EvvaRex_GrupoTag _EvvaRex_GrupoTag ;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_GrupoTag EvvaRex_GrupoTag { get {     
            return _EvvaRex_GrupoTag; } set { SetProperty(ref _EvvaRex_GrupoTag, value); } }

        private EvvaRex_Tags_EntidadesEtiquetables _EvvaRex_Tags_EntidadesEtiquetables ;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Tags_EntidadesEtiquetables EvvaRex_Tags_EntidadesEtiquetables { get {     
            return _EvvaRex_Tags_EntidadesEtiquetables; } set { SetProperty(ref _EvvaRex_Tags_EntidadesEtiquetables, value); } }
    }
}
