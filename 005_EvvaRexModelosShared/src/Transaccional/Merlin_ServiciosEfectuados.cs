/*
 * Keeps one record with ids for the service, contract and concept, scheduling and completion dates
 * and notes, invoicing and voiding flags, document references, quantity and metric values, audit
 * users and dates, and replacement addresses. Each property is a private field plus a setter that
 * routes through BaseModel's SetProperty. The constructor creates only the Merlin_Movimientos
 * collection. The contract, service-type and contract-status-history references stay null until
 * assigned. All four navigation properties carry sqlite-net's [Ignore], so they are never part of
 * the stored row and are filled by the code that loads related records.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ServiciosEfectuados : BaseModel
    {
        public Merlin_ServiciosEfectuados()
        {
            Merlin_Movimientos = new ObservableCollection<Merlin_Movimientos>();
        }

        /// <summary>
        /// When sqlite-net maps this class, it takes each column name from the property name unless
        /// an attribute says otherwise. Renaming this or any other stored property therefore
        /// changes which column it reads and writes.
        /// </summary>
        private decimal _NumIdServicio;
        public decimal NumIdServicio
        {
            get { return _NumIdServicio; }
            set
            {
                SetProperty(ref _NumIdServicio, value);
            }
        }
        /// <summary>
        /// This is a plain decimal, so an unset instance carries 0 rather than null, as do
        /// NumIdServicio and NumIdConcepto.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set
            {
                SetProperty(ref _NumIdContrato, value);
            }
        }
        /// <summary>
        /// This is non-nullable here, while Merlin_ServiciosEfectuados_Tipos.NumIdConcepto is
        /// decimal?, so copying from a type needs a null case. GetValueOrDefault() turns null into
        /// 0, and .Value on null throws InvalidOperationException.
        /// </summary>
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set
            {
                SetProperty(ref _NumIdConcepto, value);
            }
        }
        /// <summary>
        /// This has the same int type as Merlin_ServiciosEfectuados_Tipos.IntIdServicio, so the two
        /// can be compared directly. Nothing here sets the Merlin_ServiciosEfectuados_Tipos
        /// reference from this value, or the reverse.
        /// </summary>
        private int _IntIdServicio;
        public int IntIdServicio
        {
            get { return _IntIdServicio; }
            set
            {
                SetProperty(ref _IntIdServicio, value);
            }
        }
        /// <summary>
        /// Unlike DatFechaEfectuado and DatFechaFacturado, this is non-nullable. It always holds a
        /// value and reads DateTime.MinValue when never assigned.
        /// </summary>
        private DateTime _DatFechaProgramado;
        public DateTime DatFechaProgramado
        {
            get { return _DatFechaProgramado; }
            set
            {
                SetProperty(ref _DatFechaProgramado, value);
            }
        }
        private string _ObservacionesProgramado;
        public string ObservacionesProgramado
        {
            get { return _ObservacionesProgramado; }
            set
            {
                SetProperty(ref _ObservacionesProgramado, value);
            }
        }
        private bool _BitEstadoServicio;
        public bool BitEstadoServicio
        {
            get { return _BitEstadoServicio; }
            set
            {
                SetProperty(ref _BitEstadoServicio, value);
            }
        }
        private string _StrObservacionesEfectuado;
        public string StrObservacionesEfectuado
        {
            get { return _StrObservacionesEfectuado; }
            set
            {
                SetProperty(ref _StrObservacionesEfectuado, value);
            }
        }
        /// <summary>
        /// Being nullable, HasValue stays false until a date is assigned. Callers reading .Value
        /// must check first or they get InvalidOperationException.
        /// </summary>
        private DateTime? _DatFechaEfectuado;
        public DateTime? DatFechaEfectuado
        {
            get { return _DatFechaEfectuado; }
            set
            {
                SetProperty(ref _DatFechaEfectuado, value);
            }
        }
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set
            {
                SetProperty(ref _StrIdDocumento, value);
            }
        }
        private bool _BitestadoFacturado;
        public bool BitestadoFacturado
        {
            get { return _BitestadoFacturado; }
            set
            {
                SetProperty(ref _BitestadoFacturado, value);
            }
        }
        private DateTime? _DatFechaFacturado;
        public DateTime? DatFechaFacturado
        {
            get { return _DatFechaFacturado; }
            set
            {
                SetProperty(ref _DatFechaFacturado, value);
            }
        }
        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set
            {
                SetProperty(ref _StrUsuarioCrea, value);
            }
        }
        private bool _BitBajoSolicitud;
        public bool BitBajoSolicitud
        {
            get { return _BitBajoSolicitud; }
            set
            {
                SetProperty(ref _BitBajoSolicitud, value);
            }
        }
        private bool _BitAnulado;
        public bool BitAnulado
        {
            get { return _BitAnulado; }
            set
            {
                SetProperty(ref _BitAnulado, value);
            }
        }
        /// <summary>
        /// This is an int here but int? on Merlin_ServiciosEfectuados_Tipos.IntIdDocumento, so a
        /// null there has no direct counterpart. It must be mapped to some int, for example 0
        /// through GetValueOrDefault().
        /// </summary>
        private int _IntIdDocumento;
        public int IntIdDocumento
        {
            get { return _IntIdDocumento; }
            set
            {
                SetProperty(ref _IntIdDocumento, value);
            }
        }
        private decimal _NumDocumentonumero;
        public decimal NumDocumentonumero
        {
            get { return _NumDocumentonumero; }
            set
            {
                SetProperty(ref _NumDocumentonumero, value);
            }
        }
        private string _StrIdDocumentoServicio;
        public string StrIdDocumentoServicio
        {
            get { return _StrIdDocumentoServicio; }
            set
            {
                SetProperty(ref _StrIdDocumentoServicio, value);
            }
        }
        private bool _BitImpreso;
        public bool BitImpreso
        {
            get { return _BitImpreso; }
            set
            {
                SetProperty(ref _BitImpreso, value);
            }
        }
        /// <summary>
        /// NumPriorIdServicio and NumNextIdServicio are both decimal?, so null means no value and
        /// is distinct from 0. The class does not check that they refer to existing records or to
        /// each other.
        /// </summary>
        private decimal? _NumPriorIdServicio;
        public decimal? NumPriorIdServicio
        {
            get { return _NumPriorIdServicio; }
            set
            {
                SetProperty(ref _NumPriorIdServicio, value);
            }
        }
        private decimal? _NumNextIdServicio;
        public decimal? NumNextIdServicio
        {
            get { return _NumNextIdServicio; }
            set
            {
                SetProperty(ref _NumNextIdServicio, value);
            }
        }
        private string _StrUsuarioEfectua;
        public string StrUsuarioEfectua
        {
            get { return _StrUsuarioEfectua; }
            set
            {
                SetProperty(ref _StrUsuarioEfectua, value);
            }
        }
        /// <summary>
        /// DatFechaCrea is non-nullable while DatFechaModifica is nullable. A record never modified
        /// can show null for the modification date, while the creation date reads DateTime.MinValue
        /// if nobody set it.
        /// </summary>
        private DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set
            {
                SetProperty(ref _DatFechaCrea, value);
            }
        }
        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set
            {
                SetProperty(ref _StrUsuarioModifica, value);
            }
        }
        private DateTime? _DatFechaModifica;
        public DateTime? DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set
            {
                SetProperty(ref _DatFechaModifica, value);
            }
        }
        private bool _BitConAsuntosPendientes;
        public bool BitConAsuntosPendientes
        {
            get { return _BitConAsuntosPendientes; }
            set
            {
                SetProperty(ref _BitConAsuntosPendientes, value);
            }
        }
        /// <summary>
        /// NumCantidad, NumValorMetrica and NumIdSerial are decimal?, so arithmetic with them
        /// yields decimal? and a null operand makes the result null. For example, null * 3 gives
        /// null, not 0.
        /// </summary>
        private decimal? _NumCantidad;
        public decimal? NumCantidad
        {
            get { return _NumCantidad; }
            set
            {
                SetProperty(ref _NumCantidad, value);
            }
        }
        private decimal? _NumValorMetrica;
        public decimal? NumValorMetrica
        {
            get { return _NumValorMetrica; }
            set
            {
                SetProperty(ref _NumValorMetrica, value);
            }
        }
        private decimal? _NumIdSerial;
        public decimal? NumIdSerial
        {
            get { return _NumIdSerial; }
            set
            {
                SetProperty(ref _NumIdSerial, value);
            }
        }
        private string _StrIdDocumentoReferencia;
        public string StrIdDocumentoReferencia
        {
            get { return _StrIdDocumentoReferencia; }
            set
            {
                SetProperty(ref _StrIdDocumentoReferencia, value);
            }
        }
        private string _StrNuevaDireccionServicio;
        public string StrNuevaDireccionServicio
        {
            get { return _StrNuevaDireccionServicio; }
            set
            {
                SetProperty(ref _StrNuevaDireccionServicio, value);
            }
        }
        private string _StrNuevaDireccionFacturacion;
        public string StrNuevaDireccionFacturacion
        {
            get { return _StrNuevaDireccionFacturacion; }
            set
            {
                SetProperty(ref _StrNuevaDireccionFacturacion, value);
            }
        }
        /// <summary>
        /// This is nullable like DatFechaEfectuado but is a separate field, so setting one leaves
        /// the other as it was.
        /// </summary>
        private DateTime? _FechaRealEfectuado;
        public DateTime? FechaRealEfectuado
        {
            get { return _FechaRealEfectuado; }
            set
            {
                SetProperty(ref _FechaRealEfectuado, value);
            }
        }
        private string _UsuarioRealEfectua;
        public string UsuarioRealEfectua
        {
            get { return _UsuarioRealEfectua; }
            set
            {
                SetProperty(ref _UsuarioRealEfectua, value);
            }
        }



        #region Pseudo navigation property
        /// <summary>
        /// No constructor creates this, so it is null until assigned. NumIdContrato is kept
        /// independently, so assigning this object does not change that id.
        /// </summary>
        private Merlin_Contratos _Merlin_Contratos;
        [Ignore]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set
            {
                SetProperty(ref _Merlin_Contratos, value);
            }
        }
        /// <summary>
        /// The constructor creates this collection empty. Replacing it through the setter drops
        /// that instance, and assigning null leaves the property null, so a later Add throws
        /// NullReferenceException.
        /// </summary>
        private ObservableCollection<Merlin_Movimientos> _Merlin_Movimientos;
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos> Merlin_Movimientos
        {
            get { return _Merlin_Movimientos; }
            set
            {
                SetProperty(ref _Merlin_Movimientos, value);
            }
        }
        private Merlin_ServiciosEfectuados_Tipos _Merlin_ServiciosEfectuados_Tipos;
        [Ignore]
        public virtual Merlin_ServiciosEfectuados_Tipos Merlin_ServiciosEfectuados_Tipos
        {
            get { return _Merlin_ServiciosEfectuados_Tipos; }
            set
            {
                SetProperty(ref _Merlin_ServiciosEfectuados_Tipos, value);
            }
        }
        /// <summary>
        /// Like the contract and service-type references, this is null until assigned, and
        /// sqlite-net ignores it, so it is neither saved nor loaded with the row.
        /// </summary>
        private EvvaRex_HistorialEstadosContratos _EvvaRex_HistorialEstadosContratos;
        [Ignore]
        public virtual EvvaRex_HistorialEstadosContratos EvvaRex_HistorialEstadosContratos
        {
            get { return _EvvaRex_HistorialEstadosContratos; }
            set
            {
                SetProperty(ref _EvvaRex_HistorialEstadosContratos, value);
            }
        }
        #endregion
    }
}
