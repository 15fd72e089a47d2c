/*
 * Summary model holding a name with Total, Disponible and Ocupado amounts, all defaulting to 0.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Demanda {
    public class TimeLineInfoInventario:BaseModel {
     string _Name;
        public string Name {
            get => _Name;
            set => SetProperty(ref _Name, value);
        }

        decimal _Total;
        public decimal Total {
            get => _Total;
            set => SetProperty(ref _Total, value);
        }

        /// <summary>
        /// Each amount is stored separately; nothing here keeps Disponible plus Ocupado equal to
        /// Total.
        /// </summary>
        decimal _Disponible;
        public decimal Disponible {
            get => _Disponible;
            set => SetProperty(ref _Disponible, value);
        }

        decimal _Ocupado;
        public decimal Ocupado {
            get => _Ocupado;
            set => SetProperty(ref _Ocupado, value);
        }
    }
}
