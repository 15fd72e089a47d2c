/*
 * Holds three bindable values for one PDF entry: the strings Ruta and Name and the bool Impreso.
 * Each setter goes through SetProperty, which is inherited from BaseModel.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Base
{
    public class PDFInfo : BaseModel
    {
        private string _Ruta;

        private string _Name;

        private bool _Impreso;

        public string Ruta
        {
            get { return _Ruta; }
            set { SetProperty(ref _Ruta, value); }

        }

        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        public bool Impreso
        {
            get { return _Impreso; }
            set { SetProperty(ref _Impreso, value); }    
        }
    }
}
