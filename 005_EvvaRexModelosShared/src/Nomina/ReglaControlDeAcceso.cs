/*
 * Describes one access-control rule: an Orden, an id, its stored parameters, and paired sync and
 * async delegates that test whether the rule applies to a GrupoDeRegistros and apply it; the class
 * itself calls none of them.
 */
using System;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Modelos.Shared.Nomina
{
    public class ReglaControlDeAcceso
    {
        public int Orden { get; set; }
        public ReglasControlDeAcceso Id { get; set; }
        public EvvaRex_NM_ReglasControlDeAcceso Parametros { get; set; }
        public Func<GrupoDeRegistros, Task> EsAplicableAsync { get; set; }
        public Action<GrupoDeRegistros> EsAplicable { get; set; }
        public Action<GrupoDeRegistros> AplicarRegla { get; set; }
        public Func<GrupoDeRegistros, Task> AplicarReglaAsync { get; set; }
    }
}
