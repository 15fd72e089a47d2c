/*
 * Closes a cash register's current takings into a "corte X" record, reads and prints those
 * records, reopens a closed one for editing, and holds per-detail steps that a document engine
 * runs on movement lines (production id, purchase cost, reference lookup, inactive item, read-only
 * flag, price and quantity changes). Creating a cut runs as a chain: check for stale unnumbered
 * documents, check there is something to cut, insert the header, assign the cut consecutive, mark
 * the documents, commit, then attach a default detail list. Most database methods work on a clone
 * of the passed DapperContext, so their transactions stay apart from the caller's. Errors are
 * recorded on the entity's validation state rather than thrown, and callers read that state
 * afterwards.
 */
#region NameSpaces necesarios

using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Items;
using EvvaRex.BussinessObjects.Seguridad;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Security;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

#endregion

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The common parts of a printed ticket that a builder may add rows to.
    /// </summary>
    public enum TicketCommonList
    {
        /// <summary>
        /// ModifyTicketListAsync sends rows tagged Header to the header list and rows with any
        /// other value to the footer list.
        /// </summary>
        Header,
        Footer,
    }

    #region Clase Principal EngineFuncs

    public static partial class EngineFuncs
    {
        #region Evaluacion de Corte X

        /// <summary>
        /// El método se encarga de crear un documento de corte X con base información de su estación.
        /// </summary>
        /// <param name="caja"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<Merlin_Movimientos_Caja_CteX_Enc> CreateCorteXByEstacion(Merlin_cajas caja, DapperContext context)
        {
            // The transaction below is opened on this clone, so the rollback leaves the caller's
            // context untouched; the detail list fetched after the commit uses the original
            // context instead.
            using (DapperContext dpCx = context.Clone())
            {
                // The same instance is inserted by CreateCorteX, collects the validation errors
                // and is returned in every outcome, including after a rollback.
                Merlin_Movimientos_Caja_CteX_Enc cte = new Merlin_Movimientos_Caja_CteX_Enc();

                // Looks for documents without a document number that are not yet in a cut and were
                // created on or before a limit. The limit is the last cut date of the associated
                // register plus a number of hours taken from a cached parameter.
                async Task<bool> CorteXTieneDocumentosAbiertos() //corteX
                {
                    int conteoCorteX = await Cache.GetParmAsync<int>("CntTSa", dpCx);
                    // A zero or negative parameter falls back to 24 hours; for example, a last cut
                    // at 08:00 with the parameter at 0 gives a limit of 08:00 the next day.
                    int aEditarEn = conteoCorteX <= 0 ? 24 : conteoCorteX;
                    DateTime fechaEdit = (await GetCajaAsociadaAsync(dpCx)).DatFechaUltimoCorte.AddHours(aEditarEn);

                    string sql = @"Select IntIdDocumento From Merlin_Movimientos_Caja With(nolock) Where IntNumeroDocumento is null AND IntIdcaja= @IntIdCaja and bitCortex = 0";
                    sql += " and DatFechaCrea <= @DatFechaEditar";

                    // The scalar is the first column of the first row, and zero means no row was
                    // found, so any matching document id makes the result true.
                    decimal _aux = await dpCx.GetScalarAsync<decimal>(sql, new { IntIdCaja = caja.IntIdCaja, DatFechaEditar = fechaEdit });

                    return _aux != decimal.Zero;
                }

                // True when the register has either an unnumbered document not yet cut, or a
                // movement with IntIdMovimientoInv 7 that has no cut consecutive and is not yet
                // cut. Each branch of the UNION takes at most one row, and the scalar reads the
                // first row returned.
                async Task<bool> CajaTieneDocumentosParaCorte() //corteX
                {
                    string sql = @" 
		                            With SinNumDoc As 
                                    (
			                            Select IntIdDocumento 
			                            From Merlin_Movimientos_Caja With(nolock)
			                                Where IntNumeroDocumento is null AND IntIdcaja= @IntIdCaja and bitCortex = 0
	                                )      
                                    Select TOP 01 IntIdDocumento from SinNumDoc
                                    Union all
		                            select TOP 01 IntIdDocumento from Merlin_Movimientos_Caja  With(nolock) where IntIdcaja = @IntIdCaja 
		                            and IntIdMovimientoInv = 7 and NumConsecutivocorte is null and bitCortex = 0
                                ";
                    decimal aux = await dpCx.GetScalarAsync<decimal>(sql, new { IntIdCaja = caja.IntIdCaja });

                    return aux != decimal.Zero;
                }

                // The stored procedure receives the register, the new cut id and the server time
                // of the cut.
                async Task AplicarConsecutivoCorteX(decimal idCorteX, DateTime fechaCrea)
                {
                    await dpCx.RunSPAsync("spMerlin_Movimientos_Caja_ActualizaConsecutivoCorteX", new
                    {
                        IntIdCaja = caja.IntIdCaja,
                        NumidCorte = idCorteX,
                        DatFechaCrea = fechaCrea,
                    });
                }


                // Only numbered documents are stamped with the cut id and flagged, so the
                // unnumbered ones checked above are never swept into a cut here.
                async Task AplicarCorteX(decimal idCorteX)
                {
                    String sql =
                        @"
                        Update Merlin_Movimientos_Caja SET bitCortex = 1, NumidCorte = @NumidCorte where IntIDcaja= @IntIdCaja 
                        and IntNumeroDocumento is not null and bitCortex <> 1
                    ";
                    await dpCx.RunAsync(sql, new { NumidCorte = idCorteX, IntIdCaja = caja.IntIdCaja });
                }

                // Inserts the header built above; the returned value is used as the cut id for the
                // numbering and stamping steps.
                async Task<decimal> CreateCorteX()
                {
                    decimal _aux = await dpCx.InsertAsync(cte);
                    return _aux;
                }

                dpCx.BeginTransaction();

                try
                {
                    Boolean valido = await CorteXTieneDocumentosAbiertos(); //valido el error por separado 
                    // The check above returns true when such open documents exist, and the error
                    // is raised on that result; the resulting inconsistency gates the save below.
                    cte.HandleError(valido, //corteX
                        Errors.TESORERIA_CorteXTieneDocsAbiertos);

                    valido = await CajaTieneDocumentosParaCorte(); //valido el error por separado 
                    // Negated because the missing-movement error applies when the register has
                    // nothing to cut.
                    cte.HandleError(!valido,
                        Errors.TESORERIA_CajaSinMovimientoParaCorte);

                    // Either error from the two checks skips the insert and rolls back, so a cut
                    // is written only when open documents are absent and cuttable documents exist.
                    if (!cte.EstadoValidar.TieneInconsistencias)
                    {
                        // The steps that follow depend on this order: the header must exist to
                        // give the id that the consecutive step and the marking step both use.
                        decimal idCorteX = await CreateCorteX();

                        // The cut time comes from the server clock rather than the local machine.
                        DateTime fechaCrea = await SrvFuncs.NowOnServerAsync(context);

                        await AplicarConsecutivoCorteX(idCorteX, fechaCrea);

                        await AplicarCorteX(idCorteX); //Se aparta de aplicarle el consecutivo en la creación del corteX 

                        dpCx.Commit();

                        // The lines attached here are the default payment-method rows with
                        // quantity 1 from GetCorteXDetailBaseAsync, not amounts read from the
                        // database.
                        cte.Merlin_Movimientos_Caja_CteX_Det =
                            new ObservableCollection<Merlin_Movimientos_Caja_CteX_Det>(await GetCorteXDetailBaseAsync(idCorteX,
                                context));
                    }
                    else
                    {
                        dpCx.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is turned into an inconsistency on the returned header instead
                    // of reaching the caller, and the partial work is rolled back.
                    cte.EstadoValidar.AddInconsistencia(ex);

                    dpCx.Rollback();
                }

                return cte;
            }

        }

        /// <summary>
        /// Procesa las validaciones de un corte X. Para el caso del detalle, solo se formatea, no se ejecutan validaciones extra.
        /// </summary>
        /// <param name="det"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task ProcessCteXDetailAsync(Merlin_Movimientos_Caja_CteX_Det det, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // The header is read first, because whether the detail may be saved depends on its
                // BitEstado flag.
                Merlin_Movimientos_Caja_CteX_Enc corte = await GetCorteXByIdAsync(det.NumIdCorteX, dpCx);


                #region Métodos Auxiliares

                // A set BitEstado counts as a closed cut: the error is recorded on both the detail
                // and the header, and false stops the save.
                bool CorteXOk()
                {
                    det.EstadoValidar.HandleError(corte.BitEstado, Errors.TESORERIA_CorteXCerrado);
                    corte.HandleError(corte.BitEstado, Errors.TESORERIA_CorteXCerrado);

                    return !corte.BitEstado;
                }

                async Task<bool> Grabar()
                {

                    // A NumId of zero marks a new row. The next id is the table maximum plus one,
                    // for example a maximum of 41 gives 42, and an empty table gives 0 + 1 = 1.
                    // The maximum is read inside the transaction opened below.
                    if (det.NumId == decimal.Zero)
                    {
                        #region Insert 
                        var numid = await dpCx.SelectMax<Merlin_Movimientos_Caja_CteX_Det>(s => s.NumId)
                            .FirstOrDefaultAsync<decimal>();
                        
                        det.NumId = numid + 1;
                        det.CrudOperation = CrudOperation.Insert;
                        await dpCx.InsertAsync(det);
                        #endregion
                    }
                    else
                    {
                        #region Update

                        await dpCx.UpdateAsync(det);

                        #endregion

                        // The operation is set after the update, whereas for inserts it is set
                        // before InsertAsync runs.
                        det.CrudOperation = CrudOperation.Update;
                    }

                    return true;
                }

                #endregion

                if (CorteXOk())
                {

                    dpCx.BeginTransaction();

                    try
                    {

                        await Grabar();



                        dpCx.Commit();
                    }
                    catch (Exception ex)
                    {
                        // Save failures are rolled back and stored on the detail's validation
                        // state rather than thrown.
                        dpCx.Rollback();

                        det.EstadoValidar.AddInconsistencia(ex);
                    }
                }
            }
        }
        #endregion

        #region Retorno de Información
        /// <summary>
        /// Método que retorna los datos de corteX de la caja qye se recibe de parámetro.
        /// </summary>
        /// <param name="idCorte">El ID de corte x.</param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_Movimientos_Caja_CteX_Det>> GetCorteXDetailAsync(decimal idCorte, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // The NumId column is selected a second time under the alias _SplitPoint_, so
                // Dapper maps the columns before it to the detail and the columns from it onward
                // to the payment method.
                const string cmd =
                    @"select det.* ,det.NumId as _SplitPoint_, 
    med.* 
    from Merlin_Movimientos_Caja_CteX_Det as det 
        left outer join Merlin_MediosPago as med on det.IntIdmedioPago = med.IntIdmedioPago 
    where NumIdCorteX = @NumIdCorteX 
