/*
 * User control exposing a Grupo dependency property so a parent can bind the GrupoSaldos instance
 * it works with.
 */
using EvvaRex.Modelos.Shared.Tesoreria;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Administrativo.Controls.Tesoreria {
    public partial class TesoreriaGrupoSaldosControl : UserControl {
        /// <summary>
        /// Default metadata: Grupo starts null and changes run no callback.
        /// </summary>
        public static readonly DependencyProperty GrupoProperty = DependencyProperty.Register(name: nameof(Grupo), propertyType: typeof(GrupoSaldos), ownerType: typeof(TesoreriaGrupoSaldosControl)
            , typeMetadata: new PropertyMetadata());

        public TesoreriaGrupoSaldosControl() {
            InitializeComponent();
        }

        /// <summary>
        /// Bindings and styles write through GrupoProperty without calling this setter, so logic
        /// added here would be skipped.
        /// </summary>
        public GrupoSaldos Grupo {
            get => (GrupoSaldos)GetValue(GrupoProperty);
            set => SetValue(GrupoProperty, value);
        }

        private void Button_Click(object sender, RoutedEventArgs e) {
            GrupoSaldos vGrupo = Grupo;
            if (vGrupo != null) {

            }
        }
    }
}
