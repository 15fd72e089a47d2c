/*
 * Describes one scheduled event of a contract: contract identifiers, the document behind it, the
 * planned date and notes, several name fields, and completion data. Properties read their fields
 * directly and write through SetProperty from BaseModel. Completion is held in two parallel pairs,
 * DatFechaEfectuado with StrUsuarioEfectua and FechaRealEfectuado with UsuarioRealEfectua. The
 * class never copies one pair into the other, so each pair is filled separately.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_vw_InfoContratoEventos : BaseModel
    {
        #region Variables
        /// <summary>
        /// NumIdContrato and NumContratoNumero are separate decimals; nothing here derives one from
        /// the other.
        /// </summary>
        private decimal _NumIdContrato;
        private string _StrPrefijoDocumento;
        private string _StrNombreDocumento;
        private string _StrIdDocumento;
        /// <summary>
        /// Non-nullable, so a new object reads DateTime.MinValue here until set, unlike the
        /// nullable completion dates, which read null.
        /// </summary>
        private DateTime _DatFechaProgramado;
        private string _ObservacionesProgramado;
        private decimal _NumContratoNumero;
        private string _StrNombreUsuario;
        /// <summary>
        /// A string, so leading zeros or separators are kept exactly as set.
        /// </summary>
        private string _StrNitUsuario;
        /// <summary>
        /// A decimal, so unlike StrIdDocumento it cannot keep leading zeros or letters.
        /// </summary>
        private decimal _NumDocumentonumero;
        private string _StrNombreServicio;
        private string _StrUsuarioEfectua;
        private DateTime? _DatFechaEfectuado;
        /// <summary>
        /// BitAnulado and BitEstadoServicio are independent bools; nothing prevents both from being
        /// true at once, so callers that need one to rule out the other must check it themselves.
        /// </summary>
        private bool _BitAnulado;
        private bool _BitEstadoServicio;
        /// <summary>
        /// Null here means the real completion date was never set; a value in DatFechaEfectuado
        /// does not fill it.
        /// </summary>
        private DateTime? _FechaRealEfectuado;
        private string _UsuarioRealEfectua;
        #endregion

        #region Propiedades
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }
        public string StrPrefijoDocumento
        {
            get { return _StrPrefijoDocumento; }
            set { SetProperty(ref _StrPrefijoDocumento, value); }
        }
        public string StrNombreDocumento
        {
            get { return _StrNombreDocumento; }
            set { SetProperty(ref _StrNombreDocumento, value); }
        }
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public DateTime DatFechaProgramado
        {
            get { return _DatFechaProgramado; }
            set { SetProperty(ref _DatFechaProgramado, value); }
        }
        public string ObservacionesProgramado
        {
            get { return _ObservacionesProgramado; }
            set { SetProperty(ref _ObservacionesProgramado, value); }
        }
        public decimal NumContratoNumero
        {
            get { return _NumContratoNumero; }
            set { SetProperty(ref _NumContratoNumero, value); }
        }
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value); }
        }
        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { SetProperty(ref _StrNitUsuario, value); }
        }
        public decimal NumDocumentonumero
        {
            get { return _NumDocumentonumero; }
            set { SetProperty(ref _NumDocumentonumero, value); }
        }
        public string StrNombreServicio
        {
            get { return _StrNombreServicio; }
            set { SetProperty(ref _StrNombreServicio, value); }
        }
        public string StrUsuarioEfectua
        {
            get { return _StrUsuarioEfectua; }
            set { SetProperty(ref _StrUsuarioEfectua, value); }
        }
        public DateTime? DatFechaEfectuado
        {
            get { return _DatFechaEfectuado; }
            set { SetProperty(ref _DatFechaEfectuado, value); }
        }
        public bool BitAnulado
        {
            get { return _BitAnulado; }
            set { SetProperty(ref _BitAnulado, value); }
        }
        public bool BitEstadoServicio
        {
            get { return _BitEstadoServicio; }
            set { SetProperty(ref _BitEstadoServicio, value); }
        }
        public DateTime? FechaRealEfectuado
        {
            get { return _FechaRealEfectuado; }
            set { SetProperty(ref _FechaRealEfectuado, value); }
        }
        public string UsuarioRealEfectua
        {
            get { return _UsuarioRealEfectua; }
            set { SetProperty(ref _UsuarioRealEfectua, value); }
        }
        #endregion
    }
}
