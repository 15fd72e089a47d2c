/*
 * Rebuilds a daily income-statement summary table for a date range. It first deletes the summary
 * rows already stored in that range. It then loads three things into memory: movement totals
 * grouped by result group, day and flags; cash totals split by debit or credit and payment method;
 * and the result-group catalog. Inside one transaction it walks the range day by day, inserts one
 * row per fixed result group, and adds per-payment-method rows for cash collections and cash
 * expenses. Any exception rolls back the inserts and is recorded on the caller's validable object
 * instead of being rethrown.
 */
namespace EvvaRex.BussinessObjects.ReportsBO;

using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Extensions;

/// <summary>
/// Stateless helpers for report accumulation; all data flows through parameters and the database,
/// so concurrent calls share nothing in memory.
/// </summary>
public static class InformeFuncs
{
    /// <summary>
    /// Row shape that both load queries map into by column name, so each SQL alias must keep
    /// matching a property here. Id holds the result-group id, Fecha the document day, and
    /// Documentos a distinct document count for the row's grouping key.
    /// </summary>
    private class InfoBase
    {
        public int Id { get; set; }
        public string Grupo { get; set; } = default!;
        public int Orden { get; set; }
        public string Descripcion { get; set; } = default!;
        public DateTime Fecha { get; set; }
        public decimal Total { get; set; }
        public bool BitTransaccionCredito { get; set; }
        public bool BitAplicaVentas { get; set; }
        public bool BitAplicaCompras { get; set; }
        public int Documentos { get; set; }
        public string StrDescripcion { get; set; } = default!;
        public string StrCodigoGrupoModulo { get; set; } = default!;
        public bool BitAnticipos { get; set; }
        public bool BitLegalizarAnticipos { get; set; }
        public bool BitOtrosIngresosEgresosNoCausados { get; set; }
        public string StrDescripcionMedioPago { get; set; } = default!;
    }

