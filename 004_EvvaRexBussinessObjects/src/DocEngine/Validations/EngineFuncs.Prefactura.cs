/*
 * Computes a location's pre-invoice (amount due, tip, discount, advances and hotel surcharge) by
 * building an engine document and consolidating the location's invoice totals on a cloned context.
 * That context runs a transaction that is rolled back on both the success and the exception path.
 * The first method reads the location, totals its unpaid and receivable invoices, and then either
 * computes the tip or reads the tip already booked on the first table invoice. It finishes by
 * passing the document's totals and header to the second method. The second method resolves the
 * current station by machine name and decides which POS documents may close the payment.
 */
namespace EvvaRex.BussinessObjects.DocEngine.Validations;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Pos;
using EvvaRex.Modelos.Shared.Transaccional;
using InfoPrefactura = EvvaRex.Modelos.Shared.Abh.InfoPrefactura;
using EvvaRex.Tools.Dapper;

public static partial class EngineFuncs
{
    /// <summary>
    /// Builds the pre-invoice for a location inside a transaction that is always rolled back, so
    /// nothing it writes persists. On any exception the caller gets whatever resCheck held,
    /// possibly a blank InfoPrefactura, with the exception recorded in its EstadoValidar.
    /// </summary>
    public static async Task<
        InfoPrefactura
    > GetInfoPrefacturaByIdUbicacionAsync_InfoSoftFacturarABH(
        int idUbicacion,
        decimal idTercero,
        string creds,
        bool calcularPropina = false,
        EvvaRex.Tools.Dapper.DapperContext context = null
    )
    {
        DocModel modelo = new DocModel();

        var opc = EngineFuncs.GetDocDefinitionFacturaABH();

        var infoUbicacion = await EvvaRex.BussinessObjects.ABH.UbicacionFuncs.GetUbicacionInfo(
            idUbicacion,
            context,
            false
        );

        opc.Config.ModoProcesamiento = ModoProcesamiento.Normal;
        // A zero idTercero falls back to the location's third party; e.g. idTercero 0 with
        // NumIdTercero 900 sets IdTercero to 900.
        opc.Config.IdTercero =
            idTercero == decimal.Zero ? infoUbicacion.NumIdTercero : idTercero;
        opc.Config.Credentials = creds;

        using var ctxLocal = context.Clone();

        var resCheck = new InfoPrefactura();

        try
        {
            // Reads through ctxLocal happen inside this transaction, which the rollback calls
            // below discard.
            ctxLocal.BeginTransaction();

            var encinv = await EvvaRex.BussinessObjects.ABH.UbicacionFuncs.GetInfoFacturasUbicacion(
                idUbicacion,
                ctxLocal
            );

            var resultDoc = await CreateDocument(opc.Config, context); // crea el documento en el motor

            // Document ids of the table's own records, summed only when the location has no table
            // invoices yet.
            var eventosParaProcesar = infoUbicacion
                .Merlin_BR_Documentos_Mesa.Select(s => s.StrIdDocumento)
                .ToList();

            // The surcharge applies only when a guest registration is attached and is computed for
            // check-out; otherwise it is zero.
            decimal valorRecargo = infoUbicacion.IdRegistroHuesped.HasValue
                ? (
                    await EvvaRex.BussinessObjects.ABH.UbicacionFuncs.CalcularRecargo(
                        infoUbicacion.EvvaRex_Hotel_RegistroHuesped,
                        OperacionesHotel.CheckOut,
                        ctxLocal
                    )
                ).Valor
                : decimal.Zero;

            // Replaces whatever totals CreateDocument produced, so in the table-invoice branch the
            // discount read later comes from this fresh object.
            resultDoc.Totals = new();

            decimal totPropina = decimal.Zero;
            decimal valCompletoPago = decimal.Zero;

            #region Consulta de totales
            // Invoices with neither a cash nor a receivable document, i.e. issued but not yet
            // settled.
            var totalizarDocFacturas = await EngineFuncs.GetTotalConsolidadoDocumentos(
                encinv
                    .Where(x =>
                        (x.StrIdDocumentoCaja == null && x.StrIdDocumentoCxC == null)
                    )
                    .Select(s => s.StrIdDocumentoFactura)
                    .ToList(),
                new ProgresoTarea(),
                ctxLocal
            );

            // Invoices that already carry a receivable document.
            var totalizarDocConsumos = await EngineFuncs.GetTotalConsolidadoDocumentos(
                encinv
                    .Where(x => (x.StrIdDocumentoCxC != null))
                    .Select(s => s.StrIdDocumentoFactura)
                    .ToList(),
                new ProgresoTarea(),
                ctxLocal
            );
            #endregion
            #region Propina

            // With no table invoices, the amount due is the table's full total minus unpaid
            // invoices already issued; e.g. table total 150 and unpaid 50 give 100, and the tip is
            // then calculated.
            if (infoUbicacion.Merlin_Br_FacturasMesa.Count() == 0)
            {
                resultDoc.Totals = await EngineFuncs.GetTotalConsolidadoDocumentos(
                    eventosParaProcesar,
                    new ProgresoTarea(),
                    ctxLocal
                );

                valCompletoPago =
                    resultDoc.Totals.ValorTotal - totalizarDocFacturas.ValorTotal;

                totPropina = await EngineFuncs.CalcularPropina(resultDoc, idUbicacion);
            }
            else
            {
                // Otherwise the tip is the sum of movements under the configured tip concept on
                // the first table invoice, and the amount due is unpaid plus receivable totals
                // minus that tip; e.g. 80 + 20 - 10 = 90.
                var idPropina = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<decimal>(
                    "NumIdConceptoPropina",
                    ctxLocal
                );

                totPropina = await ctxLocal
                    .SelectSum<Merlin_Movimientos_Otros>(s => s.NumValor)
                    .Where(x =>
                        x.StrIdDocumento
                            == infoUbicacion.Merlin_Br_FacturasMesa.First().StrIdDocumentoFactura
                        && x.NumIdConcepto == idPropina
                    )
                    .FirstOrDefaultAsync<decimal>();

                valCompletoPago =
                    totalizarDocFacturas.ValorTotal + totalizarDocConsumos.ValorTotal - totPropina;
            }
            #endregion

            #region Crear prefactura en 0
            // Replaces the blank result, so an exception before this point returns a result with
            // default values. ValorFactura adds the surcharge; e.g. 90 + 15 = 105.
            resCheck = new()
            {
                ValorFactura = valCompletoPago + valorRecargo,
                InfoMesa = await EngineFuncs.GetInfoUbicacionFacturarAsync(
                    idUbicacion,
                    ctxLocal
                ),
                ValorPropina = totPropina,
                ValorDescuento = resultDoc.Totals.ValorDescuentosComerciales,
                ValorAnticipos = await EvvaRex.BussinessObjects.ABH.UbicacionFuncs.GetValorAnticiposUbicacion(
                    idUbicacion,
                    ctxLocal
                ),
            };
            #endregion

            // Merges the validation states of the document, its header and every detail line into
            // the result under the General group.
            resCheck
                .EstadoValidar.JoinSimple(resultDoc.EstadoValidar, GrupoInconsistencias.General)
                .JoinSimple(resultDoc.Header.EstadoValidar, GrupoInconsistencias.General)
                .JoinSimple(
                    resultDoc.Detail.Cast<IValidable>().ToList(),
                    GrupoInconsistencias.General
                );

            //opciones para el API
            modelo.Totales = resultDoc.Totals;
            modelo.DocInfo = resultDoc.Header;

            // This call receives the original context rather than the transactional clone.
            resCheck.DocumentosPosPermitidos = await EngineFuncs.GetDocumentosPosPermitidosPago(
                modelo,
                context
            );

            // The rollback also runs on success, so the pre-invoice is calculated only and not
            // saved.
            ctxLocal.Rollback();
        }
        catch (Exception e)
        {
            ctxLocal.Rollback();
            resCheck.EstadoValidar.AddInconsistencia("", "EngineFuncs.GetInfoPrefacturaByIdUbicacionAsync_InfoSoftFacturarABH()", e);
        }

        return resCheck;
    }

