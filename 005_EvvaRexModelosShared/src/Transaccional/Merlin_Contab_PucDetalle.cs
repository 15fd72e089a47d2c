/*
 * Describes one account in a chart of accounts: a short IntIdPuc, an int IntIdCuenta, a string
 * code and name, a short IntIdTipoCuenta, the flags BitCuentaMovimiento, BitManejaCentroCostos,
 * BitManejaTerceros, BitManejaDocumento and BitManejaBase, and audit fields, each stored through
 * the inherited SetProperty. The references to Merlin_Contab_PucEncabezado and
 * Merlin_Contab_PucTipoDeCuenta are marked SQLite.Ignore and start null, since the class declares
 * no constructor. The ids and the references are separate fields, and no setter here keeps them in
 * agreement.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Contab_PucDetalle : BaseModel
    {
        /// <summary>
        /// Setting IntIdPuc does not change the Merlin_Contab_PucEncabezado reference, and
        /// assigning that reference does not change this id.
        /// </summary>
        private short _IntIdPuc;
        public short IntIdPuc
        {
            get { return _IntIdPuc; }
            set { SetProperty(ref _IntIdPuc, value); }
        }

        private int _IntIdCuenta;
        public int IntIdCuenta
        {
            get { return _IntIdCuenta; }
            set { SetProperty(ref _IntIdCuenta, value); }
        }

        /// <summary>
        /// Held as text, so a code keeps any leading zeros. An ordinary string sort compares
        /// character by character, so "11" sorts before "2".
        /// </summary>
        private string _StrCodigoCuenta;
        public string StrCodigoCuenta
        {
            get { return _StrCodigoCuenta; }
            set { SetProperty(ref _StrCodigoCuenta, value); }
        }

        /// <summary>
        /// Setting IntIdTipoCuenta does not change the Merlin_Contab_PucTipoDeCuenta reference, and
        /// assigning that reference does not change this id.
        /// </summary>
        private short _IntIdTipoCuenta;
        public short IntIdTipoCuenta
        {
            get { return _IntIdTipoCuenta; }
            set { SetProperty(ref _IntIdTipoCuenta, value); }
        }

        /// <summary>
        /// All five Bit flags default to false, so a new instance has each of them off until it is
        /// set.
        /// </summary>
        private bool _BitCuentaMovimiento;
        public bool BitCuentaMovimiento
        {
            get { return _BitCuentaMovimiento; }
            set { SetProperty(ref _BitCuentaMovimiento, value); }
        }

        private bool _BitManejaCentroCostos;
        public bool BitManejaCentroCostos
        {
            get { return _BitManejaCentroCostos; }
            set { SetProperty(ref _BitManejaCentroCostos, value); }
        }

        private bool _BitManejaTerceros;
        public bool BitManejaTerceros
        {
            get { return _BitManejaTerceros; }
            set { SetProperty(ref _BitManejaTerceros, value); }
        }

        private bool _BitManejaDocumento;
        public bool BitManejaDocumento
        {
            get { return _BitManejaDocumento; }
            set { SetProperty(ref _BitManejaDocumento, value); }
        }

        private bool _BitManejaBase;
        public bool BitManejaBase
        {
            get { return _BitManejaBase; }
            set { SetProperty(ref _BitManejaBase, value); }
        }

        private string _StrNombreCuenta;
        public string StrNombreCuenta
        {
            get { return _StrNombreCuenta; }
            set { SetProperty(ref _StrNombreCuenta, value); }
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get { return _StrUsuarioCrea; }
            set { SetProperty(ref _StrUsuarioCrea, value); }
        }

        /// <summary>
        /// An unset DatFechaCrea reads as DateTime.MinValue, while the nullable DatFechaModifica
        /// reads null.
        /// </summary>
        private DateTime _DatFechaCrea;
        public System.DateTime DatFechaCrea
        {
            get { return _DatFechaCrea; }
            set { SetProperty(ref _DatFechaCrea, value); }
        }

        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get { return _StrUsuarioModifica; }
            set { SetProperty(ref _StrUsuarioModifica, value); }
        }

        private Nullable<System.DateTime> _DatFechaModifica;
        public Nullable<System.DateTime> DatFechaModifica
        {
            get { return _DatFechaModifica; }
            set { SetProperty(ref _DatFechaModifica, value); }
        }
        /// <summary>
        /// Left null after a sqlite-net load because of SQLite.Ignore. Code that needs the header
        /// object has to assign it.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_Contab_PucEncabezado Merlin_Contab_PucEncabezado
        {
            get { return _Merlin_Contab_PucEncabezado; }
            set { SetProperty(ref _Merlin_Contab_PucEncabezado, value); }
        }

        private Merlin_Contab_PucEncabezado _Merlin_Contab_PucEncabezado;
        /// <summary>
        /// Same rule as the header reference: ignored by sqlite-net, null until assigned, and not
        /// set from IntIdTipoCuenta.
        /// </summary>
        [SQLite.Ignore]
        public virtual Merlin_Contab_PucTipoDeCuenta Merlin_Contab_PucTipoDeCuenta
        {
            get { return _Merlin_Contab_PucTipoDeCuenta; }
            set { SetProperty(ref _Merlin_Contab_PucTipoDeCuenta, value); }
        }

        private Merlin_Contab_PucTipoDeCuenta _Merlin_Contab_PucTipoDeCuenta;
    }
}
