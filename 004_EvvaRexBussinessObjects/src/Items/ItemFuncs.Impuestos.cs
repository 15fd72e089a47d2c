using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Items;

public static partial class ItemFuncs
{
    /// <summary>
    /// Funciones para impuestos
    /// </summary>
    public static partial class Impuestos
    {
        /// <summary>
        /// Obtiene o crea un impuesto para editar
        /// </summary>
        /// <param name="tiposDeImpuestos">Tipo de impuesto</param>
        /// <param name="context">Contexto dapper</param>
        /// <param name="bindable">Si el modelo es bindable, agrega la notificacion de cambios y valida si se guarda o se elimina</param>
        public static async Task<Merlin_ConceptosFacturacion> GetImpuestoTemplateAsync(TiposDeImpuestos tiposDeImpuestos, DapperContext context, bool bindable = false)
        {
            using var dpCx = Cx.Clone(context);
            Merlin_ConceptosFacturacion impuesto = NuevoItemTemplate(context);
            impuesto.BitEsImpuesto = true;
            // The type id is set before PrepararImpuestoParaEditarAsync so that preparation
            // already sees a tax of the given type.
            impuesto.IntIdTipoImpuesto = (int)tiposDeImpuestos; //Requerido para obras versiones anteriores para saber que es un impuesto
            impuesto.StrDescripcionConcepto = string.Format("Nuevo impuesto {0}", tiposDeImpuestos);
            // An empty, non-null collection is set so ValidarModulosUsoImpuesto reports the
            // missing module instead of seeing null.
            impuesto.ModulosAplicaImpuestos = new AsyncObservableCollection<Merlin_Modulos>();

            //Se prepara el impuesto para edicion y tambien sirve para validar
            //cuando se esta asociando el borrador al impuesto cuando se agregan lineas
            await PrepararImpuestoParaEditarAsync(impuesto, dpCx);

            // The handler is attached after preparation, so changes made while preparing the
            // template do not trigger validation or a save.
            if (bindable)
            {
                // The handler captures the caller's context; ValidarImpuestoAsync clones it for
                // each validation.
                impuesto.PropertyChanged += async (sender, e) =>
                {
                    switch (e.PropertyName)
                    {
                        // Only a change of ModulosAplicaImpuestos validates and may save through
                        // this handler; other property changes are ignored here.
                        case nameof(impuesto.ModulosAplicaImpuestos): await ValidarImpuestoAsync(impuesto, e.PropertyName, context); return;

                    }
                };
            }

            return impuesto;
        }



        /// <summary>
        /// Indica si se tiene alguna de las formas de iva para el item
        /// </summary>
        private static bool ImpuestosFilasDesdeQueryTienenIva(IReadOnlyList<Merlin_Impuestos_x_Concepto?> filas)
        {
            if (filas == null || filas.Count == 0)
                return false;
            // Rows without a loaded concept or type count as no VAT, so partly loaded rows give
            // false rather than throwing.
            return filas.Any(imp =>
                imp.Merlin_ConceptosFacturacion1 != null
                && imp.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto != null
                && (imp.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto.IntIdTipoImpuesto == 1
                    || imp.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto.IntIdTipoImpuesto == 3));
        }


