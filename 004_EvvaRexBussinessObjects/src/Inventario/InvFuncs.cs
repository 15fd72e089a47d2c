/*
 * Holds inventory helpers that read stock data through Dapper queries and drive the
 * physical-inventory adjustment. The read helpers return movement costs, warehouses, balances per
 * item and warehouse, last costs, and movement types taken from Cache. ProcesarAjusteInv runs the
 * adjustment in order: build the adjustment report, reject differing counts, check the module
 * configuration, then have ProcesarAjuste create one silent inventory document, add lines for each
 * pending item by adjustment type, mark the header adjusted, and save. GetInfoInventarioAsync
 * checks the filter with Validar and combines the current-balance, detailed-history and
 * historical-balance queries. Contexts opened in using blocks are disposed when each method
 * returns.
 */
using NReco.PivotData;
using NReco.PivotData.Output;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Inventario;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using Enums = EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Inventario
{
    public static partial class InvFuncs
    {
        /// <summary>
        /// Returns the unit cost on the first movement row that matches both the base document id
        /// and the item. It returns zero when no row matches, for example when the base document
        /// has no line for that item. If several rows match, the first one returned wins.
        /// </summary>
        public static async Task<decimal> GetCostoUnitDevVentasAsync(string striddocumentoBase, decimal idItem, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                var mov = (await dpCx
                    .Select<Merlin_Movimientos>()
                    .Where(striddocumentoBase, nameof(Merlin_Movimientos.StrIdDocumento))
                    .Where(idItem, nameof(Merlin_Movimientos.NumIdConcepto))
                    .QueryAsync()).FirstOrDefault();
                return mov == null ? decimal.Zero : mov.NumCostoUnitaro;
            }
        }

        /// <summary>
        /// Blocking twin of GetCostoUnitDevVentasAsync, with the same two filters and the same zero
        /// fallback. Keep both in step when either one changes.
        /// </summary>
        public static decimal GetCostoUnitDevVentas(string striddocumentoBase, decimal idItem, DapperContext context)
        {
            using (DapperContext dpCx = Cx.CloneOrDefault(context))
            {
                var mov = dpCx
                    .Select<Merlin_Movimientos>()
                    .Where(striddocumentoBase, nameof(Merlin_Movimientos.StrIdDocumento))
                    .Where(idItem, nameof(Merlin_Movimientos.NumIdConcepto))
                    .Query().FirstOrDefault();
                return mov == null ? decimal.Zero : mov.NumCostoUnitaro;
            }
        }



        /// <summary>
        /// Lists every warehouse row. The lock hint defaults to NoLock and is handed to the query
        /// builder's LockMode.
        /// </summary>
        public static async Task<List<Merlin_INV_Bodegas>> GetBodegasAsync(DapperContext context, LockMode mode = LockMode.NoLock)
        {
            using DapperContext dpCx = Cx.CloneOrDefault(context);
            return await dpCx
            .Select<Merlin_INV_Bodegas>()
            .LockMode(mode)
            .ToListAsync();
        }
        /// <summary>
        /// Filters on IntIdBodega and yields the default value when no warehouse has that id.
        /// </summary>
        public static async Task<Merlin_INV_Bodegas> GetBodegaByIdAsync(int idBodega, DapperContext context, LockMode mode = LockMode.NoLock)
        {
            using DapperContext dpCx = Cx.CloneOrDefault(context);
            return await dpCx
                .Select<Merlin_INV_Bodegas>()
                .Where(x => x.IntIdBodega == idBodega)
                .LockMode(mode)
                .FirstOrDefaultAsync();
        }
        public static async Task<SaldoInventarioItem?> GetSaldoInventarioItemAsync(decimal item, int idBodega, DapperContext context)
        {
            // Wraps the item in a one-element list and takes the first row, so the result is null
            // when the item has no balance row in that warehouse.
            return (await GetSaldoInventarioItemAsync(new List<decimal>() { item }, (int?)idBodega, context)).FirstOrDefault();
        }
        public static async Task<List<SaldoInventarioItem>> GetSaldoInventarioItemAsync(List<decimal> items, int? idBodega, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);

            string itemsS = items.NumberListToString();
            // When idBodega is null the warehouse condition is left out, and one row per item per
            // warehouse comes back. Otherwise @IntIdBodega restricts the rows. Example: items 10
            // and 20 with warehouse 3 give at most two rows, both in warehouse 3.
            var cmd = $"select IntIdBodega,NumIdConcepto,NumCantidad,NumCostoPromedioUnitario,NumCostoPromedioTotal \tfrom Merlin_INV_MaestroInventarios \twhere NumIdConcepto in ({itemsS}) {(idBodega == null ? string.Empty : " and IntIdBodega = @IntIdBodega ")}";
            return (await dpCx.QueryAsync<SaldoInventarioItem>(cmd, new { IntIdBodega = idBodega })).ToList();
        }
        public static async Task<decimal> GetUltimoCostoItemAsync(decimal idItem, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            // Takes the newest NumCostoUltimo by DatFechaCosto descending. FirstOrDefault on a
            // decimal query gives 0 when the item has no cost rows, and callers then use 0 as the
            // line cost.
            var cmd = $@"select top 1 NumCostoUltimo    from Merlin_ConceptosFacturacion_Costos    where NumIdConcepto = @NumIdConcepto     order by DatFechaCosto desc ";
            return (await dpCx.QueryAsync<decimal>(cmd, new { NumIdConcepto = idItem })).FirstOrDefault();
        }
        public static async Task<Merlin_ConceptosFacturacion_Costos?> GetUltimoCostoAFechaAsync(decimal idItem, DateTime fecha, DapperContext context)
        {
            using var dpCx = Cx.CloneOrDefault(context);
            // Finds the last cost strictly before the given date by joining movements to their
            // document headers. It keeps only modules flagged Bit_MantenerUltimoCosto = 1 and
            // sorts by newest document date. The aliases map the columns onto
            // Merlin_ConceptosFacturacion_Costos properties, and the result is null when no
            // earlier movement exists.
            var cmd = "SELECT top 1 E.StrIdDocumento as StrIdDocumentoUltimoCosto, M.NumCostoUnitaro as NumCostoUltimo, E.DatFechaDocumento as DatFechaCosto \n" +
                "FROM   Merlin_Movimientos AS M with(nolock) INNER JOIN \n" +
                "       Merlin_MovimientoDocumentosFacturacion_Enc AS E with(nolock) ON M.StrIdDocumento = E.StrIdDocumento \n" +
                "WHERE  E.DatFechaDocumento < @DatDatFechaDocumento    and  (M.NumIdConcepto = @NumIdConcepto )    and (M.IntIdModulo IN \n" +
                "       (SELECT IntIdModulo \n" +
                "\t\tFROM Merlin_Modulos \n" +
                "\t\tWHERE (Bit_MantenerUltimoCosto = 1)))    order by DatFechaDocumento DESC ";
            return (await dpCx.QueryAsync<Merlin_ConceptosFacturacion_Costos>(cmd, new { NumIdConcepto = idItem, DatDatFechaDocumento = fecha })).FirstOrDefault();
        }
        public static async Task<Merlin_INV_TipoMovimiento?> GetTipoMovimientoByIdAsync(int? idTipoMov, DapperContext context)
        {
            // Served from Cache by id, with no direct query in this method.
            var tipoMov = await Cache.GetAsync<Merlin_INV_TipoMovimiento>(idTipoMov, context);
            return tipoMov;
        }
        public static async Task<Modelos.Shared.Enums.TipoMovimientoInventario> GetTipoMovimiento(int? idTipoMov, DapperContext context)
        {
            var tipoMov = await Cache.GetAsync<Merlin_INV_TipoMovimiento>(idTipoMov, context);
            return GetTipoMovimiento(tipoMov);
        }
        public static Modelos.Shared.Enums.TipoMovimientoInventario GetTipoMovimiento(Merlin_INV_TipoMovimiento tipoMov)
        {
            // Maps the direction code: "I" gives Entrada, "O" gives Salida, "T" gives Traslado,
            // and any other value, including lowercase letters, gives None. A null tipoMov throws
            // a NullReferenceException when StrSentido is read.
            return tipoMov.StrSentido switch
            {
                "I" => Modelos.Shared.Enums.TipoMovimientoInventario.Entrada,
                "O" => Modelos.Shared.Enums.TipoMovimientoInventario.Salida,
                "T" => Modelos.Shared.Enums.TipoMovimientoInventario.Traslado,
                _ => Modelos.Shared.Enums.TipoMovimientoInventario.None
            };
        }
        /// <summary>
        /// Order matters. The report must exist before the count-difference check reads
        /// InformeAjustes, and both checks record their errors before ProcesarAjuste decides
        /// whether to run.
        /// </summary>
        public static async Task ProcesarAjusteInv(EngineInventarioFisico objetoAjuste, List<decimal>? items, DapperContext context)
        {
            await GetInformeAjuste(objetoAjuste);
            // A single report row flagged DiferenciaEnConteos is enough to record the error for
            // the whole adjustment.
            objetoAjuste.EstadoValidar.HandleError(objetoAjuste.InformeAjustes.Where(x => x.DiferenciaEnConteos).Count() > 0, Errors.INVENTARIOS_NoSePuedeAjustarDiferenciaConteos);
            await VerificarConfiguracionAjuste(objetoAjuste, context);
            await ProcesarAjuste(objetoAjuste, items, context);
        }
        private static async Task ProcesarAjuste(EngineInventarioFisico inv, List<decimal>? itemsAjustar, DapperContext context)
        {
            inv.Progreso ??= new();
            // Total steps are the report rows plus two, so a 50-row report gives 52 steps.
            inv.Progreso.IniciarProgreso((inv.InformeAjustes.Count + 2), 1, "Ajustando Inventario Físico.");
            var docDef = EngineFuncs.GetDocDefinitionInventarioES();
            // With an explicit list, this selects the report rows whose NumIdConcepto is in that
            // list. Without one, it selects every row not yet adjusted.
            var itemsAjustarList = itemsAjustar != null ? inv.InformeAjustes.Where(x => itemsAjustar.Contains(x.NumIdConcepto)).ToList() : inv.InformeAjustes.Where(x => !x.BitEstadoAjustado).ToList();
            // The document is built only when there are no inconsistencies, the header is not
            // already adjusted, and at least one row was selected. In any other case the progress
            // is simply finished.
            if (!inv.EstadoValidar.TieneInconsistencias && !inv.Header.BitEstadoAjustado && itemsAjustarList.Count() > 0)
            {
                // The system third party's contract id becomes the document's third party. The
                // document is then configured as silent, new, and tied to the physical-adjustment
                // module.
                var terc = await TerceroFuncs.TerceroSistema(context);
                docDef.Config.IdTercero = terc.NumIdContrato;
                docDef.Config.ModoDummie = Enums.EngineDocumentMode.Silencioso;
                docDef.Config.ModoProcesamiento = Enums.ModoProcesamiento.DocumentoNuevo;
                docDef.Config.Module = Enums.Modules.Merlin_Inventario_Ajuste_Fisico;
                docDef.Config.ModoDummie = Enums.EngineDocumentMode.Silencioso;
                inv.Documento = await EngineFuncs.CreateDocument(docDef.Config, context.Clone());
                // Rows already adjusted are skipped here even when they were requested explicitly.
                foreach (var i in itemsAjustarList.Where(x => !x.BitEstadoAjustado).ToList())
                {
                    inv.Progreso.ActualizarProgreso(i.StrDescripcionConcepto);
                    // Both two-step types go to AsientoEnDosPasos, which tells them apart by Tipo.
                    // Any type not listed adds no line for that item.
                    switch (i.Tipo)
                    {
                        case Modelos.Shared.Inventario.TipoAjusteInventario.AsientoEnUnPaso:
                            await AsientoEnUnPaso(inv, i, context); break;
                        case Modelos.Shared.Inventario.TipoAjusteInventario.AsientoEnDosPasos:
                            await AsientoEnDosPasos(inv, i, context); break;
                        case Modelos.Shared.Inventario.TipoAjusteInventario.DosAsientosEnUnPaso_UnValor_Invertido:
                            await AsientoEnDosPasos(inv, i, context); break;
                    }
                }
                // The header flag and the document state "F" are set before the save so that both
                // are stored with it.
                inv.Header.BitEstadoAjustado = true;
                inv.Documento.Header.StrEstado = "F";
                await EngineFuncs.SaveProgramaticDocument(inv.Documento, false);
            }
            else
            {
                inv.Progreso.FinalizarProgreso();
            }
        }
        private static async Task AsientoEnUnPaso(EngineInventarioFisico objetoAjuste, InformeAjuste i, DapperContext context)
        {
            // Adds a single line for CantidadAjuste. Its cost is the last cost when TipoCosto is
            // UltimoCosto and zero otherwise. IntIdBodega.Value throws an
            // InvalidOperationException if the header has no warehouse.
            await EngineFuncs.AddItemInventario(objetoAjuste.Documento,
                                    i.NumIdConcepto,
                                    i.CantidadAjuste,
                                    i.TipoCosto == TipoCostoAjuste.UltimoCosto ? await GetUltimoCostoItemAsync(i.NumIdConcepto, context) : decimal.Zero,
                                    objetoAjuste.Header.IntIdBodega.Value,
                                    MovimientoInvAjuste(i, objetoAjuste));
        }
        private static async Task AsientoEnDosPasos(EngineInventarioFisico objAjuste, InformeAjuste i, DapperContext context)
        {
            // The AsientoEnDosPasos type always gets an opening line followed by a closing line.
            if (i.Tipo == Modelos.Shared.Inventario.TipoAjusteInventario.AsientoEnDosPasos)
            {
                await AbrirDocumentoDosPasos(objAjuste, i, context);
                await AgregarAsientoParaCerrarDosPasos(objAjuste, i, context);
            }
            else
            {
                //SI EL TEORICO ES NEGATIVO Y EL FISICO POSITIVO
                //ENTONCES SE DEBE AJUSTAR EN DOS PASOS, PRIMERO SUBIENDO EL TEORICO AL FISICO Y LUEGO AJUSTANDO ESA DIFERENCIAS
                if (i.CantidadTeorico < 0 && i.CantidadFisico > 0)
                {
                    await AbrirDocumentoDosPasos(objAjuste, i, context);
                    await AsientoEnUnPaso(objAjuste, i, context);
                }
                //SI EL TEORICO Y EL FISICO SERÁN POSITIVOS, SE AJUSTA EN DOS PASOS, 
                //PRIMERO DISMINUYENDO A CERO EL TEORICO Y LUEGO AUMENTAR EL FISICO
                else if (i.CantidadTeorico > 0 && i.CantidadFisico > 0)
                {
                    await AbrirDocumentoDosPasos(objAjuste, i, context);
                    await AgregarAsientoParaCerrarDosPasos(objAjuste, i, context);
                }
                //SI EL TEORICO ES CERO LO QUE QUEREMOS ES QUE EL DISPONIBLE QUEDE EN FISICO PARA LUEGO CERRARLO
                else if (i.CantidadTeorico == 0 && i.CantidadFisico > 0)
                {
                    await AsientoEnUnPaso(objAjuste, i, context);
                }
                //SI EL TEORICO ES POSITIVO Y EL FISICO ES CERO, LO QUE QUERMOS ES QUE EL DISPONIBLE QUEDE EN CERO, 
                //PARA NO AFECTAR SALDOS POSITIVOS
                else if (i.CantidadTeorico != 0 && i.CantidadFisico == 0)
                {
                    await AgregarAsientoParaCerrarDosPasos(objAjuste, i, context);
                }
            }
        }
        private static async Task AbrirDocumentoDosPasos(EngineInventarioFisico objAjuste, InformeAjuste i, DapperContext context)
        {
            if (objAjuste.EstadoValidar.ListErrors().Count == 1)
                DevelopHelper.Stop();
            // The opening line always carries CantidadCierre priced at the last cost, whatever the
            // item's TipoCosto.
            await EngineFuncs.AddItemInventario(objAjuste.Documento,
                i.NumIdConcepto,
                i.CantidadCierre,
                await GetUltimoCostoItemAsync(i.NumIdConcepto, context),
                objAjuste.Header.IntIdBodega.Value,
                MovimientoInvAjuste(i, objAjuste));
        }
        private static async Task AgregarAsientoParaCerrarDosPasos(EngineInventarioFisico objAjuste, InformeAjuste i, DapperContext context)
        {
            if (objAjuste.EstadoValidar.ListErrors().Count == 1)
                DevelopHelper.Stop();
            // The closing line carries CantidadDiferenciaPaso2. Its cost follows TipoCosto just as
            // the one-step line does.
            await EngineFuncs.AddItemInventario(objAjuste.Documento,
                                i.NumIdConcepto,
                                i.CantidadDiferenciaPaso2,
                                i.TipoCosto == TipoCostoAjuste.UltimoCosto ? await GetUltimoCostoItemAsync(i.NumIdConcepto, context) : decimal.Zero,
                                objAjuste.Header.IntIdBodega.Value,
                                MovimientoInvAjuste(i, objAjuste));
        }
        public static async Task VerificarConfiguracionAjuste(EngineInventarioFisico objAjuste, DapperContext context)
        {
            // The module must define both an entry movement type (IntIdMovimientoInv) and an exit
            // movement type (IntIdMovimientoInv_02), and each missing one records its own error.
            var modulo = await Cache.GetAsync<Merlin_Modulos>((int)Enums.Modules.Merlin_Inventario_Ajuste_Fisico, context);
            objAjuste.EstadoValidar.HandleError(modulo.IntIdMovimientoInv.IsZeroOrNull(), Errors.INVENTARIOS_TipoMovimientoAjusteEntradaNoValido);
            objAjuste.EstadoValidar.HandleError(modulo.IntIdMovimientoInv_02.IsZeroOrNull(), Errors.INVENTARIOS_TipoMovimientoAjusteSalidaNoValido);
            var parmsModulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)Enums.Modules.Merlin_Inventario_Ajuste_Fisico, context);
            // The company parameters for the module must exist and must name a document type. A
            // missing record and a zero id report the same error.
            objAjuste.EstadoValidar.HandleError(parmsModulo == null || parmsModulo.IntIdDocumento.IsZeroOrNull(), Errors.INVENTARIOS_TipoDocumentoAjusteSinAsignar);
        }
        public static async Task CargarAjuste(EngineInventarioFisico objetoAjuste, DapperContext context)
        {
            // The saved document is loaded only once the header is adjusted. Otherwise the error
            // is recorded and Documento is set to null, so callers must handle both outcomes.
            objetoAjuste.EstadoValidar.HandleError(!objetoAjuste.Header.BitEstadoAjustado, Errors.INVENTARIOS_FisicoSinAjustar);
            objetoAjuste.Documento = objetoAjuste.EstadoValidar.HasError(Errors.INVENTARIOS_FisicoSinAjustar)
                ? null
                : (await EngineFuncs.LoadDocument(objetoAjuste.Header.striddocumento,
                    EvvaRex.Modelos.Shared.Enums.ModoProcesamiento.DocumentoNuevo, context));
        }
        public static async Task<AnalisisInvResult?> GetInfoInventarioAsync(FiltroAnalisisInv filtro, DapperContext context)
        {
            // The three queries run one after another on the same filter, and each one calls
            // Validar itself.
            var result = new AnalisisInvResult();
            result.SaldoActual = await GetSaldoActualAsync(filtro, context);
            result.HistoricoDetallado = await GetHistoricoDetalladoAsync(filtro, context);
            result.SaldoHistorico = await GetSaldoHistoricoAsync(filtro, context);
            return result;
        }
        public static async Task<List<Merlin_vw_Inv_HistoricoInventario_Mov>> GetHistoricoDetalladoAsync(FiltroAnalisisInv filtro, DapperContext context)
        {
            using DapperContext dpCx = Cx.CloneOrDefault(context);
            Validar(filtro);
            // An invalid filter yields an empty list and no query is run.
            if (!filtro.IsValid) return new List<Merlin_vw_Inv_HistoricoInventario_Mov>();
            List<Merlin_vw_Inv_HistoricoInventario_Mov> detalle = new List<Merlin_vw_Inv_HistoricoInventario_Mov>();
            // The whole condition text comes from FiltroConsolidadoPeriodo, and no parameters are
            // passed, so any values must already be written into that text.
            string cmd = $"select * from Merlin_vw_Inv_HistoricoInventario_Mov where {FiltroConsolidadoPeriodo(filtro)}";
            detalle = (await dpCx.QueryAsync<Merlin_vw_Inv_HistoricoInventario_Mov>(cmd, null)).ToList();
            return detalle;
        }


        /// <summary>
        /// Consulta el saldo histórico de inventario, filtrando por los parámetros 
        /// definidos en el objeto <see cref="FiltroAnalisisInv"/>.
        /// </summary>
        /// <param name="filtro">
        /// Filtro que contiene las condiciones de búsqueda: items seleccionados, 
        /// bodegas, jerarquías de líneas/clases y fecha de corte.
        /// </param>
        /// <param name="context">
        /// Contexto de base de datos (<see cref="DapperContext"/>) que provee 
        /// acceso a información de inventario y maestros de items.
        /// </param>
        /// <returns>
        /// Una lista de objetos <see cref="Merlin_vw_Inv_HistoricoInventario_Mov"/> 
        /// que representan los saldos históricos de inventario según los parámetros suministrados.
        /// </returns>
        public static async Task<List<Merlin_vw_Inv_HistoricoInventario_Mov>> GetSaldoHistoricoAsync(FiltroAnalisisInv filtro, DapperContext context)
        {
            Validar(filtro);
            using DapperContext dpCx = Cx.CloneOrDefault(context);
            // These aliases label the summed quantity-by-direction column and the summed
            // physical-count column in the result.
            string AliasNumCostoUnitaroXCantidadXSentido = "NumCostoUnitaroXCantidadXSentido";
            string AliasNumCostoUnitaroXInvFisico = "NumCostoUnitaroXInvFisico";

            // Builds one summed column for each costing mode in
            // LanretixFunctions.ModoCosteo.Costos, using the key as the column and StrNombre as
            // the alias.
            var selectColumnsCostos = LanretixFunctions.ModoCosteo.Costos
                    .Select(item => new SqlColumnAlias
                    {
                        Prefijo = "N",
                        Column = item.Key,
                        Alias = item.Value.StrNombre,
                        ColumnDefinition = "V",
                        Adicional = "sum"
                    }).ToList();
            var sbCmd = dpCx.SqlScriptUtils(_HistoricoInventario_Movs_T.INVENTARIO);
            // With HistoricoFisico set, rows count when they are flagged BitIncluirHistoricoFisico
            // or when the cut date is later than the "Inicio toma fisica" parameter. Without it,
            // only unflagged rows count, and only when the cut date is on or before that start.
            var bodFisica = filtro.HistoricoFisico ?
                $"(a.BitIncluirHistoricoFisico = 1 or @DatFechaInicio > (select top 1  ConfigEmpresa02_Value from Merlin_ParametrosGenerales where ConfigEmpresa02_Name = 'Inicio toma fisica') )" :
                $"(a.BitIncluirHistoricoFisico = 0 and @DatFechaInicio <= (select top 1  ConfigEmpresa02_Value from Merlin_ParametrosGenerales where ConfigEmpresa02_Name = 'Inicio toma fisica') )";
            // Groups by warehouse, item and strSentenciaSQL. It sums the directed quantity, the
            // positive quantities that meet the physical condition, and the cost columns other
            // than NumCostoFacturacion. Rows must predate the cut date, affect inventory, belong
            // to finalized ('F') documents, have a non-zero quantity, join to the item master, and
            // not have b.BitBalance = 1.
            sbCmd
                .Select(
                [
                    new SqlColumnAlias { Column = "IntIdBodega" },
                    new SqlColumnAlias { Column = "NumIdConcepto" },
                    new SqlColumnAlias { Column = "strSentenciaSQL" },
                ])
                .Select("N", el => el.NumCantidadXSentido.ToString(), AliasNumCostoUnitaroXCantidadXSentido, "V", "sum")
                .Select([
                    new SqlColumnAlias { Column = "NumCantidad", 
                        ColumnDefinition =$"case when {bodFisica} and a.NumCantidad > 0 then a.NumCantidad else 0 end",
                        Adicional = "sum",
                        Alias =  AliasNumCostoUnitaroXInvFisico}
                ])
                .Select(selectColumnsCostos.Where(el=> el.Column != "NumCostoFacturacion"))
                .Where("DatFechaActCosto", SqlUtils.Where.Condicion, $"< @DatFechaInicio", "a")
                .Where("isnull(a.BitInventarios,0)", SqlUtils.Where.EqualTo, "1")
                .Where("a.StrEstadoDocumento", SqlUtils.Where.EqualTo, "'F'")
                .Where("a.NumCantidad",  SqlUtils.Where.NoEqualTo, "0")
                .Join("EvvaRex_Identidad..Merlin_ConceptosFacturacion c", "a.NumIdConcepto = c.NumIdConcepto")
                .Where("b.BitBalance", SqlUtils.Where.NoEqualTo, "1")
                .GroupBy([
                    new SqlColumnAlias { Column = "IntIdBodega" },
                    new SqlColumnAlias { Column = "NumIdConcepto" },
                    new SqlColumnAlias { Column = "strSentenciaSQL" }
                    ])
                .GroupBy(selectColumnsCostos.Select(el=> new SqlColumnAlias { Column = el.Column }).ToArray());
            // Appends the user's search conditions to the builder, which is passed by ref before
            // the text is produced.
            FillWhereBySearchFilterInv(filtro, ref sbCmd);
            var cmd = sbCmd.ToString();
            // FechaInicioSaldo and DatFechaInicio both take FechaFinal, so the balance is as of
            // the filter's end date. Nested filter ids are renamed to the SQL parameter names and
            // are null when "all" is chosen.
            var cmdParams = new
            {
                FechaInicioSaldo = filtro.FechaFinal,
                DatFechaInicio = filtro.FechaFinal,
                filtro.NombreItems,
                filtro.NombreOrigen,
                filtro.NombreDescripcion,
                filtro.NombreComprador,
                filtro.NombreResponsable,
                filtro.NombreMarca,
                filtro.Bodega?.IntIdBodega,
                filtro.FiltroItems.Item?.NumIdConcepto,
                NumIdGrupo = filtro.FiltroItems.Grupo?.NumIdGrupoProducto,
                NumIdLinea = filtro.FiltroItems.Linea?.NumIdLineaProducto,
                NumIdClase = filtro.FiltroItems.Clase?.NumIdClaseProducto,
                filtro.FiltroItems.Impuesto?.NumIdImpuestoVenta,
            };
            var res = 
                (await dpCx.QueryAsync<Merlin_vw_Inv_HistoricoInventario_Mov>(cmd, cmdParams)).ToList();
            return res;
        }
        public static void Validar(FiltroAnalisisInv filtro)
        {
            // Each "all" option left unchecked without a selection records its own error. For
            // example, TodasLasBodegas false with Bodega null records the warehouse error.
            filtro.HandleError(!filtro.TodasLasBodegas && filtro.Bodega == null, Errors.INVENTARIOS_SeleccionaUnaBodegaOSeleccionaTodas);
            filtro.HandleError(!filtro.FiltroItems.TodosLosItems && filtro.FiltroItems.Item == null, Errors.INVENTARIOS_SeleccionaUnItemOSeleccionaTodos);
            filtro.HandleError(!filtro.FiltroItems.TodosLosGrupos && filtro.FiltroItems.Grupo == null, Errors.INVENTARIOS_SeleccionaUnGrupoOSeleccionaTodos);
            filtro.HandleError(!filtro.FiltroItems.TodasLasLineas && filtro.FiltroItems.Linea == null, Errors.INVENTARIOS_SeleccionaUnaLineaOSeleccionaTodas);
            filtro.HandleError(!filtro.FiltroItems.TodasLasClases && filtro.FiltroItems.Clase == null, Errors.INVENTARIOS_SeleccionaUnaClaseOSeleccionaTodas);
        }
        /// <summary>
        /// Consulta los saldos actuales de inventario en función de los parámetros 
        /// definidos en el objeto <see cref="FiltroAnalisisInv"/>.
        /// </summary>
        /// <param name="filtro">
        /// Filtro que contiene las condiciones de búsqueda: items seleccionados, bodegas, 
        /// jerarquías de líneas/clases, etc.
        /// </param>
        /// <param name="context">
        /// Contexto de la base de datos (<see cref="DapperContext"/>) que proporciona acceso 
        /// a la información de inventario.
        /// </param>
        /// <returns>
        /// Una lista de objetos <see cref="Merlin_vw_Inv_HistoricoInventario_Mov"/> 
        /// que representan el saldo actual de inventario según los parámetros indicados 
        /// en el filtro.
        /// </returns>
        public static async Task<List<Merlin_vw_Inv_HistoricoInventario_Mov>> GetSaldoActualAsync(FiltroAnalisisInv filtro, DapperContext context)
        {
            Validar(filtro);
            if (!filtro.IsValid) return new List<Merlin_vw_Inv_HistoricoInventario_Mov>();
            using DapperContext dpCx = Cx.Clone(context);
            string cmd = $"select * from Merlin_vw_Inv_SaldoActualInventario ";
            // GetScriptFiltroItems must return a complete condition because it starts the WHERE.
            // The warehouse equality is written inline only for a specific warehouse: Bodega 4
            // appends " and Bodega = 4".
            var where = $"{ GetScriptFiltroItems(filtro.FiltroItems)} {(!filtro.TodasLasBodegas && filtro.Bodega != null ? $" and Bodega = {filtro.Bodega.IntIdBodega}" : string.Empty)}";
            cmd += $" where {where}";
            // No parameters are passed, so every value is already written into the command text.
            var result = (await dpCx.QueryAsync<Merlin_vw_Inv_HistoricoInventario_Mov>(cmd, null)).ToList();
            return result;
        }

    }
}
