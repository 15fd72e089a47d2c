/*
 * Loads physical inventory counts and works out their adjustments, and handles item serial
 * numbers, all through Dapper queries. Inventory headers are read with their warehouse and wrapped
 * in EngineInventarioFisico objects that carry the caller's context. For a chosen inventory, the
 * snapshot of theoretical quantities and the count lines are loaded into observable collections on
 * that engine. The adjustment report joins the snapshot with up to three count rounds reduced by
 * database functions, and the unit-cost analysis builds on that report. The serial helpers read,
 * resize, look up and check the availability of serials by summing per-warehouse direction
 * factors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Dapper;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Items;
using System.Data;
using static Dapper.SqlMapper;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {
        /// <summary>
        /// Returns the distinct group, line and class combinations of items that have
        /// BitControlInventario = 1. The joins are inner, so an item whose group, line or class row
        /// is missing adds nothing to the result.
        /// </summary>
        public static async Task<List<InfoClasificacionItem>> GetEstructuraInventariablesAsync(DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // All three joined tables expose StrDescripcion, so the line and class
                // descriptions are aliased to separate columns; otherwise the result would carry
                // three columns with the same name.
                var cmd = "SELECT distinct G.NumIdGrupoProducto, G.StrDescripcion, L.NumIdLineaProducto, L.StrDescripcion AS StrDescripcionLinea, " +
                         "C.NumIdClaseProducto, C.StrDescripcion AS StrDescripcionClase " +
                         "FROM         Merlin_ConceptosFacturacion AS I INNER JOIN " +
                         "Merlin_ConceptosFacturacion_Grupos AS G ON I.NumIdgrupoProducto = G.NumIdGrupoProducto INNER JOIN " +
                         "Merlin_ConceptosFacturacion_Lineas AS L ON G.NumIdLineaProducto = L.NumIdLineaProducto INNER JOIN " +
                         "Merlin_ConceptosFacturacion_Clases AS C ON L.NumIdClaseProducto = C.NumIdClaseProducto " +
                         "WHERE     (I.BitControlInventario = 1) ";

                return (await dpCx.QueryAsync<InfoClasificacionItem>(cmd)).ToList();
            }
        }

        /// <summary>
        /// Builds one engine per physical inventory header; when soloPorAjustar is true, only
        /// headers with BitEstadoAjustado = 0 are returned.
        /// </summary>
        public static async Task<List<EngineInventarioFisico>> GetInventariosFisicos(bool soloPorAjustar, DapperContext context)
        {
            using (var dpCx = Cx.CloneOrDefault(context))
            {
                // The _SplitPoint_ column marks where Dapper stops filling the header and starts
                // filling Merlin_INV_Bodegas. The left join keeps headers that have no matching
                // warehouse.
                var cmd = "select e.*, \n" +
                    "\tb.IntIdBodega as _SplitPoint_, \n" +
                    "\tb.* \n" +
                    "\tfrom Merlin_Inv_InventarioFisico_Enc as e left outer join Merlin_INV_Bodegas as b \n" +
                    "\t\ton e.IntIdBodega = b.IntIdBodega " +
                    (soloPorAjustar ? "\twhere BitEstadoAjustado = 0 " : string.Empty);

                var inventarios = (await dpCx.QueryAsync<Merlin_Inv_InventarioFisico_Enc>(
                    cmd,
                    new[] { typeof(Merlin_Inv_InventarioFisico_Enc), typeof(Merlin_INV_Bodegas) },
                    objects => { Merlin_Inv_InventarioFisico_Enc head = (Merlin_Inv_InventarioFisico_Enc)objects[0]; 
                                 head.Merlin_INV_Bodegas = (Merlin_INV_Bodegas)objects[1]; 
                                 return head; }
                    , splitOn: "_SplitPoint_")).ToList();

                List<EngineInventarioFisico> fisicos = new List<EngineInventarioFisico>();

                foreach (var inventario in inventarios)
                {
                    // The engine gets the caller's context, not dpCx, because dpCx is disposed
                    // when this method returns while later loads clone from Engine.Context.
                    fisicos.Add(new EngineInventarioFisico() { Header = inventario, Context = context });
                }

                return fisicos;
            }
        }

        /// <summary>
        /// The snapshot must be loaded first, because InstantaneaGenerada is derived from it: an
        /// empty snapshot means none has been generated yet. Once the header is marked adjusted,
        /// the inventory can no longer be modified.
        /// </summary>
        public static async Task CargarDetalleInventarioFisico(EngineInventarioFisico inventarioFisico)
        {
            await InvFuncs.CargarInstantaneaAsync(inventarioFisico);
            inventarioFisico.InstantaneaGenerada = inventarioFisico.Instantanea.Count() > 0;

            inventarioFisico.CanBeModified = !inventarioFisico.Header.BitEstadoAjustado;
        }

        /// <summary>
        /// Replaces the engine's Instantanea with the snapshot rows of
        /// Header.NumIdInventarioFisico, each with its item attached, so Header must already be
        /// set.
        /// </summary>
        public static async Task CargarInstantaneaAsync(EngineInventarioFisico inventarioFisico)
        {
            using (var dpCx = Cx.CloneOrDefault(inventarioFisico.Context))
            {
                var cmd =
                    "select i.*, " +
                    "\tp.NumIdConcepto as _SplitPoint_, " +
                    "\tp.* " +
                    "\tfrom Merlin_Inv_InventarioFisico_Instantanea as i left outer join " +
                    "\tMerlin_ConceptosFacturacion as p on i.NumIdConcepto = p.NumIdConcepto " +
                    "\twhere NumIdInventarioFisico = @NumIdInventarioFisico ";

                // The left join keeps snapshot rows whose item is missing; only the header part of
                // each row is returned, with the joined item assigned to it.
                var detalles = (await dpCx.QueryAsync<Merlin_Inv_InventarioFisico_Instantanea>(
                   cmd,
                   new[] { typeof(Merlin_Inv_InventarioFisico_Instantanea), typeof(Merlin_ConceptosFacturacion) },
                   objects =>
                   {
                       Merlin_Inv_InventarioFisico_Instantanea head = (Merlin_Inv_InventarioFisico_Instantanea)objects[0];
                       head.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)objects[1];
                       return head;
                   },
                   new
                   {
                       NumIdInventarioFisico = inventarioFisico.Header.NumIdInventarioFisico,
                   },
                   splitOn: "_SplitPoint_")).ToList();

                inventarioFisico.Instantanea = new AsyncObservableCollection<Merlin_Inv_InventarioFisico_Instantanea>(detalles.ToList());
            }
        }


        /// <summary>
        /// Loads into Detail the lines of one count round; conteo is the IntIdConteo value, and the
        /// adjustment report below only pivots rounds 1 to 3.
        /// </summary>
        public static async Task CargarConteoAsync(EngineInventarioFisico inventarioFisico, int conteo, decimal numidConcepto = 0)
        {
            using (var dpCx = Cx.CloneOrDefault(inventarioFisico.Context))
            {
                var cmd =
                    "select i.*, \n" +
                    "\tp.NumIdConcepto as _SplitPoint_, \n" +
                    "\tp.* \n" +
                    "\tfrom Merlin_Inv_InventarioFisico_Detalle as i left outer join \n" +
                    "\tMerlin_ConceptosFacturacion as p on i.NumIdConcepto = p.NumIdConcepto \n" +
                    "\twhere NumIdInventarioFisico = @NumIdInventarioFisico \n" +
                    "       and IntIdConteo = @IntIdConteo \n" +
                    (numidConcepto == 0 ? string.Empty : " and i.NumIdConcepto = @NumIdConcepto ");

                var detalles = (await dpCx.QueryAsync<Merlin_Inv_InventarioFisico_Detalle>(
                   cmd,
                   new[] { typeof(Merlin_Inv_InventarioFisico_Detalle), typeof(Merlin_ConceptosFacturacion) },
                   objects =>
                   {
                       Merlin_Inv_InventarioFisico_Detalle head = (Merlin_Inv_InventarioFisico_Detalle)objects[0];
                       head.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)objects[1];
                       return head;
                   },
                   new
                   {
                       NumIdInventarioFisico = inventarioFisico.Header.NumIdInventarioFisico,
                       IntIdConteo = conteo,
                       NumIdConcepto = numidConcepto,
                   },
                   splitOn: "_SplitPoint_")).ToList();

                // Detail is replaced rather than merged, so loading another round or another item
                // discards the lines shown before.
                inventarioFisico.Detail = new AsyncObservableCollection<Merlin_Inv_InventarioFisico_Detalle>(detalles);
            }
        }

        /// <summary>
        /// Validates one count line and then the whole engine. It does nothing while
        /// ActualizandoGui is set on the line, so GUI-driven updates do not start a validation
        /// pass.
        /// </summary>
        public static async Task RunDetailValidations(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, string campo = null)
        {
            if (det.ActualizandoGui == false)
            {
                // Property-change propagation is locked while validations change fields on the
                // line. It is unlocked before RefreshFields, so the refresh is the step that
                // publishes the final state.
                det.LockINPC_Propagation();

                await VldFuncs.ValidateObject(inv, det, VldSetDetalleFisico, campo, inv.Context);

                // The line carries INVENTARIOS_FisicoAjustado whenever the engine's validation
                // state already reports inconsistencies at this point, which is before
                // inv.RunValidations runs again below.
                det.EstadoValidar.HandleError(inv.EstadoValidar.TieneInconsistencias, Errors.INVENTARIOS_FisicoAjustado);

                await inv.RunValidations(campo);

                det.UnLockINPC_Propagation();

                VldFuncs.RefreshFields(det);
            }
        }

        /// <summary>
        /// Returns at once when there is no header, because both the header rule set and the engine
        /// validations work on it.
        /// </summary>
        public static async Task RunHeaderValidationsAsync(EngineInventarioFisico fisico, string campo = null)
        {
            if (fisico.Header == null) return;

            await VldFuncs.ValidateObject(fisico, VldSetHeaderFisico, fisico.Context, campo);

            await fisico.RunValidations(campo);

        }

        /// <summary>
        /// Fills InformeAjustes with one row per snapshot item: theoretical versus final physical
        /// quantity, the cost used, and the adjustment quantity and value.
        /// </summary>
        public static async Task GetInformeAjuste(EngineInventarioFisico inv)
        {
            using (var dpCx = Cx.CloneOrDefault(inv.Context))
            {
                // Innermost query: each count line becomes Conteo1, Conteo2 or Conteo3 by
                // IntIdConteo. The rows are then summed per item with NumCosto averaged, and
                // fn_InventarioFisicoFinal picks the physical quantity from IntNumeroConteos.
                // Uncounted items get Fisico 0 and fall back to the snapshot unit cost. Example:
                // theoretical 10, physical 7, cost 5 gives CantidadAjuste -3 and ValorAjuste -15.
                var sql = "SELECT  i.NumIdInventarioFisico," + 
                    "i.NumIdConcepto,p.StrDescripcionConcepto,u.StrCodigoUM,i.NumCantidad as CantidadTeorico, coalesce(d.Fisico,0) as CantidadFisico, " +
                    "coalesce(d.Fisico,0) - i.NumCantidad as CantidadAjuste, "+
                    "coalesce(d.NumCosto,i.NumCostoUnitario) as CostoUnitario, " +
                    "(coalesce(d.Fisico,0) - i.NumCantidad) * coalesce(d.NumCosto,i.NumCostoUnitario) as ValorAjuste, "+
                    "d.Conteo1, d.Conteo2, d.Conteo3, \n" +
                    "   dbo.fn_DifEnConteoFisico(@IntConteos,d.Conteo1,d.Conteo2,d.Conteo3) as DiferenciaEnConteos, " +
                    "d.NumCosto as CostoUFisico, i.NumCostoUnitario as CostoUTeorico, i.BitEstadoAjustado " +
                    "FROM "+
                    "	Merlin_Inv_InventarioFisico_Instantanea AS i INNER JOIN "+
                    "	Merlin_ConceptosFacturacion AS p ON i.NumIdConcepto = p.NumIdConcepto INNER JOIN "+
                    "	Merlin_UnidadesDeMedida as u ON p.IntIdUM = u.IntIdUM LEFT OUTER JOIN "+
                    "	(select * , Fisico * NumCosto as CostoTotal \n" +
                    "		from \n" +
                    "		( \n" +
                    "		select *,  dbo.fn_InventarioFisicoFinal(@IntConteos,Conteo1,Conteo2,Conteo3) as Fisico \n" +
                    "			from \n" +
                    "			( \n" +
                    "				select NumIdInventarioFisico, NumIdConcepto, sum(Conteo1) as Conteo1, sum(Conteo2) as Conteo2, sum(Conteo3) as Conteo3, AVG(NumCosto) as NumCosto \n" +
                    "					from \n" +
                    "					( \n" +
                    "						select NumIdInventarioFisico, NumIdConcepto, NumCosto, \n" +
                    "							case when IntIdConteo = 1 then NumCantidad else 0 end as Conteo1, \n" +
                    "							case when IntIdConteo = 2 then NumCantidad else 0 end as Conteo2, \n" +
                    "							case when IntIdConteo = 3 then NumCantidad else 0 end as Conteo3 \n" +
                    "							from Merlin_Inv_InventarioFisico_Detalle \n" +
                    "									WHERE (NumIdInventarioFisico = @NumIdInventarioFisico) \n" +
                    "					) as t  \n" +
                    "					Group by NumIdInventarioFisico, NumIdConcepto \n" +
                    "			) as t2 \n" +
                    "		) as t3) as d ON i.NumIdInventarioFisico = d.NumIdInventarioFisico AND i.NumIdConcepto = d.NumIdConcepto \n" +
                    "WHERE (i.NumIdInventarioFisico = @NumIdInventarioFisico)";

                inv.InformeAjustes = new AsyncObservableCollection<InformeAjuste>(await dpCx.QueryAsync<InformeAjuste>(sql, 
                    new { NumIdInventarioFisico = inv.Header.NumIdInventarioFisico, IntConteos = inv.Header.IntNumeroConteos }));

                // Ocupado is held true while each report row is post-processed, and then cleared.
                inv.Ocupado = true;

                inv.InformeAjustes.ToList().ForEach(i =>
                {
                    DoAjusteInventario(i);
                    // A row is flagged with INVENTARIO_DiferenciaEntreConteos whenever the
                    // database reported a difference between its counts.
                    i.EstadoValidar.HandleError(i.DiferenciaEnConteos, Errors.INVENTARIO_DiferenciaEntreConteos);
                });

                inv.Ocupado = false;
            }

        }

        /// <summary>
        /// Sets cost and quantity together, then runs the line validations for each field
        /// explicitly.
        /// </summary>
        public static async Task ModificarCantidadYCostoAsync(EngineInventarioFisico inv, Merlin_Inv_InventarioFisico_Detalle det, decimal cantidad, decimal nuevoCosto)
        {
            // While DontHandleOnPropertyChanged is set, the two assignments below do not go
            // through the line's property-changed handling, so each field is validated once, cost
            // first and then quantity.
            det.DontHandleOnPropertyChanged = true;

            det.NumCosto = nuevoCosto;
            det.NumCantidad = cantidad;


            await InvFuncs.RunDetailValidations(inv, det, "NumCosto");
            await InvFuncs.RunDetailValidations(inv, det, "NumCantidad");

            det.DontHandleOnPropertyChanged = false;
        }


        /// <summary>
        /// Rebuilds the adjustment report first, then compares each item's physical unit cost with
        /// its last cost as of the inventory date, optionally exporting the result to Excel.
        /// </summary>
        public static async Task GetAnalisisCostoUnitario(EngineInventarioFisico inv, bool toExcel)
        {
            await GetInformeAjuste(inv);

            inv.AnalisisCostoUnitario = new AsyncObservableCollection<AnalisisCostoFisicoVsUltimo>();

            // The progress range equals the number of report rows, and ActualizarProgreso advances
            // it once per item.
            inv.Progreso.IniciarProgreso(inv.InformeAjustes.Count(), 0, string.Empty);

            using (var dpCx = Cx.CloneOrDefault(inv.Context))
            {
                foreach (var item in inv.InformeAjustes)
                {
                    inv.Progreso.ActualizarProgreso(item.StrDescripcionConcepto);

                    // All per-item lookups share one cloned connection instead of opening one per
                    // row.
                    var costo = await InvFuncs.GetUltimoCostoAFechaAsync(item.NumIdConcepto, inv.Header.DatFechaInventario, dpCx);

                    AnalisisCostoFisicoVsUltimo newObject = new AnalisisCostoFisicoVsUltimo()
                    {
                        NumidConcepto = item.NumIdConcepto,
                        Nombre = item.StrDescripcionConcepto,
                        CantidadFisico = item.CantidadFisico,
                        CostoUFisico = item.CostoUFisico
                    };

                    newObject.CostoUUltimo = costo?.NumCostoUltimo;
                    newObject.FechaUltimoCosto = costo?.DatFechaCosto;
                    newObject.DocUltimoCosto = costo?.StrIdDocumentoUltimoCosto;
                    // A missing last cost counts as 0. Example: physical cost 120 and last cost
                    // 100 give a difference of 20 and 20/120*100 = 16.67 percent. A physical cost
                    // of 0 yields 0 percent, which avoids a division by zero.
                    newObject.DifFisicoVsUltimo = newObject.CostoUFisico - (costo?.NumCostoUltimo ?? 0);
                    newObject.PorcentajeVariacionAbsoluto = newObject.CostoUFisico == 0 ? 0 : Math.Abs(newObject.CostoUFisico - (costo?.NumCostoUltimo ?? 0)) / newObject.CostoUFisico * 100;

                    inv.AnalisisCostoUnitario.Add(newObject);
                }
            
                inv.Progreso.FinalizarProgreso();

                // The export reuses the same progress object and connection, and the sheet is
                // named after the inventory id.
                if (toExcel)
                    await inv.AnalisisCostoUnitario.ToList().SendToExcel($"AnalisisCostounitario({inv.Header.NumIdInventarioFisico})", inv.Progreso, dpCx);

            }
        }

        /// <summary>
        /// Reads the serials linked to a document transaction and checks that the movement balance
        /// of those serials is consistent.
        /// </summary>
        public static async Task<List<Merlin_Movimientos_Seriales>> GetSerialesByDocTransAsync(string idDoc, decimal idTrans, ModoProcesamiento modo, DapperContext context)
        {
            // Returns null, not an empty list, when neither a document nor a transaction is given.
            if (idDoc == null && idTrans == 0) return null;

            // Verifica si el documento representa la entrada de inventario
            var mDocSale = MovimientosFacturacionFunc.GetTipoMovimientoSale(idDoc);

            // The SQL text comes from UtilidadSql for the CargarCantidadSeriales action and the
            // given processing mode, and must return two result sets in order: the serials, then
            // the movement factors.
            string cmd = UtilidadSql.GetSql(ST_FacturasConf_Acciones.CargarCantidadSeriales, modo);

            using (var dpCx = Cx.Clone(context))
            {
                try
                {
                    var r = await dpCx.QueryMultipleAsync(cmd, new { StrIdDocumento = idDoc, NumIdTransaccion = idTrans });

                    var seriales = r.Read<Merlin_Movimientos_Seriales>().ToList();

                    var movimientos = r.Read<MovimientoSeriales>().ToList();
                    int cantidadDesjusta = movimientos.Sum(s => s.Factor);

                    // A positive sum of factors makes the method throw, with a message saying the
                    // serial count is out of sync and that the system will try to adjust it.
                    if (cantidadDesjusta > 0)
                    {
                        throw new Exception("La cantidad de seriales se desajustó el sistema lo tratará de ajustar");
                    }

                    return seriales;
                }
                catch (Exception ex)
                {
                    // The rethrow wraps only the message text, so callers receive a plain
                    // Exception whatever the original type was.
                    throw new Exception(ex.Message);
                }
            }

        }

        /// <summary>
        /// Grows or shrinks the detail's serial list to match NumCantidadDigitada, loading the
        /// saved serials first when the list has not been read yet.
        /// </summary>
        public static async Task AJustarCantidadSerialesAsync(EngineDocument doc, IDetalleMovimiento detalle)
        {
            var modo = doc.Config.ModoProcesamiento;

            using (var dpCx = Cx.Clone(doc.Context))
            {
                if (detalle.Merlin_Movimientos_Seriales == null)
                    await GetSerialesAsync(doc, detalle);

                // en caso de extracción de documento se leen seriales previamente
                var countActuales = detalle.Merlin_Movimientos_Seriales.Count;
                // A null typed quantity counts as 0. Example: 5 typed with 2 serials present gives
                // 3 new entries; 1 typed with 4 present gives -3, which goes to the removal
                // branch.
                var countNuevos = detalle.NumCantidadDigitada.GetValueOrDefault() - countActuales;

                if (countNuevos > 0)
                {
                    for (int i = 0; i < countNuevos; i++)
                    {
                        // New entries copy their ids from the detail and the document header and
                        // start with NumIdMovimiento 0; they have no NumIdSerial yet, so the
                        // removal branch can drop them later.
                        var newObject = new Merlin_Movimientos_Seriales()
                        {
                            NumIdTransaccion = detalle.NumIdTransaccion,
                            NumIdTransaccionSistema = detalle.NumIdTransaccionSistema,
                            StrIdDocumento = doc.Header.StrIdDocumento,
                            NumId = detalle.NumId,
                            NumIdConcepto = detalle.NumIdConcepto,
                            NumIdMovimiento = 0,
                            IntIdMovimientoInv = doc.Header.Merlin_Modulos.IntIdMovimientoInv
                        };

                        detalle.Merlin_Movimientos_Seriales.Add(newObject);
                    }

                }
                else
                {
                    // When the typed quantity dropped, up to |countNuevos| of the newest unsaved
                    // serials (NumIdSerial == 0) are removed; if fewer unsaved entries exist than
                    // must be dropped, only those are removed, e.g. 3 unsaved and a drop of 5.
                    var seriales = detalle.Merlin_Movimientos_Seriales.Where(s => s.NumIdSerial == 0).Reverse().Take((int)Math.Abs(countNuevos)).ToList();

                    foreach (var serial in seriales)
                    {
                        detalle.Merlin_Movimientos_Seriales.Remove(serial);
                    }
                }
            }
        }

        public static async Task DeleteSerialAsync(IDetalleMovimiento det, decimal idSerial, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
            }
        }

        /// <summary>
        /// Returns the first serial of the item with exactly this code, or null when there is none.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Seriales> SerialExisteAsync(decimal idItem, string codigoSerial, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion_Seriales>("select * from Merlin_ConceptosFacturacion_Seriales where NumIdConcepto = @NumIdConcepto and StrCodigoSerial = @StrCodigoSerial",
                    new { NumIdConcepto = idItem, StrCodigoSerial = codigoSerial })).FirstOrDefault();
            }
        }

        /// <summary>
        /// Looks for another serial of the same item with the same code, leaving out the serial
        /// with idSerial so that editing a serial does not match itself.
        /// </summary>
        public static async Task<Merlin_ConceptosFacturacion_Seriales> SerialYaExisteAsync(decimal idItem, decimal idSerial, string codigoSerial, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion_Seriales>("select * from Merlin_ConceptosFacturacion_Seriales where NumIdConcepto = @NumIdConcepto and NumIdSerial <> @NumIdSerial and StrCodigoSerial = @StrCodigoSerial",
                    new { NumIdConcepto = idItem, NumIdSerial = idSerial, StrCodigoSerial = codigoSerial })).FirstOrDefault();
            }
        }

        /// <summary>
        /// Determina si el serial está físicamente disponible para salir 
        /// desde bodega. La estructura del sql se toma de GetSerialesAsync
        /// </summary>
        public static async Task<bool> SerialDisponibleAsync(decimal idSerial, int idBodega, DapperContext context)
        {
            using (var dpCx = Cx.Clone(context))
            {
                // Movement rows and novelty rows are combined with union all, so every entry and
                // exit of the serial counts, including duplicates. fn_FactorSentidoInvSeriales
                // turns each movement type's direction into a factor.
                string cmd = "select dbo.fn_FactorSentidoInvSeriales(tm.StrSentido) as Factor, mov.IntIdBodega, mov.NumIdTransaccion \n" +
                    "    from Merlin_Movimientos_Seriales as m \n" +
                    "        inner join Merlin_INV_TipoMovimiento as tm on m.IntIdMovimientoInv = tm.IntIdMovimientoInv \n" +
                    "        inner join Merlin_Movimientos as mov on m.StrIdDocumento = mov.StrIdDocumento and m.NumIdTransaccion = mov.NumIdTransaccion \n" +
                    "    where NumIdSerial = @NumIdSerial \n" +
                    "union all \n" +
                    "select dbo.fn_FactorSentidoInvSeriales(tm.StrSentido) as Factor, mov.IntIdBodega, mov.NumIdTransaccion \n" +
                    "    from Merlin_Movimientos_Seriales as m \n" +
                    "        inner join Merlin_INV_TipoMovimiento as tm on m.IntIdMovimientoInv = tm.IntIdMovimientoInv \n" +
                    "        inner join Merlin_Movimientos_Novedades as mov on m.StrIdDocumento = mov.StrIdDocumento and m.NumIdTransaccion = mov.NumIdTransaccion \n" +
                    "    where NumIdSerial = @NumIdSerial \n";

                var movimientoSerial = (await dpCx.QueryAsync<MovimientoSeriales>(cmd,
                    new {NumIdSerial = idSerial})).ToList();

                // Only factors from the requested warehouse are summed. For example, factors 1 and
                // -1 there sum to 0, so the serial is not available. A serial with no movements
                // also sums to 0 and is reported as unavailable.
                var valor = movimientoSerial.Where(x => x.IntIdBodega == idBodega).Sum(s=> s.Factor);

                return valor > 0;
            }
        }
    }
}
