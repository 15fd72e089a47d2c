namespace EvvaRex.Modelos.Shared {
    /// <summary>
    /// Tag definition within the group IdGrupoTag. IdTag is the key that EvvaRex_vw_TagsXItem rows
    /// match by value; the two types hold plain fields with no object reference between them.
    /// </summary>
    public class 
        EvvaRex_vw_BR_Tags :
        EvvaRex.Modelos.Shared.Base.BaseModel 
    {

        public EvvaRex_vw_BR_Tags()
        {
        }
        private int _idGrupoTag;
        public int IdGrupoTag {
            get { return _idGrupoTag; }
            set { SetProperty(ref _idGrupoTag, value); }
        }
        private int _idTag;
        public int IdTag {
            get { return _idTag; }
            set { SetProperty(ref _idTag, value); }
        }
        private string _nombreTag;
        public string NombreTag {
            get { return _nombreTag; }
            set { SetProperty(ref _nombreTag, value); }
        }
        private bool _requiereValorAdjunto;
        public bool RequiereValorAdjunto {
            get { return _requiereValorAdjunto; }
            set { SetProperty(ref _requiereValorAdjunto, value); }
        }
        private string _asset;
        public string Asset {
            get { return _asset; }
            set { SetProperty(ref _asset, value); }
        }

	}

}
