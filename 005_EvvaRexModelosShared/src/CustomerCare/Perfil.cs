/*
 * Holds a profile record with a logistics id, an id and a mode description. Each value sits in a
 * private backing field and is written only through BaseModel.SetProperty.
 */
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.CustomerCare
{
    public class Perfil : BaseModel
    {

        private int _IdLogistica;

        public int IdLogistica
        {
            get { return _IdLogistica; }
            set { SetProperty(ref _IdLogistica, value); }
        }


        private int _Id;

        public int Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }
        private string _DescripcionModo;

        public string DescripcionModo
        {
            get { return _DescripcionModo; ; }
            set { SetProperty(ref _DescripcionModo, value); }
        }
    }
}
