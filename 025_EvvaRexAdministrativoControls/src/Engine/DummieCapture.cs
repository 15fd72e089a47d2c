/*
 * A BaseModel subclass whose only member is the Captura property holding an
 * ICapturaAdicionalEngineDoc.
 */
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.Administrativo.Controls.Engine
{
    public class DummieCapture: BaseModel
    {
        public ICapturaAdicionalEngineDoc Captura { get; set; }
    }
}
