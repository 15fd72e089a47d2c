/*
 * Carries a list of base engine documents, one generated engine document and a credentials string,
 * as settable properties with no logic of its own.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Tools;
using System.Collections.Generic;

namespace EvvaRex.BussinessObjects.DocEngine
{
    public class DocumentBased : BaseModel
    {
        public List<EngineDocument> DocumentosBase { get; set; }
        public EngineDocument DocumentoGenerado { get; set; }
        public string Credenciales {get; set;}
    }
}
