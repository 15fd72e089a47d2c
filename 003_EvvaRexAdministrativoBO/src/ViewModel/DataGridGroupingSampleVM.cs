/*
 * Declares an internal class with no members, fields or behavior.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    class DataGridGroupingSampleVM
    {

    }
}
