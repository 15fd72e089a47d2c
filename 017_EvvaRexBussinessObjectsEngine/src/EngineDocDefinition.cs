using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// Pairs an asset and caption with the EngineConfig that drives the document.
    /// </summary>
    public class EngineDocDefinition : BaseModel
    {
        private string _Asset;
        private string _Caption;
        private EngineConfig _Config;

        public string Asset { get => _Asset; set => SetProperty(ref _Asset, value); }
        public string Caption { get => _Caption; set => SetProperty(ref _Caption, value); }
        /// <summary>
        /// Goes through SetProperty so bound views see a replaced configuration; Config is null
        /// until assigned.
        /// </summary>
        public EngineConfig Config { get => _Config; set => SetProperty(ref _Config, value); }


        public EngineDocDefinition()
        {

        }

        /// <summary>
        /// The view task of the document is named after this definition's MyGuid; called once
        /// Config is set.
        /// </summary>
        public void SetEngineDocumentViewtaskId()
        {
            Config.EngineDocumentViewTaskId = MyGuid;
        }


    }
}
