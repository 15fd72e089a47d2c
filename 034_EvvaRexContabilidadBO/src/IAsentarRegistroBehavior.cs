/*
 * Contract for a pluggable posting step: an implementation records one IMovimientoContable entry,
 * takes and returns an EstadoProceso, and reaches its owning Contabilizador through Parent.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System.Runtime.CompilerServices;

namespace EvvaRex.ContabilidadBO
{
    public interface IAsentarRegistroBehavior
    {
        /// <summary>
        /// CallerMemberName fills LlamadoDesde with the calling method's name when the caller omits
        /// it.
        /// </summary>
        EstadoProceso AsentarRegistroContable(IMovimientoContable Registro, EstadoProceso Inconsistencias, decimal? ValorCartera = null, MovimientosContablesEspeciales TipoMovEspecial = MovimientosContablesEspeciales.NoAplica, [CallerMemberName] string LlamadoDesde = "");

        Contabilizador Parent { get; set; }
    }
}
