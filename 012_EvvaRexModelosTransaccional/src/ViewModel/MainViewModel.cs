using Newtonsoft.Json;
using EvvaRex.Common;
using EvvaRex.Modelos.Archivos;
using EvvaRex.Modelos.Base;
using System.Windows;
using GalaSoft.MvvmLight;

namespace EvvaRex.Modelos.Transaccional.ViewModel
{
    /// <summary>
    /// Adds nothing to ViewModelBase; its parameterless constructor lets it be created without
    /// arguments.
    /// </summary>
    public class MainViewModel : ViewModelBase
    {
        /// <summary>
        /// Initializes a new instance of the MainViewModel class.
        /// </summary>
        public MainViewModel()
        {
        }
    }
}
