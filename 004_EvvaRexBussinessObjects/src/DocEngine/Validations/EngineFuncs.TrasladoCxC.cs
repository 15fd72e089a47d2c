using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// The steps of a POS document taken to receivables (PrepareDocParaTrasladoaCxC), the partial
    /// payment collected on it afterwards (AplicarAbonoParcialPorTraslado), and the document its
    /// print data is read from, built on the transfer and account-crossing pieces of EngineFuncs.CruceDeCuentas.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The checks of the transfer (ValidarDocumentoTrasladoPOSaCxC): the document takes the
        /// customer, dates, transactional concept and module of the transfer; true when the user
        /// may transfer it and the company allows it.
        /// </summary>
        private static Task<bool> SonProbablesPropinas(EngineDocument doc, DocModel model, int idConcTransTraslado, DapperContext dpCx)
            => ValidarDocumentoTrasladoPOSaCxC(doc, model, dpCx, dpCx, idConcTransTraslado, (int)Modules.TrasladoPosACxC);

        /// <summary>
        /// The document is confirmed with the numbering of the transfer module at the station's
        /// site when one is assigned; otherwise, and for an electronic document (numbered by its
        /// electronic type), it keeps the type it carries.
        /// </summary>
        private static async Task AsignarNumeracionPropiaACajaMenorPropinas(EngineDocument doc, DapperContext dpCx)
        {
            if (await doc.EsDocElectronicoAsync())
                return;
            var estacionParms = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.MachineName, dpCx);
            int? idTipoDoc = await DocumentTypeSelectorAsync(Modules.TrasladoPosACxC, estacionParms?.IdSede, dpCx);
            if (idTipoDoc.HasValue)
                await SetHeaderValue(doc, nameof(Merlin_MovimientoDocumentosFacturacion_Enc.IntIdDocumentoConfirmar), idTipoDoc.Value);
        }

        /// <summary>
        /// A transferred document is sold on credit: its cash movements are deleted
        /// (DeleteTrasladosPorCruceCXPXC) and dropped from the document; what was paid comes in
        /// later as a partial payment.
        /// </summary>
        private static async Task ConvertirEnTrasladoaCxC(EngineDocument doc, DapperContext dpCx)
        {
            await DeleteTrasladosPorCruceCXPXC(doc, dpCx);
            doc.MovimientoCaja?.Clear();
        }

        /// <summary>
        /// The whole value is pending, nothing paid and no change, and the document is checked for
        /// its confirmation (ValidarDocumentoParaConfirmar).
        /// </summary>
        private static async Task ConfirmarDocumentoYPrepararDatos(EngineDocument doc, DapperContext dpCx)
        {
            doc.Header.NumValorPago = decimal.Zero;
            doc.Header.NumValorCambio = decimal.Zero;
            doc.Header.NumValorPendiente = doc.Totals.ValorTotal;
            await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(x => new { x.NumValorPago, x.NumValorPendiente, x.NumValorCambio }));
            doc.ValidarDocumentoParaConfirmar();
        }

        /// <summary>
        /// The account-crossing document that collects a partial payment on a transferred
        /// document (CrearDocumentoCruceDeCuentas), carrying the payments to collect.
        /// </summary>
        private static async Task<EngineDocument> GetDocumentAbonoParcialPOS(EngineDocument doc, ObservableCollection<Merlin_MediosPago> movCaja)
        {
            var docObject = await CrearDocumentoCruceDeCuentas(doc, doc.Context, doc.Context);
            docObject.SetVariable(EngineAtomGlobVars.MovimientosCaja_Actuales, movCaja);
            docObject.Header.Context = docObject.Context;
            return docObject;
        }

        /// <summary>
        /// Collects the payments the document of the treasury object carries on the receivable of
        /// the document consulted: the smaller of the payments and the open balance is applied
        /// (AplicarValorCruceDeCuentas) and added to what the consulted document has paid, and what
        /// the payments exceed the balance by is its change. With produccion the receipt is saved
        /// with its cash movement: both or none when generateBothOrNone
        /// (ValidacionesTrasladosCruceDeCuentasPostDocSave, which applies the receipt in
        /// receivables after its commit), else one after the other, the receipt then applied in
        /// receivables within this call when secuencial and in the background otherwise.
        /// </summary>
        private static async Task<bool> RecaudarAbonoParcialAsync(TesoreriaObject tes, DapperContext dpCx, bool secuencial, bool produccion, bool generateBothOrNone)
        {
            var docObject = (EngineDocument)tes.Documento;
            var movCaja = (ObservableCollection<Merlin_MediosPago>)docObject.Variables[EngineAtomGlobVars.MovimientosCaja_Actuales];
            var docAbonado = await Cache.GetDocFromCache(tes.IdDocumentoConsultar, dpCx);
            decimal saldo = tes.CuentasXCobrar.Detalle.Sum(s => s.TotalBalance);
            decimal valorCaja = movCaja.Sum(s => s.NumValor);

            if (!await AplicarValorCruceDeCuentas(docAbonado, tes, movCaja))
                return false;
            docAbonado.Header.NumValorPago += System.Math.Min(valorCaja, saldo);
            docAbonado.Header.NumValorCambio = System.Math.Max(decimal.Zero, valorCaja - saldo);

            if (produccion)
            {
                if (generateBothOrNone)
                    await ValidacionesTrasladosCruceDeCuentasPostDocSave(docAbonado, docObject, movCaja, dpCx);
                else
                {
                    await SaveProgramaticDocumentInExternalContext(docObject, dpCx);
                    await GenerarMovimientoDeCaja(docObject, movCaja, dpCx, false, true);
                    if (secuencial)
                        await Cartera.CarteraFuncs.AplicarDocumentoEnCarteraAsync(docObject);
                    else
                        _ = Cartera.CarteraFuncs.AplicarDocumentoEnCarteraAsync(docObject);
                }
            }

            tes.RecaudoTesoreria = new RecaudoTesoreria { IdDocumento = docObject.Header.StrIdDocumento, Informacion = docObject.Header };
            return docObject.IsValid && !docAbonado.Header.TieneInconsistencias;
        }

        /// <summary>
        /// After the partial payment, what stays pending of the initial debt (the whole value
        /// ConfirmarDocumentoYPrepararDatos left pending) is that debt less what was paid.
        /// </summary>
        private static Task ConfirmandoPresupuestoAbonoDeudaInicial(Merlin_MovimientoDocumentosFacturacion_Enc header)
        {
            header.NumValorPendiente = System.Math.Max(decimal.Zero, header.NumValorPendiente - header.NumValorPago);
            return Task.CompletedTask;
        }

        /// <summary>
        /// The document whose print data is read: its header bound to the document's context
        /// (BaseModel.Context), so it reads its stored row again (IDataWriter.GetDataAsync) with
        /// the number and final id the confirmation gave it.
        /// </summary>
        private static EngineDocument GetPrintIDoc(EngineDocument document)
        {
            document.Header.Context = document.Context;
            return document;
        }
    }
}
