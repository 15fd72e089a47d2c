using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.DbTools
{
}