        /// <summary>
        /// Devuelve las filas de Merlin_Impuestos_x_Concepto del item con la propiedad Merlin_ConceptosFacturacion1
        /// cargada (incluyendo el tipo de impuesto). Se usa cuando no hay filas en memoria y se necesita
        /// consultar la base de datos para determinar si el item tiene impuestos con iva.
        /// </summary>
        private static async Task<List<Merlin_Impuestos_x_Concepto>> QueryImpuestosXConceptoConTiposAsync(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);
            var lst = await dpCx.QueryAsync<Merlin_Impuestos_x_Concepto>(
                @"
            select
               imp.* , '_SplitPoint_' as _SplitPoint_,
               ti.*
               from Merlin_Impuestos_x_Concepto imp
                     left join Merlin_ConceptosFacturacion cf  on cf.NumIdConcepto = imp.NumIdConcepto_Impuesto
                     left join Merlin_ConceptosFacturacionTipoImpuesto ti on ti.IntIdTipoImpuesto = cf.IntIdTipoImpuesto
               where imp.NumIdConcepto = @NumIdConcepto
            ",
                new[] { typeof(Merlin_Impuestos_x_Concepto), typeof(Merlin_ConceptosFacturacionTipoImpuesto) },
                obs =>
                {
                    // Only the tax type is mapped into a fresh concept; the other fields of
                    // Merlin_ConceptosFacturacion1 stay at their defaults, so callers must read
                    // nothing but Merlin_ConceptosFacturacionTipoImpuesto from it.
                    var imp = (Merlin_Impuestos_x_Concepto)obs[0];
                    imp.Merlin_ConceptosFacturacion1 = new Merlin_ConceptosFacturacion();
                    // With the left joins a missing concept or type gives a null here, which
                    // ImpuestosFilasDesdeQueryTienenIva skips.
                    imp.Merlin_ConceptosFacturacion1.Merlin_ConceptosFacturacionTipoImpuesto = (Merlin_ConceptosFacturacionTipoImpuesto)obs[1];
                    return imp;
                },
                new { NumIdConcepto = item.NumIdConcepto }, null, true, "_SplitPoint_");
            return lst.ToList();
        }

        /// <summary>
        /// Indica si se tiene alguna de las formas de iva para el item
        /// </summary>
        public static async Task<bool> TieneIvaAsync(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            if (item == null)
                return false;

            //Si hay filas de impuestos en memoria se usan directamente
            var enMemoria = item.Merlin_Impuestos_x_Concepto;
            if (enMemoria != null && enMemoria.Count > 0)
            {
                foreach (var fila in enMemoria)
                {
                    // A row with no linked tax concept yet (id 0) cannot be looked up, so it is
                    // skipped rather than treated as non-VAT for the whole item.
                    if (fila.NumIdConcepto_Impuesto == 0)
                        continue;
                    var conceptoImpuesto = await Cache.GetAsync<Merlin_ConceptosFacturacion>(fila.NumIdConcepto_Impuesto, context);
                    if (conceptoImpuesto == null)
                        continue;
                    int? tipo = conceptoImpuesto.IntIdTipoImpuesto;
                    // Types 1 and 3 are the ones counted as VAT here; the same pair is used in
                    // ImpuestosFilasDesdeQueryTienenIva, so both paths must change together.
                    if (tipo == 1 || tipo == 3)
                        return true;
                }
                // Once in-memory rows exist, the database is never consulted, even for a saved
                // item, so unsaved edits to the tax list decide the result.
                return false;
            }

            //Si no hay filas en memoria y el item ya existe consulta la base de datos
            if (item.NumIdConcepto > 0)
            {
                // Reached only when the in-memory list is null or empty; an item with no rows in
                // memory but rows in the database is judged by the database.
                var filas = await QueryImpuestosXConceptoConTiposAsync(item, context);
                return ImpuestosFilasDesdeQueryTienenIva(filas);
            }

            //Item nuevo sin filas de impuesto
            return false;
        }

        /// <summary>
        /// Indica si se tiene alguna de las formas de iva para el item usando las filas de impuesto
        /// que ya incluyen la propiedad Merlin_ConceptosFacturacion1 con el tipo de impuesto
        /// </summary>
        public static Task<bool> TieneIvaAsync(Merlin_ConceptosFacturacion item, DapperContext context, IReadOnlyList<Merlin_Impuestos_x_Concepto>? filasConTipoDeConsulta)
        {
            if (item == null)
                return Task.FromResult(false);
            // The context is not used; the answer rests only on the rows passed in, and a null or
            // empty list gives false.
            return Task.FromResult(ImpuestosFilasDesdeQueryTienenIva(filasConTipoDeConsulta));
        }


