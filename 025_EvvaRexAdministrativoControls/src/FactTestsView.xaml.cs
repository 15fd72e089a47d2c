/*
 * Tab view for electronic invoicing tests that only sets its tab header when initialized.
 */
using System.Threading.Tasks;
using EvvaRex.Recursos.Controles.Controls;

namespace EvvaRex.Administrativo.Controls;

/// <summary>
/// Lógica de interacción para FactTestsView.xaml
/// </summary>
public partial class FactTestsView : ItabControlBase
{
    public FactTestsView()
    {
        InitializeComponent();
    }
    /// <summary>
    /// Parms is ignored, and nothing is awaited, so the task completes synchronously.
    /// </summary>
    public override async Task Init(object[] Parms)
    {
        Header = "Pruebas Facturación electrónica";
    }
}
