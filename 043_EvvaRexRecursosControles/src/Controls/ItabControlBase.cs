/*
 * Base user control for tab content, implementing ITabControl with a bindable Header and a
 * per-instance TabGuid. ExecuteSalir asks for the tab to be closed by sending a CloseTabPanel
 * message carrying that TabGuid through the shared DefaultMessenger, so whichever receiver is
 * registered for that token closes the tab. Init and CanClose are virtual defaults that derived
 * tabs can override to load parameters or refuse closing.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Recursos.Controles.Controls
{
    public class ItabControlBase : UserControl, ITabControl
    {

        #region Iniciar Variable
        public static readonly DependencyProperty HeaderProperty =
         DependencyProperty.Register("Header", typeof(string), typeof(ItabControlBase));

        /// <summary>
        /// The metadata default is one Guid created when the property is registered and shared by
        /// every instance, which is why the constructor assigns a new one.
        /// </summary>
        public static readonly DependencyProperty TabGuidProperty =
       DependencyProperty.Register("TabGuid", typeof(string), typeof(ItabControlBase), new PropertyMetadata(Guid.NewGuid().ToString()));
        #endregion

        #region Inicializar componentes
        public ItabControlBase()
        {
            // Gives each tab its own id, so a close message identifies only this tab.
            TabGuid = Guid.NewGuid().ToString();
        }
        #endregion

        #region Metodos

        /// <summary>
        /// A plain auto-property, not a dependency property, so changing it raises no change
        /// notification; this class never assigns it.
        /// </summary>
        public ICommand SalirCommand { get; set; }

        public bool CanExecuteSalir(object p)
        {
            // Always true, so a command using it is never disabled.
            return true;
        }

        public virtual void ExecuteSalir(object p)
        {
            var messe = new GenericMessage(MsgEventTypes.CloseTabPanel, TabGuid.ToString(), string.Empty
                           , TabGuid.ToString());
            // MsgEventTypes.CloseTabPanel is also the messenger token, so only receivers
            // registered for that token get the message.
            DefaultMessenger.Messenger.Send(messe, MsgEventTypes.CloseTabPanel);
        }

        /// <summary>
        /// Has no await, so it completes synchronously; Parms is ignored and the header is only set
        /// to a placeholder.
        /// </summary>
        public virtual async Task Init(object[] Parms) => Header = "Sin Nombre";

        public virtual bool CanClose()
        {
            // Always allows closing; overrides can return false to keep the tab open.
            return true;
        }

        //establecer los datos
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        //establecer los datos
        public string TabGuid
        {
            get { return (string)GetValue(TabGuidProperty); }
            set { SetValue(TabGuidProperty, value); }
        }

        #endregion

    }
}