        /// <summary>
        /// Configura los indicadores BitExento_Excluido y BitAplicanImpuestos previos al SaveAsync de un
        /// item nuevo. Tambien se ejecuta al editar el item cuando cambia la lista de impuestos
        /// (Merlin_Impuestos_x_Concepto). Indica si el item aplica para impuestos (no exento) cuando
        /// tenga impuestos asociados y ademas tenga iva (incluyendo compuesto iva+inc y cuando el iva es
        /// la unica forma en que aplica su compuesto). La regla usa la misma logica de TieneIvaAsync,
        /// que recorre la lista Merlin_Impuestos_x_Concepto y consulta el tipo de impuesto en la base de
        /// datos (cacheada). Si el item no aplica para impuestos se deja como excluido.
        /// </summary>
        public static async Task AplicarClasificacionImpuestosNuevoItemAsync(Merlin_ConceptosFacturacion item, DapperContext context)
        {
            // BitAplicanImpuestos is set before the VAT check so it is correct even when the early
            // return below is taken.
            bool aplican = item.Merlin_Impuestos_x_Concepto != null
                && item.Merlin_Impuestos_x_Concepto.Any();
            item.BitAplicanImpuestos = aplican;

            //Sin estructura de impuestos (por ejemplo los servicios): siempre excluido y no aplica impuestos
            if (!aplican)
            {
                // 2 marks excluded and 0 exempt, the same values AjustarExcentoExcluidoAsync
                // writes.
                item.BitExento_Excluido = 2;
                return;
            }

            // The list is non-empty here, so TieneIvaAsync always takes its in-memory path and
            // never queries the database.
            bool tieneIva = await TieneIvaAsync(item, context);
            //Tiene alguna forma de iva, incluyendo compuesto iva+inc: se marca como exento
            if (tieneIva)
                item.BitExento_Excluido = 0;
            else
                //No tiene iva directo ni iva en compuestos: excluido
                item.BitExento_Excluido = 2;
        }


        /// <summary>
        /// Ajusta el indicador BitExento_Excluido y BitAplicanImpuestos de todos los items que usan la
        /// clase de impuesto indicada usando la lista de impuestos (Merlin_Impuestos_x_Concepto) de cada item.
        /// Los items con iva quedan como exentos; los items sin iva que estaban como exentos o sin
        /// clasificacion quedan como excluidos y los demas conservan su clasificacion. Es la misma regla de
        /// TieneIvaAsync que reconoce iva, iva+inc y el compuesto iva+inc cuando el iva es la unica
        /// forma en que aplica su compuesto.
        /// </summary>
        public static async Task AjustarExcentoExcluidoAsync(Merlin_ConceptosFacturacion_Clases clase, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            var itemsPorId = new Dictionary<decimal, Merlin_ConceptosFacturacion>();
            await dpCx.QueryAsync<Merlin_ConceptosFacturacion>(@"
                     select cf.*, '_SplitPoint_' as _SplitPoint_,
                     ic.*
                     from Merlin_ConceptosFacturacion cf
                        left join Merlin_Impuestos_x_Concepto ic on ic.NumIdConcepto = cf.NumIdConcepto
                     where cf.NumIdConceptoClase = @NumIdConceptoClase",
                new[] { typeof(Merlin_ConceptosFacturacion), typeof(Merlin_Impuestos_x_Concepto) },
                obs =>
                {
                    var concepto = (Merlin_ConceptosFacturacion)obs[0];
                    // A class row repeats once per tax row of the left join, so rows are merged by
                    // NumIdConcepto and every tax row is appended to the first instance; without
                    // this each item would be updated once per tax row with a partial tax list.
                    if (!itemsPorId.TryGetValue(concepto.NumIdConcepto, out var existente))
                    {
                        existente = concepto;
                        itemsPorId.Add(existente.NumIdConcepto, existente);
                    }
                    // An item with no tax rows still yields one row with a null right side, so the
                    // type test keeps it in the result with an empty tax list instead of dropping
                    // it.
                    if (obs[1] is Merlin_Impuestos_x_Concepto impuestoConcepto)
                        existente.Merlin_Impuestos_x_Concepto.Add(impuestoConcepto);
                    // Returning the shared instance is harmless because the query result is
                    // ignored; only itemsPorId is read afterwards.
                    return existente;
                },
                new { NumIdConceptoClase = clase.NumIdClaseProducto }, null, true, "_SplitPoint_");
            var items = itemsPorId.Values.ToList();

            // The rows of the class are updated one by one on the same cloned context; a failure
            // partway leaves the earlier items already updated.
            foreach (var item in items)
            {
                // The value before the VAT check is kept so that items without VAT that already
                // hold a non-zero classification keep it instead of being forced to excluded.
                var actualId = item.BitExento_Excluido;
                //Si el item ya tiene iva (directo o en algun compuesto con iva) se clasifica como exento
                if (await TieneIvaAsync(item, context))
                {
                    item.BitExento_Excluido = 0;
                }
                else
                {
                    //Si estaba como exento o sin clasificar, lo deja como excluido ya que no tiene iva
                    if (actualId.IsZeroOrNull())
                        item.BitExento_Excluido = 2;
                }

                // Sincroniza el indicador con las filas de impuestos
                item.BitAplicanImpuestos = item.Merlin_Impuestos_x_Concepto.Any();

                // Only the two flags are written, so other columns loaded by cf.* are left
                // untouched in the database.
                await dpCx.UpdateAsync(item, item.GetMemberNames(g => new
                {
                    g.BitExento_Excluido,
                    g.BitAplicanImpuestos
                }));
            }
        }