    /// <summary>
    /// Returns no status. Success or failure is only visible through validable.EstadoValidar,
    /// because errors inside the insert phase are caught and recorded there.
    /// </summary>
    public static async Task AcumularEstadoDeResultadosResumenDiario(IValidable validable,
                                        DateTime fechaIni, DateTime fechaFin, DapperContext context)
    {
        #region Definición del rango fecha inicial final

        // The normalized bounds are reused by the delete, both load queries and the per-day loop,
        // so all of them work on exactly the same range.
        fechaIni = fechaIni.TruncTime();
        fechaFin = fechaFin.JustBeforeNextDay();

        #endregion Definición del rango fecha inicial final

        // These lists are filled by the local loaders below and must be loaded before the per-day
        // loop reads them; they start empty rather than null.
        List<InfoBase> infoBaseMovi = new();
        List<InfoBase> infoBaseCaja = new();
        List<EvvaRex_GruposEstadoResultados> infoGrupos = new();

        #region Local Methods

        // Matches the enum value, cast to int, against the catalog Id. FirstOrDefault yields null
        // for a missing group; the ! only silences the nullable warning.
        EvvaRex_GruposEstadoResultados GetGrupo(GrupoEstadoResultados grupo)
        {
            return infoGrupos.Where(x => x.Id == (Int32)grupo).FirstOrDefault()!;
        }

        // Clears every summary row in the range before rebuilding it, so rerunning the same range
        // replaces its rows instead of duplicating them. It runs on its own cloned context before
        // the insert transaction is opened.
        async Task BorrarSinCerrar()
        {
            using DapperContext dpCx = Cx.Clone!(context);

            #region sentencia

            string cmd;
            // The between test includes both bounds.
            cmd = @"delete from EvvaRex_EstadoDeResultadosResumenDiario where Fecha between @FechaIni and @FechaFin ";

            #endregion sentencia

            await dpCx.ExecuteAsync(cmd, new { FechaIni = fechaIni, FechaFin = fechaFin});
        }

        // Loads sales and purchase movement totals. The tax sum is wrapped in coalesce so a group
        // with no tax rows keeps its base value instead of becoming null. Documents with
        // BitLegalizarAnticipos set are excluded. The inner join to the group catalog drops any
        // movement whose module has no result group.
        async Task LoadInfoBaseMovi()
        {
            #region sentencia

            string cmd;
            cmd = @"select 
    Id, 
    Grupo, 
    Orden, 
    Descripcion, 
    Fecha, 
    Total + coalesce(TotalImpuesto, 0) as Total, 
    BitTransaccionCredito, 
    BitAplicaVentas, 
    BitAplicaCompras, 
    Documentos, 
    StrDescripcion, 
    StrCodigoGrupoModulo, 
    BitAnticipos, 
    BitLegalizarAnticipos, 
    BitOtrosIngresosEgresosNoCausados, 
    'No Aplica' as StrDescripcionMedioPago 
    from 
    ( 
        select r.Id, 
            r.Grupo, 
            r.Orden, 
            r.Descripcion, 
            dbo.fn_TruncTimePart(e.DatFechaDocumento) as Fecha, 
            sum(m.NumValor) as Total , 
            sum(im.NumValorImpuesto) as TotalImpuesto , 
            c.BitTransaccionCredito, 
            md.BitAplicaVentas, 
            md.BitAplicaCompras, 
            count(DISTINCT e.StrIdDocumento) as Documentos, 
            md.StrDescripcion, 
            md.StrCodigoGrupoModulo, 
            e.BitAnticipos, 
            e.BitLegalizarAnticipos, 
            e.BitOtrosIngresosEgresosNoCausados 
        from Merlin_Movimientos as m 
            left outer join merlin_vw_movimientos_Impuestos_Trans as im on m.NumIdTransaccion = im.NumIdTransaccion 
            left outer join Merlin_MovimientoDocumentosFacturacion_Enc as e on m.StrIdDocumento = e.StrIdDocumento 
            left outer join Merlin_Modulos as md on m.IntIdModulo = md.IntIdModulo 
            left outer join Merlin_ConceptosTransaccionales as c on e.IntIdConceptoTransaccional = c.IntIdConceptoTransaccional 
            inner join EvvaRex_GruposEstadoResultados as r on md.IdGrupoEstadoResultados = r.Id 
        where e.DatFechaDocumento between @Desde and @Hasta and e.BitLegalizarAnticipos = 0 
        group by r.Id,r.Grupo, r.Orden, r.Descripcion, 
            e.BitAnticipos,e.BitLegalizarAnticipos,e.BitOtrosIngresosEgresosNoCausados, 
            c.BitTransaccionCredito, md.BitAplicaCompras, md.BitAplicaVentas,md.StrDescripcion,md.StrCodigoGrupoModulo,dbo.fn_TruncTimePart(e.DatFechaDocumento) 
    ) as t 
";

            #endregion sentencia

            using DapperContext dpCx = Cx.Clone!(context);

            // ToList materializes the rows before the cloned context is disposed at the end of
            // this method.
            infoBaseMovi = (await dpCx.QueryAsync<InfoBase>(cmd, new { Desde = fechaIni, Hasta = fechaFin })).ToList();
        }

        // Loads cash movements. Because the query groups by StrIdCr_Db, one key can yield two
        // rows: a debit row with TotalCredio 0 and a credit row with TotalDebito 0. ABS turns each
        // into a positive Total. For example, debits of 500 and credits of 200 for the same key
        // give two rows of 500 and 200, not one netted row of 300.
        async Task LoadInfoBaseCaja()
        {
            #region sentencia

            string cmd;
            cmd = @"select 
    Id, 
    Grupo, 
    Orden, 
    Descripcion, 
    Fecha, 
    ABS(TotalDebito - TotalCredio) as Total, 
    BitTransaccionCredito, 
    BitAplicaVentas, 
    BitAplicaCompras, 
    Documentos, 
    StrDescripcion, 
    StrCodigoGrupoModulo, 
    BitAnticipos, 
    BitLegalizarAnticipos, 
    BitOtrosIngresosEgresosNoCausados, 
    StrDescripcionMedioPago 
    from 
        ( 
            select 
            r.Id, 
            r.Grupo, 
            r.Orden, 
            r.Descripcion, 
            dbo.fn_TruncTimePart(e.DatFechaDocumento) as Fecha, 
            case when m.StrIdCr_Db = 'D' then sum(m.NumValor) else 0 end as TotalDebito , 
            case when m.StrIdCr_Db = 'C' then sum(m.NumValor) else 0 end as TotalCredio , 
            c.BitTransaccionCredito, 
            md.BitAplicaVentas, 
            md.BitAplicaCompras, 
            count(DISTINCT e.StrIdDocumento) as Documentos, 
            md.StrDescripcion, 
            md.StrCodigoGrupoModulo, 
            mp.StrDescripcionMedioPago, 
            e.BitAnticipos, 
        e.BitLegalizarAnticipos, 
            e.BitOtrosIngresosEgresosNoCausados 
            from Merlin_Movimientos_Caja as m 
            left outer join Merlin_MovimientoDocumentosFacturacion_Enc as e on m.StrIdDocumento = e.StrIdDocumento 
            left outer join Merlin_Modulos as md on e.IntIdModulo = md.IntIdModulo 
            left outer join Merlin_ConceptosTransaccionales as c on e.IntIdConceptoTransaccional = c.IntIdConceptoTransaccional 
            left outer join Merlin_MediosPago as mp on m.IntIdmedioPago = mp.IntIdmedioPago 
            inner join EvvaRex_GruposEstadoResultados as r on md.IdGrupoEstadoResultados = r.Id 
        where e.DatFechaDocumento between @Desde and @Hasta 
        group by r.id, r.Grupo, r.Orden,r.Descripcion, 
            c.BitTransaccionCredito, 
            md.BitAplicaCompras, md.BitAplicaVentas,md.StrDescripcion,md.StrCodigoGrupoModulo, 
            mp.StrDescripcionMedioPago,m.StrIdCr_Db,dbo.fn_TruncTimePart(e.DatFechaDocumento), 
            e.BitAnticipos, e.BitLegalizarAnticipos, e.BitOtrosIngresosEgresosNoCausados 
        ) as t 
";

            #endregion sentencia

            using DapperContext dpCx = Cx.Clone!(context);

            infoBaseCaja = (await dpCx.QueryAsync<InfoBase>(cmd, new { Desde = fechaIni, Hasta = fechaFin })).ToList();
        }

        // Loads the whole result-group catalog. Instance and AccionMedioPago take Grupo, Orden,
        // Descripcion and FactorTotalesEnGrupo from it.
        async Task LoadGruposEstado()
        {
            using DapperContext dpCx = Cx.Clone!(context);
            Query query = dpCx.Select<EvvaRex_GruposEstadoResultados>();
            infoGrupos = await query.ToListAsync<EvvaRex_GruposEstadoResultados>();
        }

        #endregion Local Methods

        #region procesos

        //1. Borramos todo el rango de fechas
        await BorrarSinCerrar();
        // The three loads do not depend on one another, but all of them must finish before the
        // loop below reads their lists.
        await LoadInfoBaseMovi();
        await LoadInfoBaseCaja();
        await LoadGruposEstado();

        #endregion procesos

        using DapperContext dpCx = Cx.Clone!(context);
        // One transaction covers every day in the range, so a failure on any day discards the
        // inserts of all days.
        dpCx.BeginTransaction();
        try
        {
            //3. Procesamos el rango de fechas
            foreach (DateTime fecha in fechaIni.DateList(fechaFin))
            {
                //Filtramos por fecha
                List<InfoBase> tmpMovFecha = infoBaseMovi.Where(x => x.Fecha == fecha).ToList();
                // Rows are matched to the loop day by exact DateTime equality, so Fecha from
                // fn_TruncTimePart must carry the same time part as the values produced by
                // DateList.
                List<InfoBase> tmpCajFecha = infoBaseCaja.Where(x => x.Fecha == fecha).ToList();

                //3.1. Procesamos los Estados de Resultado

                EvvaRex_EstadoDeResultadosResumenDiario Instance(GrupoEstadoResultados grupo)
                {
                    // GetGrupo returns null when the group row does not exist in
                    // EvvaRex_GruposEstadoResultados. The property reads below then throw, which
                    // sends control to the catch block and rolls back every day already inserted.
                    EvvaRex_GruposEstadoResultados tmpGrupo = GetGrupo(grupo);
                    // Seeds a row from the catalog entry. Callers may then overwrite Descripcion,
                    // and they fill in Transacciones and Valor.
                    EvvaRex_EstadoDeResultadosResumenDiario item = new()
                    {
                        Fecha = fecha,
                        Grupo = tmpGrupo.Grupo,
                        Orden = tmpGrupo.Orden,
                        Descripcion = tmpGrupo.Descripcion,
                        FactorTotalesEnGrupo = tmpGrupo.FactorTotalesEnGrupo,
                    };
                    return item;
                }

                #region 1 - Ventas de Contado 

                GrupoEstadoResultados ventaContado = GrupoEstadoResultados.VentasContado;
                EvvaRex_EstadoDeResultadosResumenDiario ventasContado = Instance(ventaContado);
                ventasContado.Descripcion = "Ventas de contado";
                // Filters on the group id and a false credit flag, then adds up the per-row counts
                // and totals. For example, two matching rows with Documentos 3 and 2 and Total 100
                // and 50 give Transacciones 5 and Valor 150.
                ventasContado.Transacciones = tmpMovFecha.Where(x => x.Id == (Int32)ventaContado && !x.BitTransaccionCredito).Sum(s=>s.Documentos);
                ventasContado.Valor = tmpMovFecha.Where(x => x.Id == (Int32)ventaContado && !x.BitTransaccionCredito).Sum(s=>s.Total);

                // The row is inserted even when nothing matched, so each fixed group gets a row
                // for every day in the range, with zeros on days without data.
                await dpCx.InsertAsync(ventasContado);

                #endregion

                #region 2 - Ventas a Crédito

                GrupoEstadoResultados ventaCredito = GrupoEstadoResultados.VentasContado;
                EvvaRex_EstadoDeResultadosResumenDiario ventasCredito = Instance(ventaCredito);
                ventasCredito.Descripcion = "Ventas a Crédito";
                // Takes only rows whose concept is flagged as a credit transaction; otherwise the
                // same pattern as the cash sales block applies.
                ventasCredito.Transacciones = tmpMovFecha.Where(x => x.Id == (Int32)ventaCredito && x.BitTransaccionCredito).Sum(s => s.Documentos);
                ventasCredito.Valor = tmpMovFecha.Where(x => x.Id == (Int32)ventaCredito && x.BitTransaccionCredito).Sum(s => s.Total);

                await dpCx.InsertAsync(ventasCredito);

                #endregion

                #region 3 - Notas Db Venta

                // Note groups ignore the credit flag and keep the catalog description from
                // Instance, since Descripcion is not overwritten here.
                GrupoEstadoResultados ventasNotasDbs = GrupoEstadoResultados.VentasNotaDebito;
                EvvaRex_EstadoDeResultadosResumenDiario ventasNotasDb = Instance(ventasNotasDbs);
                ventasNotasDb.Transacciones = tmpMovFecha.Where(x => x.Id == (Int32)ventasNotasDbs).Sum(s => s.Documentos);
                ventasNotasDb.Valor = tmpMovFecha.Where(x => x.Id == (Int32)ventasNotasDbs).Sum(s => s.Total);

                await dpCx.InsertAsync(ventasNotasDb);

                #endregion

                #region 4 - Notas Cr y Dev Venta

                GrupoEstadoResultados ventasNotasCrDevs = GrupoEstadoResultados.VentasNotaCreditoyDev;
                EvvaRex_EstadoDeResultadosResumenDiario ventasNotasCrDev = Instance(ventasNotasCrDevs);
                ventasNotasCrDev.Transacciones = tmpMovFecha.Where(x => x.Id == (Int32)ventasNotasCrDevs).Sum(s => s.Documentos);
                ventasNotasCrDev.Valor = tmpMovFecha.Where(x => x.Id == (Int32)ventasNotasCrDevs).Sum(s => s.Total);

                await dpCx.InsertAsync(ventasNotasCrDev);

                #endregion

                #region 5 - Otros Ingresos

                GrupoEstadoResultados ventasOtrosIngresoss = GrupoEstadoResultados.OtrosIngresos;
                EvvaRex_EstadoDeResultadosResumenDiario ventasOtrosIngresos = Instance(ventasOtrosIngresoss);
                // Other income reads from the cash list rather than the movement list, so its
                // Total is the ABS debit or credit magnitude built by LoadInfoBaseCaja.
                ventasOtrosIngresos.Transacciones = tmpCajFecha.Where(x => x.Id == (Int32)ventasOtrosIngresoss).Sum(s => s.Documentos);
                ventasOtrosIngresos.Valor = tmpCajFecha.Where(x => x.Id == (Int32)ventasOtrosIngresoss).Sum(s => s.Total);

                await dpCx.InsertAsync(ventasOtrosIngresos);

                #endregion

                #region 7 - Compras Totales

                GrupoEstadoResultados comprasTotaless = GrupoEstadoResultados.ComprasTotales;
                EvvaRex_EstadoDeResultadosResumenDiario comprasTotale = Instance(comprasTotaless);
                // Purchase totals take every movement row of the group, with no filter on flags.
                comprasTotale.Transacciones = tmpMovFecha.Where(x => x.Id == (Int32)comprasTotaless).Sum(s => s.Documentos);
                comprasTotale.Valor = tmpMovFecha.Where(x => x.Id == (Int32)comprasTotaless).Sum(s => s.Total);

                await dpCx.InsertAsync(comprasTotale);

                #endregion

                #region 8 - Notas Db Compra

                GrupoEstadoResultados comprasNotasDbss = GrupoEstadoResultados.ComprasNotaDebito;
                EvvaRex_EstadoDeResultadosResumenDiario comprasNotasDbs = Instance(comprasNotasDbss);
                comprasNotasDbs.Transacciones = tmpMovFecha.Where(x => x.Id == (Int32)comprasNotasDbss).Sum(s => s.Documentos);
                comprasNotasDbs.Valor = tmpMovFecha.Where(x => x.Id == (Int32)comprasNotasDbss).Sum(s => s.Total);

                await dpCx.InsertAsync(comprasNotasDbs);

                #endregion

                #region 9 - Notas Cr y Dev Compra

                GrupoEstadoResultados comprasNotasCrs = GrupoEstadoResultados.ComprasNotaCreditoyDev;
                EvvaRex_EstadoDeResultadosResumenDiario comprasNotasCr = Instance(comprasNotasCrs);
                comprasNotasCr.Transacciones = tmpMovFecha.Where(x => x.Id == (Int32)comprasNotasCrs).Sum(s => s.Documentos);
                comprasNotasCr.Valor = tmpMovFecha.Where(x => x.Id == (Int32)comprasNotasCrs).Sum(s => s.Total);

                await dpCx.InsertAsync(comprasNotasCr);

                #endregion

                #region 6 - Otros Egresos

                GrupoEstadoResultados comprasOtrosEgresoss = GrupoEstadoResultados.OtrosEgresos;
                EvvaRex_EstadoDeResultadosResumenDiario comprasOtrosEgresos = Instance(comprasOtrosEgresoss);
                // Like other income, other expenses are summed from the cash list.
                comprasOtrosEgresos.Transacciones = tmpCajFecha.Where(x => x.Id == (Int32)comprasOtrosEgresoss).Sum(s => s.Documentos);
                comprasOtrosEgresos.Valor = tmpCajFecha.Where(x => x.Id == (Int32)comprasOtrosEgresoss).Sum(s => s.Total);

                await dpCx.InsertAsync(comprasOtrosEgresos);

                #endregion

                #region 10 Recaudos Caja

                // Cash rows from these three groups are merged under the RecaudosTotalesCaja
                // catalog entry, one row per payment method.
                List<Int32> gruposRecaudos = new()
                {
                    (Int32)GrupoEstadoResultados.VentasContado,
                    (Int32)GrupoEstadoResultados.RecaudosTotalesCaja,
                    (Int32)GrupoEstadoResultados.OtrosIngresos
                };

                GrupoEstadoResultados tmpRecaudo = GrupoEstadoResultados.RecaudosTotalesCaja;

                await AccionMedioPago(tmpRecaudo, gruposRecaudos);

                #endregion

                #region 11 Gastos Caja

                // Same merge for expenses: cash rows from these four groups become
                // GastosTotalesCaja rows, one per payment method.
                List<Int32> gruposEgresos = new()
                {
                    (Int32)GrupoEstadoResultados.ComprasTotales,
                    (Int32)GrupoEstadoResultados.EgresosTotales,
                    (Int32)GrupoEstadoResultados.GastosTotalesCaja,
                    (Int32)GrupoEstadoResultados.OtrosEgresos
                };

                GrupoEstadoResultados tmpGasto = GrupoEstadoResultados.GastosTotalesCaja;

                await AccionMedioPago(tmpGasto, gruposEgresos);

                #endregion

                await LocalMethod();

                #region Local Methods

                // Groups the day's cash rows from the listed groups by date and payment-method
                // description, and builds each row from the target group's catalog entry. For
                // example, VentasContado/Efectivo 300, OtrosIngresos/Efectivo 100 and
                // VentasContado/Tarjeta 50 produce two rows: Efectivo with 400 and Tarjeta with
                // 50. Debit and credit rows of the same method both add as positives. A day with
                // no matching rows inserts nothing here, unlike the fixed groups above.
                async Task AccionMedioPago(GrupoEstadoResultados grupo, List<Int32> grupos)
                {
                    EvvaRex_GruposEstadoResultados tmpGrupo = GetGrupo(grupo);
                    List<EvvaRex_EstadoDeResultadosResumenDiario> info = (from m in tmpCajFecha where grupos.Contains(m.Id)
                                                                             group m by new { m.Fecha, m.StrDescripcionMedioPago } into g
                                                                             select new EvvaRex_EstadoDeResultadosResumenDiario
                                                                             {
                                                                                 // tmpCajFecha is already limited to one day, so the
                                                                                 // date key never splits a group; the split comes
                                                                                 // from the payment method.
                                                                                 Fecha = g.Key.Fecha,
                                                                                 Descripcion = g.Key.StrDescripcionMedioPago,
                                                                                 Grupo = tmpGrupo.Grupo,
                                                                                 Orden = tmpGrupo.Orden,
                                                                                 Transacciones = (decimal)g.Sum(d => d.Documentos),
                                                                                 Valor = g.Sum(v => v.Total),
                                                                                 FactorTotalesEnGrupo = tmpGrupo.FactorTotalesEnGrupo
                                                                             }).ToList();

                    foreach (EvvaRex_EstadoDeResultadosResumenDiario item in info)
                    {
                        // Each row is inserted on the transactional context, so a rollback covers
                        // these rows as well.
                        await dpCx.InsertAsync(item);
                    }
                }

                #endregion Local Methods
            }

            // Reached only after every day of the range has been inserted without an exception.
            dpCx.Commit();
        }
        catch (Exception ex)
        {
            // Undoes all inserts made through this context in the loop before the error is
            // recorded.
            dpCx.Rollback();
            GrupoInconsistencias grupo = GrupoInconsistencias.ErrorEnProceso;
            TipoInconsistencia tipo = TipoInconsistencia.Error;
            // The exception is recorded as a process error on the validable object and is not
            // rethrown, so the awaiting caller completes normally even on failure.
            validable.EstadoValidar.AddInconsistencia(string.Empty, "InformesFuncs.AcumularEstadoDeResultadosResumenDiario()", ex, tipo, grupo);
        }
    }

    internal static async Task LocalMethod()
    {
    }
}
