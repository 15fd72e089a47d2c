/*
 * Keeps a tax billing concept validated and stored as it is edited, and validates and saves
 * withholdings. Three handlers are attached to the same PropertyChanged event of the tax. The
 * first revalidates the tax when one of its own properties changes. The second stores module
 * selections as link rows, and the third replaces the tax's category tag. Each handler works on a
 * clone of the given context and brackets its writes with LockINPC_Propagation and
 * UnLockINPC_Propagation. Retenciones runs a rule set through VldFuncs.ValidateObject and, when
 * the withholding is valid, inserts or updates it inside a transaction; private row shapes follow.
 */
using AutoMapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Facturacion;
using EvvaRex.BussinessObjects.Security;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Items;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using static EvvaRex.BussinessObjects.CacheInfo.Cache;
using static EvvaRex.Modelos.Shared.Base.Errors;
using static EvvaRex.Tools.Dapper.VldFuncs;

namespace EvvaRex.BussinessObjects.Items;

/// <summary>
/// Funciones para Items (Productos y Servicios)
/// </summary>
public static partial class ItemFuncs
{

    public static partial class Impuestos
    {
        /// <summary>
        /// Registra los event handlers para mantener el impuesto validado y actualizado
        /// cuando se modifican sus propiedades, sus módulos o sus etiquetas (tags).
        /// </summary>
        /// <param name="impuesto">Impuesto a registrar</param>
        /// <param name="context">Contexto de Dapper</param>
        public static void RegisterImpuestoHelperHandlers(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            // Revalidates the tax through ValidarImpuestoAsync, passing the name of the changed
            // property and bindable set to true.
            impuesto.PropertyChanged += async (sender, e) =>
            {
                // A property listed in _ignorableFields causes no validation and no lock.
                if (_ignorableFields.Contains(e.PropertyName))
                    return;

                try
                {
                    impuesto.LockINPC_Propagation();
                    // The clone is disposed when the try block ends, so each event works on its
                    // own copy of the context.
                    using var dpcxImpuesto = Cx.Clone(context);
                    await ValidarImpuestoAsync(impuesto, e.PropertyName, dpcxImpuesto, true);
                }
                catch (Exception ex)
                {
                    // Because the handler is an async lambda, an exception that escaped here would
                    // not reach the code that raised the event, so failures are recorded as an
                    // inconsistency under the tag "Impuesto_PropertyChanged".
                    impuesto.EstadoValidar.AddInconsistencia(string.Empty, "Impuesto_PropertyChanged", ex);
                }
                finally
                {
                    // The unlock sits in finally so the tax is unlocked even when validation
                    // throws.
                    impuesto.UnLockINPC_Propagation();
                }
            };

            // Acts only on events whose sender is a module and whose property is IsSelected, and
            // writes nothing while the tax carries GENERAL_SinPermisoEjecucion.
            impuesto.PropertyChanged += async (sender, e) =>
            {
                if (impuesto.HasError(GENERAL_SinPermisoEjecucion))
                    return;

                if (sender is Merlin_Modulos m)
                {
                    var notify = false;

                    if (e.PropertyName == nameof(Merlin_Modulos.IsSelected))
                    {
                        using var dpCxModuloChanged = Cx.Clone(context);
                        try
                        {
                            impuesto.LockINPC_Propagation();

                            // One link row keyed by concept id and module id serves both the
                            // delete and the insert; the creation user and date matter only for
                            // the insert.
                            var mod = new Merlin_ConceptosFacturacion_ImpuestosXModulo
                            {
                                NumIdConcepto = impuesto.NumIdConcepto,
                                IntIdModulo = m.IntIdModulo,
                                StrUsuarioCrea = dpCxModuloChanged.UserName,
                                DatFechaCrea = DateTime.Now
                            };

                            // A deselected module deletes its link row and a selected one inserts
                            // it.
                            if (m is not null && !m.IsSelected)
                            {
                                await dpCxModuloChanged.DeleteAsync(mod);
                                // notify is set only after the write returns, so a failed delete
                                // or insert raises no change notification.
                                notify = true;
                            }

                            if (m is not null && m.IsSelected)
                            {
                                await dpCxModuloChanged.InsertAsync(mod);
                                notify = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            impuesto.EstadoValidar.AddInconsistencia(string.Empty, "Modulo_PropertyChanged", ex);
                        }
                        finally
                        {
                            impuesto.UnLockINPC_Propagation();

                            // Raised after the unlock. For example, selecting module 5 inserts the
                            // pair (NumIdConcepto, 5) and then signals ModulosAplicaImpuestos.
                            if (notify)
                            {
                                impuesto.OnPropertyChanged(nameof(impuesto.ModulosAplicaImpuestos));
                            }
                        }
                    }
                }
            };

            // Keeps the tax's tag in the EtiquetasRubroImpuesto group in step with the tag whose
            // IsSelected changed, and it is blocked by the same permission error.
            impuesto.PropertyChanged += async (sender, e) =>
            {
                if (impuesto.HasError(GENERAL_SinPermisoEjecucion))
                    return;

                if (sender is EvvaRex_Tags etiqueta)
                {
                    if (e.PropertyName == nameof(EvvaRex_Tags.IsSelected))
                    {
                        using var dpCxEtiquetaChanged = Cx.Clone(context);

                        try
                        {
                            // Reads the tag the tax holds in the group now; this runs before the
                            // lock, so a failure here lands in the outer catch.
                            var seleccionadaActual = await impuesto.GetTagByGroup(EvvaRexTagsGroups.EtiquetasRubroImpuesto, dpCxEtiquetaChanged);

                            // When the event's tag is already the current one, the handler returns
                            // before locking and raises no notification.
                            if (seleccionadaActual is not null && seleccionadaActual.IdTag == etiqueta.IdTag)
                                return;

                            try
                            {
                                impuesto.LockINPC_Propagation();

                                // The current tag is removed first. For example, with tag A
                                // current and tag B selected, A is removed, the missing-category
                                // error is cleared and B is set.
                                if (seleccionadaActual is not null)
                                {
                                    await impuesto.RemoveTag((EvvaRexTags)seleccionadaActual.IdTag, dpCxEtiquetaChanged);
                                }

                                if (etiqueta.IsSelected)
                                {
                                    // Selecting a category clears
                                    // IMPUESTO_FaltaRubroFacturacionElectronica before the tag is
                                    // stored.
                                    impuesto.RemoveError(IMPUESTO_FaltaRubroFacturacionElectronica);
                                    await impuesto.SetTag(EvvaRexTagsGroups.EtiquetasRubroImpuesto, (EvvaRexTags)etiqueta.IdTag, dpCxEtiquetaChanged);
                                }
                            }
                            catch (Exception ex)
                            {
                                impuesto.EstadoValidar.AddInconsistencia(string.Empty, "Etiqueta_PropertyChanged", ex);
                            }
                            finally
                            {
                                impuesto.UnLockINPC_Propagation();
                                // Raised in finally, so EtiquetasRubroImpuesto is signalled after
                                // the unlock even when the removal or the set failed.
                                impuesto.OnPropertyChanged(nameof(impuesto.EtiquetasRubroImpuesto));
                            }
                        }
                        catch (Exception ex)
                        {
                            impuesto.EstadoValidar.AddInconsistencia(string.Empty, "Etiqueta_PropertyChanged", ex);
                        }
                    }
                }
            };
        }
    }

