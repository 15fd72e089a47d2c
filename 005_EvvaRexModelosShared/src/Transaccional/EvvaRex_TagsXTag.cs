/*
 * Links one tag to another: IdTag and IdMetaTag name the two tags and ValorAdjunto holds a text
 * value, all set through the base model's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_TagsXTag: BaseModel
	{
        
        private int _IdTag;
        public int IdTag
        { get { return _IdTag; } set { SetProperty(ref _IdTag, value); } }
        
        private int _IdMetaTag;
        public int IdMetaTag
        { get { return _IdMetaTag; } set { SetProperty(ref _IdMetaTag, value); } }
        
        private string _ValorAdjunto;
        public string ValorAdjunto
        { get { return _ValorAdjunto; } set { SetProperty(ref _ValorAdjunto, value); } }
        private EvvaRex_Tags _EvvaRex_Tags ;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Tags EvvaRex_Tags { get {     
            return _EvvaRex_Tags; } set { SetProperty(ref _EvvaRex_Tags, value); } }

        /// <summary>
        /// This is a second reference of the same tag type, since the row names two tags. Like the
        /// first it is skipped by SQLite, and nothing here pairs either reference with a particular
        /// id.
        /// </summary>
        private EvvaRex_Tags _EvvaRex_Tags1 ;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Tags EvvaRex_Tags1 { get {     
            return _EvvaRex_Tags1; } set { SetProperty(ref _EvvaRex_Tags1, value); } }
    }
}
