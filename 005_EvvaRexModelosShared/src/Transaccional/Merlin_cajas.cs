/*
 * Models a cash register: its name, associated station, role flags, bank and accounting accounts,
 * currency, audit fields and the time of its last cut. It also exposes three child collections
 * (cash movements, sites and corte X headers) and a currency link. All of these are marked
 * [Ignore] and filled separately. Each property stores its value through BaseModel.SetProperty.
 */
using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_cajas : BaseModel
    {
        /// <summary>
        /// The constructor creates all three collections so they are never null on a new register.
        /// Merlin_Monedas is not created here and starts null.
        /// </summary>
        public Merlin_cajas()
        {
            this.Merlin_Movimientos_Caja = new ObservableCollection<Merlin_Movimientos_Caja>();
            // Uses the fully qualified ObservableCollection name, which resolves to the same type
            // as the other two collections.
            this.EvvaRex_Sedes = new System.Collections.ObjectModel.ObservableCollection<EvvaRex_Sedes>();
            this.Merlin_Movimientos_Caja_CteX_Enc = new ObservableCollection<Merlin_Movimientos_Caja_CteX_Enc>();
        }
        public int IntIdCaja { get => _IntIdCaja; set => this.SetProperty(ref _IntIdCaja, value); }
        public string StrNombreCaja { get => _StrNombreCaja; set => this.SetProperty(ref _StrNombreCaja, value); }
        public string StrEstacionAsociada { get => _StrEstacionAsociada; set => this.SetProperty(ref _StrEstacionAsociada, value); }
        /// <summary>
        /// The role flags all start false, so a new register is neither general nor allowed to
        /// receive transfers or outflows until they are set.
        /// </summary>
        public bool BitEsCajaGeneral { get => _BitEsCajaGeneral; set => this.SetProperty(ref _BitEsCajaGeneral, value); }
        public bool BitRecibeTraslados { get => _BitRecibeTraslados; set => this.SetProperty(ref _BitRecibeTraslados, value); }
        public bool BitPermiteSalidas { get => _BitPermiteSalidas; set => this.SetProperty(ref _BitPermiteSalidas, value); }
        public string StrCodigobanco { get => _StrCodigobanco; set => this.SetProperty(ref _StrCodigobanco, value); }
        public string StrCuentaBancaria { get => _StrCuentaBancaria; set => this.SetProperty(ref _StrCuentaBancaria, value); }
        public string StrCuentaContable { get => _StrCuentaContable; set => this.SetProperty(ref _StrCuentaContable, value); }
        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => this.SetProperty(ref _StrUsuarioCrea, value); }
        public DateTime DatFechaCrea { get => _DatFechaCrea; set => this.SetProperty(ref _DatFechaCrea, value); }
        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => this.SetProperty(ref _StrUsuarioModifica, value); }
        public DateTime? DatFechaModifica { get => _DatFechaModifica; set => this.SetProperty(ref _DatFechaModifica, value); }
        /// <summary>
        /// BitEsCaja is a separate flag from BitEsCajaGeneral; nothing here ties the two together.
        /// </summary>
        public bool BitEsCaja { get => _BitEsCaja; set => this.SetProperty(ref _BitEsCaja, value); }
        public bool BitCorteXDeConfianza { get => _BitCorteXDeConfianza; set => this.SetProperty(ref _BitCorteXDeConfianza, value); }
        /// <summary>
        /// IntIdMoneda is optional; when it is null, the ignored Merlin_Monedas link has no id to
        /// be loaded from.
        /// </summary>
        public int? IntIdMoneda { get => _IntIdMoneda; set => this.SetProperty(ref _IntIdMoneda, value); }
        /// <summary>
        /// IdCajaDestinoCuadre is an int?, the same base type as IntIdCaja, and is left null when
        /// no destination is set.
        /// </summary>
        public int? IdCajaDestinoCuadre { get => _IdCajaDestinoCuadre; set => this.SetProperty(ref _IdCajaDestinoCuadre, value); }
        [Ignore]
        public virtual Merlin_Monedas Merlin_Monedas { get => _Merlin_Monedas; set => this.SetProperty(ref _Merlin_Monedas, value); }
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Caja> Merlin_Movimientos_Caja { get => _Merlin_Movimientos_Caja; set => this.SetProperty(ref _Merlin_Movimientos_Caja, value); }
        /// <summary>
        /// The element type is written with its full namespace but is the same EvvaRex_Sedes used
        /// by the backing field and the constructor.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<EvvaRex.Modelos.Shared.Transaccional.EvvaRex_Sedes> EvvaRex_Sedes { get => _EvvaRex_Sedes; set => this.SetProperty(ref _EvvaRex_Sedes, value); }
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Caja_CteX_Enc> Merlin_Movimientos_Caja_CteX_Enc { get => _Merlin_Movimientos_Caja_CteX_Enc; set => this.SetProperty(ref _Merlin_Movimientos_Caja_CteX_Enc, value); }
        /// <summary>
        /// Backing fields; the collection fields are non-null only because the constructor assigns
        /// them.
        /// </summary>
        private int _IntIdCaja;
        private string _StrNombreCaja;
        private string _StrEstacionAsociada;
        private bool _BitEsCajaGeneral;
        private bool _BitRecibeTraslados;
        private bool _BitPermiteSalidas;
        private string _StrCodigobanco;
        private string _StrCuentaBancaria;
        private string _StrCuentaContable;
        private string _StrUsuarioCrea;
        private DateTime _DatFechaCrea;
        private string _StrUsuarioModifica;
        private DateTime? _DatFechaModifica;
        private bool _BitEsCaja;
        private bool _BitCorteXDeConfianza;
        private int? _IntIdMoneda;
        private int? _IdCajaDestinoCuadre;
        private Merlin_Monedas _Merlin_Monedas;
        private ObservableCollection<Merlin_Movimientos_Caja> _Merlin_Movimientos_Caja;
        private ObservableCollection<EvvaRex_Sedes> _EvvaRex_Sedes;
        private ObservableCollection<Merlin_Movimientos_Caja_CteX_Enc> _Merlin_Movimientos_Caja_CteX_Enc;

        /// <summary>
        /// Date and time of the last cut (corte X) of this cash register.
        /// </summary>
        private DateTime _DatFechaUltimoCorte;
        /// <summary>
        /// DatFechaUltimoCorte is non-nullable, so before any cut is recorded it reads
        /// DateTime.MinValue, not null. It is not marked [Ignore].
        /// </summary>
        public DateTime DatFechaUltimoCorte
        {
            get => _DatFechaUltimoCorte;
            set => SetProperty(ref _DatFechaUltimoCorte, value);
        }
    }
}
