using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Comunes;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.ExtenderClusters;
using EvvaRex.Modelos.Shared.Impuestos;
using EvvaRex.Modelos.Shared.Interfaces;
using EvvaRex.Modelos.Shared.Logistica;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Engine
{
}
