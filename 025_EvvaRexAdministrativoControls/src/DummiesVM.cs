/*
 * Keeps one module and the drafts of that module: setting a different Modulo fetches its drafts
 * through EngineFuncs on the default connection and swaps in a new Dummies collection for the list
 * to bind to.
 */
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Tools.Dapper;
using System.Collections.ObjectModel;
using DummieInfo = EvvaRex.Modelos.Shared.Transaccional.DummieInfo;

namespace EvvaRex.Administrativo.Controls
{
    /// <summary>
    /// The drafts (dummie documents) of a module that the Dummies list shows; HolderGuid names the screen that holds it.
    /// </summary>
    public class DummiesVM : BaseModel
    {
        private Modules _Modulo;
        private string _HolderGuid;
        /// <summary>
        /// Starts empty, so a bound list has a collection before any module is set.
        /// </summary>
        private ObservableCollection<DummieInfo> _Dummies = new ObservableCollection<DummieInfo>();

        public Modules Modulo
        {
            get => _Modulo;
            set
            {
                // Reloads only when SetProperty reports a change, so setting the same module again
                // keeps the current list.
                if (SetProperty(ref _Modulo, value))
                    CargarDummies();
            }
        }

        public string HolderGuid { get => _HolderGuid; set => SetProperty(ref _HolderGuid, value); }

        public ObservableCollection<DummieInfo> Dummies { get => _Dummies; set => SetProperty(ref _Dummies, value); }

        private async void CargarDummies()
        {
            // Replaces the collection instead of filling the old one, so the change goes out
            // through SetProperty.
            Dummies = new ObservableCollection<DummieInfo>(await EngineFuncs.GetDocumentosDummie(Modulo, Cx.Default()));
        }
    }
}
