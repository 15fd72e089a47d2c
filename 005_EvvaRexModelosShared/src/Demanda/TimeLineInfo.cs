/*
 * Timeline container that inherits the start, end and GetDuration of DurationBase, and adds a
 * unit, its TimeLineItem events and one TimeLineInfoInventario summary.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.Modelos.Shared.Demanda {
    public class TimeLineInfo:DurationBase {

        /// <summary>
        /// Only stored here; nothing in this class passes it to the inherited GetDuration.
        /// </summary>
        DurationUnit _DurationUnit;
        public DurationUnit DurationUnit {
            get => _DurationUnit;
            set => SetProperty(ref _DurationUnit, value);
        }

        AsyncObservableCollection<TimeLineItem> _Events;
        public AsyncObservableCollection<TimeLineItem> Events {
            get => _Events;
            set => SetProperty(ref _Events, value);
        }

        TimeLineInfoInventario _InventarioInfo;
        public TimeLineInfoInventario InventarioInfo {
            get => _InventarioInfo;
            set => SetProperty(ref _InventarioInfo, value);
        }
    }
}