";

                var corteInfo = (await dpCx.QueryAsync<Merlin_Movimientos_Caja_CteX_Det, Merlin_MediosPago, Merlin_Movimientos_Caja_CteX_Det>(cmd,
                               (det, medio) =>
                               {
                                   det.Merlin_MediosPago = medio;
                                   return det;
                               },
                               new { NumIdCorteX = idCorte },
                               splitOn: "_SplitPoint_")).ToList();

                #region Calculos Para Evaluar Cierre Forzado.

                #region Evaluar Detalles

                //La idea es que cuando se hagan evaluaciones de cierre, y en los detalles del corte no están agrupados los
                //medios de pago de la empresa, se debe de generar un corte "nuevo", con información actualizada del monto acumulado
                //hasta ese momento en la caja

                async Task<List<Merlin_Movimientos_Caja_CteX_Det>> EvaluarDetalles()
                {
                    // Only rows whose payment method has IntOrdenPos greater than zero are kept;
                    // two stored rows with the same method therefore give two output rows.
                    var detalles = corteInfo.Where(x=> x.Merlin_MediosPago.IntOrdenPos > 0).ToList();

                    List<Merlin_Movimientos_Caja_CteX_Det> lst = new List<Merlin_Movimientos_Caja_CteX_Det>();
                    foreach (Merlin_MediosPago item in detalles.Select(x => x.Merlin_MediosPago))
                    {
                        // The new rows carry only the cut id, the method and quantity 1; amounts
                        // from the stored rows are not copied.
                        lst.Add(new Merlin_Movimientos_Caja_CteX_Det
                        {
                            IntCantidad = 1,
                            IntIdmedioPago = item.IntIdmedioPago,
                            NumIdCorteX = idCorte,
                            Merlin_MediosPago = item,
                        });
                    }

                    return lst;
                }

                #endregion

                // The caller receives the rebuilt list, not corteInfo as read from the database.
                return await EvaluarDetalles();
                #endregion
            }




        }

        /// <summary>
        /// Builds one row with quantity 1 per payment method whose IntOrdenPos is greater than
        /// zero, without reading the cut's stored details; idCorte is only stamped on each row.
        /// </summary>
        public static async Task<List<Merlin_Movimientos_Caja_CteX_Det>> GetCorteXDetailBaseAsync(decimal idCorte,
            DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                var medios = await dpCx.Select<Merlin_MediosPago>().Where(x => x.IntOrdenPos > 0)
                    .ToListAsync<Merlin_MediosPago>();

              
                var lst = new List<Merlin_Movimientos_Caja_CteX_Det>();
                foreach (var item in medios)
                {
                    lst.Add(
                        new Merlin_Movimientos_Caja_CteX_Det
                        {
                            IntCantidad = 1,
                            IntIdmedioPago = item.IntIdmedioPago,
                            NumIdCorteX = idCorte,
                            Merlin_MediosPago = item,
                        }
                        );
                }

                return lst;
            }
        }

        /// <summary>
        /// Método que retorna un objeto de corteX dado uns ID específico.
        /// </summary>
        /// <param name="idCorte"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<Merlin_Movimientos_Caja_CteX_Enc> GetCorteXByIdAsync(decimal idCorte, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                const string cmd =
                    @"select 
    enc.*, cja.IntIdCaja as _SplitPoint_, 
    cja.* 
