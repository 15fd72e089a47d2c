/*
 * Four application roles valued 90, 91, 92 and 94, so zero, the default value, matches none of
 * them.
 */
using EvvaRex.Modelos.Shared.Transaccional;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared
{
    public enum AppModes
    {
        Mesero = 90,

        Cajero = 91,

        Mucama = 92,

        Admin = 94
    }
}
