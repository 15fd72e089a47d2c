/*
 * Attaches a tag to a billing concept, storing the tag id, the concept id and a free text value
 * through the base model's SetProperty. The SQLite mapping ignores the concept and tag objects
 * themselves, so the row holds only the two ids and the value.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
namespace EvvaRex.Modelos.Shared.Transaccional
{
	public class EvvaRex_TagsXItem: BaseModel
	{
        
        private int _IdTag;
        public int IdTag
        { get { return _IdTag; } set { SetProperty(ref _IdTag, value); } }
        
        /// <summary>
        /// The concept id is a decimal, unlike the int tag id beside it.
        /// </summary>
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        { get { return _NumIdConcepto; } set { SetProperty(ref _NumIdConcepto, value); } }
        
        private string _ValorAdjunto;
        public string ValorAdjunto
        { get { return _ValorAdjunto; } set { SetProperty(ref _ValorAdjunto, value); } }
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion ;
        [SQLite.IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get {     
            return _Merlin_ConceptosFacturacion; } set { SetProperty(ref _Merlin_ConceptosFacturacion, value); } }

        private EvvaRex_Tags _EvvaRex_Tags ;
        [SQLite.IgnoreAttribute]
        public virtual EvvaRex_Tags EvvaRex_Tags { get {     
            return _EvvaRex_Tags; } set { SetProperty(ref _EvvaRex_Tags, value); } }
    }
}
