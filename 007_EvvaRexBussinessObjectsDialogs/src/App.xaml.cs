using System.Windows;

namespace EvvaRex.BussinessObjects.Dialogs
{
    /// <summary>
    /// Logica de interacción para App.xaml
    /// </summary>
    public partial class App : Application
    {
    }
}
