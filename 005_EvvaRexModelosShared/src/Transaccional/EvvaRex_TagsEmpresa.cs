/*
 * Attaches a tag to a company by pairing the tag id with an integer company id and an optional
 * text value, each set through the base model's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_TagsEmpresa: BaseModel
	{
        
        private int _IdTag;
        public int IdTag
        { get { return _IdTag; } set { SetProperty(ref _IdTag, value); } }
        
        private int _IntIdEmpresa;
        public int IntIdEmpresa
        { get { return _IntIdEmpresa; } set { SetProperty(ref _IntIdEmpresa, value); } }
        
        private string _ValorAdjunto;
        public string ValorAdjunto
        { get { return _ValorAdjunto; } set { SetProperty(ref _ValorAdjunto, value); } }
        private EvvaRex_Tags _EvvaRex_Tags ;
        /// <summary>
        /// The linked tag object is left out of the SQLite table and only IdTag is stored, so this
        /// reference is null until something assigns it.
        /// </summary>
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Tags EvvaRex_Tags { get {     
            return _EvvaRex_Tags; } set { SetProperty(ref _EvvaRex_Tags, value); } }
    }
}
