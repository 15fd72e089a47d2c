/*
 * Holds one row of three strings and a start and end DateTime, each written through SetProperty
 * from BaseModel, with no validation.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional {
    public class Merlin_vw_nm_HorarioLaboral:BaseModel {
        #region Variables

        private string _StrNitUsuario;
        private string _StrNombreUsuario;
        private string _StrDescripcionTurno;
        /// <summary>
        /// Both values are full DateTime values defaulting to DateTime.MinValue. No check requires
        /// DatHoraFinal to come after DatHoraInicial, so a range that crosses midnight is stored as
        /// given.
        /// </summary>
        private DateTime _DatHoraInicial;
        private DateTime _DatHoraFinal;
        #endregion
        #region Propiedades
        public string StrNitUsuario { get => _StrNitUsuario; set => SetProperty ( ref _StrNitUsuario , value ); }
        public string StrNombreUsuario { get => _StrNombreUsuario; set => SetProperty ( ref _StrNombreUsuario , value ); }
        public string StrDescripcionTurno { get => _StrDescripcionTurno; set => SetProperty ( ref _StrDescripcionTurno , value ); }
        public DateTime DatHoraInicial { get => _DatHoraInicial; set => SetProperty ( ref _DatHoraInicial , value ); }
        public DateTime DatHoraFinal { get => _DatHoraFinal; set => SetProperty ( ref _DatHoraFinal , value ); }
        #endregion
        #region Construstores
        #endregion
    }
}
