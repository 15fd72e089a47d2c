/*
 * Pairs a tag id with a concept id and an attached text value, as plain notifying fields with no
 * logic. ValorAdjunto starts null and both ids start at zero until assigned.
 */
namespace EvvaRex.Modelos.Shared {
    public class 
        EvvaRex_vw_TagsXItem :
        EvvaRex.Modelos.Shared.Base.BaseModel 
    {

        public EvvaRex_vw_TagsXItem()
        {
        }
        private int _idTag;
        public int IdTag {
            get { return _idTag; }
            set { SetProperty(ref _idTag, value); }
        }
        private decimal _numIdConcepto;
        public decimal NumIdConcepto {
            get { return _numIdConcepto; }
            set { SetProperty(ref _numIdConcepto, value); }
        }
        private string _valorAdjunto;
        public string ValorAdjunto {
            get { return _valorAdjunto; }
            set { SetProperty(ref _valorAdjunto, value); }
        }

	}

}
