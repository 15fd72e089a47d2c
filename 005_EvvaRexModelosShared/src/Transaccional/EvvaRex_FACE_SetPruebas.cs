/*
 * Describes one test set identified by a text Id. It records how many invoices, credit notes and
 * debit notes the set holds, the minimum and actual approved counts for each kind, and a
 * first-to-last number range per kind. It also keeps a status with its log, dates for creation,
 * sending and last query, and nullable third-party and item ids beside two IEasySearchParms
 * objects. Only the two navigation properties carry [Ignore]. The class computes nothing from its
 * counts or ranges; each value changes only when assigned.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Search;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_FACE_SetPruebas : BaseModel
    {
        private FaceTestSetState _StatusDescripcion;
        /// <summary>
        /// Reads are derived from Status by a cast, so they follow Status at once: after setting
        /// Status to 3, this reads (FaceTestSetState)3. An int-to-enum cast does not check the
        /// value, so a number with no matching member still reads back as that number.
        /// </summary>
        public FaceTestSetState StatusDescripcion
        {
            get { return (FaceTestSetState)Status; }
            set { SetProperty(ref _StatusDescripcion, value); }
        }

        private IEasySearchParms _BusqItem;
        /// <summary>
        /// BusqItem and BusqTercero hold IEasySearchParms objects. Nothing in this class copies
        /// anything from them into IdItem or IdTercero, so a null id and a non-null search object
        /// can coexist.
        /// </summary>
        public IEasySearchParms BusqItem
        {
            get { return _BusqItem; }
            set { SetProperty(ref _BusqItem, value); }
        }

        private IEasySearchParms _BusqTercero;
        public IEasySearchParms BusqTercero
        {
            get { return _BusqTercero; }
            set { SetProperty(ref _BusqTercero, value); }
        }

        private IntEnumList _TipoSetPruebas;
        /// <summary>
        /// An IntEnumList object, separate from the integer TipoSet further down; this class never
        /// sets either from the other.
        /// </summary>
        public IntEnumList TipoSetPruebas
        {
            get { return _TipoSetPruebas; }
            set { SetProperty(ref _TipoSetPruebas, value); }
        }

        private string _Id;
        private int _QFacturasTotales;
        private int _QNotasCrTotales;
        private int _QNotasDbTotales;
        private int _QMinFacturasAprobadas;
        private int _QMinNotasCrAprobadas;
        private int _QMinNotasDbAprobadas;
        private int _QFacturasAprobadas;
        private int _QNotasCrAprobadas;
        private int _QNotasDbAprobadas;
        private int _Status;
        private string _StatusLog;
        private decimal? _IdTercero;
        private decimal? _IdItem;
        private DateTime _FechaCreado;
        private DateTime? _FechaEnvio;
        private DateTime? _FechaUltimaConsulta;
        private decimal? _NumInicialFactura;
        private decimal? _NumFinalFactura;
        private decimal? _NumInicialNotaCr;
        private decimal? _NumFinalNotaCr;
        private decimal? _NumInicialNotaDb;
        private decimal? _NumFinalNotaDb;
        private string _ListaDocumentos;
        private bool _Generado;
        private bool _Enviado;
        private string _TrackId;
        private int _MetodoEnvio;
        private string _EstadoDelProceso;
        private bool _Aprobado;
        private int _TipoSet;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        private Merlin_Contratos _Merlin_Contratos;

        /// <summary>
        /// A string, so rows that refer to a set must match this value as text.
        /// </summary>
        public string Id
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        /// <summary>
        /// The counts are plain integers with no checks. Nothing stops a minimum from exceeding its
        /// total, such as QMinFacturasAprobadas 12 with QFacturasTotales 10.
        /// </summary>
        public int QFacturasTotales
        {
            get { return _QFacturasTotales; }
            set { SetProperty(ref _QFacturasTotales, value); }
        }

        public int QNotasCrTotales
        {
            get { return _QNotasCrTotales; }
            set { SetProperty(ref _QNotasCrTotales, value); }
        }

        public int QNotasDbTotales
        {
            get { return _QNotasDbTotales; }
            set { SetProperty(ref _QNotasDbTotales, value); }
        }

        public int QMinFacturasAprobadas
        {
            get { return _QMinFacturasAprobadas; }
            set { SetProperty(ref _QMinFacturasAprobadas, value); }
        }

        public int QMinNotasCrAprobadas
        {
            get { return _QMinNotasCrAprobadas; }
            set { SetProperty(ref _QMinNotasCrAprobadas, value); }
        }

        public int QMinNotasDbAprobadas
        {
            get { return _QMinNotasDbAprobadas; }
            set { SetProperty(ref _QMinNotasDbAprobadas, value); }
        }

        /// <summary>
        /// Approved counts start at 0 on a new set and change only when assigned. The class does
        /// not recount them from ListaDocumentos or from any other data.
        /// </summary>
        public int QFacturasAprobadas
        {
            get { return _QFacturasAprobadas; }
            set { SetProperty(ref _QFacturasAprobadas, value); }
        }

        public int QNotasCrAprobadas
        {
            get { return _QNotasCrAprobadas; }
            set { SetProperty(ref _QNotasCrAprobadas, value); }
        }

        public int QNotasDbAprobadas
        {
            get { return _QNotasDbAprobadas; }
            set { SetProperty(ref _QNotasDbAprobadas, value); }
        }

        public int Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }

        public string StatusLog
        {
            get { return _StatusLog; }
            set { SetProperty(ref _StatusLog, value); }
        }

        public decimal? IdTercero
        {
            get { return _IdTercero; }
            set { SetProperty(ref _IdTercero, value); }
        }

        public decimal? IdItem
        {
            get { return _IdItem; }
            set { SetProperty(ref _IdItem, value); }
        }

        /// <summary>
        /// FechaCreado is never null and reads DateTime.MinValue when unset. FechaEnvio and
        /// FechaUltimaConsulta stay null until assigned.
        /// </summary>
        public DateTime FechaCreado
        {
            get { return _FechaCreado; }
            set { SetProperty(ref _FechaCreado, value); }
        }

        public DateTime? FechaEnvio
        {
            get { return _FechaEnvio; }
            set { SetProperty(ref _FechaEnvio, value); }
        }

        public DateTime? FechaUltimaConsulta
        {
            get { return _FechaUltimaConsulta; }
            set { SetProperty(ref _FechaUltimaConsulta, value); }
        }

        /// <summary>
        /// Each Inicial/Final pair gives a first and a last number for one document kind. Both ends
        /// are nullable and independent, so a range can be half set. Nothing checks that the first
        /// number is not above the last or that the range matches the total count for that kind.
        /// </summary>
        public decimal? NumInicialFactura
        {
            get { return _NumInicialFactura; }
            set { SetProperty(ref _NumInicialFactura, value); }
        }

        public decimal? NumFinalFactura
        {
            get { return _NumFinalFactura; }
            set { SetProperty(ref _NumFinalFactura, value); }
        }

        public decimal? NumInicialNotaCr
        {
            get { return _NumInicialNotaCr; }
            set { SetProperty(ref _NumInicialNotaCr, value); }
        }

        public decimal? NumFinalNotaCr
        {
            get { return _NumFinalNotaCr; }
            set { SetProperty(ref _NumFinalNotaCr, value); }
        }

        public decimal? NumInicialNotaDb
        {
            get { return _NumInicialNotaDb; }
            set { SetProperty(ref _NumInicialNotaDb, value); }
        }

        public decimal? NumFinalNotaDb
        {
            get { return _NumFinalNotaDb; }
            set { SetProperty(ref _NumFinalNotaDb, value); }
        }

        /// <summary>
        /// A single text value whose layout this class does not define.
        /// </summary>
        public string ListaDocumentos
        {
            get { return _ListaDocumentos; }
            set { SetProperty(ref _ListaDocumentos, value); }
        }

        public bool Generado
        {
            get { return _Generado; }
            set { SetProperty(ref _Generado, value); }
        }

        public bool Enviado
        {
            get { return _Enviado; }
            set { SetProperty(ref _Enviado, value); }
        }

        public string TrackId
        {
            get { return _TrackId; }
            set { SetProperty(ref _TrackId, value); }
        }

        public int MetodoEnvio
        {
            get { return _MetodoEnvio; }
            set { SetProperty(ref _MetodoEnvio, value); }
        }

        public string EstadoDelProceso
        {
            get { return _EstadoDelProceso; }
            set { SetProperty(ref _EstadoDelProceso, value); }
        }

        public bool Aprobado
        {
            get { return _Aprobado; }
            set { SetProperty(ref _Aprobado, value); }
        }

        public int TipoSet
        {
            get { return _TipoSet; }
            set { SetProperty(ref _TipoSet, value); }
        }

        /// <summary>
        /// Both navigations carry [Ignore], so they are not stored and stay null after a load until
        /// code fills them.
        /// </summary>
        [Ignore()]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }

        [Ignore()]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }
    }
}
