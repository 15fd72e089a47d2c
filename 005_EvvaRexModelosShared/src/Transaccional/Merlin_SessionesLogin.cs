using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Login session under which a cash register cut was made; the X-cut ticket prints the
    /// company document (licence) of the session in its footer.
    /// </summary>
    public class Merlin_SessionesLogin : BaseModel
    {
        private string _StrDocumentoEmpresa;
        public string StrDocumentoEmpresa
        {
            get { return _StrDocumentoEmpresa; }
            set { SetProperty(ref _StrDocumentoEmpresa, value, "StrDocumentoEmpresa"); }
        }
    }
}
