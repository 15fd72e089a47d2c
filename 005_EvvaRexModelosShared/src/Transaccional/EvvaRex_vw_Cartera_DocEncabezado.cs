/*
 * Carries a contract id, a mode, flags and a compatibility code for the document. Each value is
 * exposed through a property that writes via SetProperty from BaseModel. No field is derived from
 * another; ProcesadoEnCartera in particular is only a stored flag and changes only when a caller
 * sets it.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Header row of a receivables document. StrIdDocumento links it to
    /// EvvaRex_vw_Cartera_DocDetalle lines with the same id.
    /// </summary>
    public class EvvaRex_vw_Cartera_DocEncabezado : BaseModel
    {
        #region Variables
        private string _StrIdDocumento;
        /// <summary>
        /// A non-nullable decimal, so a header with no contract reads 0 rather than null.
        /// </summary>
        private decimal _NumIdContrato;
        private bool _BitLegalizarAnticipos;
        private DateTime? _DatFechaDocumento;
        /// <summary>
        /// A raw int with no named values here; any number is accepted.
        /// </summary>
        private int _ModoAplicarDocACartera;
        private bool _ProcesadoEnCartera;
        private int _IntIdModulo;
        /// <summary>
        /// Named CompatibilidadCartera here but CompatibilidadCarteraDocRel in the related-document
        /// classes, so code copying between them has to map the two names by hand.
        /// </summary>
        private int _CompatibilidadCartera;
        #endregion

        #region Propiedades
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }
        public bool BitLegalizarAnticipos
        {
            get { return _BitLegalizarAnticipos; }
            set { SetProperty(ref _BitLegalizarAnticipos, value); }
        }
        public DateTime? DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { SetProperty(ref _DatFechaDocumento, value); }
        }
        public int ModoAplicarDocACartera
        {
            get { return _ModoAplicarDocACartera; }
            set { SetProperty(ref _ModoAplicarDocACartera, value); }
        }
        public bool ProcesadoEnCartera
        {
            get { return _ProcesadoEnCartera; }
            set { SetProperty(ref _ProcesadoEnCartera, value); }
        }
        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set { SetProperty(ref _IntIdModulo, value); }
        }
        public int CompatibilidadCartera
        {
            get { return _CompatibilidadCartera; }
            set { SetProperty(ref _CompatibilidadCartera, value); }
        }
        #endregion
    }
}
