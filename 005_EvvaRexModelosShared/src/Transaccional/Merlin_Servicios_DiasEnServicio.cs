/*
 * Stores IntIdEmpresa, NumIdTercero and NumClaveCiclo values together with two int day counts.
 * Unlike the neighbouring models, it has no navigation properties and no sqlite-net attributes.
 * Each setter goes through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Servicios_DiasEnServicio : BaseModel
    {
		 
        private int _IntIdEmpresa;
        public int IntIdEmpresa
        { 
            get { return _IntIdEmpresa;}
            set
            {
                SetProperty(ref _IntIdEmpresa, value);
            }
        }
		 
        private decimal _NumIdTercero;
        public decimal NumIdTercero
        { 
            get { return _NumIdTercero;}
            set
            {
                SetProperty(ref _NumIdTercero, value);
            }
        }
		 
        private decimal _NumClaveCiclo;
        public decimal NumClaveCiclo
        { 
            get { return _NumClaveCiclo;}
            set
            {
                SetProperty(ref _NumClaveCiclo, value);
            }
        }
		 
        private int _IntDiasEnServicio;
        public int IntDiasEnServicio
        { 
            get { return _IntDiasEnServicio;}
            set
            {
                SetProperty(ref _IntDiasEnServicio, value);
            }
        }
		 
        /// <summary>
        /// This is stored independently of IntDiasEnServicio. The class does not compare the two or
        /// cap one by the other, so 31 days against 30 expected is accepted as is.
        /// </summary>
        private int _IntDiasEsperadosEnServicio;
        public int IntDiasEsperadosEnServicio
        { 
            get { return _IntDiasEsperadosEnServicio;}
            set
            {
                SetProperty(ref _IntDiasEsperadosEnServicio, value);
            }
        }



	} 
}
