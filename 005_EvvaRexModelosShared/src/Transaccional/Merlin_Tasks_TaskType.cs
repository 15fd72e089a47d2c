/*
 * Carries a task entry: a string id, a route and an assembly name, two bools for tab launch and
 * async start, and an int presentation mode. It has no navigation properties and no sqlite-net
 * attributes, and every setter routes through BaseModel's SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Tasks_TaskType : BaseModel
    {
        /// <summary>
        /// TaskId, TaskRoute and TaskAssembly are null on a new instance, not empty, until
        /// assigned.
        /// </summary>
        private string _TaskId;
        public string TaskId
        {
            get { return _TaskId; }
            set
            {
                SetProperty(ref _TaskId, value);
            }
        }
        private string _TaskRoute;
        public string TaskRoute
        {
            get { return _TaskRoute; }
            set
            {
                SetProperty(ref _TaskRoute, value);
            }
        }
        private string _TaskAssembly;
        public string TaskAssembly
        {
            get { return _TaskAssembly; }
            set
            {
                SetProperty(ref _TaskAssembly, value);
            }
        }
        private bool _LaunchInTab;
        public bool LaunchInTab
        {
            get { return _LaunchInTab; }
            set
            {
                SetProperty(ref _LaunchInTab, value);
            }
        }
        /// <summary>
        /// This is a bare int with no enum or range check here, so any value is accepted, and a new
        /// instance reads 0.
        /// </summary>
        private int _PresentationMode;
        public int PresentationMode
        {
            get { return _PresentationMode; }
            set
            {
                SetProperty(ref _PresentationMode, value);
            }
        }
        private bool _AsyncStart;
        public bool AsyncStart
        {
            get { return _AsyncStart; }
            set
            {
                SetProperty(ref _AsyncStart, value);
            }
        }
    }
}