    public static class Retenciones
    {
        /// <summary>
        /// Valida una retención y la guarda en la base de datos
        /// </summary>
        /// <param name="retencion">Retención a validar</param>
        /// <param name="context">Contexto de Dapper</param>
        public static async Task ValidarRetencionAsync(Merlin_ConceptosFacturacion retencion, string fieldName, DapperContext context, bool bindable = false)
        {
            // This clone is shared by the rule checks and the save callback passed below.
            using var dpCx = Cx.Clone(context);
            // The callback checks IsValid itself, so nothing is written while any rule leaves the
            // withholding invalid.
            await VldFuncs.ValidateObject(retencion, ValidationSet(), dpCx, fieldName, async () =>
            {
                if (!retencion.IsValid) return;

                // The write and the commit share one transaction. A failure rolls back and is
                // recorded under "TrySave" instead of being thrown.
                using var transaction = dpCx.BeginTransaction();
                {
                    try
                    {
                        // Guardar
                        if (retencion.NumIdConcepto == 0)
                        {
                            // A NumIdConcepto of 0 marks a new record, which gets creation audit
                            // fields and an insert; any other id gets modification fields and an
                            // update.
                            retencion.StrUsuariocrea = dpCx.UserName;
                            retencion.DatFechaCrea = DateTime.Now;
                            await dpCx.InsertAsync(retencion);
                        }
                        else
                        {
                            retencion.StrUsuarioModifica = dpCx.UserName;
                            retencion.DatFechaModifica = DateTime.Now;
                            await dpCx.UpdateAsync(retencion);
                        }

                        // The commit is reached only after the insert or update returned without
                        // an exception.
                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        retencion.EstadoValidar.AddInconsistencia(string.Empty, "TrySave", ex);
                        transaction.Rollback();
                    }
                }
            });
        }

        #region Private

