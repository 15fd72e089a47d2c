/*
 * Collects the settings read for one document: an int category, a mode, three flags, a
 * compatibility code, a module id, two optional dates and an optional count. Each property stores
 * its value through SetProperty from BaseModel, and each getter returns the field unchanged. No
 * rule here links the flags to one another, so a row may carry both BitAfectaCuentasxCobrar and
 * BitAfectaCuentasPorPagar as true.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_DocumentSettingsCartera : BaseModel
    {
        #region Variables
        private string _StrIdDocumento;
        private int _RubroCartera;
        private int _ModoAplicarDocACartera;
        private bool _BitAfectaCuentasxCobrar;
        private bool _BitAfectaCuentasPorPagar;
        private bool _BitTransaccionCredito;
        private int _CompatibilidadCartera;
        private int _IntIdModulo;
        private DateTime? _DatFechaDocumento;
        /// <summary>
        /// Both dates are nullable and independent, and nothing checks that DatFechaVencimiento
        /// falls on or after DatFechaDocumento. DatFechaVencimiento - DatFechaDocumento yields a
        /// nullable TimeSpan that is null if either date is missing.
        /// </summary>
        private DateTime? _DatFechaVencimiento;
        /// <summary>
        /// Nullable int, so null and 0 are distinct; reading .Value on null throws
        /// InvalidOperationException, while GetValueOrDefault() returns 0.
        /// </summary>
        private int? _NumCuotasCuentaCorriente;
        #endregion

        #region Propiedades
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public int RubroCartera
        {
            get { return _RubroCartera; }
            set { SetProperty(ref _RubroCartera, value); }
        }
        public int ModoAplicarDocACartera
        {
            get { return _ModoAplicarDocACartera; }
            set { SetProperty(ref _ModoAplicarDocACartera, value); }
        }
        public bool BitAfectaCuentasxCobrar
        {
            get { return _BitAfectaCuentasxCobrar; }
            set { SetProperty(ref _BitAfectaCuentasxCobrar, value); }
        }
        public bool BitAfectaCuentasPorPagar
        {
            get { return _BitAfectaCuentasPorPagar; }
            set { SetProperty(ref _BitAfectaCuentasPorPagar, value); }
        }
        public bool BitTransaccionCredito
        {
            get { return _BitTransaccionCredito; }
            set { SetProperty(ref _BitTransaccionCredito, value); }
        }
        public int CompatibilidadCartera
        {
            get { return _CompatibilidadCartera; }
            set { SetProperty(ref _CompatibilidadCartera, value); }
        }
        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set { SetProperty(ref _IntIdModulo, value); }
        }
        public DateTime? DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { SetProperty(ref _DatFechaDocumento, value); }
        }
        public DateTime? DatFechaVencimiento
        {
            get { return _DatFechaVencimiento; }
            set { SetProperty(ref _DatFechaVencimiento, value); }
        }
        public int? NumCuotasCuentaCorriente
        {
            get { return _NumCuotasCuentaCorriente; }
            set { SetProperty(ref _NumCuotasCuentaCorriente, value); }
        }
        #endregion
    }
}