        /// <summary>
        /// Valida impuesto individual
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        /// <param name="fieldName">Field name que cambio (si es unknown se validan todos)</param>
        /// <param name="trySave">Si la validacion es satisfactoria intentara guardarse</param>
        public static async Task ValidarImpuestoAsync(Merlin_ConceptosFacturacion impuesto, string fieldName, DapperContext context, bool trySave = true)
        {
            using var dpCx = Cx.Clone(context);
            List<ValidationItem<Merlin_ConceptosFacturacion>> vldSet = ValidationSet();
            // The save runs only through the callback given to ValidateObject, and only when
            // trySave is true.
            await VldFuncs.ValidateObject(impuesto, vldSet, dpCx, fieldName, async () => await TrySaveItemImpuestoPropertyAsync(impuesto, dpCx, trySave));
        }

        /// <summary>
        /// Validaciones para impuestos
        /// </summary>
        /// <returns></returns>
        static List<ValidationItem<Merlin_ConceptosFacturacion>> ValidationSet()
        {
            var model = new Merlin_ConceptosFacturacion();
            var myValidationSet = new List<ValidationItem<Merlin_ConceptosFacturacion>>()
            {

                new ValidationItem<Merlin_ConceptosFacturacion>( 1, ValidarPermisoModificarImpuestosAsync, new List<string> { VldConstants.ValidateAlways }),//Requerido para total bloqueos

                new ValidationItem<Merlin_ConceptosFacturacion>( 2, ValidarTipoDeImpuestoAsync, model.GetMemberNames(g => new {g.IntIdTipoImpuesto } )),

                new ValidationItem<Merlin_ConceptosFacturacion>( 3, ValidarNombreImpuesto, model.GetMemberNames(g=> new {g.StrDescripcionConcepto } )),

                new ValidationItem<Merlin_ConceptosFacturacion>( 4, ValidarTasaImpuesto, model.GetMemberNames(g=> new {g.NumTasaImpuesto } )),

                new ValidationItem<Merlin_ConceptosFacturacion>( 5, ValidarCuentasContables, model.GetMemberNames(g => new {g.StrCuentaDestino, g.StrCuentaDestinoDevoluciones,
                                                                                                      g.StrCuentaDestinoCompras, g.StrCuentaDestinoComprasDevoluciones,
                                                                                                      g. StrCuentaDestinoGastos, g.StrCuentaContableDiferido })),

                new ValidationItem<Merlin_ConceptosFacturacion>( 6, ValidarRubroFacturacionElectronica, new List<string> { VldConstants.ValidateAlways }),//Requerido para total bloqueos

                new ValidationItem<Merlin_ConceptosFacturacion>( 7, ValidarModulosUsoImpuesto, model.GetMemberNames(g=> new {g.ModulosAplicaImpuestos})),

            };
            return myValidationSet;
        }

        #region Validaciones

        /// <summary>
        /// Valida el permiso para dar seguridad al impuesto
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        static async Task ValidarPermisoModificarImpuestosAsync(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // The request is made first so that HasValidTicket below can see a ticket granted for
            // this tax.
            await SeguFuncs.GetAuthorizeRequestAsync(impuesto, SecurityFlags.ModificarImpuestos, impuesto.MyGuid, impuesto.NumIdConcepto, null, dpCx);
            //Sin permiso
            impuesto.HandleError(!impuesto.HasValidTicket(SecurityFlags.ModificarImpuestos), Errors.GENERAL_SinPermisoEjecucion, new object[] { dpCx.UserName, nameof(SecurityFlags.ModificarImpuestos) });
        }

