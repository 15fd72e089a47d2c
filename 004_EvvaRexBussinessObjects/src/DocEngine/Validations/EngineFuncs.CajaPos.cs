/*
 * Handles the point-of-sale cash side of the document engine. It routes a document's collection by
 * module and credit concept, reads cut-off (corte X) state, and finds the payment methods and cash
 * box tied to this workstation. It also lists documents still pending confirmation or collection
 * and issues electronic transaction ids. The query helpers each run on a clone of the
 * DapperContext that is disposed when the method ends. GenerarMovimientoDeCaja writes through the
 * context it is given: it turns payment methods that carry a positive value into cash movements,
 * checks each with ValidarMovimientoCaja and reconciles them with the movements already on the
 * document.
 */
using EstadoCorteX = EvvaRex.Modelos.DataRepository.EstadoCorteX;
using Dapper;

using Newtonsoft.Json;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Tesoreria;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;


using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    public static partial class EngineFuncs
    {
        /// <summary>
        /// Entry point for collecting a POS document; anticipos and modoAnticipo are passed
        /// unchanged to whichever handler is chosen.
        /// </summary>
        public static async Task<string> RecaudarDocumentoPos(EngineDocument doc, ObservableCollection<Merlin_MediosPago> movCaja, DapperContext context,
            List<string> anticipos =  null, bool modoAnticipo = false)
        {
            string idDocRecaudo = null;
            // Rental documents always take their own path, whatever their transactional concept
            // says.
            if (doc.Config.Module == Modules.Alquileres)
                await Alquileres(doc, movCaja, context, anticipos, modoAnticipo);
            else
            {
                // Advance mode forces the normal path even for a credit concept, so ModoCredito
                // runs only when modoAnticipo is false and BitTransaccionCredito is true.
                if (modoAnticipo || !doc.Header.Merlin_ConceptosTransaccionales.BitTransaccionCredito)
                    await ModoNormal(doc, movCaja, context, anticipos, modoAnticipo);
                else
                    await ModoCredito(doc, movCaja, context, anticipos, modoAnticipo);
            }

            return idDocRecaudo;
        }

        /// <summary>
        /// Moves a POS document into receivables only when its cash movements belong to an open
        /// cut-off.
        /// </summary>
        public static async Task<EstadoProceso> TrasladarPosACxC(string idDoc, decimal idTercero, int diasVencimiento, DapperContext context)
        {
            var estado = new EstadoProceso();
            // Resolved first because the cut-off id feeds the correction step below.
            var estadoCorteX = await GetEstadoCorteXByDocAsync(idDoc, context); 
            // Minimal header carrying only the id, the third party (stored as the contract id) and
            // the document date read from the database.
            var doc = new Merlin_MovimientoDocumentosFacturacion_Enc()
            {
                StrIdDocumento = idDoc,
                NumIdContrato = idTercero,
                DatFechaDocumento =  await GetFechaDocByDocIdAsync(idDoc, context),
            };
            // When the document has no movement in an open cut-off, nothing is run and the new
            // EstadoProceso comes back as created.
            if(estadoCorteX.BitEstado)
            {
                var x = new NumerarCorreccionCaja(doc, diasVencimiento, estadoCorteX.NumIdCorteX, context);
                await x.EjecutarAsync();
            }

            return estado;
        }

        /// <summary>
        /// Finds the cut-off that holds the document's cash movements.
        /// </summary>
        public static async Task<EstadoCorteX> GetEstadoCorteXByDocAsync(string idDoc, DapperContext context)
        {
            using var dpCx = context.Clone();
            var cmd = @"SELECT Merlin_Movimientos_Caja.NumIdCorteX, Merlin_Movimientos_Caja_CteX_Enc.BitEstado   FROM Merlin_Movimientos_Caja INNER JOIN   Merlin_Movimientos_Caja_CteX_Enc ON Merlin_Movimientos_Caja.NumIdCorteX = Merlin_Movimientos_Caja_CteX_Enc.NumIdCorteX   WHERE StrIdDocumento = @StrIdDocumento";
            // One row per cash movement of the document, so a document paid with several methods
            // can return several rows.
            var estado = await dpCx.QueryAsync<EstadoCorteX>(cmd, new { StrIdDocumento = idDoc });
            // Keeps the first row whose cut-off has BitEstado true. For example, rows (corte 5,
            // false) and (corte 7, true) give corte 7.
            var estado2 = estado.Where(x => x.BitEstado).FirstOrDefault();
            // No rows at all, or only rows with BitEstado false, both end up as this default, so
            // callers never receive null.
            if(estado2 == null)
            {
                estado2 = new EstadoCorteX()
                {
                    BitEstado = false,
                    NumIdCorteX = null
                };
            }

            return estado2;
        }

        /// <summary>
        /// Builds the POS payment-method grid for the current workstation.
        /// </summary>
        public static async Task<List<Merlin_MediosPago>> GetMediosPagoPosAsync(DapperContext context)
        {
            using var dpCx = context.Clone();
            // The SQL looks up the cash box whose StrEstacionAsociada matches the machine name and
            // uses 0 when there is none. It returns each method with IntOrdenPos above zero, in
            // that order, stamped with the box id, nature 'D' and value 0, ready for the user to
            // fill in.
            var cmd = @"  declare @IntIdCaja int   select @IntIdCaja = IntIdcaja from Merlin_cajas where StrEstacionAsociada = @machineName  if (@IntIdCaja is null)      set @IntIdCaja = 0  select @IntIdCaja as IntIdCaja, IntIdmedioPago, StrDescripcionMedioPago, BitCapturaDetalle, IntOrdenPos, 'D' StrIdCr_Db , 0 as NumValor, BitDebito, BitCredito, BitEfectivo, BitCheque, BitConsignacion      from Merlin_MediosPago      where IntOrdenPos > 0      order by IntOrdenPos";
            var medios = await dpCx.QueryAsync<Merlin_MediosPago>(cmd, new { machineName = context.Credentials.MachineName });
            return medios.ToList();
        }



        /// <summary>
        /// Loads the document's cash movements together with their cash box and payment method.
        /// </summary>
        public static async Task<List<Merlin_Movimientos_Caja>> GetDetalleCajaByDocId(string idDoc, DapperContext context)
        {
            using var dpCx = context.Clone();
            // The _SplitPoint_ aliases mark where Dapper starts the next object in each row. The
            // inner joins drop any movement whose box or method row is missing.
            var cmd = @"SELECT Merlin_Movimientos_Caja.*, 		Merlin_cajas.IntIdCaja as _SplitPoint_, 		Merlin_cajas.*, 		Merlin_MediosPago.IntIdmedioPago as _SplitPoint_, 		Merlin_MediosPago.* FROM   Merlin_Movimientos_Caja INNER JOIN        Merlin_cajas ON Merlin_Movimientos_Caja.IntIdCaja = Merlin_cajas.IntIdCaja INNER JOIN        Merlin_MediosPago ON Merlin_Movimientos_Caja.IntIdmedioPago = Merlin_MediosPago.IntIdmedioPago WHERE  (Merlin_Movimientos_Caja.StrIdDocumento = @StrIdDocumento ) ";
            // Multi-map overload: the type array lists the three objects in column order, the
            // lambda attaches box and method to the movement, and the trailing arguments are no
            // transaction, buffered results and the split column name.
            var movCaja = await dpCx.QueryAsync<Merlin_Movimientos_Caja>(cmd,
                new[] { typeof(Merlin_Movimientos_Caja), typeof(Merlin_cajas), typeof(Merlin_MediosPago) },
                objects => { var x = (Merlin_Movimientos_Caja)objects[0]; x.Merlin_cajas = (Merlin_cajas)objects[1]; x.Merlin_MediosPago = (Merlin_MediosPago)objects[2]; return x;
                }, new { StrIdDocumento = idDoc }, null, true, "_SplitPoint_");
            
            return movCaja.ToList();
        }

        /// <summary>
        /// Returns the cash box associated with this machine name, or null.
        /// </summary>
        public static async Task<Merlin_cajas> GetCajaAsociadaAsync(DapperContext context)
        {
            using var dpCx = context.Clone();
            var caja = await dpCx.Select<Merlin_cajas>().WithNoLock().Where<Merlin_cajas>(x => x.StrEstacionAsociada ==
                context.Credentials.MachineName).FirstOrDefaultAsync();
            // When no box is associated, the workstation is registered in segu_Estaciones if it is
            // not there yet. The method still returns null in that case.
            if(caja == null)
            {
                var cmd = @"   declare @ExisteEstacion char(128) 
   select @ExisteEstacion = StrNombreEstacion from segu_Estaciones where StrNombreEstacion = @StrNombreEstacion 
   if (@ExisteEstacion is null) begin 
       insert into segu_Estaciones 
       (StrNombreEstacion , StrUsuarioRegistra , DatFecharegistra , StrUsuarioUltimo       , DatFechaUltimoAcceso) 
        values 
       (@StrNombreEstacion, @StrUsuarioRegistra, GetDate()        , @StrUsuarioRegistra    , GetDate()) 
   end 
";
                // Registering and last-access users are both the current user, and the server
                // clock supplies both dates.
                await dpCx.ExecuteAsync(cmd, new { StrNombreEstacion = context.Credentials.MachineName, StrUsuarioRegistra = context.UserName });
            }
            return caja;
        }



        /// <summary>
        /// Lists unannulled documents of one module whose document type equals the StrDummieDoc
        /// parameter.
        /// </summary>
        public static async Task<List<DummieInfo>> DocsSinConfirmarByModuleAsync(bool todos, Modules modulo, DapperContext context)
        {
            using var dpCx = context.Clone();
            // The parameter is read through the cache as an int and compared with IntIdDocumento.
            var idDummie = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetParmAsync<int>("StrDummieDoc", dpCx, false);
            var cmd = @"SELECT 
    dbo.Merlin_fn_ReducirIdDocumentoV3(Enc.StrIdDocumentoFinal,14) as StrIdDocumentoFinal, 
    Enc.StrIdDocumento, 
    Enc.DatFechaDocumento, 
    Enc.NumIdContrato as NumIdtercero, 
    Enc.IntIdMesa as IdUbicacion, 
    Ter.StrNombreUsuario, 
    Enc.StrUsuarioGenera, 
    Enc.DatFechaGenera, 
    Mod.StrDescripcion as NombreModulo, 
    dbo.Merlin_fn_ReducirIdDocumentoV3(Enc.StrIdDocumento,14) as IdDocReducido, 
    Enc.StrEstacionDeTrabajo as EstacionTrabajo, 
    Enc.IntIdModulo 
FROM dbo.Merlin_MovimientoDocumentosFacturacion_Enc AS Enc 
    left outer join dbo.Merlin_Contratos as Ter ON Ter.NumIdContrato = Enc.NumIdContrato 
    left outer join dbo.Merlin_Modulos AS Mod ON Mod.IntIdModulo = Enc.IntIdModulo 
where IntIdDocumento =  @IdDummie 
    and Enc.IntIdModulo in (@IdModulo ) 
    and Enc.BitEstadoAnulado = 0 
";
            if (!todos)
                cmd += "    and Enc.StrEstacionDeTrabajo = @StrEstacionDeTrabajo ";

            var recaudar = await dpCx.QueryAsync<DummieInfo>(cmd, new { StrEstacionDeTrabajo = context.MachineName, IdDummie = idDummie, IdModulo = (int)modulo});
            return recaudar.ToList();

        }

        /// <summary>
        /// Lists unannulled documents with no collection date in modules 17 and 18, optionally
        /// limited to this workstation.
        /// </summary>
        public static async Task<List<DummieInfo>> FacturasPosSinRecaudar(bool todos, DapperContext context)
        {
            using var dpCx = context.Clone();
            var cmd = @"SELECT 
    dbo.Merlin_fn_ReducirIdDocumentoV3(Enc.StrIdDocumentoFinal,14) as StrIdDocumentoFinal, 
    Enc.StrIdDocumento, 
    Enc.DatFechaDocumento, 
    Enc.NumIdContrato as NumIdtercero, 
    Enc.IntIdMesa as IdUbicacion, 
    Ter.StrNombreUsuario, 
    Enc.StrUsuarioGenera, 
    Enc.DatFechaGenera, 
    Mod.StrDescripcion as NombreModulo, 
    dbo.Merlin_fn_ReducirIdDocumentoV3(Enc.StrIdDocumentoFinal,14) as IdDocReducido, 
    Enc.StrEstacionDeTrabajo as EstacionTrabajo, 
    Enc.IntIdModulo 
FROM dbo.Merlin_MovimientoDocumentosFacturacion_Enc AS Enc with (nolock) 
    left outer join dbo.Merlin_Contratos as Ter with (nolock) ON Ter.NumIdContrato = Enc.NumIdContrato 
    left outer join dbo.Merlin_Modulos AS Mod with (nolock) ON Mod.IntIdModulo = Enc.IntIdModulo 
where DatFechaRecaudo is null 
    and Enc.IntIdModulo in (17,18) 
    and Enc.BitEstadoAnulado = 0 
";
            // Same workstation filter as DocsSinConfirmarByModuleAsync.
            if (!todos)
                cmd += "    and Enc.StrEstacionDeTrabajo = @StrEstacionDeTrabajo ";

            var recaudar = await dpCx.QueryAsync<DummieInfo>(cmd, new { StrEstacionDeTrabajo = context.MachineName });
            return recaudar.ToList();

        }

        /// <summary>
        /// Returns the document's electronic transaction id, assigning and saving a new one the
        /// first time.
        /// </summary>
        public static async Task<string> GetIdTransaccionElectronica(Validable vld, string idDoc, DapperContext context)
        {
            using var dpCx = context.Clone();
            var doc = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetDocFromCache(idDoc, context);
            // A document that already has an id returns it straight away, so repeat calls do not
            // use up another number.
            if (!string.IsNullOrEmpty(doc?.Header.IdTransaccionElectronica))
                return doc.Header.IdTransaccionElectronica;

            // A missing document is recorded on vld and the method returns null.
            vld.HandleError(doc == null, EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_DocumentoNoExiste);
            if (doc == null)
                return null;
            // Module parameters that name the document type used to number electronic
            // transactions.
            var tdocTransElect = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)EvvaRex.Modelos.Shared.Enums.Modules.TransaccionesElectronicas, context);
            // When the module has no document type yet, type "ZZZZ" is created, linked to the
            // module, and the parameters are read again.
            if(tdocTransElect == null)
            {
                var tdoc = await TipoDocFuncs.CrearTipoDocumento("ZZZZ", "TRANSACCIONES ELECTRONICAS", dpCx);
                await TipoDocFuncs.AsociarDocumentoAModuloAsync(tdoc, 
                    EvvaRex.Modelos.Shared.Enums.Modules.TransaccionesElectronicas, 
                    dpCx);
                tdocTransElect = await EvvaRex.BussinessObjects.CacheInfo.Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)EvvaRex.Modelos.Shared.Enums.Modules.TransaccionesElectronicas, context, true);
            }

            // Takes the next number from that document type; IntIdDocumento is expected to be set
            // once the module row exists.
            var idTrans = await GetNextDocumentIdAsync(tdocTransElect.IntIdDocumento!.Value, dpCx);
            doc.Header.IdTransaccionElectronica = idTrans.StrIdDocumento;
           // Only the IdTransaccionElectronica column is updated, leaving the other header fields
           // as they are in the database.
           await dpCx.UpdateAsync(doc.Header, doc.Header.GetMemberNames(g => new { g.IdTransaccionElectronica }));
            return idTrans.StrIdDocumento;

        }

        #region TESORERIA

        /// <summary>
        /// Records the mode on the treasury object and returns the document definition for it.
        /// </summary>
        public static EvvaRex.BussinessObjects.Engine.EngineDocDefinition
            GetDocDefinitionByModo(this EvvaRex.Modelos.Shared.Tesoreria.TesoreriaObject tesoreria,
            EvvaRex.Modelos.Shared.Tesoreria.ModosTesoreriaEnum modo)
        {
            // Set before the switch, so an unsupported mode is still stored on the object when the
            // exception is thrown.
            tesoreria.ModoTransaccion = modo;
            switch (modo)
            {
                case EvvaRex.Modelos.Shared.Tesoreria.ModosTesoreriaEnum.CruceCuentas:
                    return GetDocDefinitionCruceDeCuentas();

                case EvvaRex.Modelos.Shared.Tesoreria.ModosTesoreriaEnum.OtrosIngresos:
                    return GetDocDefinitionOtrosIngresos();

                case EvvaRex.Modelos.Shared.Tesoreria.ModosTesoreriaEnum.OtrosEgresos:
                    return GetDocDefinitionOtrosEgresos();

                case EvvaRex.Modelos.Shared.Tesoreria.ModosTesoreriaEnum.AnticiposCxC:
                    return GetDocDefinitionAnticiposCxC();

                case EvvaRex.Modelos.Shared.Tesoreria.ModosTesoreriaEnum.AnticiposCxP:
                    return GetDocDefinitionAnticiposCxP();
                default:
                    // Only the five listed modes have definitions; any other value ends here.
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Attaches a document to the treasury object and keeps its totals up to date while the
        /// document changes.
        /// </summary>
        public static void AgregarDocumento(this EvvaRex.Modelos.Shared.Tesoreria.TesoreriaObject tesoreria, EngineDocument doc)
        {
            if (tesoreria == null)
                throw new ArgumentNullException(nameof(tesoreria));

            if (tesoreria.Documento is EngineDocument docViejo)
                docViejo.DocumentChanged -= (s, e) => { };

            tesoreria.Documento = doc;
            // Only changes whose changed object is a MovimientoBase trigger Totalizar; other
            // change events are ignored.
            doc.DocumentChanged += (s, e) =>
            {
                if(e is EngineDocument.DocumentChangedEventArgs cargs)

                {
                    var move = cargs.ChangedObject as MovimientoBase;
                    if(move != null)
                    {
                        Totalizar(tesoreria, null);
                    }              
                }
            };
        }

        #endregion


        /// <summary>
        /// Turns the payment methods into cash movements for the document and returns the ones
        /// built in this call.
        /// </summary>
        private static async Task<List<Merlin_Movimientos_Caja>> GenerarMovimientoDeCaja(EngineDocument doc, 
            ObservableCollection<Merlin_MediosPago> mediosPago, DapperContext context, bool modoAnticipo, 
            bool forceSave = false)
        {
            var movCajaFinal = new List<Merlin_Movimientos_Caja>();

            // If this returns null, the whole block is skipped. The method then only makes sure
            // MovimientoCaja exists and returns an empty list.
            var actuales = await GetMovimientosCajaActualesAsync(doc, context);
            if (actuales != null)
            {
                try
                {
                    // Methods with zero or negative value are skipped. For example, cash 50000 and
                    // card 0 produce a single cash movement.
                    foreach (Merlin_MediosPago medioPago in mediosPago.Where(x => x.NumValor > 0))

                    {
                        // si el medio ya existe, actualizarlo para que conserve los datos que haya modificado el usuario                     


                        Merlin_Movimientos_Caja newMov = (await
                            actuales.BuscarMovimientoEnLista(doc, medioPago, context, modoAnticipo));

                        // Runs before persistence, so StrIdMedioPago is already cut to 200
                        // characters when it is saved.
                        ValidarMovimientoCaja(newMov);
                        // Replicated processing, or forceSave, writes each movement at once.
                        // NumIdTransaccion 0 means the row has not been saved yet, so it is
                        // inserted; otherwise it is updated.
                        if (doc.Config.ModoProcesamiento == ModoProcesamiento.Replicado || forceSave)
                        {
                            if (newMov.NumIdTransaccion == 0)
                                await context.InsertAsync(newMov);
                            else
                                await context.UpdateAsync(newMov);
                        }
                        // Collected in every mode, so non-replicated callers still get the
                        // movements to save later.
                        movCajaFinal.Add(newMov);
                    }
                    // elimina lo que suban de actual y guarda lo otro
                    foreach (var mov in actuales)
                    {
                        // Each entry left in actuales is deleted from the database only in
                        // replicated mode. It is always removed from the document's collection
                        // without raising change notifications.
                        if(doc.Config.ModoProcesamiento == ModoProcesamiento.Replicado)
                            await context.DeleteEntityAsync(mov);
                        doc.MovimientoCaja.RemoveSilent(mov);
                    }
                    // guarda en la tabla pendiente.
                    if (doc.Config.ModoProcesamiento == ModoProcesamiento.Replicado)
                    {
                        // Clears any earlier pending-state row for this document before inserting
                        // the new one, so at most one is added per call.
                        await context.Delete().WhereIn<Merlin_EstadosPendientes>(x => x.IdDocumento ==  doc.Header.StrIdDocumento).IfExists()
                        .ExecuteAsync();
                        var pp = new Merlin_EstadosPendientes()
                        {
                            IdDocumento = doc.Header.StrIdDocumento,
                            IdDocumentoFinal = doc.Header.StrIdDocumentoFinal,
                            IntIdConceptoTransaccional = doc.Header.IntIdConceptoTransaccional,
                            PackageIdentifier = doc.Header.PackageIdentifier,
                            StrEstacionDeTrabajo = context.MachineName,
                            BitExistenMediosPago = true,
                        };
                        // Records that the document now has payment methods, together with its
                        // ids, concept, package and workstation.
                        await context.InsertAsync(pp);
                    }

                }
                catch (Exception ex)
                {
                    // Any failure in the block becomes a documents inconsistency on the header
                    // instead of propagating. Writes done before the failure stay, and the
                    // movements built so far are still added below.
                    doc.Header.EstadoValidar.AddInconsistencia("",
                        "EngineFuncs.Tesoreria.GenerarMovimientoDeCaja()",
                ex, TipoInconsistencia.CatchException, GrupoInconsistencias.Documentos);
                }

            }
            // Created when absent so the AddRange below has a target even when no movements were
            // built.
            doc.MovimientoCaja = doc.MovimientoCaja ?? new AsyncObservableCollection<Merlin_Movimientos_Caja>();
            doc.MovimientoCaja.AddRange(movCajaFinal);
            return movCajaFinal;

        }

        /// <summary>
        /// Normalizes a cash movement and records a validation error for each required field that
        /// is missing.
        /// </summary>
        public static void ValidarMovimientoCaja(Merlin_Movimientos_Caja mov)
        {
            
            // Keeps only the first 200 characters; StrIdMedioPago must not be null here, or Take
            // throws.
            mov.StrIdMedioPago = string.Concat(mov.StrIdMedioPago.Take(200)); // acorta anticipos

            // Each check passes its condition to HandleError, so one movement can collect several
            // errors: box, payment method, concept and debit/credit nature.
            mov.EstadoValidar.HandleError(mov.IntIdCaja == 0, EvvaRex.Modelos.Shared.Base.Errors.TESORERIA_CajaBancoRequerida);
            mov.EstadoValidar.HandleError(mov.IntIdmedioPago == 0, EvvaRex.Modelos.Shared.Base.Errors.TESORERIA_MedioPagoRequerido);
            mov.EstadoValidar.HandleError(mov.IntIdConceptoTransaccional == 0, EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_DocumentoSinConceptoTransaccion);            
            mov.EstadoValidar.HandleError(string.IsNullOrEmpty(mov.StrIdCr_Db), EvvaRex.Modelos.Shared.Base.Errors.DOCUMENTO_NaturalezaCrDb);
        }





    }
}
