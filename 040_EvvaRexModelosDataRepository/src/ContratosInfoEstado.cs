/*
 * Holds the state of a contract in one object: its ids, the user, the associate type, several
 * status flags, dates and addresses. Each setter stores its value through the inherited
 * SetProperty instead of writing the field directly, so whatever BaseModel does on a change
 * applies to every property here.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.DataRepository
{
    /// <summary>
    /// Properties are independent, and the class runs no validation or cross-checks between them.
    /// </summary>
    public class ContratosInfoEstado: BaseModel
    {
        /// <summary>
        /// The backing field and its property form a pair, and SetProperty receives the field by
        /// reference. A new property must follow the same pattern to behave like the others.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }

        private decimal _NumContratoNumero;
        public decimal NumContratoNumero
        {
            get { return _NumContratoNumero; }
            set { SetProperty(ref _NumContratoNumero, value); }
        }

        private string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value); }
        }

        /// <summary>
        /// A plain integer code; no enum or range is enforced here, so any int is accepted.
        /// </summary>
        private int _IntTipoAsociado;
        public int IntTipoAsociado
        {
            get { return _IntTipoAsociado; }
            set { SetProperty(ref _IntTipoAsociado, value); }
        }

        /// <summary>
        /// The four Bit flags are separate booleans. Nothing stops several of them from being true,
        /// or all of them false, at the same time, so callers must read them together.
        /// </summary>
        private bool _BitEstadoInstalacion;
        public bool BitEstadoInstalacion
        {
            get { return _BitEstadoInstalacion; }
            set { SetProperty(ref _BitEstadoInstalacion, value); }
        }

        private bool _BitEstadoContrato;
        public bool BitEstadoContrato
        {
            get { return _BitEstadoContrato; }
            set { SetProperty(ref _BitEstadoContrato, value); }
        }

        private bool _BitEstadoTerminado;
        public bool BitEstadoTerminado
        {
            get { return _BitEstadoTerminado; }
            set { SetProperty(ref _BitEstadoTerminado, value); }
        }

        private bool _BitEstadoSuspendido;
        public bool BitEstadoSuspendido
        {
            get { return _BitEstadoSuspendido; }
            set { SetProperty(ref _BitEstadoSuspendido, value); }
        }

        /// <summary>
        /// Nullable: null means no removal date is recorded, which is not the same as a default
        /// DateTime.
        /// </summary>
        private DateTime? _FechaRetiro;
        public DateTime? FechaRetiro
        {
            get { return _FechaRetiro; }
            set { SetProperty(ref _FechaRetiro, value); }
        }

        /// <summary>
        /// Nullable like FechaRetiro, so a contract may have no installation date.
        /// </summary>
        private DateTime? _DatFechaInstalacion;
        public DateTime? DatFechaInstalacion
        {
            get { return _DatFechaInstalacion; }
            set { SetProperty(ref _DatFechaInstalacion, value); }
        }

        private bool _TerceroInactivo;
        public bool TerceroInactivo
        {
            get { return _TerceroInactivo; }
            set { SetProperty(ref _TerceroInactivo, value); }
        }

        /// <summary>
        /// Billing address and general address are kept apart and may differ or be null
        /// independently.
        /// </summary>
        private string _StrDireccionFacturacion;
        public string StrDireccionFacturacion
        {
            get { return _StrDireccionFacturacion; }
            set { SetProperty(ref _StrDireccionFacturacion, value); }
        }

        private string _StrDireccion;
        public string StrDireccion
        {
            get { return _StrDireccion; }
            set { SetProperty(ref _StrDireccion, value); }
        }
    }
}
