/*
 * Contract for turning a billing document into ledger entries, with ContabilizarDocumento as the
 * entry point. There is one method for each category (deductions as advances, advances, items,
 * deductions, withholdings, taxes, cash and banks, deferrals, receivables, voids, materials), and
 * each returns an EstadoProceso. Per-run state lives on the interface: the lot id and lot record,
 * the DetalleContabilizar list, debit and credit totals, and an inventory summary.
 * AsentarRegistroContable mirrors the single-entry method of IAsentarRegistroBehavior.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using EvvaRex.Modelos.Shared.Contabilidad;

namespace EvvaRex.ContabilidadBO
{
    public interface IContabilizar
    {
        EstadoProceso EstadoContabilizar { get; set; }

        EstadoProceso ContabilizarDocumento(Merlin_MovimientoDocumentosFacturacion_Enc Documento);
        bool InventarioPermanente { get; set; }
        bool IgnorarReglaClasificarCostoGasto { get; set; }
        int PlazoCartera { get; set; }

        #region Atributos

        decimal IdLote { get; set; }
        List<IMovimientoContable> DetalleContabilizar { get; set; }
        Merlin_LotesContabilizados LoteContable { get; set; }
        /// <summary>
        /// Holds inventory amounts by movement type; Resumen on it gives one total per type.
        /// </summary>
        ResumenTipoMovimientoInventario ResumenInventario { get; set; }
        decimal TotalValorDebito { get; set; }
        decimal TotalValorCredito { get; set; }

        #endregion Atributos

        #region ContabilizarRubros

        /// <summary>
        /// These method names match the keys in RubrosContabilizados, so totals can be tracked per
        /// method under the same string.
        /// </summary>
        EstadoProceso ContabilizarDeduccionesComoAnticipos(List<IMovimientoContable> Anticipos);

        EstadoProceso ContabilizarAnticipos(List<IMovimientoContable> Anticipos);

        EstadoProceso ContabilizarItems(List<IMovimientoContable> Items);

        EstadoProceso ContabilizarDeducciones(List<IMovimientoContable> Deducciones);

        EstadoProceso ContabilizarRetenciones(List<IMovimientoContable> Retenciones);

        EstadoProceso ContabilizarImpuestos(List<IMovimientoContable> Impuestos);

        EstadoProceso ContabilizarCajaBancos(List<IMovimientoContable> CajaBancos);

        EstadoProceso ContabilizarDiferidos(List<IMovimientoContable> Diferidos);

        /// <summary>
        /// Unlike the other list-taking methods, it receives the whole movement list, as its
        /// parameter name states.
        /// </summary>
        EstadoProceso ContabilizarCartera(List<IMovimientoContable> TodoElmovimiento);

        /// <summary>
        /// Takes the document header, not a list of movements.
        /// </summary>
        EstadoProceso ContabilizarAnulado(Merlin_MovimientoDocumentosFacturacion_Enc Doc);

        /// <summary>
        /// Same signature as in IAsentarRegistroBehavior, so an implementation can hand the call to
        /// a behavior object. An omitted LlamadoDesde is filled with the caller's method name.
        /// </summary>
        EstadoProceso AsentarRegistroContable(IMovimientoContable Registro, EstadoProceso Inconsistencias, decimal? ValorCartera = null, MovimientosContablesEspeciales TipoMovEspecial = MovimientosContablesEspeciales.NoAplica, [CallerMemberName] string LlamadoDesde = "");

        /// <summary>
        /// The only category method whose list holds a concrete type,
        /// Merlin_Movimientos_Produccion, instead of IMovimientoContable.
        /// </summary>
        EstadoProceso ContabilizarMateriales(List<Merlin_Movimientos_Produccion> Materiales);

        #endregion ContabilizarRubros

        #region Métodos auxiliares

        string IdDocCruceContable(Merlin_MovimientoDocumentosFacturacion_Enc Doc);
        EstadoProceso GuardarRegistroContable();

        #endregion Métodos auxiliares
    }
}
