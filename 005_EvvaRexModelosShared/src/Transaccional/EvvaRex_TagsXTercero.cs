/*
 * Attaches a tag to an entity identified by a decimal id, with a text value, all set through the
 * base model's SetProperty. The related contract and tag objects are excluded from the SQLite
 * mapping, so only the ids and the value reach the table.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_TagsXTercero: BaseModel
	{
        
        private int _IdTag;
        public int IdTag
        { get { return _IdTag; } set { SetProperty(ref _IdTag, value); } }
        
        /// <summary>
        /// Decimal rather than int, unlike IdTag.
        /// </summary>
        private decimal _IdEntidad;
        public decimal IdEntidad
        { get { return _IdEntidad; } set { SetProperty(ref _IdEntidad, value); } }
        
        private string _ValorAdjunto;
        public string ValorAdjunto
        { get { return _ValorAdjunto; } set { SetProperty(ref _ValorAdjunto, value); } }
        private Merlin_Contratos _Merlin_Contratos ;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos { get {     
            return _Merlin_Contratos; } set { SetProperty(ref _Merlin_Contratos, value); } }

        private EvvaRex_Tags _EvvaRex_Tags ;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Tags EvvaRex_Tags { get {     
            return _EvvaRex_Tags; } set { SetProperty(ref _EvvaRex_Tags, value); } }
    }
}