        /// <summary>
        /// Valida que tenga tipo de impuesto asociado
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        static async Task ValidarTipoDeImpuestoAsync(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            // A type id with no cached type fails, so any id outside the cached types is rejected.
            var tipo = await Cache.GetAsync<Merlin_ConceptosFacturacionTipoImpuesto>(impuesto.IntIdTipoImpuesto, dpCx);
            //Tipo de impuesto invalido
            impuesto.HandleError(tipo == null, Errors.IMPUESTO_FaltaElTipoDeImpuesto);
        }

        /// <summary>
        /// Valida que el impuesto tenga nombre
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        static void ValidarNombreImpuesto(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            //Debe tener un nombre
            impuesto.HandleError(string.IsNullOrWhiteSpace(impuesto.StrDescripcionConcepto), Errors.IMPUESTO_FaltaNombreImpuesto);

        }

        /// <summary>
        /// Valida que la tasa del impuesto no sea cero
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        static void ValidarTasaImpuesto(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            //Debe tener una tasa mayor a cero
            impuesto.HandleError(impuesto.NumTasaImpuesto <= 0, Errors.IMPUESTO_TasaImpuestoInvalida);
        }

        /// <summary>
        /// Valida que el impuesto tenga cuentas contables
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        static void ValidarCuentasContables(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            //Debe tener cuenta contable para crear el movimiento en factura venta
            impuesto.HandleError(impuesto.StrCuentaDestino.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_CuentaContableRequeridaVentas);

            //Debe tener cuenta contable para crear el movimiento en factura venta devoluciones
            impuesto.HandleError(impuesto.StrCuentaDestinoDevoluciones.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_CuentaContableRequeridaDevVentas);

            //Debe tener cuenta contable para crear el movimiento en factura compras
            impuesto.HandleError(impuesto.StrCuentaDestinoCompras.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_CuentaContableRequeridaCompras);

            //Debe tener cuenta contable para crear el movimiento en factura compras devoluciones
            impuesto.HandleError(impuesto.StrCuentaDestinoComprasDevoluciones.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_CuentaContableRequeridaDevCompras);

            //Debe tener cuenta contable para crear el movimiento en factura gasto
            impuesto.HandleError(impuesto.StrCuentaDestinoGastos.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_CuentaContableRequeridaGasto);

            //Debe tener cuenta contable para crear el movimiento en el diferido
            impuesto.HandleError(impuesto.StrCuentaContableDiferido.IsNullOrEmptyOrWhiteSpace(), Errors.GENERAL_CuentaContableRequeridaDiferido);
        }


        /// <summary>
        /// Valida que el impuesto tenga un rubro de facturacion electronica
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        static async Task ValidarRubroFacturacionElectronica(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            //Rubro de facturacion electronica
            var tags = EvvaRexTagsInfo.GetTagsByGroup(EvvaRexTagsGroups.RubrosConceptosElectronicos);
            // Only the tag group is checked; the tags list read above does not affect the result.
            var isTagged = await impuesto.IsGroupTagged(EvvaRexTagsGroups.RubrosConceptosElectronicos, dpCx);
            impuesto.HandleError(!isTagged, Errors.IMPUESTO_FaltaRubroFacturacionElectronica);
        }

        /// <summary>
        /// Valida que el impuesto tenga modulos de uso
        /// unicamente si es que aplican o no
        /// </summary>
        /// <param name="impuesto">Impuesto a validar</param>
        /// <param name="context">Contexto dapper</param>
        static void ValidarModulosUsoImpuesto(Merlin_ConceptosFacturacion impuesto, DapperContext context)
        {
            using var dpCx = Cx.Clone(context);

            //debe tener un modulo seleccionado
            impuesto.HandleError(impuesto.ModulosAplicaImpuestos == null || !impuesto.ModulosAplicaImpuestos.Any(x => x.IsSelected), Errors.IMPUESTO_FaltaModuloUsoImpuesto);

        }

        #endregion
    }
}
