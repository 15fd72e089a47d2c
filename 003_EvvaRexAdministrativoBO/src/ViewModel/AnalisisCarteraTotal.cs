/*
 * Holds one row of data: a RubroCartera category, an optional decimal Valor and a decimal Factor,
 * each assigned through the base class's SetProperty.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class AnalisisCarteraTotal : BaseModel
    {
        EnumDetail<RubroCartera> _Rubro;
        public EnumDetail<RubroCartera> Rubro
        {
            get { return _Rubro; }
            set { SetProperty(ref _Rubro, value); }
        }

        decimal? _Valor;
        /// <summary>
        /// Nullable, so a row may have no Valor at all, unlike Factor, which starts at zero when
        /// never set.
        /// </summary>
        public decimal? Valor
        {
            get { return _Valor; }
            set { SetProperty(ref _Valor, value); }
        }

        decimal _Factor;
        public decimal Factor
        {
            get { return _Factor; }
            set { SetProperty(ref _Factor, value); }
        }
    }
}