    /// <summary>
    /// Documents the POS can close the payment with: the POS invoice when the station (or its site
    /// or module) has a POS document type, the electronic invoice when the model or the station
    /// names an electronic one.
    /// </summary>
    public static async Task<List<DocumentosPos>> GetDocumentosPosPermitidosPago(DocModel modelo, DapperContext context)
    {
        using var dpCx = Cx.Clone(context);
        // The station may be missing from the cache, hence the null-conditional IdSede passed to
        // both lookups.
        var estacion = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, dpCx);
        var permitidos = new List<DocumentosPos>();
        if (!NumberExtensions.IsZeroOrNull(await GetIdDocumentoEstacionAsync(context, dpCx, Modules.POS, estacion?.IdSede)))
            permitidos.Add(DocumentosPos.FacturaPos);
        // A non-null IdTipoDocPosElectronico on the model takes precedence over the station
        // lookup. A model value of 0 therefore blocks the electronic invoice even when the station
        // has one configured.
        if (!NumberExtensions.IsZeroOrNull(modelo.IdTipoDocPosElectronico ?? await GetIdDocumentoEstacionAsync(context, dpCx, Modules.FacturacionElectronica, estacion?.IdSede)))
            permitidos.Add(DocumentosPos.FacturaElectronica);
        // Returns the POS invoice first, then the electronic invoice, or an empty list when
        // neither applies.
        return permitidos;
    }
}
