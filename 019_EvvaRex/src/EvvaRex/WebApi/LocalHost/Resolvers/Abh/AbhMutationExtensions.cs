using System.Collections.ObjectModel;
using HotChocolate;
using HotChocolate.Authorization;
using HotChocolate.Subscriptions;
using HotChocolate.Types;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.AppDocument;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using SystemUser = EvvaRex.Modelos.Shared.ApiCustCare.SystemUser;
using EvvaRex.Tools.Dapper;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;
using EvvaRex.WebApi.LocalHost.Printing;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Abh;

[ExtendObjectType(typeof(EvvaRexMutations))]
public class AbhMutationExtensions
{
    #region PEDIDO_ABH

    /// <summary>
    /// Adds a ABH document.
    /// </summary>
    /// <param name="idUbicacion">The id ubicacion.</param>
    /// <param name="context">The context.</param>
    /// <returns>
    /// Task&lt;DocModel&gt;.
    /// </returns>
    [Authorize]
    public async Task<DocModel> AgregarPedidoUbicacion(int idUbicacion
        , [Service] DapperContext context
        , [Service] ITopicEventSender eventSender)
    {
        DocModel docModel = new DocModel { IdUbicacion = idUbicacion, Module = Modules.Abh };

        using DapperContext dpCx = Cx.Clone(context);
        // Bloquear la ubicación (crear el registro en BR_Documentos_Mesa) ANTES de agregar el documento
        // para que cualquier consumidor externo vea el estado "en uso" cuanto antes.
        Merlin_BR_Mesas ubic = await UbicacionFuncs.GetUbicacionBasicInfoAsync(docModel.IdUbicacion, dpCx);
        // When the lock is not acquired, nothing is created and the returned model carries only
        // IdUbicacion and Module; the lock helper is given docModel so it can report the busy
        // state on it.
        bool lockAcquired = await AbhLockHelper.BloquearUbicacionAsync(ubic, eventSender, dpCx, docModel);
        if (lockAcquired)
        {
            // A PersonId of zero means the caller sent no person, so the location's own third
            // party is used; any non-zero value from the caller is kept.
            docModel.PersonId = docModel.PersonId == decimal.Zero ? ubic.NumIdTercero : docModel.PersonId;
            await NewOrDummieDocument(docModel, dpCx);
            if (docModel.DocInfo is null)
            {
                await AbhLockHelper.DesbloquearUbicacionAsync(ubic, eventSender, dpCx);
                return docModel;
            }
            // The document is linked to the location only after NewOrDummieDocument has set
            // DocInfo, so StrIdDocumento refers to the document just loaded or created.
            await UbicacionFuncs.AddDocument(ubic, docModel.DocInfo.StrIdDocumento, dpCx);
            // BitAbierta is set on the in-memory object only so subscribers of OnUbicacionChanged
            // see the location as open in this event.
            ubic.BitAbierta = true;
            await eventSender.SendAsync("OnUbicacionChanged", ubic);
        }
        return docModel;
    }

    /// <summary>
    /// Confirmar el documento.
    /// </summary>
    /// <param name="docModel">The doc model.</param>
    /// <param name="context">The context.</param>
    /// <returns>
    /// Task&lt;InfoUbicacion&gt;.
    /// </returns>
    [Authorize]
    public async Task<InfoUbicacion> ConfirmarPedidoAbh(DocModel docModel
        , [Service] DapperContext context
        , [Service] ITopicEventSender eventSender
        , [Service] IComandaPrintQueue printQueue)
    {
        InfoUbicacion infoUbica = new InfoUbicacion();

        // Bloquear la ubicación ANTES de confirmar.
        Merlin_BR_Mesas ubic = await UbicacionFuncs.GetUbicacionBasicInfoAsync(docModel.IdUbicacion, context);
        // infoUbica is handed to the lock helper so that, if the location is busy, the returned
        // empty InfoUbicacion is the one holding that state.
        bool lockAcquired = await AbhLockHelper.BloquearUbicacionAsync(ubic, eventSender, context, infoUbica);
        if (lockAcquired)
        {
            // te llega el idDoc al cual quieres confirmar
            try
            {
                infoUbica = await EngineFuncs.ConfirmarPedidoAbhAsync(docModel, context);

                // Validation issues abort with an exception; the location is still unlocked below
                // and no print is queued.
                if (infoUbica?.EstadoValidar is { TieneInconsistencias: true })
                    throw new DomainValidationException(infoUbica.EstadoValidar);
            }
            finally
            {
                await AbhLockHelper.DesbloquearUbicacionAsync(ubic, eventSender, context);
            }

            // Queue the print after the confirm transaction has committed. The job keeps connection settings
            // but does not retain this request-scoped DapperContext.
            if (EngineFuncs.RequiresCallerComandaPrintAfterConfirm(ubic.Merlin_BR_Ubicaciones.StrTipoubicacion))
                await printQueue.EnqueueAsync(
                    new ComandaPrintJob
                    {
                        Credentials = context.Credentials,
                        ConnectionString = context.ConnectionString,
                        IdDocumento = docModel.IdDoc,
                        PrintVersion = (PrintVersionOptions)docModel.PrintVersionOption,
                        IdUbicacion = docModel.IdUbicacion
                    });
        }

        return infoUbica;
    }

