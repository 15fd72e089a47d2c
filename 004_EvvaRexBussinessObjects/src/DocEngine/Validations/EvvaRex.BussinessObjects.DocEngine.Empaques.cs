/*
 * Computes the transport packaging summary for a retail remission order. It loads the package rows
 * recorded against the remission document and counts them per packaging item. Those counts are
 * merged into one EmbalajeTransporte per packaging type in the shared empaquesTotalizado list.
 * TotalizarAsync then writes bundle, loose-piece and total figures from that list onto the first
 * load-sheet detail record, and GuardarPlanillaCargaAsync can persist that record. Each database
 * helper opens and disposes its own clone of the passed DapperContext.
 */
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.Demanda;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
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
        public static partial class Empaques
        {
            /// <summary>
            /// Returns a ResumenLiar whose two lists are never null. When guardar is false the load
            /// sheet is recalculated in memory only and nothing is written.
            /// </summary>
            public static async Task<ResumenLiar> CalcularEmpaqueTransporteAsync(
            Merlin_MovimientoDocumentos_Pedidos_Enc doc, Liar liar, bool guardar, DapperContext context)
            {
                // Only the REMISION_RETAIL demand flow is packed. Any other flow gets an empty
                // summary without querying packages or touching the load sheet.
                var idFlujo = await DemandaFuncs.GetFlujoDemandaByDetalleIdAsync(doc.IdFlujoDetalle, context);
                if (idFlujo != FlujosDemanda.REMISION_RETAIL)
                {
                    return new ResumenLiar { Emabalajes = new(), DetallePlanilla = new() };
                }

                var resumen = new ResumenLiar { Emabalajes = new(), DetallePlanilla = new() };

                var empaquesTotalizado = new List<EmbalajeTransporte>();
                // Packages and the load sheet are both keyed by StrIdDocumentoRemision, not by the
                // order document itself.
                var empaques = await GetEmpaquesAsync(doc.StrIdDocumentoRemision, context);
                if (!TieneEmpaques(doc, empaques))
                {
                    return resumen; // Si no tiene empaques, no se puede continuar
                }

                // The load sheet is read only after the package check passes, so a document
                // without packages never loads or saves one.
                var tmpDetalle = await GetDetallePlanillaCargaAsync(doc.StrIdDocumentoRemision, context);
                resumen.DetallePlanilla = new(tmpDetalle.Registros);

                // Each package row counts as one unit of its item. For example, five rows of item
                // 10 and three rows of item 12 give the groups {10, 5} and {12, 3}.
                var query = empaques.GroupBy(e => e.IdItemEmpaque)
                              .Select(g => new { TipoEmpaque = g.Key, Cantidad = g.Count() });
                var ListaEmpaquesPorTipo = query.ToList();

                foreach (var empaque in ListaEmpaquesPorTipo)
                {
                    // The billing concept comes from the first row of the group. Every row in a
                    // group has the same IdItemEmpaque and was joined on that value.
                    var esteEmpaque = empaques.Where(x => x.IdItemEmpaque == empaque.TipoEmpaque)
                                               .Select(x => x.Merlin_ConceptosFacturacion)
                                               .FirstOrDefault(); ;
                    var Embalaje = empaquesTotalizado.Where(x => x.TipoEmpaque.IdTipoEmpaque == esteEmpaque.IdTipoEmpaque).FirstOrDefault();

                    // Counts are merged by packaging type, not by item. If items 10 and 12 share
                    // one IdTipoEmpaque, the list holds a single entry with Cantidad 8.
                    await ActualizarEmbalaje(esteEmpaque, empaque.Cantidad, liar, empaquesTotalizado, context);

                }

                // This must run after every ActualizarEmbalaje call, because it reads the finished
                // list and overwrites the totals of the first load-sheet record.
                await TotalizarAsync(liar, tmpDetalle.Registros, empaquesTotalizado, context);

                resumen.Emabalajes = new(empaquesTotalizado);

                if (guardar)
                {
                    await GuardarPlanillaCargaAsync(doc, tmpDetalle.Registros, tmpDetalle.CrudOperation, context);
                }

                return resumen;
            }

            /// <summary>
            /// Fills the first load-sheet record from the merged packaging list. For the BOLIVIA
            /// variant it then regroups loose pieces into extra bundles. It always returns true.
            /// </summary>
            private static async Task<bool> TotalizarAsync(Liar liar, List<EvvaRex_DetallePlanillaCarga> detallePlanilla, List<EmbalajeTransporte> empaquesTotalizado, DapperContext context)
            {
                // When called from CalcularEmpaqueTransporteAsync, index 0 exists because
                // GetDetallePlanillaCargaAsync adds a blank record if none is stored.
                var Detalle = detallePlanilla[0];

                // Every figure is reset first, so recalculating an existing record starts from
                // zero instead of adding to the stored values.
                Detalle.LiosMedio = 0;
                Detalle.LiosCuarto = 0;
                Detalle.LiosTabaco = 0;
                Detalle.LiosOctavo = 0;
                Detalle.LiosTresCajas = 0;
                Detalle.SueltasMedio = 0;
                Detalle.SueltasCuarto = 0;
                Detalle.SueltasOctavo = 0;
                Detalle.SueltasTabaco = 0;
                Detalle.SueltasTabacoDosCuartos = 0;
                Detalle.SueltasProcona = 0;
                Detalle.SueltasFull = 0;
                Detalle.LiosSexto = 0;
                Detalle.SueltasSexto = 0;
                Detalle.TotalFull = 0;
                Detalle.TotalSueltas = 0;
                Detalle.TotalPiezasReal = 0;
                Detalle.TotalPiezas = 0;
                Detalle.TotalLios = 0;
                // The lambda is async, so StartNew yields a Task of Task. Unwrap makes the outer
                // await wait for the whole body, including the cache read below.
                await Task.Factory.StartNew(async () =>
                {
                    foreach (var item in empaquesTotalizado)
                    {
                        // Per-type fields are assigned, not summed. A later item carrying the same
                        // flag replaces the values written by an earlier one.
                        if (item.TipoEmpaque.EsFull) Detalle.SueltasFull = item.Sueltas;
                        if (item.TipoEmpaque.EsProcona) Detalle.SueltasProcona = item.Sueltas;
                        if (item.TipoEmpaque.EsMedio)
                        {
                            Detalle.SueltasMedio = item.Sueltas;
                            Detalle.LiosMedio = item.Lios;
                        }
                        if (item.TipoEmpaque.EsCuarto)
                        {
                            Detalle.SueltasCuarto = item.Sueltas;
                            Detalle.LiosCuarto = item.Lios;
                        }
                        if (item.TipoEmpaque.EsOctavo)
                        {
                            Detalle.SueltasOctavo = item.Sueltas;
                            Detalle.LiosOctavo = item.Lios;
                        }
                        if (item.TipoEmpaque.EsSexto)
                        {
                            Detalle.SueltasSexto = item.Sueltas;
                            Detalle.LiosSexto = item.Lios;
                        }
                        if (item.TipoEmpaque.EsTabaco)
                        {
                            Detalle.SueltasTabaco = item.Sueltas;
                            Detalle.LiosTabaco = item.Lios;
                        }

                        // The totals accumulate over all items. TotalPiezas counts each bundle and
                        // each loose piece as one piece.
                        Detalle.TotalSueltas += item.Sueltas;
                        Detalle.TotalFull += item.FullsEq;
                        Detalle.TotalPiezasReal += item.PiezasReal;
                        Detalle.TotalPiezas += item.Lios + item.Sueltas;
                        Detalle.TotalLios += item.Lios;
                    }

                    // Leftover loose pieces of mixed sizes are combined into one extra bundle.
                    // Each combination takes pieces out of TotalSueltas, adds one to TotalLios,
                    // and lowers TotalPiezas by the pieces used minus one.
                    if (liar == Liar.BOLIVIA)
                    {
                        var sueltos = empaquesTotalizado.Where(x => x.Sueltas > 0).ToList();


                        var octavos = Detalle.SueltasOctavo;

                        // Example: SueltasMedio 1 and SueltasCuarto 3 become LiosTresCajas 1,
                        // SueltasMedio 0 and SueltasCuarto 1. TotalSueltas drops by 3, TotalLios
                        // rises by 1 and TotalPiezas drops by 2.
                        if (Detalle.SueltasMedio == 1 && Detalle.SueltasCuarto >= 2)
                        {
                            Detalle.LiosTresCajas = 1;
                            Detalle.SueltasMedio -= 1;
                            Detalle.SueltasCuarto -= 2;
                            Detalle.TotalSueltas -= 3;
                            Detalle.TotalLios += 1;
                            Detalle.TotalPiezas -= 2;
                        }

                        // The three Medio rules each require exactly one loose Medio and drop it
                        // to zero, so at most one of them applies.
                        if (Detalle.SueltasMedio == 1 && Detalle.SueltasSexto >= 3)
                        {
                            Detalle.SueltasSexto -= 3;
                            Detalle.SueltasMedio -= 1;
                            Detalle.TotalSueltas -= 4;
                            Detalle.TotalLios += 1;
                            Detalle.TotalPiezas -= 3;
                        }

                        if (Detalle.SueltasMedio == 1 && Detalle.SueltasOctavo >= 4)
                        {
                            Detalle.SueltasOctavo -= 4;
                            Detalle.SueltasMedio -= 1;
                            Detalle.TotalSueltas -= 5;
                            Detalle.TotalLios += 1;
                            Detalle.TotalPiezas -= 4;
                        }

                        // Each rule is checked once, in this fixed order. With SueltasCuarto 4 and
                        // SueltasSexto 6 only one bundle is formed here, leaving 2 and 3 for the
                        // checks that follow.
                        if (Detalle.SueltasCuarto >= 2 && Detalle.SueltasSexto >= 3)
                        {
                            Detalle.SueltasSexto -= 3;
                            Detalle.SueltasCuarto -= 2;
                            Detalle.TotalLios += 1;
                            Detalle.TotalSueltas -= 5;
                            Detalle.TotalPiezas -= 4;


                        }

                        if (Detalle.SueltasCuarto >= 2 && Detalle.SueltasOctavo >= 4)
                        {
                            Detalle.SueltasOctavo -= 4;
                            Detalle.SueltasCuarto -= 2;
                            Detalle.TotalLios += 1;
                            Detalle.TotalSueltas -= 6;
                            Detalle.TotalPiezas -= 5;
                        }

                        if (Detalle.SueltasSexto >= 3 && Detalle.SueltasOctavo >= 4)
                        {
                            Detalle.SueltasSexto -= 3;
                            Detalle.SueltasOctavo -= 4;
                            Detalle.TotalLios += 1;
                            Detalle.TotalSueltas -= 7;
                            Detalle.TotalPiezas -= 6;
                        }

                        // The BitliarAlMedio cache parameter switches on the same-size bundling
                        // below. It is read on each call, and only in the BOLIVIA branch.
                        var bitliaralMedio = await Cache.GetParmAsync<bool>("BitliarAlMedio", context);
                        if (bitliaralMedio)
                        {
                            // Two loose Cuartos become one bundle, flagged through
                            // SueltasTabacoDosCuartos. TotalSueltas drops by 2 and TotalPiezas by
                            // 1.
                            if (Detalle.SueltasCuarto >= 2)
                            {
                                Detalle.SueltasTabacoDosCuartos = 1;
                                Detalle.SueltasCuarto -= 2;
                                Detalle.TotalSueltas -= 2;
                                Detalle.TotalLios += 1;
                                Detalle.TotalPiezas -= 1;
                            }

                            // Three loose Sextos make one bundle: TotalSueltas drops by 3 and
                            // TotalPiezas by 2.
                            if (Detalle.SueltasSexto >= 3)
                            {
                                Detalle.SueltasSexto -= 3;
                                Detalle.TotalPiezas -= 2;
                                Detalle.TotalLios += 1;
                                Detalle.TotalSueltas -= 3;
                            }

                            // Four loose Octavos make one bundle: TotalSueltas drops by 4 and
                            // TotalPiezas by 3.
                            if (Detalle.SueltasOctavo >= 4)
                            {
                                Detalle.SueltasOctavo -= 4;
                                Detalle.TotalPiezas -= 3;
                                Detalle.TotalLios += 1;
                                Detalle.TotalSueltas -= 4;
                            }



                        }

                    }

                }).Unwrap();
                return true;
            }

            /// <summary>
            /// Adds a quantity of one packaging item to the entry for its packaging type, creating
            /// the entry on first use. Later quantities are added to that entry and its bundles are
            /// recalculated for the given variant.
            /// </summary>
            private static async Task<bool> ActualizarEmbalaje(Merlin_ConceptosFacturacion ItemEmpaque, decimal cantidad, Liar liar, List<EmbalajeTransporte> empaquesTotalizado, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    // The type already attached to the concept is reused. Otherwise it is read by
                    // IdTipoEmpaque and stored on the concept, so later calls with the same
                    // concept object skip the query.
                    ItemEmpaque.EvvaRex_TipoEmpaque = ItemEmpaque.EvvaRex_TipoEmpaque ?? await dpCx
                                    .Select<EvvaRex_TipoEmpaque>()
                                    .Where(x => x.IdTipoEmpaque == ItemEmpaque.IdTipoEmpaque)
                                    .FirstOrDefaultAsync();
                    var TipoEmp = ItemEmpaque.EvvaRex_TipoEmpaque;
                    // Checking TipoEmp for null keeps the lookup from dereferencing a type that
                    // could not be found.
                    var Embalaje = empaquesTotalizado.Where(x => TipoEmp != null && x.TipoEmpaque.IdTipoEmpaque == TipoEmp.IdTipoEmpaque).FirstOrDefault();
                    if (Embalaje == null)
                    {
                        // When no packaging type exists, an inconsistency naming the concept is
                        // recorded on EstadoValidar. The quantity is left out of all totals.
                        if (TipoEmp == null)
                            EstadoValidar.AddInconsistencia("Guia de transporte",
                                string.Format(Errors.LOGISTICA_TipoEmpaqueSinEquivalenciaFull.Descripcion, ItemEmpaque.StrDescripcionConcepto));
                        else
                        {
                            Embalaje = new EmbalajeTransporte(TipoEmp, cantidad, liar);
                            empaquesTotalizado.Add(Embalaje);
                        }
                    }
                    else
                    {
                        Embalaje.Cantidad += cantidad;
                        // Bundles are recalculated from the new accumulated Cantidad, not just
                        // from the quantity added now.
                        Embalaje.CalcularLios(liar);
                    }
                }

                return true;
            }

            /// <summary>
            /// TiposEmpaque pairs a billing concept with a package quantity. ResumentTipoEmpaque
            /// wraps a list of those pairs and starts with that list empty.
            /// </summary>
            private class TiposEmpaque
            {
                public Merlin_ConceptosFacturacion TipoEmpaque { get; set; }
                public decimal CantidadEmpaques { get; set; }
            }

            private class ResumentTipoEmpaque
            {
                public List<TiposEmpaque> Empaques { get; set; } = new();
            }
            /// <summary>
            /// The result comes from HasError after HandleError is called with the empty-list
            /// condition, rather than from the count alone.
            /// </summary>
            private static bool TieneEmpaques(Merlin_MovimientoDocumentos_Pedidos_Enc doc, List<EvvaRex_Empaques> empaques)
            {
                doc.HandleError(empaques.Count == 0, Errors.LOGISTICA_NoSePuedeArmarLios);
                if (doc.HasError(Errors.LOGISTICA_NoSePuedeArmarLios))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Writes every load-sheet record with the one operation chosen when the records were
            /// loaded.
            /// </summary>
            private static async Task GuardarPlanillaCargaAsync(Merlin_MovimientoDocumentos_Pedidos_Enc doc, List<EvvaRex_DetallePlanillaCarga> planillaInfo, CrudOperation operation, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    try
                    {
                        foreach (var item in planillaInfo)
                        {
                            if (operation == CrudOperation.Insert)
                                await dpCx.InsertAsync(item);
                            else
                                await dpCx.UpdateAsync(item);
                        }

                    }
                    catch (Exception ex)
                    {
                        // The exception message is recorded on the document's EstadoValidar and
                        // the method returns normally. Records after the failing one are not
                        // attempted.
                        doc.EstadoValidar.AddInconsistencia("EngineFuncs.Empaques.GuardarPlanillaCargaAsync(...)", ex.Message, ex);
                    }
                }
            }

            /// <summary>
            /// Carries the load-sheet records together with the operation that
            /// GuardarPlanillaCargaAsync must use for them.
            /// </summary>
            private class InfoDetallePlanilla
            {
                public List<EvvaRex_DetallePlanillaCarga> Registros { get; set; }
                public CrudOperation CrudOperation { get; set; }
            }

            /// <summary>
            /// Loads the load-sheet records for the document. The result always holds at least one
            /// record, which TotalizarAsync depends on.
            /// </summary>
            private static async Task<InfoDetallePlanilla> GetDetallePlanillaCargaAsync(string idDocumento, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var DetallePlanilla = new List<EvvaRex_DetallePlanillaCarga>();
                    var DetallePlanillaCRUD = CrudOperation.Insert;

                    DetallePlanilla = await dpCx.Select<EvvaRex_DetallePlanillaCarga>()
                        .Where(x => x.StrIdDocumento == idDocumento)
                        .ToListAsync();

                    // No stored rows means one new record with only StrIdDocumento set, marked
                    // Insert. One or more stored rows are returned as they are, marked Update.
                    DetallePlanillaCRUD = DetallePlanilla.Count == 0 ? CrudOperation.Insert : CrudOperation.Update;
                    if (DetallePlanilla.Count == 0)
                        DetallePlanilla.Add(new EvvaRex_DetallePlanillaCarga { StrIdDocumento = idDocumento });

                    return new InfoDetallePlanilla
                    {
                        Registros = DetallePlanilla,
                        CrudOperation = DetallePlanillaCRUD
                    };
                }

            }

            /// <summary>
            /// Reads the document's package rows, each with its billing concept attached through
            /// Merlin_ConceptosFacturacion.
            /// </summary>
            private static async Task<List<EvvaRex_Empaques>> GetEmpaquesAsync(string idDocumento, DapperContext context)
            {
                using (var dpCx = Cx.Clone(context))
                {
                    var empaques = new List<EvvaRex_Empaques>();

                    // The literal _SplitPoint_ column marks where Dapper's multi-mapping stops
                    // filling EvvaRex_Empaques and starts filling Merlin_ConceptosFacturacion. The
                    // left outer join keeps package rows that have no matching concept.
                    var cmd = @"select e.*, '-' as _SplitPoint_ , 
    c.* 
    from EvvaRex_Empaques as e 
        left outer join Merlin_ConceptosFacturacion as c on e.IdItemEmpaque = c.NumIdConcepto 
    where StrIdDocumento = @StrIdDocumento ";
                    empaques = (await dpCx.QueryAsync<EvvaRex_Empaques>(cmd,
                    new[] { typeof(EvvaRex_Empaques), typeof(Merlin_ConceptosFacturacion) },
                    (obs) =>
                    {
                        // obs holds the mapped objects in the order of the types array, so index 0
                        // is the package and index 1 its concept.
                        var e = (EvvaRex_Empaques)obs[0];
                        e.Merlin_ConceptosFacturacion = (Merlin_ConceptosFacturacion)obs[1];
                        return e;
                    },
                    new
                    {
                        StrIdDocumento = idDocumento
                    },
                    splitOn: "_SplitPoint_")).ToList();

                    return empaques;
                }
            }
        }
    }
}
