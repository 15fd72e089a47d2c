/*
 * Names three pickup operations: confirm, undo a confirmation, settle; values 0, 1, 2.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects
{
    internal enum AcopioTipoOperacionRecogida
    {
        Confirmar,
        AnularConfirmar,
        Liquidar,
    }
}