    /// <summary>
    /// Anular el documento.
    /// </summary>
    /// <param name="docModel">The doc model.</param>
    /// <param name="context">The context.</param>
    /// <returns>
    /// Task&lt;DocModel&gt;.
    /// </returns>
    [Authorize]
    public async Task<DocModel> AnularDocumento(DocModel docModel
        , [Service] DapperContext context
        , [Service] ITopicEventSender eventSender)
    {
        EstadoProceso result = new EstadoProceso();

        using DapperContext dpCx = Cx.Clone(context);
        // Bloquear la ubicación (crear el registro en BR_Documentos_Mesa) ANTES de anular para que
        // cualquier consumidor externo vea el estado "en uso" cuanto antes.
        Merlin_BR_Mesas ubicacion = await UbicacionFuncs.GetUbicacionInfoAsync(docModel.IdUbicacion, dpCx);
        bool lockAcquired = await AbhLockHelper.BloquearUbicacionAsync(ubicacion, eventSender, dpCx, docModel);
        if (lockAcquired)
        {
           EngineDocument doc = await Cache.GetDocFromCache(docModel.IdDoc, dpCx);
            result = await EngineFuncs.AnularDocumentoAsync(docModel.IdDoc, "", dpCx);

            // The location is freed only when it holds exactly one document, the one just voided;
            // with more documents it stays in its current state.
            if (result.IsValid && ubicacion is { Merlin_BR_Documentos_Mesa.Count: 1 })
            {
                int? estadoActual = ubicacion.TagEstado;
                await UbicacionFuncs.CambiarEstadoAsync(ubicacion, EvvaRexTags.Desocupada, dpCx);
                // The change event is sent only if CambiarEstadoAsync actually moved the state, so
                // repeated voids do not flood subscribers.
                if (estadoActual != ubicacion.TagEstado)
                    await eventSender.SendAsync("OnUbicacionChanged", ubicacion);
            }

            // The void result is merged into the caller's model so both lock errors and void
            // inconsistencies reach the client in one EstadoProceso.
            docModel.EstadoValidar.Join(result);

            // Unlocking happens whether the void succeeded or not, but only after the state change
            // and event above.
            await AbhLockHelper.DesbloquearUbicacionAsync(ubicacion, eventSender, dpCx);
        }

        return docModel;
    }

    #endregion

    #region DETALLE_ABH

