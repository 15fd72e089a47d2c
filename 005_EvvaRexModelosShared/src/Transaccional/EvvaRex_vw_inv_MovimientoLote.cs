/*
 * Holds the ids, quantities and flags of one lot movement: IntIdbodega, StrSentido, IdLote,
 * Cantidad with an optional CantidadOpc, IdProduccion, NumIdConcepto and an optional Factor.
 * Through IColorFlags it also carries a background colour string, a foreground colour string and a
 * State. Setting State stores the value and then hands the object to
 * IColorFlagsHelper.HandleState.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_inv_MovimientoLote : BaseModel, IColorFlags
    {
        private string _BackGroundColor;
        public string BackGroundColor
        {
            get { return _BackGroundColor; }
            set { SetProperty(ref _BackGroundColor, value); }
        }

        private string _ForeGroundColor;
        public string ForeGroundColor
        {
            get { return _ForeGroundColor; }
            set { SetProperty(ref _ForeGroundColor, value); }
        }

        private IColorFlagsState _State;
        public IColorFlagsState State
        {
            get { return _State; }
            // HandleState runs after SetProperty, so it sees _State already holding the new value.
            // It runs on every assignment, including one that repeats the current value or passes
            // null.
            set { SetProperty(ref _State, value); IColorFlagsHelper.HandleState(this, value); }
        }

        private int _IntIdbodega;
        public int IntIdbodega
        {
            get => _IntIdbodega;
            set => SetProperty(ref _IntIdbodega, value);
        }

        private string _StrSentido;
        public string StrSentido
        {
            get => _StrSentido;
            set => SetProperty(ref _StrSentido, value);
        }

        private decimal _Id;
        public decimal Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }

        private decimal _IdLote;
        public decimal IdLote
        {
            get => _IdLote;
            set => SetProperty(ref _IdLote, value);
        }

        private decimal _Cantidad;
        public decimal Cantidad
        {
            get => _Cantidad;
            set => SetProperty(ref _Cantidad, value);
        }

        private string _IdProduccion;
        public string IdProduccion
        {
            get => _IdProduccion;
            set => SetProperty(ref _IdProduccion, value);
        }

        private decimal? _CantidadOpc;
        public decimal? CantidadOpc
        {
            get => _CantidadOpc;
            set => SetProperty(ref _CantidadOpc, value);
        }

        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get => _NumIdConcepto;
            set => SetProperty(ref _NumIdConcepto, value);
        }

        /// <summary>
        /// Nullable, so a row may carry no factor; CantidadOpc is likewise optional, while Cantidad
        /// always holds a decimal.
        /// </summary>
        private int? _Factor;
        public int? Factor
        {
            get => _Factor;
            set => SetProperty(ref _Factor, value);
        }
    }
}
