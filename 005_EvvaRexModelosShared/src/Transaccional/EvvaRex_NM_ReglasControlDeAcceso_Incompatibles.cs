/*
 * Stores one pairing that marks rule IdRegla as not compatible with rule IdReglaNoCompatible. The
 * class does not check that the two ids differ, and it does not check that a reverse pairing
 * already exists.
 */
namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_NM_ReglasControlDeAcceso_Incompatibles : Base.BaseModel
    {

        private int _Id;
        public int Id
        {
            get { return _Id; }
            set
            {
                SetProperty(ref _Id, value);
            }
        }


        private int _IdRegla;
        public int IdRegla
        {
            get { return _IdRegla; }
            set
            {
                SetProperty(ref _IdRegla, value);
            }
        }

        private int _IdReglaNoCompatible;
        public int IdReglaNoCompatible
        {
            get { return _IdReglaNoCompatible; }
            set
            {
                SetProperty(ref _IdReglaNoCompatible, value);
            }
        }


    }
}
