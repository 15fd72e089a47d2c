/*
 * Empty view model built on MvvmLight's ViewModelBase, adding no properties, commands or behavior.
 */
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.DbTools.Views.ViewModel
{
    public class MainViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        public MainViewModel()
        {

        }
    }
}
