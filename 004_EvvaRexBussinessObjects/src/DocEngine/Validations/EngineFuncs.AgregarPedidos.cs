/*
 * Copies the lines of orders and dispatch notes into a target document, saving each cloned detail
 * line and grouping the clones into packages. AgregarPedidosADocumento runs every order through
 * AgregarPedido inside one transaction on a cloned connection. AgregarPedido saves the target
 * header in batch mode if it is still unsaved, then sends the lines to single-item or assorted
 * packing according to the order's capture model. The packing and remission routines take lines
 * parents first and keep a map from old to new transaction ids, which is filled after each save.
 * The two transactional methods roll back on a caught exception and record it as an inconsistency
 * on the header instead of rethrowing it.
 */
using AutoMapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
  public static partial class EngineFuncs
  {
    /// <summary>
    /// Reads the dispatch-note id stored on the order's header row and loads that document in batch
    /// mode. It returns null when no row matches or the stored id is null, empty or whitespace,
    /// because FirstOrDefault yields null when there are no rows.
    /// </summary>
    static async Task<EngineDocument> GetDocumentoCausacionDePedido(string idPedido, DapperContext context)
    {
      // The cloned connection runs only the lookup query, while LoadDocument receives the caller's
      // original context.
      using (var dpCx = Cx.Clone(context))
      {
        string cmd = @"select StrIdDocumentoRemision
	   from Merlin_MovimientoDocumentos_Pedidos_Enc 
   where StrIdDocumento = @StrIdDocumento ";
        string idDoc = (await dpCx.QueryAsync<string>(cmd, new { StrIdDocumento = idPedido })).FirstOrDefault();
        EngineDocument doc = idDoc.IsNullOrEmptyOrWhiteSpace() ? null : await LoadDocument(idDoc, ModoProcesamiento.Batch, context: context);
        return doc;
      }
    }

    static async Task EliminarDetalleRemisionFactura(EngineDocument doc)
    {
      using (var dpCx = Cx.CloneOrDefault(doc.Context))
      {
        // The movement table depends on the document, so its name is concatenated into the SQL;
        // only the document id travels as a parameter.
        var tableName = GetNombreTablaMovimientos(doc);
        using (var transaction = dpCx.BeginTransaction())
        {
          try
          {
            // The package ids are copied into a temp table before the detail rows are deleted,
            // because the last delete needs them to find the package novelties once the detail
            // rows are gone.
            string cmd = @"select distinct NumIdEmpaque 
    into #tmpEmpaques
   from " + tableName + @"
   where StrIdDocumento = @StrIdDocumento

delete from EvvaRex_Empaques
 where StrIdDocumento = @StrIdDocumento

delete from " + tableName + @"
   where StrIdDocumento = @StrIdDocumento

delete from Merlin_Movimientos_Novedades_Empaques
   where NumIdEmpaque in (select NumIdEmpaque from #tmpEmpaques)

drop table #tmpEmpaques 
";
            await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = doc.Header.StrIdDocumento }, 0);
            // Iterates a copy of Detail so that removing items does not change the collection
            // being enumerated, which leaves the in-memory document without lines.
            doc.Detail.ToList().ForEach(m => doc.Detail.Remove(m));
            // The commit comes after the database delete and the in-memory clear succeed, so a
            // failure in either goes to the rollback below.
            transaction.Commit();
          }
          catch (Exception ex)
          {
            doc.Header.EstadoValidar.AddInconsistencia("", "", ex);
            transaction.Rollback();
          }
        }
      }
    }

    /// <summary>
    /// Clones every line of the dispatch note into the invoice, saves each clone, and stamps the
    /// note's lines with the invoice id as the causation document and its header as the billing
    /// invoice. LockInpc and UnLockInpc bracket the whole copy on both documents.
    /// </summary>
    static async Task AgregarRemision(EngineDocument factura, EngineDocument remision, IProgreso progreso, DapperContext context)
    {
      LockInpc(factura);
      LockInpc(remision);
      // Maps each note line's NumIdTransaccion to the id its clone received, so that lines
      // processed later can look up their parent's new id.
      var idMap = new Dictionary<decimal, decimal>();
      foreach (var detalleremision in OrderDetailParentsBeforeChildren(remision.Detail.ToList()))
      {
        progreso.ActualizarProgreso(string.Empty);
        var newDet = ClonarDetalle(factura, detalleremision);
        // Points the clone back at the dispatch note, so stock checks compare against the external
        // document that originally took the quantities, not against the invoice itself.
        newDet.StrIdDocumentoreferencia = detalleremision.StrIdDocumento;//esto significa que el cloador versionador valide el inventario del doc que lo referencio (normalmente será uno de ventas), el cual si debe conocer las cant originales que se llevaron de inventario. Si tiene referencia del mismo documento que está validando se le paga doble cantidad ya que lo que hay que hacer es comparar contra un doc externo

        //Para volver a generar este detalle en la base de datos se deben eliminar los campos de bodega, si no saldrá error de que el registro duplicado ya existe
        newDet.IntIdBodega = null;
        newDet.IntIdBodegaPara = null;
        newDet.Merlin_INV_Bodegas = null;
        newDet.Merlin_INV_Bodegas_Para = null;
        newDet.IntIdMovimientoInv = null; //Quitar la referencia, así no cambia el detalle original, válido hacer esto porque se está copiando el dettale
        newDet.IntIdBodegaPara = null;
        newDet.NumIdEmpaque = null;
        newDet.StrListaCiclos = string.Empty;
        newDet.StrIdCr_Db = null;
        newDet.Importado = true;
        RemapNumIdtransaccionParentFromMap(newDet, idMap);
        // Validation results are merged into the invoice header, but the line is saved whether or
        // not they add inconsistencies.
        factura.Header.EstadoValidar.JoinSimple(await factura.Config.Behavior.ValidateDet(factura, newDet));
        await GuardarDetalle(factura, newDet, context);
        // This must follow GuardarDetalle, because the clone's NumIdTransaccion is read after the
        // save.
        idMap[detalleremision.NumIdTransaccion] = newDet.NumIdTransaccion;
        detalleremision.StrIdDocumentoCausacion = factura.Header.StrIdDocumento;
        // Only StrIdDocumentoCausacion is written, under the note's detail alias, so no other
        // column of the original line changes.
        await context.UpdateAsync(detalleremision, detalleremision.GetMemberNames(g => g.StrIdDocumentoCausacion), alias: remision.Config.Behavior.DetBehavior.DetailAlias);
      }
      remision.Header.StrIdDocumentoFactura = factura.Header.StrIdDocumento;
      await context.UpdateAsync(remision.Header, remision.Header.GetMemberNames(g => g.StrIdDocumentoFactura));
      UnLockInpc(factura);
      UnLockInpc(remision);
    }

    /// <summary>
    /// All orders share one transaction on dpCx. An empty list reaches pedidos.First(), which
    /// throws; the exception is caught, the transaction is rolled back and the error is recorded on
    /// the header.
    /// </summary>
    static async Task AgregarPedidosADocumento(EngineDocument documento, List<EngineDocument> pedidos, IProgreso progreso)
    {
      using (var dpCx = Cx.Clone(documento.Context))
      {
        using (var transaction = dpCx.BeginTransaction())
        {
          try
          {
            foreach (EngineDocument pedido in pedidos)
            {
              // Each order is processed in turn and receives the target document's id as its
              // dispatch note, written through the same transaction.
              await QuitarMarcaDeImpresion(pedido);
              await AgregarPedido(documento, pedido, progreso, dpCx);
              pedido.HeaderAuxPedidos.StrIdDocumentoRemision = documento.Header.StrIdDocumento;
              await dpCx.UpdateAsync(pedido.HeaderAuxPedidos, pedido.HeaderAuxPedidos.GetMemberNames(g => new { g.StrIdDocumentoRemision }));
            }
            EngineDocument primerPedido = pedidos.First();
            // AgregarPedido set these header fields to each order in turn, so they are reset here
            // to the first order's values before being persisted.
            documento.Header.StrIdDocumentoPedido = primerPedido.Header.StrIdDocumento;
            documento.Header.StrCodigoGeoIncoterm = primerPedido.Header.StrCodigoGeoIncoterm;
            documento.Header.NumIdTerceroVendedor = primerPedido.Header.NumIdTerceroVendedor;
            await dpCx.UpdateAsync(documento.Header, documento.Header.GetMemberNames(g => new { g.NumIdTerceroVendedor, g.StrIdDocumentoPedido, g.StrCodigoGeoIncoterm }));

            // Nothing is committed if any step left inconsistencies on the header, since the lines
            // were written inside this transaction.
            if (!documento.Header.EstadoValidar.TieneInconsistencias)
            {//Si no se pudo guardar el documento en la base de datos, no puede clonar nada y no tiene referencias, no hacer el comit! ya que se inicio con un BeginTransaction() y se hace el commit.
              transaction.Commit();
              // Cost notification and tag cloning run after the commit, outside the transaction,
              // and each order's tags are cloned on a fresh clone of dpCx.
              await NotificarCambioCosto(documento);
              foreach (EngineDocument pedido in pedidos)
                await pedido.Header.ClonarTags(documento.Header, AccionClonarEtiquetas.ClonarTodasPredeterminadas, Cx.Clone(dpCx));
            }
            else
              transaction.Rollback();
          }
          catch (Exception ex)
          {
            transaction.Rollback();
            documento.Header.EstadoValidar.AddInconsistencia("", "", ex);
          }
        }
      }
    }

    /// <summary>
    /// Capture models other than the two handled cases add no lines, but the three header fields
    /// are still overwritten with this order's values.
    /// </summary>
    static async Task AgregarPedido(EngineDocument documento, EngineDocument pedido, IProgreso progreso, DapperContext context)
    {
      documento.Header.NumIdTerceroVendedor = pedido.Header.NumIdTerceroVendedor;
      documento.Header.StrIdDocumentoPedido = pedido.Header.StrIdDocumento;
      documento.Header.StrCodigoGeoIncoterm = pedido.Header.StrCodigoGeoIncoterm;
      switch ((ModeloCapturaPedidos)pedido.HeaderAuxPedidos.IntIdModeloCaptura)
      {
        case ModeloCapturaPedidos.EmpaqueEstandar:
          await AgregarPedidoEstandar(documento, pedido, progreso, context);
          break;
        case ModeloCapturaPedidos.Empaque:
          await AgregarPedidoPredistribuido(documento, pedido, progreso, context);
          break;
      }
    }

    static async Task AgregarPedidoEstandar(EngineDocument documento, EngineDocument pedido, IProgreso progreso, DapperContext context)
    {
      await IntentarGuardarEncabezadoEnBd(documento, context);
      if (!documento.Header.EstadoValidar.TieneInconsistencias)
        await EmpaqueUnSoloItem(documento, pedido.Detail.ToList(), progreso, context);
    }

    static async Task IntentarGuardarEncabezadoEnBd(EngineDocument documento, DapperContext context)
    {
      // The header is saved only in batch mode, when it exists and its Id is 0, meaning it has no
      // database row yet; otherwise nothing happens.
      if (documento.Config.ModoProcesamiento == ModoProcesamiento.Batch && documento.Header is not null && documento.Header.Id == 0)
      {
        await SaveProgramaticDocumentInExternalContext(documento, context);
      }
    }

    static async Task AgregarPedidoPredistribuido(EngineDocument documento, EngineDocument pedido, IProgreso progreso, DapperContext context)
    {
      await IntentarGuardarEncabezadoEnBd(documento, context);
      if (!documento.Header.EstadoValidar.TieneInconsistencias)
      {
        // Null and 0 both mean the line belongs to no group. The flag keeps ungrouped lines from
        // being packed twice: with groups {null, 0, 3}, null packs every ungrouped line, 0 is
        // skipped, and 3 becomes an assorted package.
        var grupos = pedido.Detail.Select(s => s.GrupoEmpaque).Distinct().ToList();
        bool itemUnicosProcesados = false; //Para que los item únicos solo se procesen una vez
        foreach (int? grupo in grupos)
        {
          if (grupo.IsZeroOrNull()) //No tiene grupo, es item único
          {
            if (!itemUnicosProcesados)
            {
              itemUnicosProcesados = true;
              await EmpaqueUnSoloItem(documento, pedido.Detail.Where(g => g.GrupoEmpaque.IsZeroOrNull()).ToList(), progreso, context);
            }
          }
          else //Surtido
            await EmpaqueSurtido(documento, pedido.Detail.Where(g => g.GrupoEmpaque == grupo).ToList(), progreso, context);
        }
      }
    }

    static async Task EmpaqueUnSoloItem(EngineDocument documento, List<MovimientoBase> detalle, IProgreso progreso, DapperContext context)
    {
      var idMap = new Dictionary<decimal, decimal>();
      var orderedDetalle = OrderDetailParentsBeforeChildren(detalle);
      // Reads the ConsolidarUnRegistroPorItem setting, which defaults to false, to choose between
      // expanding each line by its package count and cloning each line once.
      if (await Cache.GetParmAsync<bool>("ConsolidarUnRegistroPorItem", context, false))
      {
        foreach (var detalleActual in orderedDetalle)
        {
          MovimientoBase newDet = ClonarDetalle(documento, detalleActual);
          EvvaRex_Empaques empaque = newDet.NumCantidadEmpaques > 0 ? await CrearEmpaqueAsync(documento, newDet, null, context) : null;
          RemapNumIdtransaccionParentFromMap(newDet, idMap);
          // Lines that carry a group go through assorted cloning and the rest through single-item
          // cloning, each repeated NumCantidadEmpaques times.
          if (detalleActual.GrupoEmpaque is not null && !detalleActual.GrupoEmpaque.IsZeroOrNull())
            await ClonarEmpaqueSurtido(documento, new List<MovimientoBase> { newDet }, detalleActual.NumCantidadEmpaques, progreso, context);
          else
            await ClonarEmpaqueItemUnico(documento, newDet, detalleActual.NumCantidadEmpaques, progreso, context);
        }
      }
      else
      {
        // One clone per line. A package is created only when the line has a packing concept, and
        // the line joins it only if the save returned a positive id.
        foreach (var detalleActual in orderedDetalle)
        {
          MovimientoBase newDet = ClonarDetalle(documento, detalleActual);
          EvvaRex_Empaques empaque = newDet.NumIdConceptoEmpaque != null ? await CrearEmpaqueAsync(documento, newDet, null, context) : null;
          decimal numIdTransaccionlocal = await GuardarDetalle(documento, newDet, context);
          if (empaque != null && numIdTransaccionlocal > 0)
            await AgregarItemAEmpaqueAsync(documento, empaque, newDet, context);
        }
      }
    }

    static async Task EmpaqueSurtido(EngineDocument documento, List<MovimientoBase> detalle, IProgreso progreso, DapperContext context)
    {
      var idMap = new Dictionary<decimal, decimal>();
      var orderedDetalle = OrderDetailParentsBeforeChildren(detalle);
      if (await Cache.GetParmAsync<bool>("ConsolidarUnRegistroPorItem", context, false))
      {
        foreach (var detalleActual in orderedDetalle)
        {
          MovimientoBase newDet = ClonarDetalle(documento, detalleActual);
          RemapNumIdtransaccionParentFromMap(newDet, idMap);
          // En surtidos, consolidar usando el mecanismo por grupo
          await ClonarEmpaqueSurtido(documento, new List<MovimientoBase> { newDet }, detalleActual.NumCantidadEmpaques, progreso, context);
        }
      }
      else
      {
        // Ordenar detalles para que los padres se validen/guarden antes que los hijos
        await ClonarEmpaqueSurtido(documento, orderedDetalle, orderedDetalle.Select(g => g.NumCantidadEmpaques).Max(), progreso, context);
      }
    }

    /// <summary>
    /// Builds one package per iteration from the first line, then clones, validates, saves and adds
    /// every line to it. A fractional count rounds up, because with 2.5 the loop runs for i = 0, 1
    /// and 2.
    /// </summary>
    static async Task ClonarEmpaqueSurtido(EngineDocument documento, List<MovimientoBase> newDet, decimal numCantidadEmpaques, IProgreso progreso, DapperContext context)
    {
      for (int i = 0; i < numCantidadEmpaques; i++)
      {
        progreso.ActualizarProgreso(string.Empty);
        EvvaRex_Empaques empaque = await CrearEmpaqueAsync(documento, newDet.First(), null, context);
        // A fresh map for each package, so children point at the parent cloned into the same
        // package.
        var idMap = new Dictionary<decimal, decimal>();
        var orderedLines = OrderDetailParentsBeforeChildren(newDet);
        foreach (var detalleActual in orderedLines)
        {
          MovimientoBase clon = ClonarDetalle(documento, detalleActual);
          RemapNumIdtransaccionParentFromMap(clon, idMap);
          documento.Header.EstadoValidar.JoinSimple(await documento.Config.Behavior.ValidateDet(documento, clon));
          await GuardarDetalle(documento, clon, context);
          // Recorded after the save so that later children in this package can resolve their
          // parent's new id.
          idMap[detalleActual.NumIdTransaccion] = clon.NumIdTransaccion;
          await AgregarItemAEmpaqueAsync(documento, empaque, clon, context);
        }
      }
    }

    /// <summary>
    /// Clones the same line once per package. A package is created only when a packing concept is
    /// set, and the clone joins it only when the save returned a positive id.
    /// </summary>
    static async Task ClonarEmpaqueItemUnico(EngineDocument documento, MovimientoBase newDet, decimal numCantidadEmpaques, IProgreso progreso, DapperContext context)
    {
      for (int i = 0; i < numCantidadEmpaques; i++)
      {
        progreso.ActualizarProgreso(string.Empty);
        // When the source line already has inconsistencies, each iteration records an error
        // carrying the iteration index and the trimmed concept note instead of cloning.
        if (!newDet.EstadoValidar.TieneInconsistencias)
        {
          MovimientoBase clon = ClonarDetalle(documento, newDet);
          EvvaRex_Empaques empaque = newDet.NumIdConceptoEmpaque != null ? await CrearEmpaqueAsync(documento, clon, null, context) : null;
          decimal numIdTransaccion = await GuardarDetalle(documento, clon, context);
          if (empaque != null && numIdTransaccion > 0)
            await AgregarItemAEmpaqueAsync(documento, empaque, clon, context);
        }
        else
          newDet.EstadoValidar.AddInconsistencia("", "", string.Format(Errors.PEDIDO_NoSePudoClonarEmpaqueErrorBase.Descripcion, i, newDet.StrObservacionConcepto.Trim()));
      }
    }
  }
}
