/*
 * A single security flag: id, name, supervisable and deprecated switches, short and long
 * descriptions, and ModuleId. It also has a navigation property that points to the Segu_FlagModule
 * object itself.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Segu_Flags : BaseModel
    {

        private int _Id;
        private string _Name;
        private bool _Supervisable;
        /// <summary>
        /// ModuleId and the Segu_FlagModule reference are set separately, and nothing here keeps
        /// them in step. A loaded module object can therefore carry a different Id unless the
        /// loader sets both.
        /// </summary>
        private int _ModuleId;
        private string _ShortDescription;
        private string _LongDescription;
        private bool _Deprecated;


        public int Id { get => _Id; set => SetProperty(ref _Id, value); }
        public string Name { get => _Name; set => SetProperty(ref _Name, value); }
        public bool Supervisable { get => _Supervisable; set => SetProperty(ref _Supervisable, value); }
        public int ModuleId { get => _ModuleId; set => SetProperty(ref _ModuleId, value); }
        public string ShortDescription { get => _ShortDescription; set => SetProperty(ref _ShortDescription, value); }
        public string LongDescription { get => _LongDescription; set => SetProperty(ref _LongDescription, value); }
        public bool Deprecated { get => _Deprecated; set => SetProperty(ref _Deprecated, value); }


        //solo para clientes - SQLite
        private Segu_FlagModule _Segu_FlagModule;
        [SQLite.Ignore]
        public virtual Segu_FlagModule Segu_FlagModule { get => _Segu_FlagModule; set => SetProperty(ref _Segu_FlagModule, value); }

    }
}