from Merlin_Movimientos_Caja_CteX_Enc as enc 
    left outer join Merlin_cajas as cja on enc.IntIdcaja = cja.IntIdCaja 
where NumIdCorteX = @NumIdCorteX 
";

                // Same split technique as the detail query: the register id is repeated under
                // _SplitPoint_ so the columns after it fill Merlin_cajas.
                var corte = await dpCx.QueryAsync<Merlin_Movimientos_Caja_CteX_Enc, Merlin_cajas, Merlin_Movimientos_Caja_CteX_Enc>(cmd,
                   (enc, caja) =>
                   {
                       enc.Merlin_cajas = caja;
                       return enc;
                   },
                   new { NumIdCorteX = idCorte },
                   splitOn: "_SplitPoint_");

                // Returns null when no header has that id.
                return corte.FirstOrDefault();


            }
        }

        /// <summary>
        /// Se encarga de retornar los primeros N documentos CorteX que se encuentra en la estación,
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<List<Merlin_Movimientos_Caja_CteX_Enc>> GetLastNCorteXByStationNameAsync(DapperContext context)
        {
            // Resolves the register associated with the current station and then delegates to the
            // overload below.
            Merlin_cajas caja = await GetCajaAsociadaAsync(context);

            return await GetLastNCorteXByStationNameAsync(caja, context);
        }

        public static async Task<List<Merlin_Movimientos_Caja_CteX_Enc>> GetLastNCorteXByStationNameAsync(Merlin_cajas caja,
            DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // The row limit comes from a cached parameter and is concatenated into the TOP
                // clause. A value of 5 gives "top 5", and a value of 0 gives "top 0", which
                // returns no rows.
                int cortes = await Cache.GetParmAsync<int>("PosCortesXMostrarEnPOS", dpCx, false);

                // Newest first by creation date, so TOP keeps the most recent cuts of this
                // register.
                string cmd = @"select 
    top " + cortes.ToString("G0") + @" 
    enc.*, cja.IntIdCaja as _SplitPoint_, 
    cja.* 
from Merlin_Movimientos_Caja_CteX_Enc as enc 
    left outer join Merlin_cajas as cja on enc.IntIdcaja = cja.IntIdCaja 
where enc.IntIdcaja = @IntIdCaja 
order by enc.DatFechaCrea desc 
";

                var corte = await dpCx.QueryAsync<Merlin_Movimientos_Caja_CteX_Enc, Merlin_cajas, Merlin_Movimientos_Caja_CteX_Enc>(cmd,
                   (enc, cja) =>
                   {
                       enc.Merlin_cajas = cja;
                       return enc;
                   },
                   new { IntIdCaja = caja.IntIdCaja },
                   splitOn: "_SplitPoint_");

                return corte.ToList();
            }
        }
        #endregion

        #region Impresión de Corte X

        /// <summary>
        /// Builds the ticket as header rows, then one row per cut detail, then footer rows with the
        /// license line last.
        /// </summary>
        public static async Task<List<PrintingRow>> GetCorteXPrintingDataAsync(decimal idCorteX, DapperContext context)
        {
            List<PrintingRow> corteXPrintData = new List<PrintingRow>();

            using (DapperContext dpCx = context.Clone())
            {



                // The header, its user session and its detail collection are all read from this
                // object by the builders below.
                Merlin_Movimientos_Caja_CteX_Enc enc = await GetCorteXByIdAsync(idCorteX, dpCx);


                #region Métodos Auxiliares

                // The ticket's common rows, as the cut X builders give them: the header (company,
                // cut, user and register) goes before the cut's lines and the footer after them.
                List<PrintingRow> encabezado = new List<PrintingRow>();
                await GetCorteXHeader(encabezado, enc, dpCx);
                List<PrintingRow> pie = new List<PrintingRow>();
                GetCorteXFooter(pie, enc);

                // Adds a row, filled by the caller, at the end of one of the common parts.
                Task ModifyTicketListAsync(TicketCommonList lista, Action<PrintingRow> modificar)
                {
                    PrintingRow row = new PrintingRow();
                    modificar(row);
                    // As the text constructor does, the printer text starts equal to the text.
                    row.OPosText ??= row.Text;
                    // Rows are appended through OPosFuncs.AddRow, so each new row goes after those
                    // the builders already put in the list.
                    OPosFuncs.AddRow(lista == TicketCommonList.Header ? encabezado : pie, row);
                    return Task.CompletedTask;
                }

                // Adds a centred license line with the company document from the cut's login
                // session; it runs after GetCorteXFooter, so it becomes the last footer row.
                async Task Licencia()
                {
                    await ModifyTicketListAsync(TicketCommonList.Footer,
                                            item =>
                                            {
                                                string licencia = enc.Merlin_SessionesLogin.StrDocumentoEmpresa;
                                                item.Text = $"Licencia {licencia}.".AlignCentre();
                                            });
                }



                void Detalle()
                {
                    foreach (Merlin_Movimientos_Caja_CteX_Det item in enc.Merlin_Movimientos_Caja_CteX_Det)
                    {
                        // Columns: payment method trimmed or padded to 12 characters, quantity
                        // right-aligned in 5, the absolute peso value right-aligned in 20, eight
                        // spaces, then pesos plus dollars right-aligned in 20. For example, pesos
                        // -1500.5 and dollars 0 print 1,500.50 in the third column and -1,500.50
                        // in the last, formatted with the current culture.
                        corteXPrintData.Add(new PrintingRow
                        {
                            Text = $"{EvvaRex.Modelos.Shared.Printing.OPosFuncs.TrimToSizeAndPadRight(item.Merlin_MediosPago.StrDescripcionMedioPago, 12)}   {item.IntCantidad.ToString("G0", CultureInfo.CurrentCulture).AlignRight(5)}   {Math.Abs(item.NumValorPesos).ToString("N2", CultureInfo.CurrentCulture).AlignRight(20)}" +
                                        $"        {(item.NumValorPesos + item.NumValorDolares).ToString("N2", CultureInfo.CurrentCulture).AlignRight(20)}"
                        });
                    }
                }

                #endregion


                await Licencia();

                Detalle();

                // Header rows are inserted at position 0 only after the detail rows are in place,
                // so the finished order is header, details, footer.
                corteXPrintData.InsertRange(0, encabezado);
                corteXPrintData.AddRange(pie);
            }

            return corteXPrintData;
        }

        /// <summary>
        /// Se encarga de habilitar un corteX que está cerrado para permitir su respectiva edición.
        /// </summary>
        /// <param name="idCorteX"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public static async Task<Merlin_Movimientos_Caja_CteX_Enc> HabilitarCorteXParaEdicion(decimal idCorteX, DapperContext context)
        {
            using (DapperContext dpCx = context.Clone())
            {
                // The approval is read as a POS security ticket keyed by the cut id.
                TicketStatus ticket = await SeguFuncs.GetTicketStatusByKeyValueAsync(SecurityFlags.POS, idCorteX, dpCx);
                Merlin_Movimientos_Caja_CteX_Enc corte = await GetCorteXByIdAsync(idCorteX, dpCx);

                #region Métodos Auxiliares

                // Both conditions are recorded as errors on the returned cut before the early
                // return, so the caller can see why nothing changed.
                corte.HandleError(corte.BitEstado, Errors.TESORERIA_CorteXCerrado);
                corte.HandleError(ticket == null || ticket.GetState() != TicketState.Aprobado, Errors.GENERAL_SinAprobacion);

                #endregion

                // Editing is enabled only for a cut whose BitEstado is not set and that has an
                // approved ticket; otherwise the cut comes back with its errors and unchanged.
                if (corte.BitEstado || ticket == null || ticket.GetState() != TicketState.Aprobado) 
                    return corte;

                corte.BloqueadoEdicion = false;
                // Only the BloqueadoEdicion column is written, and the ticket is closed after that
                // update succeeds.
                await dpCx.UpdateAsync(corte, corte.GetMemberNames(x => new { x.BloqueadoEdicion }));
                await SeguFuncs.CloseTicketAsync(ticket.TicketId, dpCx);

                return corte;


            }
        }

        #endregion


        private static int? DecimalesEvaluarCambioCostoParaSugerirCambioPrecio { get; set; }

        /// <summary>
        /// Genera un ID de producción para el detalle del documento especificado, basado en el tipo de tabla del módulo y el ID de transacción del detalle.
        /// </summary>
        /// <param name="doc">El documento del motor que contiene la información del detalle y el módulo.</param>
        /// <param name="det">El detalle del movimiento para el cual se generará el ID de producción.</param>
        /// <param name="context">El contexto de Dapper utilizado para interactuar con la base de datos.</param>
        public static void GenerarIdProduccion(EngineDocument doc, IDetalleMovimiento det, DapperContext context)
        {
            // A transaction id of zero cannot produce an id, so the error is raised and the else
            // branch clears IdProduccion.
            det.EstadoValidar.HandleError(det.NumIdTransaccion == decimal.Zero,
                Errors.DOCUMENTOS_NoSePuedeGenearaIdProduccion);

            if (!det.EstadoValidar.HasError(Errors.DOCUMENTOS_NoSePuedeGenearaIdProduccion))
            {
                string _prefix = string.Empty;
                // The prefix comes from the module's movement table: "Mov" gives M, "Nov" gives R
                // and "Ped" gives P. For example, "Ped" with transaction 1500 gives "P-1500", and
                // any other table gives an empty prefix, as in "-1500".
                switch (doc.Header.Merlin_Modulos!.DocMgr_TablaMovimiento)
                {
                    case "Mov":
                        _prefix = "M";
                        break;
                    case "Nov":
                        _prefix = "R";
                        break;
                    case "Ped":
                        _prefix = "P";
                        break;
                    default:
                        break;
                }
                det.IdProduccion = $"{_prefix}-{det.NumIdTransaccion}";
                // The property name is queued so that the engine includes IdProduccion when it
                // updates the detail.
                doc.AddToUpdateDetailList(nameof(det.IdProduccion));
            }
            else
            {
                det.IdProduccion = null;
            }


        }

        #region Control de Costos en Ultimas Compras

        public static async Task NotificarCambioCosto(EngineDocument doc)
        {
            // Lines are processed one at a time; each one awaits its own cache and cost lookups
            // before the next starts.
            foreach (MovimientoBase det in doc.Detail)
            {
                await ProcesarCosto(doc, det, bulkMode: true);
            }
        }

        public static async Task ProcesarCosto(EngineDocument doc, IDetalleMovimiento det, bool bulkMode)
        {
            // The zero-cost error is cleared first so that a line which now has a cost loses an
            // error raised on an earlier pass.
            det.EstadoValidar.RemoveError(Errors.INVENTARIOS_CostoNoPuedeSerCero);

            Merlin_INV_TipoMovimiento tipoMov =
                await Cache.GetAsync<Merlin_INV_TipoMovimiento>(det.IntIdMovimientoInv, doc.Context);

            bool permitirCostoCero =
                await Cache.GetParmAsync<bool>("PermitirCostoCero",
                    context: doc!.Context);

            // The item is loaded only when the line does not already carry it.
            det.Merlin_ConceptosFacturacion = det.Merlin_ConceptosFacturacion ?? await ItemFuncs.GetItemAsync(det.NumIdConcepto, doc.Context);

            if (MerlinDocEngine.CanProcess(det.Merlin_ConceptosFacturacion))
            {
                #region Evaluar Costo de Compra

                async Task<bool> CalcularCosto()
                {

                    // A weighted cost is computed only for a document that handles costs, a
                    // movement type with NumSigno 1, a FIFO item, an applied header that has no
                    // parent transaction and is not a reversal, and either a NIIF document or,
                    // without one, a security flow. Every other case resets both costs to zero.
                    if (doc.Config.Behavior.ManejaCostos && tipoMov.NumSigno == 1 &&

                        det.Merlin_ConceptosFacturacion.BitManejaFIFO &&

                        doc.Header.BitAplica && doc.Header.NumTransaccionPadreId == null
                        && !doc.Header.BitReversion && (
                            (
                                doc.Header.NumIdDocumentoNIIF == decimal.Zero && doc.Security.BitFlujo)
                            || doc.Header.NumIdDocumentoNIIF != decimal.Zero
                            ))
                    {
                        await ItemFuncs
                            .CalcularCostoPonderadoAsync(det, doc.Context);
                    }
                    else
                    {
                        det.NumCostoUltimaCompra = decimal.Zero;
                        det.NumCostoPromedio = decimal.Zero;
                    }

                    return true;
                }

                #endregion

                #region Evaluar costo 0

                async Task<bool> ControlarCostoCero()
                {
                    // The zero-cost error needs all of these: cost handling, PermitirCostoCero
                    // off, a movement type that validates sale price against purchase price,
                    // NumSigno below zero, an applied header that is not a deferred type with an
                    // unregistered deferral, a validate command with flow or a button command, a
                    // zero average cost and a FIFO item.
                    if (doc.Config.Behavior.ManejaCostos &&
                        !permitirCostoCero &&
                        tipoMov.BooValidaPrecioVentaVsPrecioCompra &&
                        tipoMov.NumSigno < 0 &&
                        doc.Header.BitAplica &&
                        !(tipoMov.BooImpactaDiferido && !doc.Header.BitDiferidoRegistrado) &&
                        ((doc.ValidateCmd && doc.Security.BitFlujo) || doc.ButtonCmd != null) &&
                        det.NumCostoPromedio == decimal.Zero
                        && det.Merlin_ConceptosFacturacion.BitManejaFIFO)
                    {
                        det.EstadoValidar.HandleError(true, Errors.INVENTARIOS_CostoNoPuedeSerCero);
                    }

                    return true;
                }

                #endregion

                await CalcularCosto();

                // Runs after the cost step because that step sets NumCostoPromedio, which this
                // check reads.
                await ControlarCostoCero();

            }


        }

        #endregion

        /// <summary>
        /// Verifica si el detalle especificado no es nulo.
        /// Si el detalle no es nulo, evalúa los documentos de referencia para el detalle dado.
        /// </summary>
        /// <param name="doc">El documento del motor.</param>
        /// <param name="Idet">El detalle del movimiento.</param>
        /// <returns>Una tarea que representa la operación asincrónica.</returns>
        public static async Task GetReferenciaTerceroUPC(EngineDocument doc,
            IDetalleMovimiento Idet)
        {
            // Formats 19C, 19M, 17M and 20M are excluded, so the equivalent reference is looked up
            // only for other formats and only when a detail is given.
            if (Idet != null && doc.Header.CodFormatoDocumento != "19C"
                             && doc.Header.CodFormatoDocumento != "19M"
                             && doc.Header.CodFormatoDocumento != "17M"
                             && doc.Header.CodFormatoDocumento != "20M")//me saco el 19M para que no genere en la fc de venta segun lo planteado en mantis
                await ArrimarReferenciaEquivalente(doc, Idet);
        }

        /// <summary>
        /// Realiza el control del estado de inactivación del detalle de un documento.
        /// </summary>
        /// <param name="doc">El documento del motor.</param>
        /// <param name="detalle">El detalle del movimiento a controlar.</param>
        public static void ControlItemInactivo(EngineDocument doc, IDetalleMovimiento detalle)
        {
            // The check is skipped when the item is not loaded on the line, so no error is raised
            // in that case.
            if (detalle.Merlin_ConceptosFacturacion != null)
                detalle.EstadoValidar.HandleError(detalle.Merlin_ConceptosFacturacion.Inactivo,
                    Errors.ITEMS_ItemInactivo);
        }

        public static void MarcarSoloLectura(EngineDocument document, IDetalleMovimiento detalle)
        {
            // Any line that holds a reference document id becomes read-only, and the property is
            // queued for a refresh.
            detalle.IsReadOnly =  detalle.StrIdDocumentoreferencia != null; 
            document.AddToRefreshDetailList(nameof(detalle.IsReadOnly));
        }

        public static async Task ModificarValorUnitarioPorLita(EngineDocument doc, IDetalleMovimiento detalle, int idLista)
        {
            using DapperContext dpCx = doc.Context.Clone();

            // INPC notifications are locked while the price fields change and revalidate, and
            // released at the end.
            doc.LockInpc();

            Merlin_ListaPreciosdetalle tmpLista = await GetPrecioActivoByItemListaAsync(detalle.NumIdConcepto, idLista, dpCx);

            // A missing price records an error with the list id as its argument, and the line's
            // price fields are left as they were.
            detalle.HandleError(tmpLista == null, Errors.PRECIOS_ItemSinPrecioEnLista, new object[] { idLista });

            if (tmpLista != null)
            {
                detalle.Merlin_ListaPreciosdetalle = tmpLista;
                detalle.NumIdprecio = tmpLista.NumIdPrecio;
                detalle.NumValorFacturacionDigitado = tmpLista.NumValorFacturacion;

                // NumIdprecio is queued for both refresh and update, whereas the price-list object
                // is queued for refresh only.
                doc.AddToRefreshAndUpdateDetailList(nameof(detalle.NumIdprecio));
                doc.AddToRefreshDetailList(nameof(detalle.Merlin_ListaPreciosdetalle));

                // Revalidating the typed value lets the engine's usual rules for a manually
                // entered unit price derive the other amounts.
                await doc.Config.Behavior.ValidateDet(doc, detalle, nameof(detalle.NumValorFacturacionDigitado));
            }

            doc.UnLockInpc();
        }

        public static async Task ModificarValorUnitario(EngineDocument doc, IDetalleMovimiento detalle, decimal nuevoValorUnitario)
        {
            doc.LockInpc();

            detalle.NumValorFacturacionDigitado = nuevoValorUnitario;

            // Runs the same validation path that a typed unit price would trigger, with INPC
            // notifications locked around it.
            await doc.Config.Behavior.ValidateDet(doc, detalle, nameof(detalle.NumValorFacturacionDigitado));

            doc.UnLockInpc();
        }

        [Obsolete($"Usar SetDetailValue, directamente con el campo {nameof(IDetalleMovimiento.NumCantidadDigitada)}, que se implementó en DocumentoDetalleBase")]
        public static async Task ModificarCantidad(EngineDocument doc, IDetalleMovimiento detalle, decimal numCantidad)
        {
            doc.LockInpc();

            detalle.NumCantidadDigitada = numCantidad;
            // Revalidates through the behavior the same way a typed quantity would; the attribute
            // points to SetDetailValue for new code.
            await doc.Config.Behavior.ValidateDet(doc, detalle, nameof(detalle.NumCantidadDigitada));

            doc.UnLockInpc();
        }
    }
    #endregion
}
