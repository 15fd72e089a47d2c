/*
 * Links a document id to a decimal NumIdContrato and a StrTipoCobrarPagar text. Each setter is
 * routed through BaseModel's SetProperty, and sqlite-net maps all three properties as columns.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar : BaseModel
    {

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set
            {
                SetProperty(ref _StrIdDocumento, value, "StrIdDocumento");
            }
        }

        /// <summary>
        /// This is a decimal rather than an integer type, and a new instance reads 0 here, which
        /// cannot be told apart from an explicit 0.
        /// </summary>
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set
            {
                SetProperty(ref _NumIdContrato, value, "NumIdContrato");
            }
        }

        private string _StrTipoCobrarPagar;
        public string StrTipoCobrarPagar
        {
            get { return _StrTipoCobrarPagar; }
            set
            {
                SetProperty(ref _StrTipoCobrarPagar, value, "StrTipoCobrarPagar");
            }
        }

    }

}
