using EvvaRex.Modelos.Shared.Base;

using EvvaRex.Modelos.Shared.Printing;

namespace EvvaRex.Pos
{
    /// <summary>
    /// Guarda información sobre los dispositivos
    /// que usa el sitio del cliente.
    /// </summary>
    public class OposDevicesInfo : BaseModel
    {

        /// <summary>
        /// Backing field for Printer; assigning through the property goes through SetProperty so
        /// listeners on this model see the change.
        /// </summary>
        private OposPrinter _Printer;

        /// <summary>
        /// Definición de la impresora del sitio
        /// </summary>
        public OposPrinter Printer
        {
            get { return _Printer; }
            set { SetProperty(ref  _Printer , value); }
        }

        /// <summary>
        /// Backing field for CashDrawer; set it through the property so the change is raised like
        /// Printer's.
        /// </summary>
        private OposCashDrawer _CashDrawer;

        /// <summary>
        /// Definción del cajón de dinero del sitio
        /// </summary>
        public OposCashDrawer CashDrawer
        {
            get { return _CashDrawer; }
            set { SetProperty(ref  _CashDrawer , value); }
        }
    }
}
