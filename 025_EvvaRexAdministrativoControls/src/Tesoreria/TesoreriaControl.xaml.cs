/*
 * Tab control whose Init only sets the header to the localized TESORERIA_PagosRecaudos label.
 */
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Recursos.Lenguaje;
using System.Threading.Tasks;

namespace EvvaRex.Administrativo.Controls.Tesoreria {
    public partial class TesoreriaControl : ItabControlBase {

        public TesoreriaControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Awaits nothing and ignores Parms, so the returned task is already complete.
        /// </summary>
        public async override Task Init(object[] Parms) {
            Header = Labels.TESORERIA_PagosRecaudos;
        }


    }

}