        /// <summary>
        /// Conjunto de reglas de validación para retenciones
        /// </summary>
        private static List<ValidationItem<Merlin_ConceptosFacturacion>> ValidationSet()
        {
            // A blank instance used only so GetMemberNames can read member names from the lambdas.
            var obj = new Merlin_ConceptosFacturacion();
            // Each item pairs an order number, from 10 to 70 in steps of ten, with a rule and the
            // members tied to it.
            var vldSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
            {
                // Validar descripción
                new(10, ValidarDescripcionRetencion, obj.GetMemberNames(i => new { i.StrDescripcionConcepto })),

                // Validar tasa
                new(20, ValidarTasaRetencion, obj.GetMemberNames(i => new { i.NumTasaImpuesto })),

                // Validar tasa 2 (si aplica)
                new(30, ValidarTasa2Retencion, obj.GetMemberNames(i => new { i.NumTasa2Impuesto })),

                // Validar base
                new(40, ValidarBaseRetencion, obj.GetMemberNames(i => new { i.NumBaseImpuesto })),

                // Validar cuentas contables
                new(50, ValidarCuentasContables, obj.GetMemberNames(i => new { i.StrCuentaDestino, i.StrCuentaDestinoCompras, i.StrCuentaDestinoDevoluciones, i.StrCuentaDestinoComprasDevoluciones })),

                // Validar configuraciones
                new(60, ValidarConfiguracionRetencion, obj.GetMemberNames(i => new { i.BitEsImpuesto, i.BitEsretencion })),

                // Validar tipo de retención
                new(70, async (ret, dpCx) => await ValidarTipoRetencionAsync(ret, dpCx), obj.GetMemberNames(i => new { i.IntIdTipoRetencion }))
            };

            return vldSet;
        }

        private static void ValidarDescripcionRetencion(Merlin_ConceptosFacturacion retencion, DapperContext context)
        {
        }

        private static void ValidarTasaRetencion(Merlin_ConceptosFacturacion retencion, DapperContext context)
        {
        }

        private static void ValidarTasa2Retencion(Merlin_ConceptosFacturacion retencion, DapperContext context)
        {
        }

        private static void ValidarBaseRetencion(Merlin_ConceptosFacturacion retencion, DapperContext context)
        {
        }

        private static void ValidarCuentasContables(Merlin_ConceptosFacturacion retencion, DapperContext context)
        {
        }

        private static void ValidarConfiguracionRetencion(Merlin_ConceptosFacturacion retencion, DapperContext context)
        {
        }

        /// <summary>
        /// A missing IntIdTipoRetencion raises RETENCION_TipoRetencionObligatorio. An id that the
        /// cache cannot resolve raises RETENCION_TipoRetencionInvalido.
        /// </summary>
        private static async Task ValidarTipoRetencionAsync(Merlin_ConceptosFacturacion retencion, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            if (retencion.IntIdTipoRetencion is not null)
            {
                // Verificar que el tipo de retención exista
                var tipoRetencion = await Cache.GetAsync<Merlin_ConceptosFacturacion_Retenciones_Tipos>(retencion.IntIdTipoRetencion, dpCx);
                // The condition is true only when the cache lookup returns null.
                retencion.HandleError(tipoRetencion is null, RETENCION_TipoRetencionInvalido);
            }
            else
            {
                retencion.HandleError(true, RETENCION_TipoRetencionObligatorio);
            }
        }

        #endregion
    }

    /// <summary>
    /// Data shape with a concept id, a quantity sold and product line and group ids, all decimal.
    /// </summary>
    private sealed class VentasDemandaRow
    {
        public decimal NumIdConcepto { get; set; }
        public decimal CantidadVendida { get; set; }
        public decimal NumIdLineaProducto { get; set; }
        public decimal NumIdGrupoProducto { get; set; }
    }

    public sealed class ReclasificarPreviewResult : BaseModel
    {
        /// <summary>
        /// Starts as an empty list, so log lines can be appended without a null check.
        /// </summary>
        public List<string> Logs { get; set; } = [];
    }

    /// <summary>
    /// Data shape linking a tax concept id to a name and an optional tax type id.
    /// </summary>
    private sealed class ImpuestoLinkRow
    {
        public decimal NumIdConcepto_Impuesto { get; set; }
        public string Nombre { get; set; }
        public int? IntIdTipoImpuesto { get; set; }
    }

    /// <summary>
    /// Holds a string Item with an integer Veces count.
    /// </summary>
    private class Moda
    {
        public string Item { get; set; }
        public int Veces { get; set; }
    }

    /// <summary>
    /// Same shape as Moda with a decimal Item.
    /// </summary>
    private class ModaDecimal
    {
        public decimal Item { get; set; }
        public int Veces { get; set; }
    }
}
