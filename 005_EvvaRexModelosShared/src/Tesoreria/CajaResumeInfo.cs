/*
 * Carries a payment summary for one document: an identifier plus three decimal amounts for what is
 * due, what was paid and the change. Every setter goes through BaseModel.SetProperty, and nothing
 * here derives one amount from another.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using SQLite;

using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Xml.Serialization;

namespace EvvaRex.Modelos.Shared.Tesoreria
{
    /// <summary>
    /// Cambio is stored exactly as assigned. For example, ValorAPagar 80 and ValorPagado 100 leave
    /// Cambio unchanged until a caller sets it to 20.
    /// </summary>
    public class CajaResumeInfo : BaseModel
    {
        #region Properties IdDocumento
        private string _IdDocumento;
        public string IdDocumento
        {
            get { return _IdDocumento; }
            set { SetProperty(ref _IdDocumento, value); }
        }
        #endregion
        #region Properties ValorAPagar
        private decimal _ValorAPagar;
        public decimal ValorAPagar
        {
            get { return _ValorAPagar; }
            set { SetProperty(ref _ValorAPagar, value); }
        }
        #endregion
        #region Properties ValorPagado
        private decimal _ValorPagado;
        public decimal ValorPagado
        {
            get { return _ValorPagado; }
            set { SetProperty(ref _ValorPagado, value); }
        }
        #endregion
        #region Properties Cambio
        private decimal _Cambio;
        public decimal Cambio
        {
            get { return _Cambio; }
            set { SetProperty(ref _Cambio, value); }
        }
        #endregion
    }
}
