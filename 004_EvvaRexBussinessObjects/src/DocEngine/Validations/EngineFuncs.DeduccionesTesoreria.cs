/*
 * Adds fixed-value withholding lines to an engine document, recalculates treasury deduction lines
 * when one of their grid fields changes, and builds treasury balances for a third party or a
 * single document. Withholding rows are checked first and then written through InsertOrUpdate,
 * which only touches the database and the in-memory detail in batch mode.
 * AplicarDeduccionTesoreriaAsync picks the base, rate or value routine from the changed property
 * name, guarded by the row's Validando flag. Treasury balances come from one grouped SQL query per
 * source, have their balance computed, lose zero-balance rows, are split into four portfolio types
 * and are then totalled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Tesoreria;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {

        #region Retenciones

        /// <summary>
        /// Reuses the detail row that already carries this concept or builds a new one, and only
        /// fills and saves it after the concept passes three checks: it is a withholding, its fixed
        /// value is set and non-zero, and a nature can be resolved for the document's module. The
        /// new row is built before the checks run, but nothing is written when any check fails;
        /// each failure only adds an inconsistency to the header.
        /// </summary>
        private static async Task AgregarRetencionValorFijo(EngineDocument doc, Merlin_ConceptosFacturacion itemRete, decimal cantidad)
        {
            // Matches rows by NumIdConcepto. If several rows share the concept, FirstOrDefault
            // takes the first one.
            var existe = doc.Detail.Where(x => ((Merlin_Movimientos)x).NumIdConcepto == itemRete.NumIdConcepto).FirstOrDefault();

            // si no existe se crea un nuevo item base para adicionarlo al detalle
            var NuevoItem = existe ?? await CrearDetalleRetencion(doc, itemRete);

            // validar si el concepto digitado no es retencion
            if (!(itemRete.BitEsretencion ?? false))
                doc.Header.EstadoValidar.AddInconsistencia("AgregarRetencion", string.Format(EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_ErrorItemNoEsDelTipoRetencion.Descripcion, itemRete.StrDescripcionConcepto), TipoInconsistencia.Error);
            // validar si el valor fijo de la retencion no es null o cero
            else if (!itemRete.ValorFijoRetencion.HasValue || itemRete.ValorFijoRetencion == 0)
                doc.Header.EstadoValidar.AddInconsistencia("Gestor de documentos", string.Format(EvvaRex.Modelos.Shared.Base.Errors.RETENCIONES_ReteValorFijoNoDefinido.Descripcion, itemRete.StrDescripcionConcepto.Trim()), TipoInconsistencia.Error, GrupoInconsistencias.Validaciones_Detalle);
            // no se ha logrado determinar la naturaleza de la retencion para el documento
            else if (NaturalezaRetencion(itemRete, doc.Header.Merlin_Modulos, doc.Context) == null)
                doc.Header.EstadoValidar.AddInconsistencia("Gestor de documentos", string.Format(EvvaRex.Modelos.Shared.Base.Errors.RETENCIONES_NoSepudoDetermianrNaturaleza.Descripcion, itemRete.StrDescripcionConcepto, doc.Header.Merlin_Modulos.StrDescripcion), TipoInconsistencia.Error, GrupoInconsistencias.Validaciones_Detalle);
            // todo ok, procediendo a agregar/actualizar la retencion en el movimiento
            else
            {
                // The quantity multiplies the fixed amount. For example, a quantity of 3 and a
                // ValorFijoRetencion of 5000 gives NumValor 15000, while both billing values stay
                // at 5000.
                NuevoItem.NumCantidad = cantidad;
                NuevoItem.NumValor = cantidad * itemRete.ValorFijoRetencion.Value;
                NuevoItem.NumValorFacturacion = itemRete.ValorFijoRetencion.Value;
                NuevoItem.NumValorFacturacionDigitado = itemRete.ValorFijoRetencion.Value;

                // Whether a matching row was found decides the operation: an existing row is
                // updated and a new one is created.
                if (existe != null)
                    await InsertOrUpdate(doc, NuevoItem, CrudOperation.Update);
                else
                    await InsertOrUpdate(doc, NuevoItem, CrudOperation.Create);
            }
        }
        #endregion


        #region Otras funciones


        /// <summary>
        /// Persists a detail row only when the document runs in batch (Lotes) mode. In any other
        /// mode the call does nothing, and a created row is not added to doc.Detail either.
        /// </summary>
        private static async Task InsertOrUpdate(EngineDocument doc, MovimientoBase NuevoItem, CrudOperation operation)
        {
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Lotes)
            {
                using (var dpCx = Tools.Dapper.Cx.Clone(doc.Context))
                {
                    if (operation == CrudOperation.Create)
                    {
                        ((Merlin_Movimientos)NuevoItem).RegistroConfirmado = true;
                        // The row is typed as MovimientoBase, so Merlin_Movimientos is passed as
                        // the alias type for the insert.
                        await dpCx.InsertAsync(NuevoItem, alias: typeof(Merlin_Movimientos));
                        // The row is added to the detail only after the insert returns, so a
                        // failed insert leaves doc.Detail unchanged.
                        doc.Detail.Add(NuevoItem);
                    }
                    if (operation == CrudOperation.Update)
                    {
                        // Only these five columns are written on update. Any other field changed
                        // in memory stays unsaved.
                        await dpCx.UpdateAsync(NuevoItem, NuevoItem.GetMemberNames<MovimientoBase>(g => new { g.NumCantidad, g.NumCantidadDigitada, g.NumValor, g.NumValorFacturacion, g.NumValorFacturacionDigitado }), alias: typeof(Merlin_Movimientos));
                    }
                }
            }
        }

        /// <summary>
        /// Same batch-only pattern as InsertOrUpdate, but for the document's other-movements list.
        /// An update writes only base value, value and rate.
        /// </summary>
        private static async Task InsertOrUpdateOtrosMov(EngineDocument doc, Merlin_Movimientos_Otros NuevoItem, CrudOperation operation)
        {
            if (doc.Config.ModoProcesamiento == ModoProcesamiento.Lotes)
            {
                using (var dpCx = Tools.Dapper.Cx.Clone(doc.Context))
                {
                    if (operation == CrudOperation.Create)
                    {
                        await dpCx.InsertAsync(NuevoItem);
                        doc.OtrosMov.Add(NuevoItem);
                    }
                    if (operation == CrudOperation.Update)
                    {
                        await dpCx.UpdateAsync(NuevoItem, NuevoItem.GetMemberNames<Merlin_Movimientos_Otros>(g => new { g.NumValorBase, g.NumValor, g.NumTasa }));
                    }
                }
            }
        }

        /// <summary>
        /// Only acts on rows whose concept uses serial mode 3. It first lets the inventory routine
        /// adjust the serial count, then checks the result against the typed quantity.
        /// </summary>
        public static async Task RevisarSerialesAsync(EngineDocument doc, IDetalleMovimiento det)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(doc.Context))
            {
                if (det.Merlin_ConceptosFacturacion != null)
                {
                    if (det.Merlin_ConceptosFacturacion.IntModoSerial == 3)
                    {

                        await Inventario.InvFuncs.AJustarCantidadSerialesAsync(doc, det);
                        var cantidadSerialesIngresados = det.Merlin_Movimientos_Seriales == null ? 0 : det.Merlin_Movimientos_Seriales.Count;

                        // An error is raised when the number of serials differs from
                        // NumCantidadDigitada or any serial has its own inconsistencies. For
                        // example, a typed quantity of 4 with 3 serials raises the error with the
                        // arguments 4 and 3. A null serial list counts as 0.
                        det.EstadoValidar.HandleError
                            (
                                det.Merlin_ConceptosFacturacion.IntModoSerial == 3 &&
                                (cantidadSerialesIngresados != det.NumCantidadDigitada ||
                                (det.Merlin_Movimientos_Seriales != null && det.Merlin_Movimientos_Seriales.Where(x => x.Merlin_ConceptosFacturacion_Seriales.EstadoValidar.TieneInconsistencias).Count() > 0)),
                            Errors.DOCUMENTOS_ItemInconsistenciasConSerialesIngresados, new object[] { det.NumCantidadDigitada, cantidadSerialesIngresados });

                        // The capture message is sent whether or not the error was raised, and it
                        // is addressed with the document's MyGuid.
                        Messenger.Default.Send(new GenericMessage(MessageType.EngineCaptures, string.Empty, new EngineCaptureInfo(EngineCapturesEnum.Serial, det)), doc.MyGuid);
                    }
                }
            }
        }


        #endregion




        #region Deducciones y TesoreriaObject




        /// <summary>
        /// Entry point for a changed field on a deduction row. JustValidateDet runs first. The
        /// Validando flag is then raised around the switch, so a nested call for the same row made
        /// while it is set returns at once. The detalle argument is only read for the
        /// NumTasaFormaPago case.
        /// </summary>
        public static async Task AplicarDeduccionTesoreriaAsync(EngineDocument doc, MovimientoBase det, string propertyName, DetalleCarteraBase detalle)
        {

            if (det.Validando)
                return;

            await doc.Config.Behavior.JustValidateDet(doc, det, propertyName);

            det.Validando = true;

            switch (propertyName)
            {
                // cambios en la forma de pago
                case "NumTasaFormaPago":
                    // el documento de origen en cuentas por pagar contiene intereses de mora 
                    // debe recalcular el interes de mora para determinar nuevo valor x deduccion
                    if (detalle.Merlin_ConceptosFacturacion == null)
                    {
                        // The flag has to be lowered before this early return. Otherwise every
                        // later call for this row would stop at the Validando check.
                        det.Validando = false;
                        return;
                    }
                    break;
                // establecer la base sobre la cual se calculara la deduccion
                // este campo no tiene validaciones previas del servidor
                // la base puede cambiar recur
                case "NumCantidadDigitada":
                    // For a base change only validation runs here. The deduction value itself is
                    // only recomputed when NumValor is the property passed in.
                    DeduccionesTesoreriaValidarBase(doc,det);
                    break;
                // aplica cuando la tasa se haya cambiado manualmente en la grilla 
                // se debe actualizar el valor de la deduccion
                case "NumValorFacturacionDigitado":
                    DeduccionesTesoreriaValidarTasa(doc, det);
                    break;
                // campo readonly en grilla, aqui se calcula el nuevo valor de la deduccion
                case "NumValor":
                    await DeduccionesTesoreriaCalcularValor(doc, det);
                    break;
                // campo readonly en grilla, aqui se calcula el nuevo valor de la deduccion
                case "NumValorFacturacion":
                    DeduccionesTesoreriaCalcularTasa(doc, det);
                    break;
                default:
                    break;
            }

            det.Validando = false;
        }

        /// <summary>
        /// Rejects a base that is null, zero or negative by raising
        /// GENERAL_BaseDescuentoRetencionNoEsValida on the row.
        /// </summary>
        private static void DeduccionesTesoreriaValidarBase(EngineDocument doc, IDetalleMovimiento det)
        {
            // si es nulo o menor igual a cero lanza error
            det.HandleError(
                det.NumCantidadDigitada.IsZeroOrNull() || det.NumCantidadDigitada < 0,
                Errors.GENERAL_BaseDescuentoRetencionNoEsValida);
        }

        /// <summary>
        /// Expects det.Merlin_ConceptosFacturacion to be set, since it is read without a null
        /// check. For a withholding concept, an empty rate falls back to the concept's
        /// NumTasaImpuesto. The same error as for the base is raised if the rate is still zero,
        /// null or negative.
        /// </summary>
        private static void DeduccionesTesoreriaValidarTasa(EngineDocument doc, IDetalleMovimiento det)
        {
            // si la tasa digitada es nula o cero y el concepto es de tipo retencion se debe proceder a calcular la tasa 
            // con referencia a la tasa del impuesto configurado en la retencion
            if (
                (det.Merlin_ConceptosFacturacion.BitEsretencion ?? false) &&
                det.NumValorFacturacionDigitado.IsZeroOrNull())
                det.NumValorFacturacionDigitado = det.Merlin_ConceptosFacturacion.NumTasaImpuesto;

            // si la tasa es nula o menor a cero 
            det.HandleError(
                det.NumValorFacturacionDigitado.IsZeroOrNull() || det.NumValorFacturacionDigitado < 0,
                Errors.GENERAL_BaseDescuentoRetencionNoEsValida);

            // The rate is queued for refresh even when it was not changed, so the grid always
            // re-reads it after this check.
            det.FieldsToRefresh.Add("NumValorFacturacionDigitado");
        }

        /// <summary>
        /// Returns a Task that the caller awaits, so the rounded NumValor and the NumValor refresh
        /// entry are set before AplicarDeduccionTesoreriaAsync clears the Validando flag.
        /// </summary>
        private static async Task DeduccionesTesoreriaCalcularValor(EngineDocument doc, IDetalleMovimiento det)
        {
            // proceder a calcular el valor de la deduccion
            var tmpBase = det.NumCantidadDigitada ?? 0;
            var tmpTasa = det.NumValorFacturacionDigitado ?? 0;

            // The rate is a percentage of the base. For example, a base of 1,000,000 and a rate of
            // 2.5 give 25,000, which is then rounded for the header currency. If the base or the
            // rate is zero or missing, NumValor is set to 0.
            if (tmpBase > 0 && tmpTasa > 0)
            {
                det.NumValor = tmpBase * (tmpTasa / (decimal)100.00);

                det.NumValor = await Funcs.RedondearAMoneda(det.NumValor, doc.Header.IntIdmoneda, doc.Context);
            }
            else det.NumValor = 0M;

            det.FieldsToRefresh.Add("NumValor");
        }

        /// <summary>
        /// Does the reverse of CalcularValor and works the percentage back from the value. For
        /// example, a value of 25,000 on a base of 1,000,000 gives 2.5, rounded to two decimals and
        /// copied to NumValorFacturacion. If the base or the value is not positive, both rates keep
        /// their old values but are still queued for refresh.
        /// </summary>
        private static void DeduccionesTesoreriaCalcularTasa(EngineDocument doc, IDetalleMovimiento det)
        {
            // proceder a calcular el valor de la deduccion
            var tmpBase = det.NumCantidadDigitada ?? 0;

            if (tmpBase > 0 && det.NumValor > 0)
            {
                det.NumValorFacturacionDigitado = Math.Round((det.NumValor / tmpBase) * 100, 2); ;
                det.NumValorFacturacion = det.NumValorFacturacionDigitado ?? 0;
            }

            det.FieldsToRefresh.Add("NumValorFacturacionDigitado");
            det.FieldsToRefresh.Add("NumValorFacturacion");
        }

        /// <summary>
        /// Reads the document header to get its contract and currency. Setting IdDocumentoConsultar
        /// makes the classification use the single-document query.
        /// </summary>
        public static async Task<TesoreriaObject> GetTesoreriaByDocAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                var doc = await GetDocHeaderByIdAsync(idDocumento, dpCx);
                var tes = new TesoreriaObject { IdDocumentoConsultar = idDocumento, Tercero = doc.NumIdContrato, Moneda = doc.IntIdmoneda, TmpMov = new List<MovimientoBase>() };
                await ClasificarsaldosTesoreria(tes, dpCx);
                return tes;
            }
        }

        /// <summary>
        /// crea un objeto de tesoreria base a la moneda y al tercero indicado en los parametros
        /// </summary>
        public static async Task<TesoreriaObject> GetTesoreriaByTerceroAsync(decimal idTercero, int idMoneda, DapperContext context)
        {
            // IdDocumentoConsultar is left empty here, so the classification queries by third
            // party and currency.
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                var tes = new TesoreriaObject { Tercero = idTercero, Moneda = idMoneda, TmpMov = new List<MovimientoBase>() };
                await ClasificarsaldosTesoreria(tes, dpCx);
                return tes;
            }
        }

        /// <summary>
        /// Callers may pass an object without TmpMov, so it is created when missing. The object's
        /// four portfolio balances are filled in, and TotalizarTransaccion runs only after all four
        /// are assigned.
        /// </summary>
        public static async Task ClasificarsaldosTesoreria(TesoreriaObject tesoreria, DapperContext context)
        {
            tesoreria.TmpMov = tesoreria.TmpMov ?? new List<MovimientoBase>();

            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                // TestData, when present, replaces either query. Otherwise an empty or blank
                // IdDocumentoConsultar selects the third-party/currency query, and a set one
                // selects the single-document query.
                var cartera = tesoreria.IdDocumentoConsultar.IsNullOrEmptyOrWhiteSpace() ?
                    tesoreria.TestData ?? await GetDetalleCarteraByTerceroMonedaAsync(tesoreria.Tercero, tesoreria.Moneda, dpCx)
                    :
                    tesoreria.TestData ?? await GetDetalleCarteraByDocumentAsync(tesoreria.IdDocumentoConsultar, dpCx);

                CalcularBalanceCartera(cartera);
                // The balance is computed before filtering, and rows with a TotalBalance of zero
                // are dropped before they are grouped by type.
                cartera = cartera.Where(x => x.TotalBalance != 0).ToList();

                // consolida anticipos ventas
                tesoreria.AnticiposActualesVentas = ObtenerSaldoTesoreriaPorTipo(tesoreria, cartera, TipoCartera.AnticipoDeClientes);
                // consolida anticipos compras 
                tesoreria.AnticiposActualesCompras = ObtenerSaldoTesoreriaPorTipo(tesoreria, cartera, TipoCartera.AnticipoAProveedores);
                // consolida saldos cuentas por cobrar
                tesoreria.CuentasXCobrar = ObtenerSaldoTesoreriaPorTipo(tesoreria, cartera, TipoCartera.CuentasPorCobrar);
                // consolida saldos cuentas por pagar
                tesoreria.CuentasXPagar = ObtenerSaldoTesoreriaPorTipo(tesoreria, cartera, TipoCartera.CuentasPorPagar);

                TotalizarTransaccion(tesoreria);
            }
        }

        /// <summary>
        /// Obtiene una lista con el detalle de registros de cartera contables para que puedan ser compensados
        /// </summary>
        /// <param name="idTercero"></param> id del tercero que se usara como filtro
        /// <param name="idMoneda"></param> moneda que sera usada como filtro
        /// <param name="context"></param> Instancia del obejo DapperContext que permita conexión con la base de datos
        /// <returns></returns>
        public static async Task<List<DetalleCarteraBase>> GetDetalleCarteraByTerceroMonedaAsync(decimal idTercero, int idMoneda, DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                // The inner query adds NumValor and NumValorImpuestos (a null tax counts as 0) per
                // cross document, side, type and concept, putting debits and credits in separate
                // columns. The outer query sums them again per cross document, type and concept
                // and joins the header. For example, debit rows of 100 plus 19 tax and a credit of
                // 50 give TotalDebito 119 and TotalCredito 50. Only documents in the receivable
                // list for the given contract, with that header currency, are included.
                var cmd = @"SELECT 
    enc.StrDocreferenciaCompras, 
    dbo.Merlin_fn_ReducirIdDocumentoV3(StrIdDocumentoFinal,16) as IdDocumento , enc.StrIdDocumentoFinal, 
    StrIdDocumentoCruce, 
    dbo.Merlin_Fn_FechaDocumento(StrIdDocumentoCruce) as FechaDocumento, 
    dbo.Merlin_Fn_FechaVencimiento(StrIdDocumentoCruce) as FechaVencimiento, 
    NumIdConcepto, 
    StrTipoCobrarPagar, 
    sum(Debito) as TotalDebito, 
    sum(Credito) as TotalCredito 
from 
    ( 
        select 
            StrIdDocumentoCruce, 
            StrTipoCobrarPagar, 
            NumIdConcepto, 
            case when StrIdCr_Db = 'D' then sum(NumValor) + sum(Coalesce(NumValorImpuestos, 0)) else 0 end as Debito , 
            case when StrIdCr_Db = 'C' then sum(NumValor) + sum(Coalesce(NumValorImpuestos, 0)) else 0 end as Credito 
            from Merlin_MovimientosCxC 
            where StrIdDocumentoCruce in ( 
                SELECT DC.StrIdDocumento 
                FROM Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar AS DC with(nolock) INNER JOIN 
                    Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) ON DC.StrIdDocumento = D.StrIdDocumento 
                WHERE(DC.NumIdContrato = @NumIdContrato) AND(D.IntIdmoneda = @IntIdMoneda)) 
                GROUP BY StrIdDocumentoCruce, StrIdCr_Db, StrTipoCobrarPagar,NumIdConcepto 
            ) as t1 
LEFT OUTER JOIN Merlin_MovimientoDocumentosFacturacion_Enc AS enc ON enc.StrIdDocumento = t1.StrIdDocumentoCruce 
GROUP BY StrIdDocumentoCruce,StrTipoCobrarPagar,NumIdConcepto,StrIdDocumentoFinal,enc.StrDocreferenciaCompras 
";

                // The property names of the anonymous object match the @NumIdContrato and
                // @IntIdMoneda placeholders in the query.
                var detalle = (await dpCx.QueryAsync<DetalleCarteraBase>(cmd, new { NumIdContrato = idTercero, IntIdMoneda = idMoneda })).ToList();
                return detalle;
            }
        }

        public static async Task<List<DetalleCarteraBase>> GetDetalleCarteraByDocumentAsync(string idDocumento, DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                // Same aggregation as the third-party query, but limited to the one cross document
                // passed in, with no contract or currency filter.
                var cmd = @"SELECT 
    enc.StrDocreferenciaCompras, 
    dbo.Merlin_fn_ReducirIdDocumentoV3(StrIdDocumentoFinal,16) as IdDocumento , enc.StrIdDocumentoFinal, 
    StrIdDocumentoCruce, 
    dbo.Merlin_Fn_FechaDocumento(StrIdDocumentoCruce) as FechaDocumento, 
    dbo.Merlin_Fn_FechaVencimiento(StrIdDocumentoCruce) as FechaVencimiento, 
    NumIdConcepto, 
    StrTipoCobrarPagar, 
    sum(Debito) as TotalDebito, 
    sum(Credito) as TotalCredito 
from 
    ( 
        select 
            StrIdDocumentoCruce, 
            StrTipoCobrarPagar, 
            NumIdConcepto, 
            case when StrIdCr_Db = 'D' then sum(NumValor) + sum(Coalesce(NumValorImpuestos, 0)) else 0 end as Debito , 
            case when StrIdCr_Db = 'C' then sum(NumValor) + sum(Coalesce(NumValorImpuestos, 0)) else 0 end as Credito 
            from Merlin_MovimientosCxC 
            where StrIdDocumentoCruce in ( 
                SELECT DC.StrIdDocumento 
                FROM Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar AS DC with(nolock) INNER JOIN 
                    Merlin_MovimientoDocumentosFacturacion_Enc AS D with(nolock) ON DC.StrIdDocumento = D.StrIdDocumento 
                WHERE(StrIdDocumentoCruce = @IdDocumentoConsultar)) 
                GROUP BY StrIdDocumentoCruce, StrIdCr_Db, StrTipoCobrarPagar,NumIdConcepto 
            ) as t1 
LEFT OUTER JOIN Merlin_MovimientoDocumentosFacturacion_Enc AS enc ON enc.StrIdDocumento = t1.StrIdDocumentoCruce 
GROUP BY StrIdDocumentoCruce,StrTipoCobrarPagar,NumIdConcepto,StrIdDocumentoFinal,enc.StrDocreferenciaCompras 
";

                var detalle = (await dpCx.QueryAsync<DetalleCarteraBase>(cmd, new { IdDocumentoConsultar = idDocumento })).ToList();
                return detalle;
            }
        }

        /// <summary>
        /// Lists the currencies of every receivable document for the third party, each currency
        /// once. The query does not look at balances, so a currency whose documents are fully
        /// settled is still returned.
        /// </summary>
        public static async Task<List<Merlin_Monedas>> GetMonedasEnCarteraByTercAsync(decimal idTercero, DapperContext context)
        {
            using (var dpCx = Tools.Dapper.Cx.Clone(context))
            {
                var cmd = @"SELECT * 	from Merlin_Monedas WITH (nolock) 	where IntIdMoneda in  	(	 		select distinct D.IntIdmoneda 			FROM  Merlin_MovimientoDocumentosFacturacion_Enc_Docs_x_Recaudar AS DC WITH (nolock) INNER JOIN 				  Merlin_MovimientoDocumentosFacturacion_Enc AS D WITH (nolock) ON DC.StrIdDocumento = D.StrIdDocumento 			WHERE (DC.NumIdContrato = @NumIdContrato) 	)";
                return (await dpCx.QueryAsync<Merlin_Monedas>(cmd, new { NumIdContrato = idTercero })).ToList();
            }
        }



        #endregion

    }
}
