/*
 * Holds one row of eight values, each backed by a private field and written through SetProperty
 * from BaseModel, with no constructor or validation of its own.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional {
    public class Merlin_vw_nm_ListadoEmpleados:BaseModel {
        #region Variables

        /// <summary>
        /// NumIdContrato and NumContratoNumero are decimals, so an unassigned one reads 0m, and
        /// numeric keys larger than the int range still fit.
        /// </summary>
        private decimal _NumIdContrato;
        private decimal _NumContratoNumero;
        private string _StrNitUsuario;
        private string _StrNombreUsuario;
        /// <summary>
        /// IntIdCentroDeCostos is an int?, so null stays distinct from id 0. StrIniciales and
        /// StrNombreCentroDeCostos are plain strings that may be null independently of it.
        /// </summary>
        private int? _IntIdCentroDeCostos;
        private string _StrIniciales;
        private string _StrNombreCentroDeCostos;
        /// <summary>
        /// BitEmpleado defaults to false on a new instance until a caller sets it.
        /// </summary>
        private bool _BitEmpleado;
        #endregion
        #region Propiedades
        public decimal NumIdContrato { get => _NumIdContrato; set => SetProperty ( ref _NumIdContrato , value ); }
        public decimal NumContratoNumero { get => _NumContratoNumero; set => SetProperty ( ref _NumContratoNumero , value ); }
        public string StrNitUsuario { get => _StrNitUsuario; set => SetProperty ( ref _StrNitUsuario , value ); }
        public string StrNombreUsuario { get => _StrNombreUsuario; set => SetProperty ( ref _StrNombreUsuario , value ); }
        public int? IntIdCentroDeCostos { get => _IntIdCentroDeCostos; set => SetProperty ( ref _IntIdCentroDeCostos , value ); }
        public string StrIniciales { get => _StrIniciales; set => SetProperty ( ref _StrIniciales , value ); }
        public string StrNombreCentroDeCostos { get => _StrNombreCentroDeCostos; set => SetProperty ( ref _StrNombreCentroDeCostos , value ); }
        public bool BitEmpleado { get => _BitEmpleado; set => SetProperty ( ref _BitEmpleado , value ); }
        #endregion
        #region Construstores
        #endregion
    }
}
