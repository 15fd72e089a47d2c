/*
 * Builds the in-memory catalog used by the point-of-sale screens. It also validates items
 * configured for asset rental and reads, creates, clones, numbers and deletes fixed assets, plus
 * item class and line lookups. Catalog data is loaded one query after another on a single cloned
 * context, ending with sales statistics that reuse the lines, groups and permission flags loaded
 * earlier. A fixed asset becomes "manipulable" once MakeActivoFijoManipulableAsync hooks its
 * PropertyChanged event: every later property change recalculates its depreciation rows, queues a
 * save of changed rows and installs the validation routine. Each data method clones the given
 * DapperContext inside a using block rather than querying the caller's context directly.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Etiquetas;
using EvvaRex.BussinessObjects.POS;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

using Merlin_vw_BR_ConceptosFacturacion_Lineas = EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_BR_ConceptosFacturacion_Lineas;
using Merlin_vw_BR_ConceptosFacturacion_Grupos = EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_BR_ConceptosFacturacion_Grupos;
using EvvaRex_vw_TagsXItem = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_TagsXItem;
using EvvaRex_vw_BR_Tags = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_BR_Tags;
using Merlin_vw_BR_Condiciones = EvvaRex.Modelos.Shared.Transaccional.Merlin_vw_BR_Condiciones;
using EvvaRex_vw_ABH_SOA_FichatecnicaProduccion = EvvaRex.Modelos.Shared.Transaccional.EvvaRex_vw_ABH_SOA_FichatecnicaProduccion;
using Merlin_BR_Tiempos = EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Tiempos;
namespace EvvaRex.BussinessObjects.Items
{

  public static partial class ItemFuncs
  {


    /// <summary>
    /// Fills every part of the catalog on one cloned context and awaits each query in turn. Later
    /// steps reuse earlier results: the sales statistics are computed from the Lineas and Grupos
    /// already loaded and from the carta-limit flag read into Permisos.
    /// </summary>
    public static async Task<EvvaRex_InMemoryCatalogAux> GetAbhInMemoryCatalog(DapperContext context)
    {


      Merlin_vw_BR_ConceptosFacturacion UltimoItemProcesado = null;
      using (var dpCx = Cx.Clone(context))
      {
        EvvaRex_InMemoryCatalogAux respuesta = new EvvaRex_InMemoryCatalogAux();
        respuesta.Lineas = await GetLineasAsync<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Lineas>(ItemsRequeridos.Todos, dpCx);
        respuesta.Grupos = await GetGruposAsync<EvvaRex.Modelos.Shared.Merlin_vw_BR_ConceptosFacturacion_Grupos>(ItemsRequeridos.Todos, dpCx);
        List<EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem> tagsSOA = await Funcs.GetEtiquetasxItemAllAsync<EvvaRex.Modelos.Shared.EvvaRex_vw_TagsXItem>(dpCx);
        respuesta.TagsXItem = tagsSOA;
        // The tag list holds both tag groups. Product-group tags come first and
        // dish-characteristic tags are appended after them, so callers see one combined list.
        respuesta.Tags = await TagFuncs.GetTagsByGroupAsync<EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags>(EvvaRexTagsGroups.GruposProducto, dpCx);
        respuesta.Tags.AddRange(await TagFuncs.GetTagsByGroupAsync<EvvaRex.Modelos.Shared.EvvaRex_vw_BR_Tags>(EvvaRexTagsGroups.CaracteristicasPlato, dpCx));
        respuesta.Condiciones = await GrupoUbicacionFuncs.GetCondicionesAllAsync<EvvaRex.Modelos.Shared.Merlin_vw_BR_Condiciones>(0, dpCx);
        // Security flags are checked in Silent authorize mode, and each answer is stored as a
        // plain boolean. The three cached parameters default to false when they are not set.
        respuesta.Permisos = new ABHPermisosEspeciales
        {
          PuedeModificarPedidosConfirmados = await respuesta.AuthorizeAsync(SecurityFlags.FlagPermitirModificarPedidoConfirmado, AuthorizeMode.Silent, dpCx),
          PuedeForzarLiberarBloqueo = await respuesta.AuthorizeAsync(SecurityFlags.FlagForzarLiberarMesa, AuthorizeMode.Silent, dpCx),
          PuedeDarDescuentos = await respuesta.AuthorizeAsync(SecurityFlags.FlagDarDescuentos, AuthorizeMode.Silent, dpCx),
          PuedeDarObsequios = await respuesta.AuthorizeAsync(SecurityFlags.FlagEntregaObsequio, AuthorizeMode.Silent, dpCx),
          FacturarAlCheckIn = await Cache.GetParmAsync<bool>("FacturarAlCheckIn", dpCx, false),
          TrasladarPosCxC = await respuesta.AuthorizeAsync(SecurityFlags.FlagPosCXC, AuthorizeMode.Silent, dpCx),
          PuedeCambiarListaAlojamiento = await respuesta.AuthorizeAsync(SecurityFlags.FlagModificarListaHospedajeBalance, AuthorizeMode.Silent, dpCx),
          RequerirTerceroAntesDeFacturarPos = await Cache.GetParmAsync<bool>("RequerirTerceroAntesDeFacturarPos", dpCx, false),
          LimitarBusquedaItemsACarta = await Cache.GetParmAsync<bool>("LimitarBusquedaItemsACarta", dpCx, false)
        };
        List<Merlin_vw_BR_ConceptosFacturacion> catalogItems = new List<Merlin_vw_BR_ConceptosFacturacion>();
        // Runs one item query per product group. Items keep the order of the groups and, inside
        // each group, the order returned by the query.
        foreach (var grupo in respuesta.Grupos)
        {
          List<Merlin_vw_BR_ConceptosFacturacion> itemsSoa = await GetItemsBR_ByGrupoAsync<Merlin_vw_BR_ConceptosFacturacion>(grupo.NumIdGrupoProducto, dpCx);
          foreach (var item in itemsSoa)
          {
            UltimoItemProcesado = item;
            // The production technical sheet is loaded only for items that are both produced and
            // flagged to generate a production order on sale. Each such item costs one extra
            // query.
            if (item.BitProducido && item.BitGenerarOPAlvender)
              item.EvvaRex_vw_ABH_SOA_FichatecnicaProduccion = await GetFichaTecnicaByIdITemAsync<EvvaRex_vw_ABH_SOA_FichatecnicaProduccion>(item.NumIdConcepto, dpCx);
            catalogItems.Add(item);
          }
        }
        respuesta.Items = catalogItems;
        respuesta.Tiempos = await ABH.GrupoUbicacionFuncs.GetTiemposServirAsync<EvvaRex.Modelos.Shared.Merlin_BR_Tiempos>(dpCx);
        // The location type codes are passed as a single comma-separated string, exactly as
        // written.
        respuesta.Ubicaciones = await GrupoUbicacionFuncs.GetGruposUbicacionesByTypeAsync<Merlin_BR_Ubicaciones>("A,C,D,H,M,P", dpCx);
        respuesta.MediosPago = await DocEngine.Validations.EngineFuncs.GetMediosPagoPosAsync(dpCx);
        respuesta.InfoEmpresa = await PosFuncs.GetPosPrintingInfoAsync(0, dpCx);
        // Printing parameters are not queried separately. They are taken from the company printing
        // info loaded on the line above.
        respuesta.PosPrintingParams = respuesta.InfoEmpresa.PosPrintingFormatInfo;
        respuesta.EstadisticasCondiciones = await GetEstadisticasCondicionesAsync(dpCx);
        respuesta.EstadisticasVentas = await GetEstadisticasVentasQuickListAsync(dpCx, respuesta.Lineas, respuesta.Grupos, respuesta.Permisos?.LimitarBusquedaItemsACarta ?? false);
        respuesta.TodasLasCondiciones = await GrupoUbicacionFuncs.GetCondicionesAllAsync<Merlin_BR_Condiciones_Item>(0, dpCx);
        return respuesta;

      }
    }

    /// <summary>
    /// Records configuration errors only when the item is marked for rental (Bit_AF_Alquiler).
    /// There are four possible errors: no licensed company security state, no linked asset concept,
    /// no rental unit of measure, and no base rental period unit parameter. A missing rental unit
    /// is recorded as a warning, while the other three use HandleError's default kind. The license
    /// object is read from the cache before any check runs, even for items that are not rentals.
    /// </summary>
    public static async Task ConfiguracionRentaActivos(Merlin_ConceptosFacturacion item, DapperContext context)
    {
      DnaObject licencia = await Cache.GetNonDbObjectAsync<DnaObject>(DnaElements.strcompanysecurity, context);
      item.HandleError(item.Bit_AF_Alquiler && !licencia.State, Errors.RENTAACTIVOS_SinLicencia);
      item.HandleError(item.Bit_AF_Alquiler && item.NumIdConceptoActivo.IsZeroOrNull(), Errors.RENTAACTIVOS_ItemDeAlquilerrequiereActivo);
      item.HandleError(item.Bit_AF_Alquiler && item.IntIdUM_Alquiler.IsZeroOrNull(), Errors.RENTAACTIVOS_UMAlquilerRequerida, null, TipoInconsistencia.Advertencia);
      using (DapperContext dpCx = Cx.Clone(context))
      {
        var umAlquilrGeneral = await Cache.GetParmAsync<int?>("IntIdUmPeriodoAlquilerBase", dpCx);
        item.HandleError(item.Bit_AF_Alquiler && umAlquilrGeneral.IsZeroOrNull(), Errors.RENTAACTIVOS_UMBaseAlquilerNoExiste);

      }

    }

    /// <summary>
    /// Runs the check only when ItemEnUso reports the item is not in use. The double negation
    /// reduces to an OR. A rental item is rejected if it has late or current interest, is produced,
    /// is labor, is a lodging rate, or is itself a fixed asset. For example, a rental item with
    /// BitProducido set gets RENTAACTIVOS_ItemNoSePuedeClasificarComoAlquiler.
    /// </summary>
    public static async Task ClasificarAlquilerAf(Merlin_ConceptosFacturacion item, DapperContext context)
    {
      if (!(await ItemEnUso(item, context)))
      {
        item.EstadoValidar.HandleError(item.Bit_AF_Alquiler && ((!(!item.BitInteresPorMora && !item.BitInteresCorriente
          && !item.BitProducido && !item.BitEsManoDeObra && !item.EsTarifaHospedaje))
          || item.Bit_AF_EsActivoFijo), Errors.RENTAACTIVOS_ItemNoSePuedeClasificarComoAlquiler);

      }
    }

    /// <summary>
    /// Returns every asset type row, with no filter.
    /// </summary>
    public static async Task<List<Merlin_AF_TiposDeActivos>> GetTiposActivosAsync(DapperContext context)
    {

      using (var dpCx = Cx.Clone(context))
        return await dpCx.Select<Merlin_AF_TiposDeActivos>().ToListAsync<Merlin_AF_TiposDeActivos>();

    }

    public static async Task<List<Merlin_AF_MetodosDepreciacion>> GetMetodosDepreciacionAsync(DapperContext context)
    {
      using (var dpCx = Cx.Clone(context))
        return await dpCx.Select<Merlin_AF_MetodosDepreciacion>().ToListAsync<Merlin_AF_MetodosDepreciacion>();
    }

    /// <summary>
    /// Returns all assets of the item in any state, including retired ones. Compare
    /// GetInventarioActivoByItemAsync, which counts only active assets.
    /// </summary>
    public static async Task<List<Merlin_AF_ActivosFijos>> GetActivosFijosByItemIdAsync(decimal idItem, DapperContext context)
    {
      using (var dpCx = Cx.Clone(context))
        return await dpCx.Select<Merlin_AF_ActivosFijos>().Where(idItem, nameof(Merlin_AF_ActivosFijos.NumIdConcepto)).ToListAsync<Merlin_AF_ActivosFijos>();

    }

    /// <summary>
    /// Retorna la cantidad de activos de un item dado en inventario
    /// </summary>
    /// <param name="idItem"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<decimal> GetInventarioActivoByItemAsync(decimal idItem, DapperContext context)
    {
      using (var dpCx = Cx.Clone(context))
      {
        // An asset counts only when it has no retirement date (DatFechaBaja null) and IntEstado is
        // 1. Being a COUNT, the query returns exactly one row, so First() reads it, and the int
        // result is widened to decimal.
        var cmd = @"select count(*) as Count 
     from Merlin_AF_ActivosFijos   
   where (NumIdConcepto= @IdItem) and (DatFechaBaja is null ) and (IntEstado=1) ";

        var inv = (await dpCx.QueryAsync<int>(cmd, new { IdItem = idItem })).First();
        return inv;
      }
    }



    /// <summary>
    /// Builds an unsaved asset from the item's asset settings. The type, depreciation method and
    /// useful life are copied, the purchase date is now and the state is 1. No asset id is assigned
    /// here.
    /// </summary>
    public static async Task<Merlin_AF_ActivosFijos> GetNuevoActivo(this Merlin_ConceptosFacturacion item, DapperContext context, bool manipulable)
    {

      Merlin_AF_ActivosFijos nuevo = new Merlin_AF_ActivosFijos()
      {
        NumIdConcepto = item.NumIdConcepto,
        IntIdTipoActivo = item.Int_AF_IdTipoActivo,
        IntIdmetodoDepreciacion = item.Int_AF_IdMetodoDepreciacion,
        NumValorVidaUtil = item.Num_AF_ValorVidaUtil,
        DatFechaCompra = DateTime.Now,
        IntEstado = 1
      };
      // Passing manipulable as validateNow means a manipulable asset is also validated right away.
      // Both branches return the same instance.
      if (manipulable)
      {
        await nuevo.MakeActivoFijoManipulableAsync(context, manipulable);
        return nuevo;
      }
      return nuevo;
    }

    /// <summary>
    /// Returns null when no asset has that NumIdActivo.
    /// </summary>
    public static async Task<Merlin_AF_ActivosFijos> GetActivoFijoByIdAsync(decimal idActivo, DapperContext context)

    {
      using (var dpCx = Cx.Clone(context))
        return await dpCx.Select<Merlin_AF_ActivosFijos>().Where(idActivo, nameof(Merlin_AF_ActivosFijos.NumIdActivo)).FirstOrDefaultAsync<Merlin_AF_ActivosFijos>();
    }

    public static async Task<Merlin_AF_ActivosFijos> GetActivoFijoManipulableAsync(decimal idActivo, DapperContext context, bool validateNow = false)
    {


      // The asset is read by id and then wired for change tracking. validateNow is forwarded so
      // the caller chooses whether it is validated immediately.
      Merlin_AF_ActivosFijos activoFijo = await GetActivoFijoByIdAsync(idActivo, context);

      await activoFijo.MakeActivoFijoManipulableAsync(context, validateNow);
      return activoFijo;
    }


    /// <summary>
    /// Convierte un objeto en manipulable
    /// </summary>
    /// <param name="activoFijo"></param>
    /// <param name="tmpContext"></param>
    /// <param name="validateNow">valida el activo fijo actual</param>
    /// <returns></returns>
    public static async Task MakeActivoFijoManipulableAsync(this Merlin_AF_ActivosFijos activoFijo, DapperContext tmpContext, bool validateNow = false)
    {
      // Guarda los validadores
      ValidaCollection<Merlin_AF_ActivosFijos> validations = activoFijo.GetValidations();
      // The depreciation table reads the asset's stored rows when it is reloaded.
      activoFijo.Dt_AF_Depreciaciones.Origen = () => GetDepreciacionesActivo(activoFijo.NumIdActivo, tmpContext);


      // Runs on every property change of the asset. Each time, it re-stamps retirement dates,
      // recomputes all depreciation rows, queues a save and replaces ValidationActions.
      void ProcesarCambios(object sender, PropertyChangedEventArgs e)
      {
        if (sender is Merlin_AF_ActivosFijos activoFijo)
        {

          // The predicate matches rows retired today or earlier. A null DatFechaBaja becomes
          // DateTime.MinValue and therefore matches as well. The action sets the matched rows'
          // retirement date to today.
          activoFijo.Dt_AF_Depreciaciones.
          Actualiza(
            d => d.DatFechaBaja.GetValueOrDefault().Date <= DateTime.Now.Date,
            d => { d.DatFechaBaja = DateTime.Now.Date; }
          );
          // A dated row with nonzero depreciation accumulates every dated row up to and including
          // its date, plus the prior accumulated depreciation. Example: prior 100, purchase 1000,
          // rows Jan 50 and Feb 50. The Feb row gets an accumulated value of 200 and a net value
          // of 800.
          activoFijo.Dt_AF_Depreciaciones.PerformActions(d =>
          {
            if (d.NumValorDepreciacion != 0 && d.DatFechaDepreciacion.HasValue)
            {
              decimal acumulado = activoFijo.Dt_AF_Depreciaciones.Where(x => x.DatFechaDepreciacion.HasValue && x.DatFechaDepreciacion <= d.DatFechaDepreciacion)
                 .Sum(x => x.NumValorDepreciacion);
              acumulado += activoFijo.NumDepreciacionAcumuladaAnterior;
              d.NumDepreciacionAcumulada = acumulado;
              d.NumValorActivoNeto = (decimal)(activoFijo.NumValorCompra - acumulado);

            }

            else
            {
              // An undated or zero row is reset to no depreciation. It carries only the prior
              // accumulated amount, and its net value is the full purchase value, without earlier
              // rows' depreciation.
              d.NumValorDepreciacion = 0;
              d.NumDepreciacionAcumulada = activoFijo.NumDepreciacionAcumuladaAnterior;
              d.NumValorActivoNeto = (decimal)(activoFijo.NumValorCompra);

            }

          });
          // Queued on tmpContext. When it runs, it reloads and updates the depreciation table only
          // if a row property changed, the collection's own properties changed, or items were
          // changed.
          activoFijo.AddToChangesQueue(() =>
          {
            if (activoFijo.Dt_AF_Depreciaciones.SelectMany(x => x.ChangedProperties).Any()
            || (activoFijo.Dt_AF_Depreciaciones.ChangedProperties.Count > 0 || activoFijo.Dt_AF_Depreciaciones.WereItemsChanged()))
            {
              activoFijo.Dt_AF_Depreciaciones.GetData(true);
              activoFijo.Dt_AF_Depreciaciones.Actualizar();
            }
          }, tmpContext);
          // BlockCallsToWorkQueue is set during ValidateObject, so validation runs with the
          // asset's work-queue calls blocked. The flag is cleared before ProcessWorkQueueAsync so
          // the pending queue, including the save above, can run afterwards.
          activoFijo.ValidationActions = async () =>
          {
            activoFijo.BlockCallsToWorkQueue = true;
            // Valida el objeto, aprovechando la infraestructura y la cache ya posicionada de DapperSql para conseguir rendimiento
            await activoFijo.ValidateObject(validations, tmpContext);
            activoFijo.BlockCallsToWorkQueue = false;
            await activoFijo.ProcessWorkQueueAsync(tmpContext);
          };
        }
      }

      // Comienza la validación inicial del modelo, ahora ya como manipulable.
      activoFijo.PropertyChanged += ProcesarCambios;
      // The handler is already subscribed at this point. Any property change made during this
      // first validation therefore also triggers the recalculation.
      if (validateNow)

        await activoFijo.ValidateObject(validations, tmpContext);
    }


    /// <summary>
    /// Clona un activo las veces que lo indique la variable cantidadclones
    /// </summary>
    /// <param name="activo"></param>
    /// <param name="cantidadClones"></param>
    /// <param name="context"></param>
    /// <returns>Los clones, sin identificador, placa ni serie</returns>
    public static async Task<List<Merlin_AF_ActivosFijos>> ClonarActivoFijoAsync(this Merlin_AF_ActivosFijos activo, int cantidadClones, DapperContext context)
    {
      // Each clone comes from CrearClonActivoFijo, is forced to state 1 and is wired without
      // immediate validation. A count of zero or less returns an empty list.
      var clones = new List<Merlin_AF_ActivosFijos>();
      for (int i = 0; i < cantidadClones; i++)
      {

        Merlin_AF_ActivosFijos newActivo = CrearClonActivoFijo(activo);
        newActivo.IntEstado = 1;
        await newActivo.MakeActivoFijoManipulableAsync(context);
        clones.Add(newActivo);
      }
      return clones;
    }
    /// <summary>
    /// Asigna consecutivo y convierte en nuevo un activo fijo 
    /// </summary>
    /// <param name="activo"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    private static async Task AsignarIdAsync(Merlin_AF_ActivosFijos activo, DapperContext context)
    {
      // Inconsistencies on the asset are turned into the pending-errors error first. An id is
      // assigned only when that error is absent and NumIdActivo is still 0.
      activo.HandleError(activo.TieneInconsistencias, Errors.ACTIVOSFIJOS_ErroresPendientes);
      if (!activo.HasError(Errors.ACTIVOSFIJOS_ErroresPendientes) && activo.NumIdActivo == 0)

      {
        using (DapperContext dpCx = Cx.Clone(context))
        {
          // The new id is the current maximum plus one. For example, a maximum of 57 gives 58, and
          // an empty table makes FirstOrDefault yield 0, so the id becomes 1. Nuevo and the
          // refresh list then make the id part of the next update.
          decimal maxId = await dpCx.SelectMax<Merlin_AF_ActivosFijos>(x => x.NumIdActivo).FirstOrDefaultAsync<decimal>();
          activo.NumIdActivo = maxId + 1;
          activo.Nuevo = true;
          activo.AddToRefreshAndUpdateList(nameof(activo.NumIdActivo));
        }



      }
    }
    /// <summary>
    /// Elimina el activo de las tablas si no se ha facturado
    /// </summary>
    /// <param name="af"></param>
    /// <param name="context"></param>
    /// <returns></returns>
    public static async Task<bool> EliminarActivoFijoAsync(this Merlin_AF_ActivosFijos af, DapperContext context)
    {
      // Returns true when no stored row exists, since there is nothing to delete. It deletes only
      // when the stored row has no purchase document, and returns false otherwise.
      bool deleted = false;

      Merlin_AF_ActivosFijos existe = await GetActivoFijoByIdAsync(af.NumIdActivo, context);
      if (existe == null) return true;

      if (existe != null && existe.StrIdDocumentoCompra.IsNullOrEmptyOrWhiteSpace())
      {

        using (DapperContext dpCx = Cx.Clone(context))
        {
          // The purchase-document check uses the stored row, but the delete is issued with the
          // in-memory instance passed by the caller.
          await dpCx.DeleteAsync(af);
          deleted = true;
        }
      }
      return deleted;
    }

    #region Item_Clases 
    /// <summary>
    /// Returns every item class, with no filter.
    /// </summary>
    public static async Task<List<Merlin_ConceptosFacturacion_Clases>> GetItemClasesAsync(DapperContext context)
    {
      using (DapperContext dpCx = Cx.Clone(context))
      {
        return await dpCx.Select<Merlin_ConceptosFacturacion_Clases>().QueryAsync<Merlin_ConceptosFacturacion_Clases>();
      }
    }
    #endregion

    #region Item_Lineas

    /// <summary>
    /// Returns the product lines whose NumIdClaseProducto equals the given class.
    /// </summary>
    public static async Task<List<Merlin_ConceptosFacturacion_Lineas>> GetLineasByClaseAsync(decimal clase, DapperContext context)
    {
      using (DapperContext dpCx = Cx.Clone(context))
        return await dpCx.Select<Merlin_ConceptosFacturacion_Lineas>().Where(clase, nameof(Merlin_ConceptosFacturacion_Lineas.NumIdClaseProducto)).QueryAsync<Merlin_ConceptosFacturacion_Lineas>();
    }

    public static async Task<List<Merlin_ConceptosFacturacion_Lineas>> GetLineasAsync( DapperContext context)
    {
      using (DapperContext dpCx = Cx.Clone(context))
        return await dpCx.Select<Merlin_ConceptosFacturacion_Lineas>().QueryAsync<Merlin_ConceptosFacturacion_Lineas>();
    }


    public static async Task<Merlin_ConceptosFacturacion_Lineas> GetLineaAsync(decimal idLinea, DapperContext context)
    {
      using (DapperContext dpCx = Cx.Clone(context))
      {
        // After the line is read, its retention and tax collections are loaded by the same line
        // id. A null result is replaced with an empty ObservableCollection, so a found line always
        // comes back with non-null collections.
        Merlin_ConceptosFacturacion_Lineas lineaInfo = await dpCx.Select<Merlin_ConceptosFacturacion_Lineas>().Where(idLinea, nameof(Merlin_ConceptosFacturacion_Lineas.NumIdLineaProducto)).FirstOrDefaultAsync<Merlin_ConceptosFacturacion_Lineas>();
        lineaInfo.Merlin_ConceptosFacturacion_RetencionesxLinea = await dpCx.Select<Merlin_ConceptosFacturacion_RetencionesxLinea>().Where(idLinea, nameof(Merlin_ConceptosFacturacion_RetencionesxLinea.NumIdLineaProducto)).ToObservableAsync<Merlin_ConceptosFacturacion_RetencionesxLinea>() ?? new ObservableCollection<Merlin_ConceptosFacturacion_RetencionesxLinea>();
        lineaInfo.Merlin_ConceptosFacturacion_ImpuestosxLinea = await dpCx.Select<Merlin_ConceptosFacturacion_ImpuestosxLinea>().Where(idLinea, nameof(Merlin_ConceptosFacturacion_ImpuestosxLinea.NumIdLineaProducto)).ToObservableAsync<Merlin_ConceptosFacturacion_ImpuestosxLinea>() ?? new ObservableCollection<Merlin_ConceptosFacturacion_ImpuestosxLinea>();
        return lineaInfo;
      }
    }
    #endregion
  }
}
