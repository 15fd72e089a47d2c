/*
 * Loads the ABH comanda rows of a document, resolves their distinct CEN and Tiempos records
 * through Cache, picks a document type id from the POS mode and builds engine documents for an
 * invoice and for a reservation advance. The same DapperContext is passed through every call,
 * except in CreateDocReservaAsync, which works on a clone. Validation problems are recorded with
 * HandleError on InfoUbicacion or on the model's EstadoValidar rather than returned.
 * EnviarComandasAsync and AgregarRecargosYComandasAsync both attach comanda documents to an
 * invoice through AgregarDocumentosAFactura.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using Newtonsoft.Json;
using EvvaRex.Modelos;
using EvvaRex.Modelos.Shared;
using Merlin_BR_Tiempos = EvvaRex.Modelos.Shared.Transaccional.Merlin_BR_Tiempos;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Printing;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Printing;
using EvvaRex.Modelos.Shared.Transaccional;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Web;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Returns every comanda row whose StrIdDocumento equals the id exactly as given, with no
        /// trimming, or an empty list when none match.
        /// </summary>
        public static async Task<List<EvvaRex_ABH_Comanda>> GetComandasByDocAsync(string idDocumento, EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            return await dpCx.Select<EvvaRex_ABH_Comanda>()
                        .Where(x => x.StrIdDocumento == idDocumento)
                        .ToListAsync();
        }
        public static async Task<List<Merlin_BR_CEN>> GetCENsComandaAsync(List<EvvaRex_ABH_Comanda> det, EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            List<Merlin_BR_CEN> cens = new List<Merlin_BR_CEN>();
            // Each distinct IdCen costs one cache lookup, so rows sharing a CEN yield a single
            // entry. An empty input list gives an empty result.
            foreach (var idCen in det.Select(s => s.IdCen).Distinct())
            {
                cens.Add(await Cache.GetAsync<Merlin_BR_CEN>(idCen, dpCx, false));
            }
            return cens;
        }
        public static async Task<List<Merlin_BR_Tiempos>> GetListaTiemposDocumento(List<EvvaRex_ABH_Comanda> det, EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            List<Merlin_BR_Tiempos> tiempos = new List<Merlin_BR_Tiempos>();
            // Distinct ids are looked up once each. For example, tiempos 1, null, 1, 2 give the
            // cached 1, one placeholder and the cached 2.
            foreach (var idTiempo in det.Select(s => s.IntIdTiempo).Distinct())
            {
                if (idTiempo != null)
                    tiempos.Add(await Cache.GetAsync<Merlin_BR_Tiempos>(idTiempo, dpCx, false));
                else
                    tiempos.Add(new Merlin_BR_Tiempos { IntIdTiempo = 0, StrDescripcion = "Todo" });
            }
            return tiempos;
        }

        public static async Task<int> GetIdDoc(EvvaRex.Modelos.Shared.Api.DocModel model, EvvaRex.Tools.Dapper.DapperContext context, InfoUbicacion info, LogisticaABH logistica, int idTipoDocumento)
        {
            // Stays 0 when the POS mode is in neither list below.
            int idDoc = 0;
            List<ModoDocumentoPOS> ListaPlazas = new List<ModoDocumentoPOS>
                    { ModoDocumentoPOS.EnviarPlazaComanda, ModoDocumentoPOS.VentaComanda};
            if (ListaPlazas.Contains(model.ModoPos))
            {
                // Station parameters are keyed by the context's machine name. Their IdSede selects
                // the document type configured for the Plazas module.
                var estacionParms = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.MachineName, context, false);
                idDoc = await DocumentTypeSelectorAsync(Modules.Plazas, estacionParms.IdSede, context) ?? 0;
                // A null selector result has already become 0 here, and that 0 is what triggers
                // the "module without document" error.
                info.HandleError(idDoc == 0, Errors.DOCUMENTO_ModuloSinDocumentoAsignado, new[] { Modules.Plazas.ToString() });
            }

            List<ModoDocumentoPOS> ListaElectronica = new List<ModoDocumentoPOS>
                    { ModoDocumentoPOS.Electronica, ModoDocumentoPOS.ElectronicaComanda };
            // This check runs second, so when it applies its value is the one returned. A null
            // from RevisarTipoDocElectrAsync becomes 0.
            if (ListaElectronica.Contains(model.ModoPos))
            {
                var tmpIdDoc = await RevisarTipoDocElectrAsync(model, info, context);
                idDoc = tmpIdDoc ?? 0;
            }

            return idDoc;
        }
        public static async Task<EngineDocument> CreateDocEngine(int idTipoDocumento, int idTercero, InfoUbicacion info, LogisticaABH logistica, EvvaRex.Tools.Dapper.DapperContext context, EvvaRex.Modelos.Shared.Api.DocModel model)
        {
            var tmpDef = GetDocDefinitionFacturaABH();

            // A nonzero IdTerceroABH wins. Only when it is 0 is the location looked up, and its
            // NumIdTercero is used.
            tmpDef.Config.IdTercero = model.IdTerceroABH != 0M
                         ? model.IdTerceroABH
                         : (await UbicacionFuncs.GetUbicacionInfo(model.IdUbicacion, context, false)).NumIdTercero;

            // Pickup logistics defer processing by switching the mode to PedirMasTarde. Other
            // logistics keep the definition's mode.
            if (logistica == LogisticaABH.Pickup)
                tmpDef.Config.ModoProcesamiento = ModoProcesamiento.PedirMasTarde;

            tmpDef.Config.Credentials = context.GetCredentials();
            tmpDef.Config.IdTipoDocumento = idTipoDocumento;
            decimal idItemPropina = await Cache.GetParmAsync<decimal>("NumIdConceptoPropina", context);

            EngineDocument tmpDoc = await CreateDocument(tmpDef.Config, context, intIdMesa: model.IdUbicacion);
            // Runs after creation, so the header exists. It copies the chosen document type id
            // into IntIdDocumentoConfirmar.
            await SetHeaderValue(tmpDoc, "IntIdDocumentoConfirmar", idTipoDocumento);

            return tmpDoc;
        }
        public static async Task RecalcularConceptoTransaccional(EvvaRex.Modelos.Shared.Api.DocModel docModel, EngineDocument doc, EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            // Obtenemos si en la ubicacion hay algun valor de anticipo que ya fuera pagado por recepción
            // Si lo hay, se fuerza el concepto transaccional de traslado
            decimal valorAnticipos = await UbicacionFuncs.GetValorAnticiposUbicacion(docModel.IdUbicacion, dpCx);
            // Zero or negative advance totals leave the header's concept unchanged.
            if (valorAnticipos > 0)
                doc.Header.IntIdConceptoTransaccional = await Cache.GetParmAsync<int>("IntIdConceptoTransaccional_Traslados", dpCx);
        }
        public static async Task<decimal> GetItemReservaAsync(EvvaRex.Modelos.Shared.Api.DocModel docModel, EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            decimal itemReserva = await Cache.GetParmAsync<decimal>("ABHIdItemAnticipoReserva", dpCx);
            // A parameter value of 0 counts as undefined. The error is recorded, but the 0 is
            // still returned to the caller.
            docModel.EstadoValidar.HandleError(itemReserva == 0, Errors.ABH_ItemAnticipoReservaNoDefinido);
            return itemReserva;
        }
        public static async Task<EngineDocument> CreateDocReservaAsync(EngineDocument docReserva, decimal itemReserva, EvvaRex.Tools.Dapper.DapperContext context, EvvaRex.Modelos.Shared.Api.DocModel docModel)
        {
            //Si Hay reserva se debe generar un FacABH
            var docDefinition = GetDocDefinition(Modules.Recepcion, DocCustomizations.No);
            docDefinition.Config.ModoProcesamiento = ModoProcesamiento.PedirMasTarde;
            docDefinition.Config.IdTercero = docReserva.Header.NumIdContrato;  //Es el mismo valor del doc de ABh Reserva

            // The clone is disposed when the method returns. The document is created on it, not on
            // the caller's context.
            using var dpCxAnticipo = Cx.Clone(context);
            EngineDocument docAnticipo = await CreateDocument(docDefinition.Config, dpCxAnticipo, intIdMesa: docModel.IdUbicacion);
            // One unit of the reservation item is added, and its unit value is then overwritten
            // with the cash movement total. For example, movements of 50 and 30 give 80, and an
            // empty MovimientoCaja gives 0.
            var detalle = await AddItem(docAnticipo, itemReserva, 1, 0);
            await ModificarValorUnitario(docAnticipo, detalle, docModel.MovimientoCaja.Sum(s => s.NumValor));

            return docAnticipo;
        }
        public static async Task EnviarComandasAsync(EvvaRex.Tools.Dapper.DapperContext dpCx, EvvaRex.Modelos.Shared.Api.DocModel docModel, EngineDocument docFactura, EngineDocument docComanda, InfoUbicacion infoUbic, bool ok)
        {
            // When ok is set, non-functional errors are cleared from both documents before the
            // comanda is generated and dispatched with ComandaPrintDispatch.Enviar.
            if (ok)
            {
                RemoveNonFunctionalErrors(docFactura);
                RemoveNonFunctionalErrors(docComanda);

                // Reloads the location info with the invoice attached. Reassigning the parameter
                // does not change the caller's variable.
                infoUbic = await UbicacionFuncs.GetInfoUbicacion(docModel.IdUbicacion, dpCx, doc: docFactura);
                await GenerarComandaAsync(docComanda.Header.StrIdDocumento, (PrintVersionOptions)docModel.PrintVersionOption, dpCx, ComandaPrintDispatch.Enviar);
            }
            // Runs whether or not ok is set, so the comanda is always linked to the invoice.
            await AgregarDocumentosAFactura(docFactura, new List<string> { docComanda.Header.StrIdDocumento }, new ProgresoTarea(), dpCx);
        }
        public static async Task AgregarRecargosYComandasAsync(EvvaRex.Tools.Dapper.DapperContext dpCx, EngineDocument doc, RecargoHospedaje recargoHospedaje, List<string> comandas)
        {
            // A null surcharge is treated as quantity 0, so no item is added.
            recargoHospedaje ??= new RecargoHospedaje { Cantidad = 0 };
            if (recargoHospedaje.Cantidad > 0)
            {
                await AddItem(doc, recargoHospedaje.IdItem, recargoHospedaje.Cantidad, 0);
            }
            // Comandas are linked only when the list is non-empty. A null list makes Count() throw
            // ArgumentNullException.
            if (comandas.Count() > 0)
            {
                await AgregarDocumentosAFactura(doc, comandas, new ProgresoTarea(), dpCx);
            }
        }

        internal static async Task EliminarComandasDocumentoAsync(string idDocumento, EvvaRex.Tools.Dapper.DapperContext dpCx)
        {
            // Removes every comanda row for the document. The id is trimmed first, so " ABC "
            // deletes the rows stored as "ABC".
            string cmd = "delete from EvvaRex_ABH_Comanda where StrIdDocumento = @StrIdDocumento ";
            await dpCx.ExecuteAsync(cmd, new { StrIdDocumento = idDocumento.Trim() });
        }
    }
}
