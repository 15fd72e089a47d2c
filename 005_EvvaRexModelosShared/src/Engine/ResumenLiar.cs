/*
 * Holds two lists side by side: transport packaging entries and load sheet detail rows from the
 * Transaccional models. Both are ObservableCollections assigned through SetProperty. The class has
 * no constructor, so both stay null until a caller sets them.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenLiar : BaseModel
    {
        private ObservableCollection<EmbalajeTransporte> _Emabalajes;
        public ObservableCollection<EmbalajeTransporte> Emabalajes
        {
            get => _Emabalajes;
            set => SetProperty(ref _Emabalajes, value);
        }

        private ObservableCollection<Transaccional.EvvaRex_DetallePlanillaCarga> _DetallePlanilla;
        public ObservableCollection<Transaccional.EvvaRex_DetallePlanillaCarga> DetallePlanilla
        {
            get => _DetallePlanilla;
            set => SetProperty(ref _DetallePlanilla, value);
        }
    }
}
