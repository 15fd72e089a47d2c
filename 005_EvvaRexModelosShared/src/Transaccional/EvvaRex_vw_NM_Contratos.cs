/*
 * Small record pairing a row id with an optional contract id, a user's tax id and name, and an
 * active flag, each exposed through a property that writes via the inherited SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;


namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_NM_Contratos : BaseModel
    {
        #region Campos
        private decimal _Id;
        /// <summary>
        /// Unlike Id, this id is nullable, so a row can carry no contract. Check HasValue before
        /// using .Value, which throws when the value is null.
        /// </summary>
        private decimal? _NumIdContrato;
        private string _StrNitUsuario;
        /// <summary>
        /// Plain bool, so an instance whose flag was never set reads false.
        /// </summary>
        private bool _ContratoActivo;
        private string _StrNombreUsuario;
        #endregion
        #region Propiedades
        public decimal Id
        {
            get { return _Id; }
            set { this.SetProperty(ref _Id, value); }
        }

        public decimal? NumIdContrato
        {
            get { return _NumIdContrato; }
            set { this.SetProperty(ref _NumIdContrato, value); }
        }

        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { this.SetProperty(ref _StrNitUsuario, value); }
        }

        public bool ContratoActivo
        {
            get { return _ContratoActivo; }
            set { this.SetProperty(ref _ContratoActivo, value); }
        }

        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { this.SetProperty(ref _StrNombreUsuario, value); }
        }
        #endregion
    }
}
