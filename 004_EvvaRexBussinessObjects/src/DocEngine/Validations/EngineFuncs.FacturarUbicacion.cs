/*
 * Invoices restaurant tables and lodging locations (ubicaciones). An invoice is built by
 * GetBaseFacturaAHB or from the ABH definition, collects the location's orders through
 * AgregarDocumentosAFactura, is saved, linked to the table in Merlin_Br_FacturasMesa and, when a
 * tip is given, gets a tip line and the table's tip value updated. FacturarUbicacionAsync,
 * ProcesarAutoServicio and ConfirmarReserva open a transaction on a cloned Dapper context and
 * commit before post-processing or sending the invoice on, while FacturarHabitacionAsync works on
 * the context it is given. Failures mostly travel as inconsistencies in EstadoValidar objects,
 * which public methods merge into the InfoUbicacion or DocModel they hand back. Tips come from the
 * NumTasaPropinaSugerida rate over the item total, and GetValorBasePropina offers a base from the
 * table's order values plus taxes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Tools.Dapper;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Abh;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Shared.Base;

using EvvaRex.BussinessObjects.ABH;
using EvvaRex.BussinessObjects.CacheInfo;

using static EvvaRex.BussinessObjects.DocEngine.Validations.EngineFuncs;
using static EvvaRex.BussinessObjects.Funcs;
using InfoPrefactura = EvvaRex.Modelos.Shared.InfoPrefactura;
using DatosUbicacionParaFacturar = EvvaRex.Modelos.Shared.Abh.DatosUbicacionParaFacturar;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        public async static Task<InfoPrefactura> InfoPrefactura(string creds, int idUbicacion, decimal idTercero, bool calcularPropina, DapperContext context)
        {
            // Builds a pre-invoice view without saving anything. A blank base invoice is created
            // with no model, so the definition's defaults stand, and 0 is passed as logistics. Its
            // header is handed out as a DocModel for the location, with the tip reset to zero and
            // the error fields cleared.
            InfoPrefactura info = new InfoPrefactura();
            info.IdUbicacion = idUbicacion;
            info.IdTercero = idTercero;
            info.Credenciales = creds;

            var baseDoc = await GetBaseFacturaAHB(null, 0, context);
            var docHead = baseDoc.Header.GetDocModel();
            docHead.IdUbicacion = idUbicacion;
            docHead.ValorPropinaABH = 0;
            info.DocFactura = docHead;
            info.HasError = false;
            info.Error = "";
            return info;
        }

        public async static Task<decimal> CalcularPropina(EngineDocument doc, int idUbicacion)
        {
            // Returns 0 when the NumTasaPropinaSugerida rate is zero or negative. Otherwise the
            // tip is that rate as a percentage of the document's item total. For example,
            // ValorItems 50000 at rate 10 gives 50000 × 0.10 = 5000, which is then rounded by
            // AproximarCifra in the IntModoAproximarPropina mode.
            using(var dpCx = Cx.Clone(doc.Context))
            {
                decimal valorPropina = 0;

                var datosUbicacion = await GetInfoUbicacionFacturarAsync(idUbicacion, dpCx);

                var numTasaPropinaSugerida = await Cache.GetParmAsync<decimal>("NumTasaPropinaSugerida", dpCx);
                                
                if (numTasaPropinaSugerida > 0)
                {
                    var intModoAproximarPropina = await Cache.GetParmAsync<int>("IntModoAproximarPropina", doc.Context);

                    var listaUbicacionesNoCalculanPropina = await Cache.GetParmAsync<string>("StrListaUbicacionesNoCalculanPropina", dpCx);

                    var basePropina = doc.Totals.ValorItems;

                    // StrListaUbicacionesNoCalculanPropina is split on commas and each entry is
                    // matched exactly against the location's type, so a listed type gets a zero
                    // tip. When the location lookup finds no row, the tip is computed as usual.
                    if (datosUbicacion != null && listaUbicacionesNoCalculanPropina.Split(',').Contains(datosUbicacion.StrTipoubicacion))
                        valorPropina = 0;
                    else
                        valorPropina = basePropina*(numTasaPropinaSugerida/100);

                    // Rounding runs even on a zero tip, so every result passes through
                    // AproximarCifra once the rate is positive.
                    var modo = await Cache.GetParmAsync<int>("IntModoAproximarPropina", dpCx);                    
                    var comoAproximar = (ModoAproximarCifra)modo;
                    valorPropina = await Funcs.AproximarCifra(valorPropina, comoAproximar, dpCx);
                }

                return valorPropina;
            }
        }

        public async static Task<DatosUbicacionParaFacturar> GetInfoUbicacionFacturarAsync(int idUbicacion, DapperContext context)
        {
            using(var dpCx = Cx.Clone(context))
            {
                // The inner joins with the locations and location-type tables mean that a table
                // whose location or type is missing yields no row, and the method returns null.
                // The left join with the guest registry leaves the registration columns empty for
                // tables without a guest. BitFacturable comes from the database function
                // dbo.Mesa_facturable.
                string comando = @"  SELECT M.IntIdMesa, M.BitFacturada, M.NumIdTercero, U.StrTipoubicacion, T.RecaudoInmediato, T.PermiteRevisarMesaEnFacturacion, U.IntNumeroCopiasFactura, R.NumIdTerceroCondicionesComerciales, R.NumIdConcepto 
          , dbo.Mesa_facturable(M.IntIdMesa) AS BitFacturable , R.IdRegistroHuesped 
      FROM Merlin_BR_Mesas AS M INNER JOIN 
          Merlin_BR_Ubicaciones AS U ON M.IntIdUbicacion = U.IntIdUbicacion INNER JOIN 
          Merlin_br_ubicacionesTipos AS T ON U.StrTipoubicacion = T.StrTipoUbicacion LEFT OUTER JOIN 
          EvvaRex_Hotel_RegistroHuesped AS R ON M.IdRegistroHuesped = R.IdRegistroHuesped 
      WHERE(M.IntIdMesa = @idUbicacion) 
";
                var datosMesa = (await dpCx.QueryAsync<DatosUbicacionParaFacturar>(comando,
                    new {
                        idUbicacion = idUbicacion,
                    })).FirstOrDefault();
                return datosMesa;
            }
        }

        /// <summary>
        /// A restaurant/lodging invoice (the ABH invoice definition) of the given document type. With a
        /// model, its third party, table and logistics decide it (CreateDocEngine); with none, the
        /// definition's defaults stand. aplicarPreferencias applies the user's preferences at once;
        /// callers that change the document first apply them themselves.
        /// </summary>
        private async static Task<EngineDocument> CreateDocument(int idTipoDocumento, LogisticaABH logistica, DapperContext context, DocModel model, bool aplicarPreferencias)
        {
            EngineDocument doc;
            // A model goes through CreateDocEngine with 0 and an empty InfoUbicacion. Without a
            // model, the ABH definition gets the context's credentials and the requested type
            // before the document is created.
            if (model != null)
                doc = await CreateDocEngine(idTipoDocumento, 0, new InfoUbicacion(), logistica, context, model);
            else
            {
                var def = GetDocDefinitionFacturaABH();
                def.Config.Credentials = context.GetCredentials();
                def.Config.IdTipoDocumento = idTipoDocumento;
                doc = await CreateDocument(def.Config, context);
            }
            if (aplicarPreferencias)
                await doc.PreferencesChanges();
            return doc;
        }

        private async static Task<EngineDocument> GetBaseFacturaAHB(DocModel model, LogisticaABH logistica, DapperContext context)
        {   
            // Create factura
            var info = new InfoUbicacion();
            // The invoice type comes from the NumIdTipoDocumentoFacturar parameter. Preferences
            // are not applied here (false), so callers that need the user's payment method call
            // PreferencesChanges themselves, as FacturarUbicacionAsync and ProcesarPropina do.
            int idTipoDocumento = await Cache.GetParmAsync<int>("NumIdTipoDocumentoFacturar", context);            
            EngineDocument doc = await CreateDocument(idTipoDocumento, logistica, context, model, false);
            return doc;
        }
        
        public async static Task<InfoUbicacion> FacturarUbicacionAsync(DocModel docModel, DapperContext context)
        {            
            using(var dpCx = Cx.Clone(context))
            {   
                // The transaction lives only on the clone. Building the invoice and reading the
                // location's orders use the caller's context, while saving, linking to the table,
                // the tip and the commit run on dpCx.
                dpCx.BeginTransaction();
                decimal idItemPropina = await Cache.GetParmAsync<decimal>("NumIdConceptoPropina", dpCx);
                var doc = await GetBaseFacturaAHB(docModel, 0, context);
                await doc.PreferencesChanges();

                // Anexar comandas a factura
                var comandasUbicacion = await GetComandasUbicacionAsync(docModel.IdUbicacion, context);
                // Every order of the location is attached by its document id. Failures show up as
                // inconsistencies on the header, and these decide between saving and rolling back.
                await AgregarDocumentosAFactura(doc, comandasUbicacion.Select(s => s.StrIdDocumento).ToList(), new ProgresoTarea(), context);

                // Generar factura
                if (!doc.Header.EstadoValidar.TieneInconsistencias)
                {
                    await SaveProgramaticDocumentInExternalContext(doc, dpCx);
                    if (doc.Header.EstadoValidar.TieneInconsistencias)
                        return new InfoUbicacion() { EstadoValidar = doc.Header.EstadoValidar };

                    // Linking reports failure through the header's inconsistencies instead of
                    // throwing, hence the check right after it.
                    await AsociarDocumentoAUbicacion(docModel.IdUbicacion, doc, dpCx);
                    if (doc.Header.EstadoValidar.TieneInconsistencias)
                    {
                        dpCx.Rollback();
                        return new InfoUbicacion() { EstadoValidar = doc.Header.EstadoValidar };
                    }

                    // Guardar propina
                    await ProcesarPropina(docModel.ValorPropinaABH, idItemPropina, doc, dpCx);

                    // fin
                    dpCx.Commit();
                    // PostProcesoConfirmar runs after the commit. ProcesarPropina throws when the
                    // tip leaves inconsistencies, so in that case neither the commit nor this call
                    // is reached.
                    await PostProcesoConfirmar(doc, null);
                }
                else
                {
                    dpCx.Rollback();
                    return new InfoUbicacion() { EstadoValidar = doc.Header.EstadoValidar };
                }

                // Retornar info ubicacion
                var infoUbic = await UbicacionFuncs.GetInfoUbicacion(docModel.IdUbicacion, dpCx, doc);

                // On success, the returned location info carries the invoice's own, header and
                // detail-line validation states merged into its own.
                infoUbic.EstadoValidar
                    .JoinSimple(doc.EstadoValidar)
                    .JoinSimple(doc.Header.EstadoValidar)
                    .JoinSimple(doc.Detail.Cast<IValidable>().ToList());
                return infoUbic;
            }
        }
        
        public async static Task ConfirmarReserva(DocModel docModel, DapperContext context)
        {
            using(var dpCx = Cx.Clone(context))
            {
                // Cargar doc desde cache
                var docReserva = await Cache.GetDocFromCache(docModel.IdDoc, dpCx);

                // Nothing happens when the cached reservation already has inconsistencies. The
                // method returns no value, so callers read the outcome from docModel: its ids and
                // its EstadoValidar.
                if (!docReserva.EstadoValidar.TieneInconsistencias)
                {
                    // Validar que sea una reserva de ubicación encontrada en configuración
                    var itemReserva = await GetItemReservaAsync(docModel, dpCx);

                    // Records whether the reservation was confirmed inside the try block; the
                    // restore step at the end passes this to PostProcesoDocumento.
                    var reservaConfirmado = false;
                    // Si aun no esta confirmado generar factura anticipada y recaudarla hasta que quede igual al valor del anticipo                
                    if (!docModel.EstadoValidar.HasError(Errors.ABH_ItemAnticipoReservaNoDefinido))
                    {

                        try
                        {
                            var idUbicacionPersonal =
                                await UbicacionFuncs.GetIdUbicacionPersonal(docModel.PersonId, TipoUbicacion.Cajero, dpCx);

                            // The advance invoice is built before the transaction begins.
                            // Confirming the reservation, saving the advance and collecting it
                            // then all run on the same transaction.
                            var docAnticipo = await CreateDocReservaAsync(docReserva, itemReserva, dpCx, docModel);
                            dpCx.BeginTransaction();

                            reservaConfirmado =
                                await ConfirmarDocumentoEnContextoExterno(docReserva, dpCx, false);

                            docAnticipo.Header.StrIdDocumentoReserva = docReserva.Header.StrIdDocumento;

                            var docAnti = await SaveProgramaticDocumentInExternalContext(docAnticipo, dpCx);

                            // Only payment rows with a positive NumValor are collected against the
                            // advance.
                            await RecaudarDocumentoPos(docAnticipo,
                                new ObservableCollection<Merlin_MediosPago>(docModel.MovimientoCaja.Where(x => x.NumValor > 0).ToList()),
                                dpCx, null, true);

                            // Fin
                            dpCx.Commit();
                            await PostProcesoConfirmar(docAnticipo, null);

                            // Both ids go back to the caller: IdDocConfirmado is the reservation
                            // and IdDocRespuesta is the advance invoice.
                            docModel.IdDocConfirmado = docReserva.Header.StrIdDocumento;
                            docModel.IdDocRespuesta = docAnticipo.Header.StrIdDocumento;
                            docModel.EstadoValidar.JoinSimple(docReserva.Header.EstadoValidar);
                            docModel.EstadoValidar.JoinSimple(docAnticipo.Header.EstadoValidar);
                        }
                        catch (Exception ex)
                        {
                            // An exception anywhere in the block rolls back and becomes an
                            // inconsistency on docModel.
                            dpCx.Rollback();
                            docModel.EstadoValidar.AddInconsistencia("", "EngineFuncs.ConfirmarReserva()", ex);
                        }

                        // Restaurar valores anteriores a la confirmacion
                        if (docModel.EstadoValidar.TieneInconsistencias)
                        {
                            // Runs when docModel ends with inconsistencies, whether from the catch
                            // or merged from either document's header. PostProcesoDocumento
                            // restores the reservation and is told whether it had been confirmed.
                            await PostProcesoDocumento(docReserva, true, reservaConfirmado);
                        }
                    }
                }
            }
        }

        public async static Task<InfoUbicacion> ProcesarAutoServicio(DocModel docModel, DapperContext context)
        {
            using(var dpCx = Cx.Clone(context))
            {
                var ok = false;
                // The order comes from the cache, and the invoice is created on the clone with
                // AutoServicio logistics before anything is confirmed.
                var docComanda = await Cache.GetDocFromCache(docModel.IdDoc, dpCx);
                var docFactura = await GetBaseFacturaAHB(docModel, LogisticaABH.AutoServicio, dpCx);
                var infoUbic = await UbicacionFuncs.GetInfoUbicacion(docModel.IdUbicacion, dpCx, docComanda);
                
                // Confirmar comanda
                await ConfirmarDocumento(docComanda, true);
                // The order is confirmed and added to the location first. The
                // DOCUMENTO_YaConfirmado error is then removed, so an order that was already
                // confirmed can still pass the validity check below.
                await UbicacionFuncs.AddDocument(docModel.IdUbicacion, docComanda.Header.StrIdDocumento, dpCx);
                docComanda.Header.EstadoValidar.RemoveError(Errors.DOCUMENTO_YaConfirmado);
                await PuedoModificarElDocumento(docComanda);

                // Invoicing goes ahead when the order is valid, or when its header carries only
                // the DOCUMENTO_Confirmando and DOCUMENTO_YaFueImpreso errors. Otherwise no
                // transaction is opened, and the failure reaches the caller through the merged
                // errors below.
                if (docComanda.IsValid || docComanda.Header.HasOnlyThisErrors(new List<Error>() {
                    Errors.DOCUMENTO_Confirmando, Errors.DOCUMENTO_YaFueImpreso
                }))
                {
                    // Facturar
                    dpCx.BeginTransaction();
                    try
                    {
                        // The order is attached first. If the header then has inconsistencies, the
                        // transaction rolls back without saving. Otherwise the invoice is saved
                        // with the location as its table, collected with the given cash movements,
                        // and the location is cleared.
                        await AgregarDocumentosAFactura(docFactura, new List<string> { docComanda.Header.StrIdDocumento }, new ProgresoTarea(), dpCx);
                        if (!docFactura.Header.EstadoValidar.TieneInconsistencias)
                        {
                            docFactura.Header.IntIdMesa = docModel.IdUbicacion;
                            await SaveProgramaticDocumentInExternalContext(docFactura, dpCx);
                            await RecaudarDocumentoPos(docFactura, docModel.MovimientoCaja, dpCx);
                            await UbicacionFuncs.LimpiarUbicacion(docModel.IdUbicacion, false, dpCx);

                            dpCx.Commit();
                            // EnviarDian runs only after the commit, and ok marks that the whole
                            // invoicing succeeded.
                            await EnviarDian(docFactura);
                            ok = true;
                        }
                        else
                            dpCx.Rollback();
                    }
                    catch (Exception ex)
                    {
                        infoUbic.EstadoValidar.AddInconsistencia("", "EngineFuncs.Abh.ProcesarAutoServicio()", ex);
                        dpCx.Rollback();
                    }
                    // ConfirmarDocumento on the invoice runs whether the transaction committed,
                    // rolled back or hit a caught exception.
                    await ConfirmarDocumento(docFactura, true);
                }

                // On success, non-functional errors are dropped from both documents and only the
                // invoice's states are merged. On failure, the order header's errors are merged as
                // well.
                if (ok)
                {
                    RemoveNonFunctionalErrors(docFactura);
                    RemoveNonFunctionalErrors(docComanda);
                    infoUbic.EstadoValidar
                        .JoinSimple(docFactura.EstadoValidar)
                        .JoinSimple(docFactura.Header.EstadoValidar)
                        .JoinSimple(docFactura.Detail.Cast<IValidable>().ToList());
                }
                else
                {
                    infoUbic.EstadoValidar
                        .JoinSimple(docFactura.EstadoValidar)
                        .JoinSimple(docFactura.Header.EstadoValidar)
                        .JoinSimple(docComanda.Header.EstadoValidar)
                        .JoinSimple(docFactura.Detail.Cast<IValidable>().ToList());
                }

                return infoUbic;
            }
        }

        public async static Task<EngineDocument> FacturarHabitacionAsync(int idUbicacion, decimal idTercero, decimal idTerceroCondicionesComerciales, decimal? valorPropina, List<string> comandas, RecargoHospedaje recargoHospedaje, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext dpCx)
        {
            var docDef = GetDocDefinitionFacturaABH();
            // A third party of 0 means the location's own NumIdTercero is used.
            docDef.Config.IdTercero = idTercero == 0 ? (await UbicacionFuncs.GetUbicacionInfo(idUbicacion, dpCx)).NumIdTercero : idTercero;
            docDef.Config.IdTerceroCondicionesComerciales = idTerceroCondicionesComerciales;
            docDef.Config.Credentials = dpCx.GetCredentials();

            decimal idItemPropina = await Cache.GetParmAsync<decimal>("NumIdConceptoPropina", dpCx);

            // Runs wholly on the given context and never begins, commits or rolls back a
            // transaction itself.
            var doc = await CreateDocument(docDef.Config, dpCx);

            await doc.PreferencesChanges();
            await AgregarDocumentosAFactura(doc, comandas, new ProgresoTarea(), dpCx);

            // When attaching the orders leaves inconsistencies, the invoice is returned unsaved
            // with its errors. Otherwise it is saved, collected, linked and given a tip, in that
            // order, so ProcesarPropina finds the table id that the link sets on the header.
            if (!doc.Header.EstadoValidar.TieneInconsistencias)
            {
                await SaveProgramaticDocumentInExternalContext(doc, dpCx);
                await RecaudarDocumentoPos(doc, movCaja, dpCx);
                await AsociarDocumentoAUbicacion(idUbicacion, doc, dpCx);
                // A null tip becomes 0, which ProcesarPropina skips.
                await ProcesarPropina(valorPropina.GetValueOrDefault(), idItemPropina, doc, dpCx);
            }

            return doc;
        }

        public async static Task<decimal> GetValorBasePropina(int idUbicacion, DapperContext context)
        {
            using(var dpCx = Cx.Clone(context))
            {   
                // Sums the order movement values and the tax values of every document linked to
                // the table. COALESCE makes each part 0 when there are no rows. UNION ALL keeps
                // both rows even when the two sums are equal, which UNION would collapse into one.
                // For example, orders of 40000 and taxes of 3200 give 43200.
                var cmd = @"select sum(Valor) 
from 
(
	select COALESCE(sum(NumValor),0) as Valor 
		from Merlin_Movimientos_Pedidos 
		where StrIdDocumento in( 
			select distinct StrIdDocumento 
				from Merlin_BR_Documentos_Mesa 
				where IntIdMesa = @IntIdMesa) 
	union all 
	select coalesce(sum(NumValorImpuesto),0) as Valor 
		from Merlin_Movimientos_Impuestos 
		where StrIdDocumento in( 
			select distinct StrIdDocumento 
				from Merlin_BR_Documentos_Mesa 
				where IntIdMesa = @IntIdMesa) 
) as t";
                var basePropina = (await dpCx.QueryAsync<decimal>(cmd, new { IntIdMesa = idUbicacion })).FirstOrDefault();
                return basePropina;
            }
        }

        private async static Task AsociarDocumentoAUbicacion(int idUbicacion, EngineDocument doc, DapperContext dpCx)
        {
            try
            {
                // The link row is inserted first. The header then gets the table and the user who
                // opened it, and only those two columns are updated. Any exception becomes an
                // inconsistency on the header instead of propagating, so callers must check
                // EstadoValidar.
                Merlin_Br_FacturasMesa _FacturasMesaWNT = new Merlin_Br_FacturasMesa
                {
                    IntIdMesa = idUbicacion,
                    IntIdComensal =  0,
                    StrIdDocumentoFactura = doc.Header.StrIdDocumento 
                };
                await dpCx.InsertAsync<Merlin_Br_FacturasMesa>(_FacturasMesaWNT);

                doc.Header.IntIdMesa = idUbicacion;
                doc.Header.StrUsuarioAtiende = await GetUsuarioAtiente(idUbicacion, dpCx);
                await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(g => new { g.IntIdMesa, g.StrUsuarioAtiende }));

            }
            catch (Exception ex)
            {
                doc.Header.EstadoValidar.AddInconsistencia("", "EngineFuncsABH.AsociarDocumentoAUbicacion()", ex);
            }
        }

        public async static Task<string> GetUsuarioAtiente(int idUbicacion, DapperContext dpCx)
        {
            using(var tmpCx = Cx.CloneOrDefault(dpCx))
            {
                // Reads the table's StrUsuarioAbre with WithNoLock; the result is null when no row
                // matches.
                return await tmpCx.Select<Merlin_BR_Mesas>(s => s.StrUsuarioAbre)
                    .WithNoLock()
                    .Where(x => x.IntIdMesa == idUbicacion)
                    .FirstOrDefaultAsync<string>();
            }
        }

        private async static Task ProcesarPropina(decimal valorPropina, decimal idItemPropina, EngineDocument doc, DapperContext dpCx)
        {
            if (valorPropina > 0)
            {
                // Crear item de propina
                await doc.PreferencesChanges();
                int pos = doc.Detail.Count();
                var itemPropina = await doc.API.AgregarExtras.AgregarItem(doc, pos, idItemPropina);
                doc.API.Versionamiento.SetCantidad(doc, pos, 1, new VersionProcess());
                doc.API.Versionamiento.SetValorUnitario(doc, pos, valorPropina, new VersionProcess());
                doc.EstadoValidar.RemoveError(Errors.DOCUMENTO_Actualizado);

                // Actualizar valor en factura propina
                Merlin_BR_Mesas ubic = new Merlin_BR_Mesas
                {
                    IntIdMesa = doc.Header.IntIdMesa.GetValueOrDefault(),
                    NumValorPropina = valorPropina
                };
                // Only the table's NumValorPropina column is updated, keyed by the header's table
                // id, or 0 when the header has none.
                await dpCx.UpdateAsync(ubic, ubic.GetMemberNames(g => g.NumValorPropina));

                // Remaining inconsistencies on the document throw with the validation text. In
                // FacturarUbicacionAsync this stops the flow before the commit.
                if (doc.EstadoValidar.TieneInconsistencias)
                    throw new Exception("" + doc.EstadoValidar);
            }
        }

        /// <summary>
        /// The header as the document model the API hands out: its id, the header itself and its
        /// table (location).
        /// </summary>
        public static DocModel GetDocModel(this Merlin_MovimientoDocumentosFacturacion_Enc header)
            => new DocModel { IdDoc = header.StrIdDocumento, DocInfo = header, IdUbicacion = header.IntIdMesa ?? 0 };

        /// <summary>
        /// What the user's preferences change on a new document: without a payment method of its own
        /// it takes the one the user last chose (PreferenciaMediosPago).
        /// </summary>
        public static async Task PreferencesChanges(this EngineDocument doc)
        {
            if (doc.IdMedioPago == 0)
                doc.IdMedioPago = await Funcs.GetPreferenceValue(PreferenciasUsuarioEnum.PreferenciaMediosPago, 0, doc.Context);
        }
    }
}
