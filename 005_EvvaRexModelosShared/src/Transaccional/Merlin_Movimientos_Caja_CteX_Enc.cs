/*
 * Carries one NumIdCorteX record for a caja id, with creation and modification audit fields,
 * optional NumFaltante and NumSobrante amounts, two accepting users, an optional turn id, a
 * StrIdDocumentoCuadre and a nullable edit lock. sqlite-net maps the scalar properties as columns.
 * The three collections and the two single references are [Ignore]d and live only in memory. The
 * constructor gives each collection an empty ObservableCollection, so callers can add items at
 * once, while Merlin_cajas and Merlin_SessionesLogin start null. Every setter calls BaseModel's
 * SetProperty with a literal name.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Movimientos_Caja_CteX_Enc : BaseModel
    {

        private decimal _NumIdCorteX;
        public decimal NumIdCorteX
        {
            get { return _NumIdCorteX; }
            set
            {
                SetProperty(ref _NumIdCorteX, value, "NumIdCorteX");
            }
        }

        private int _IntIdcaja;
        public int IntIdcaja
        {
            get { return _IntIdcaja; }
            set
            {
                SetProperty(ref _IntIdcaja, value, "IntIdcaja");
            }
        }

        /// <summary>
        /// BitEstado is a plain bool, so it is false until set. BloqueadoEdicion below is a bool?
        /// and so has a third, null state.
        /// </summary>
        private bool _BitEstado;
        public bool BitEstado
        {
            get { return _BitEstado; }
            set
            {
                SetProperty(ref _BitEstado, value, "BitEstado");
            }
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set
            {
                SetProperty(ref _StrUsuarioCrea, value, "StrUsuarioCrea");
            }
        }

        /// <summary>
        /// DatFechaCrea is non-nullable and reads DateTime.MinValue when unset. DatFechaModifica is
        /// nullable, so a record that was never modified can hold null there.
        /// </summary>
        private DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set
            {
                SetProperty(ref _DatFechaCrea, value, "DatFechaCrea");
            }
        }

        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set
            {
                SetProperty(ref _StrUsuarioModifica, value, "StrUsuarioModifica");
            }
        }

        private DateTime? _DatFechaModifica;
        public DateTime? DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set
            {
                SetProperty(ref _DatFechaModifica, value, "DatFechaModifica");
            }
        }

        /// <summary>
        /// NumFaltante and NumSobrante are nullable, and null is distinct from 0. C# lifted
        /// arithmetic makes null + 5m yield null, so code that sums them must decide how to treat a
        /// missing value, for example with GetValueOrDefault.
        /// </summary>
        private decimal? _NumFaltante;
        public decimal? NumFaltante
        {
            get { return _NumFaltante; }
            set
            {
                SetProperty(ref _NumFaltante, value, "NumFaltante");
            }
        }

        private decimal? _NumSobrante;
        public decimal? NumSobrante
        {
            get { return _NumSobrante; }
            set
            {
                SetProperty(ref _NumSobrante, value, "NumSobrante");
            }
        }

        private string _StrDetalle;
        public string StrDetalle
        {
            get { return _StrDetalle; }
            set
            {
                SetProperty(ref _StrDetalle, value, "StrDetalle");
            }
        }

        private string _StrUsuarioCajaAcepta;
        public string StrUsuarioCajaAcepta
        {
            get { return _StrUsuarioCajaAcepta; }
            set
            {
                SetProperty(ref _StrUsuarioCajaAcepta, value, "StrUsuarioCajaAcepta");
            }
        }

        private string _StrUsuarioCajaGeneralAcepta;
        public string StrUsuarioCajaGeneralAcepta
        {
            get { return _StrUsuarioCajaGeneralAcepta; }
            set
            {
                SetProperty(ref _StrUsuarioCajaGeneralAcepta, value, "StrUsuarioCajaGeneralAcepta");
            }
        }

        /// <summary>
        /// Nullable, so a record can exist without a turn id.
        /// </summary>
        private int? _IntIdTurno;
        public int? IntIdTurno
        {
            get { return _IntIdTurno; }
            set
            {
                SetProperty(ref _IntIdTurno, value, "IntIdTurno");
            }
        }

        private string _StrIdDocumentoCuadre;
        public string StrIdDocumentoCuadre
        {
            get { return _StrIdDocumentoCuadre; }
            set
            {
                SetProperty(ref _StrIdDocumentoCuadre, value, "StrIdDocumentoCuadre");
            }
        }

        /// <summary>
        /// There are three states. A test like BloqueadoEdicion == true treats null the same as
        /// false, while BloqueadoEdicion.Value throws on null.
        /// </summary>
        private bool? _BloqueadoEdicion;
        public bool? BloqueadoEdicion
        {
            get { return _BloqueadoEdicion; }
            set
            {
                SetProperty(ref _BloqueadoEdicion, value, "BloqueadoEdicion");
            }
        }


        private ObservableCollection<Merlin_Movimientos_Caja> _Merlin_Movimientos_Caja;
        /// <summary>
        /// [Ignore] excludes this collection from sqlite-net mapping, so its items are not saved
        /// with this row and have to be loaded and stored separately.
        /// </summary>
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Caja> Merlin_Movimientos_Caja
        {
            get { return _Merlin_Movimientos_Caja; }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Caja, value, "Merlin_Movimientos_Caja");
            }
        }

        private ObservableCollection<Merlin_Movimientos_Caja_CteX_Det> _Merlin_Movimientos_Caja_CteX_Det;
        [Ignore]
        public virtual ObservableCollection<Merlin_Movimientos_Caja_CteX_Det> Merlin_Movimientos_Caja_CteX_Det
        {
            get { return _Merlin_Movimientos_Caja_CteX_Det; }
            set
            {
                SetProperty(ref _Merlin_Movimientos_Caja_CteX_Det, value, "Merlin_Movimientos_Caja_CteX_Det");
            }
        }

        /// <summary>
        /// This one is a collection, so a single instance can hold many
        /// Merlin_MovimientoDocumentosFacturacion_Enc objects, unlike the two single references
        /// further down.
        /// </summary>
        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set
            {
                SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value, "Merlin_MovimientoDocumentosFacturacion_Enc");
            }
        }

        /// <summary>
        /// Assigns the three collections through their setters, so each assignment passes through
        /// SetProperty. Assigning a collection later replaces the whole instance instead of
        /// clearing the old one.
        /// </summary>
        public Merlin_Movimientos_Caja_CteX_Enc()
        {
            this.Merlin_Movimientos_Caja = new ObservableCollection<Merlin_Movimientos_Caja>();
            this.Merlin_Movimientos_Caja_CteX_Det = new ObservableCollection<Merlin_Movimientos_Caja_CteX_Det>();
            this.Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }

        /// <summary>
        /// The constructor does not set this reference, so it is null until assigned and readers
        /// must check for null.
        /// </summary>
        private Merlin_cajas _Merlin_cajas;
        [Ignore]
        public virtual Merlin_cajas Merlin_cajas
        {
            get { return _Merlin_cajas; }
            set
            {
                SetProperty(ref _Merlin_cajas, value, "Merlin_cajas");
            }
        }

        /// <summary>
        /// Like Merlin_cajas, this is [Ignore]d and null until a caller assigns it.
        /// </summary>
        private Merlin_SessionesLogin _Merlin_SessionesLogin;
        [Ignore]
        public virtual Merlin_SessionesLogin Merlin_SessionesLogin
        {
            get { return _Merlin_SessionesLogin; }
            set
            {
                SetProperty(ref _Merlin_SessionesLogin, value, "Merlin_SessionesLogin");
            }
        }

    }

}
