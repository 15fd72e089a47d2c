/*
 * Control panel model holding a bindable collection of ControlPanelGroup entries, each with its
 * own options; the collection is replaced through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.AppServices
{
    public class ControlPanel : BaseModel
    {
        public ObservableCollection<ControlPanelGroup> Grupos
        {
            get => _Grupos;
            set => SetProperty(ref _Grupos, value);
        }
        private ObservableCollection<ControlPanelGroup> _Grupos;
    }
}