    /// <summary>
    /// Add a item to the to temp document
    /// </summary>
    /// <param name="itemModel">ItemModel class </param>
    /// <param name="context"></param>
    /// <returns>
    ///     DocumentoDetalleBase
    /// </returns>
    [Authorize]
    public async Task<DocumentoDetalleBase> AddItemToOrder(ItemModel itemModel,
        [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        EngineDocument doc = await Cache.GetDocFromCache(itemModel.DetalleBase.StrIdDocumento, dpCx);
        MovimientoBase movimiento = await EngineFuncs.AddItemToDoc(doc, itemModel, dpCx);
        DocumentoDetalleBase result = await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(movimiento,
            doc.Totals, dpCx);

        return result;
    }

    /// <summary>
    /// Edita un  item del  to temp document
    /// </summary>
    /// <param name="itemModel">ItemModel class </param>
    /// <param name="context"></param>
    /// <returns>
    ///     DocumentoDetalleBase
    /// </returns>
    [Authorize]
    public async Task<DocumentoDetalleBase> EditItemFromOrder(ItemModel itemModel,
        [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        DocumentoDetalleBase result = await EngineFuncs.Apps.EditarItemAsync(itemModel, dpCx);
        return result;
    }

    /// <summary>
    /// Eliminar un  item del  to temp document
    /// </summary>
    /// <param name="itemModel">ItemModel class </param>
    /// <param name="context"></param>
    /// <returns>
    ///     bool
    /// </returns>
    [Authorize]
    public async Task<bool> RemoveItemFromOrder(ItemModel itemModel,
        [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        EngineDocument doc = await Cache.GetDocFromCache(itemModel.DetalleBase.StrIdDocumento, dpCx);
        // Marking the source before removal lets the engine treat the change as coming from this
        // API.
        doc.RequestSource = RequestSource.WebApi;

        MovimientoBase? mov = doc.Detail.FirstOrDefault(x =>
            x.NumIdTransaccion == itemModel.DetalleBase.NumIdTransaccion);
        // A transaction id not present in the cached detail is reported as a domain error rather
        // than returning false.
        if (mov is null)
            throw BuildMovimientoNotFoundError();
        bool updated = await EngineFuncs.EliminarDetalleFromDoc(doc, mov);
        return updated;
    }

    /// <summary>
    /// Add a condicion to a detail of the temp document
    /// </summary>
    /// <param name="condicion">Merlin_BR_Condiciones_x_Pedido class </param>
    /// <param name="context"></param>
    /// <returns>
    ///     Merlin_BR_Condiciones_x_Pedido
    /// </returns>
    [Authorize]
    public async Task<Merlin_BR_Condiciones_x_Pedido> AddCondicionToDetalle(
        Merlin_BR_Condiciones_x_Pedido condicion,
        [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        await GrupoUbicacionFuncs.AddCondicionPedidoAsync(condicion, dpCx);
        return condicion;
    }

    /// <summary>
    /// Remove a condicion from a detail of the temp document
    /// </summary>
    /// <param name="condicion">Merlin_BR_Condiciones_x_Pedido class </param>
    /// <param name="context"></param>
    /// <returns>
    ///     bool
    /// </returns>
    [Authorize]
    public async Task<bool> RemoveCondicionFromDetalle(
        Merlin_BR_Condiciones_x_Pedido condicion, [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        await GrupoUbicacionFuncs.RemoveCondicionPedidoAsync(condicion, dpCx);
        return true;
    }

    #endregion

    #region WORKFLOW

    /// <summary>
    /// Imprimir la comanda de un pedido ABH en al trabajar con comandero v2
    /// </summary>
    /// <returns>Respuesta estandar</returns>
    [Authorize]
    [GraphQLName("imprimirComandaAbh")]
    public async Task<EstadoProceso> ImprimirComandaAbh(string idDocumento 
        ,PrintVersionOptions printVersion
        ,[Service] DapperContext context
        ,[Service] ITopicEventSender eventSender
        ,[Service] IComandaPrintCoordinator printCoordinator
        ,int[]? cenIds = null)
    {
        using DapperContext dpCx = Cx.Clone(context);

        // La ubicación siempre se resuelve a partir del doc; un doc sin ubicación se reporta
        // en el estado de validación devuelto al cliente.
        int? idUbicacion = await ComandaPrintFuncs.GetUbicacionIdForDocumentAsync(idDocumento, dpCx);
        // A document without a location is answered as a validation state, not an exception, and
        // no print is attempted.
        if (!idUbicacion.HasValue)
        {
            EstadoProceso docNoExisteState = new EstadoProceso(idDocumento);
            docNoExisteState.AddInconsistencia(string.Empty, Errors.DOCUMENTO_DocumentoNoExiste.Descripcion);
            return docNoExisteState;
        }

        ComandaPrintRunResult result = await printCoordinator.RunPrintAsync(
            eventSender, dpCx.Credentials, dpCx.ConnectionString,
            idUbicacion.Value, idDocumento, printVersion, dpCx, cenIds);

        // Lock ya tomado por otro consumidor -> error de ocupación de la ubicación.
        if (result.BlockedEstado is not null)
            return result.BlockedEstado;

        // Exponer los CEN cuya impresión falló.
        EstadoProceso state = new EstadoProceso(idDocumento);
        // Each failed CEN becomes one inconsistency keyed by its name; an empty or absent list
        // yields a state with no inconsistencies.
        if (result.Alert?.FailedCens is not null)
            foreach (ComandaCenPrintFailure failure in result.Alert.FailedCens)
                state.AddInconsistencia(failure.StrNombreCEN, failure.Message);

        return state;
    }

    #endregion

    #region CONDICIONES

    [Authorize]
    public async Task<Merlin_BR_Condiciones_Item> UpdateCondicion(Merlin_BR_Condiciones_Item condicion,
        [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        await GrupoUbicacionFuncs.UpdateCondicionAsync(condicion, dpCx);
        return condicion;
    }

    [Authorize]
    public async Task<Merlin_BR_Condiciones_Item> RemoveCondicion(Merlin_BR_Condiciones_Item condicion,
        [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        await GrupoUbicacionFuncs.DeleteCondicionAsync(condicion, dpCx);
        return condicion;
    }

    [Authorize]
    public async Task<Merlin_BR_Condiciones_Item> AddCondicion(Merlin_BR_Condiciones_Item condicion
        , [Service] DapperContext context)
    {
        using DapperContext dpCx = Cx.Clone(context);

        await GrupoUbicacionFuncs.CreateCondicionAsync(condicion, dpCx);
        return condicion;
    }

    #endregion

    #region METODOS_PRIVADOS

    private static DomainValidationException BuildMovimientoNotFoundError()
    {
        EstadoProceso docModelIssues = new EstadoProceso();
        docModelIssues.HandleError(true, Errors.GENERAL_RegistroDocNoExiste, null,
            TipoInconsistencia.Error, null, false, "");

        return new DomainValidationException(docModelIssues);
    }

    /// <summary>
    /// Any exception while loading or creating is recorded on docModel.EstadoValidar and null is
    /// returned, so the caller must check for null instead of catching.
    /// </summary>
    private static async Task<EngineDocument?> CrearCargarElDocumento(DocModel docModel, DapperContext dpCx,
        SystemUser user, EngineDocDefinition docDef, int? intIdMesa = null)
    {
        try
        {
            List<DummieInfo> dummies = await EngineFuncs.GetDocumentosDummie(docDef.Config, dpCx);
            // An existing dummy document for the same location is reused instead of creating a new
            // one, so reopening a location does not multiply documents.
            DummieInfo? existeDummie = dummies.FirstOrDefault(x => x.IdUbicacion == docModel.IdUbicacion);
            EngineDocument doc = await GetOrCreateDoc(existeDummie, docModel, dpCx, user, docDef, intIdMesa);
            await LoadDetail(docModel, doc, dpCx);
            docModel.DocInfo = doc.Header;
            docModel.DocInfo.EsDummie = await EngineFuncs.DocEsDummieAsync(doc);
            return doc;
        }
        catch (Exception ex)
        {
            docModel.EstadoValidar.AddInconsistencia("", "", ex);
        }

        return null;
    }

    private static async Task LoadDetail(DocModel docModel, EngineDocument doc,
        DapperContext dpCx)
    {
        // Detalle is always replaced with a new collection, and a null engine detail gives an
        // empty list rather than null.
        docModel.Detalle = new ObservableCollection<DocumentoDetalleBase>();
        AsyncObservableCollection<MovimientoBase> tItems = doc.Detail ?? new();
        foreach (MovimientoBase movBase in tItems)
            docModel.Detalle.Add(await EngineFuncs.GetDocumentoDetalleBaseFromMovimientoBase(movBase, doc.Totals, dpCx));
    }

    private static async Task<EngineDocument?> GetOrCreateDoc(DummieInfo? existeDummie, DocModel docModel,
        DapperContext dpCx, SystemUser user, EngineDocDefinition docDef,
        int? intIdMesa)
    {
        EngineDocument? doc;
        if (existeDummie != null)
            doc = await EngineFuncs.LoadDocument(existeDummie.StrIdDocumento, ModoProcesamiento.PermitirDummies, 
                dpCx);
        else
            doc = await EngineFuncs.CreateDocument(docDef.Config, dpCx, (decimal?)user.IdTercero, intIdMesa: intIdMesa);

        // IdDoc and EncAux are set here, before the detail load, so later steps and the response
        // use the loaded or new document's id.
        docModel.EncAux = doc.HeaderAuxPedidos;
        docModel.IdDoc = doc.Header.StrIdDocumento;

        return doc;
    }

    private async Task NewOrDummieDocument(DocModel docModel, DapperContext dpCx)
    {
        SystemUser user = await TerceroFuncs.GetSystemUserInfo(dpCx);
        // The definition is matched on Module and CustomizationId; the null-forgiving use below
        // assumes one such definition always exists.
        EngineDocDefinition? docDef = EngineFuncs.GetDocDefinitions().FirstOrDefault(x =>
            x.Config.Module == docModel.Module && x.Config.CustomizationID == docModel.CustomizationId);
        // GetDocDefinitions builds every definition anew on each call, so this request's person and
        // processing mode are set on its own copy before the document is created from it.
        docDef!.Config.IdTercero = docModel.PersonId;
        docDef.Config.ModoProcesamiento = ModoProcesamiento.PermitirDummies;
        EngineDocument? doc = await CrearCargarElDocumento(docModel, dpCx, user, docDef, docModel.IdUbicacion);
        // A document that failed to load or has inconsistencies is not cached, and its issues
        // reach the client only through docModel.
        if (doc == null || doc.Header.EstadoValidar.TieneInconsistencias) 
            return;

        doc.RequestSource = RequestSource.WebApi;
        // Caching the document lets later item and void mutations find it through
        // Cache.GetDocFromCache by its id.
        Cache.AddDocToCache(doc);
    }

    #endregion
}
