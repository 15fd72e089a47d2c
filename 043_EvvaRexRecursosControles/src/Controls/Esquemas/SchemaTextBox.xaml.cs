using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.Recursos.Controles.Controls.Esquemas
{
    /// <summary>
    /// Lógica de interacción para SchemaTextBox.xaml
    /// </summary>
    public partial class SchemaTextBox : SchemaControlBase
    {
        public SchemaTextBox()
        {
            // Loads the XAML, whose root must stay SchemaControlBase to match this base class.
            InitializeComponent();
        }
    }
}
