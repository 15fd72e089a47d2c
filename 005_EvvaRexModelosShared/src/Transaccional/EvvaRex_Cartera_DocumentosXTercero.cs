/*
 * Links a contract number and a document id with three integer settings and a sort position, as a
 * bindable model whose setters all go through BaseModel's SetProperty. Every member except the
 * string id is a non-nullable value type, so unset integers read as 0 and the decimal as 0m.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Cartera_DocumentosXTercero : BaseModel
    {
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value, "NumIdContrato"); }
        }
        private string _StrIdDocumento;
        public string StrIdDocumento
        {

            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value, "StrIdDocumento"); }
        }
        /// <summary>
        /// The meaning of each integer code is not defined in this class, which stores any int
        /// value without checking it.
        /// </summary>
        private int _ModoAplicarDocACartera;
        public int ModoAplicarDocACartera
        {
            get { return _ModoAplicarDocACartera; }
            set { SetProperty(ref _ModoAplicarDocACartera, value, "ModoAplicarDocACartera"); }
        }
        private int _RubroCartera;
        public int RubroCartera
        {
            get { return _RubroCartera; }
            set { SetProperty(ref _RubroCartera, value, "RubroCartera"); }
        }
        private int _CompatibilidadCartera;
        public int CompatibilidadCartera
        {
            get { return _CompatibilidadCartera; }
            set { SetProperty(ref _CompatibilidadCartera, value, "CompatibilidadCartera"); }
        }
        /// <summary>
        /// Orden is only stored here; any sorting by it happens in code that reads these objects.
        /// </summary>
        private int _Orden;
        public int Orden
        {
            get { return _Orden; }
            set { SetProperty(ref _Orden, value, "Orden"); }
        }
    }
}
