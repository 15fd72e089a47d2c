/*
 * Holds a PDF file's path and name and whether it has been printed, each stored through
 * SetProperty from BaseModel.
 */
using System;

namespace EvvaRex.Modelos.Shared.Base
{
    public class PDFInfo : BaseModel
    {
        public String Ruta
        {
            get
            {
                return _Ruta;
            }
            set
            {
                SetProperty(ref _Ruta, value);
            }
        }
        public String Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        /// <summary>
        /// False on a new instance.
        /// </summary>
        public bool Impreso
        {
            get { return _Impreso; }
            set { SetProperty(ref _Impreso, value); }
        }


        private String _Ruta;
        private String _Name;
        private bool _Impreso;
    }
}
