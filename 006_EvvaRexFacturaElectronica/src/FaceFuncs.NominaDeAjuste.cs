/*
 * Reads payroll rows from an Excel sheet, writes payroll documents as XML, and builds and
 * transmits electronic payroll adjustment notes that replace or delete an earlier payroll
 * document. The task factories return unstarted tasks that load the base document, gather the
 * employee, company, detail and payment dates with GetInfoNominaEvvaRexByContratoAsync, and pass
 * them to SendNominaIndividualDeAjusteAsync. That method creates and saves a new engine document
 * linked to the base one, sends it, and logs the change when the response code is "00". Most
 * methods work on a cloned DapperContext that they dispose themselves. XML output chooses between
 * the individual and the adjustment payload and reuses one XmlSerializer per type from a shared,
 * locked cache.
 */
using Dapper;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.FacturaElectronica.Nomina;
using EvvaRex.FacturaElectronica.Nomina.Types;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Engine;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.FACE;
using EvvaRex.Modelos.Shared.Nomina;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;
using Serilog;
using EvvaRex.BussinessObjects.Notifications;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using EvvaRex.BussinessObjects.Tercero;
using System.ServiceModel;
using UblSharp.UnqualifiedDataTypes;
using UblSharp;
using UblSharp.CommonAggregateComponents;
using EvvaRex.BussinessObjects.Nomina;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {
        /// <summary>
        /// Reads the whole sheet synchronously and returns one template per non-empty row, in sheet
        /// order. Each field is looked up by the name of the matching template property, so
        /// renaming a property changes which column is read. The context argument is not used in
        /// the body.
        /// </summary>
        public static async Task<List<NominaExcelTemplate>> ImportarPlantillaFromExcelSheetAsync(string pathToExcelFile, ProgresoTarea progreso, DapperContext context)
        {
            // A missing file fails fast with the path attached, before any progress reporting
            // starts.
            if (!File.Exists(pathToExcelFile)) throw new FileNotFoundException("Excel file not found.", pathToExcelFile);

            List<NominaExcelTemplate> items = new List<NominaExcelTemplate>();

            using (WorkSheetInfo ws = ExcelExtensions.GetSheetInfo(pathToExcelFile, null))
            {
                // A sheet with no worksheet or no used range gives an empty list, and in that case
                // progress is never started or finished.
                if (ws.ExcelWorksheet == null || ws.ExcelWorksheet.Dimension == null)
                    return items;

                // Progress is sized from the sheet's total row count before the loop, and every
                // row, empty or not, later reports exactly one update.
                progreso?.IniciarProgreso(ws.TotalRows);

                for (int row = ws.StartRow; row <= ws.EndRow; row++)
                {
                    // All columns are read before the emptiness check below, so every row passes
                    // through the typed readers, including rows that are then skipped. FechaRetiro
                    // is the only value read as a nullable date.
                    NominaExcelTemplate item = new NominaExcelTemplate
                    {
                        Item = ws.GetValue<int>(row, nameof(NominaExcelTemplate.Item)),
                        Genero = ws.GetValue<string>(row, nameof(NominaExcelTemplate.Genero)),
                        TipoIdentificacion = ws.GetValue<string>(row, nameof(NominaExcelTemplate.TipoIdentificacion)),
                        NumeroIdentificacion = ws.GetValue<string>(row, nameof(NominaExcelTemplate.NumeroIdentificacion)),
                        PrimerNombre = ws.GetValue<string>(row, nameof(NominaExcelTemplate.PrimerNombre)),
                        SegundoNombre = ws.GetValue<string>(row, nameof(NominaExcelTemplate.SegundoNombre)),
                        PrimerApellido = ws.GetValue<string>(row, nameof(NominaExcelTemplate.PrimerApellido)),
                        SegundoApellido = ws.GetValue<string>(row, nameof(NominaExcelTemplate.SegundoApellido)),
                        
                        TipoTrabajador = ws.GetValue<string>(row, nameof(NominaExcelTemplate.TipoTrabajador)),
                        SubtipoTrabajador = ws.GetValue<string>(row, nameof(NominaExcelTemplate.SubtipoTrabajador)),
                        AltoRiesgoPension = ws.GetValue<bool>(row, nameof(NominaExcelTemplate.AltoRiesgoPension)),

                        CodigoLugarTrabajo = ws.GetValue<string>(row, nameof(NominaExcelTemplate.CodigoLugarTrabajo)),
                        DireccionVivienda = ws.GetValue<string>(row, nameof(NominaExcelTemplate.DireccionVivienda)),

                        TipoContrato = ws.GetValue<string>(row, nameof(NominaExcelTemplate.TipoContrato)),
                        SalarioIntegral = ws.GetValue<bool>(row, nameof(NominaExcelTemplate.SalarioIntegral)),
                        
                        FechaIngreso = ws.GetValue<DateTime>(row, nameof(NominaExcelTemplate.FechaIngreso)),
                        FechaRetiro = ws.GetNullableDate(row, nameof(NominaExcelTemplate.FechaRetiro)),

                        SalBasico = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.SalBasico)),
                        HorasTurno = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HorasTurno)),
                        AuxTpte = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.AuxTpte)),

                        Basico = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.Basico)),

                        HRN = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HRN)),
                        HED = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HED)),
                        HEN = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HEN)),
                        HRDDF = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HRDDF)),
                        HRNDF = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HRNDF)),
                        HEDDF = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HEDDF)),
                        HENDF = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.HENDF)),
                        OtrosIngresos = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.OtrosIngresos)),

                        IncapComun = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.IncapComun)),
                        IncapProfesional = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.IncapProfesional)),
                        IncapLaboral = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.IncapLaboral)),
                        Vacaciones = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.Vacaciones)),
                        DiasVacaciones = ws.GetValue<int>(row, nameof(NominaExcelTemplate.DiasVacaciones)),
                        VacacCompensandas = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.VacacCompensandas)),
                        DiasVacacCompensandas = ws.GetValue<int>(row, nameof(NominaExcelTemplate.DiasVacacCompensandas)),

                        Pagado = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.Pagado)),
                        FormaPago = ws.GetValue<int>(row, nameof(NominaExcelTemplate.FormaPago)),
                        MedioPago = ws.GetValue<int>(row, nameof(NominaExcelTemplate.MedioPago)),
                        Cuenta = ws.GetValue<string>(row, nameof(NominaExcelTemplate.Cuenta)),
                        TipoCuenta = ws.GetValue<int>(row, nameof(NominaExcelTemplate.TipoCuenta)),
                        Banco = ws.GetValue<string>(row, nameof(NominaExcelTemplate.Banco)),

                        EPS = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.EPS)),
                        Pension = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.Pension)),
                        Prestamo = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.Prestamo)),
                        Libranza = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.Libranza)),
                        OtrasDeducciones = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.OtrasDeducciones)),
                        DeduccionPorEmbargo = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.DeduccionPorEmbargo)),

                        Cesantias = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.Cesantias)),
                        InteresesCesantias = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.InteresesCesantias)),
                        PrimaLegal = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.PrimaLegal)),
                        CantidadDiasPrimaLegal = ws.GetValue<decimal>(row, nameof(NominaExcelTemplate.CantidadDiasPrimaLegal))
                    };

                    // Empty rows are dropped, yet still report progress (labelled with the row
                    // number) so the bar keeps advancing.
                    if (ws.IsRowEmpty(row))
                    {
                        progreso?.ActualizarProgreso(row.ToString()); // saltar fila vacía
                        continue;
                    }

                    items.Add(item);
                    // The update is labelled with the employee's identification number, or with
                    // the row number when that cell is null; for example, row 7 with no
                    // identification reports "7".
                    progreso?.ActualizarProgreso(item.NumeroIdentificacion ?? row.ToString());
                }

                progreso?.FinalizarProgreso();
            }

            // Everything above runs synchronously on the caller's thread; the yield only makes the
            // method complete asynchronously before it returns the list.
            await Task.Yield();

            return items;
        }

        /// <summary>
        /// Serializes the payload into a new text file, overwriting any existing file, and can then
        /// post-process that file on disk.
        /// </summary>
        public static void Save(IFaceDoc document, string fileName, bool writeXsiSchemaLocation)
        {
            // Both writers must be disposed, which flushes and closes the file, before the
            // post-processing step below reopens it by name.
            using (var writer = File.CreateText(fileName))
            using (var xmlWriter = XmlWriter.Create(writer, s_xmlWriterSettings))
            {
                Save(document, xmlWriter);
            }

            if (writeXsiSchemaLocation)
            {
                WriteXsiSchemaLocation(fileName);
            }
        }
        
        /// <summary>
        /// Reloads the saved file into an XmlDocument, adds a namespace declaration attribute to
        /// the root element, and writes the whole file back in place. It is only called after the
        /// file is complete.
        /// </summary>
        public static void WriteXsiSchemaLocation(string fileName)
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.Load(fileName);

            var rootElement = xmlDoc.DocumentElement;
            rootElement.SetAttribute("xmlns:xs", "http://www.w3.org/2001/XMLSchema-instance");

            xmlDoc.Save(fileName);
        }

        /// <summary>
        /// Only one payload is written: NominaIndividual wins when it is set, otherwise
        /// NominaIndividualDeAjuste is used. When both are null, the GetType call on the adjustment
        /// payload throws NullReferenceException.
        /// </summary>
        public static void Save(IFaceDoc document, XmlWriter writer)
        { 
            if (document is null) throw new ArgumentNullException(nameof(document));
            if (writer is null) throw new ArgumentNullException(nameof(writer));

            // The serializer is picked from the runtime type of the chosen payload, so each
            // concrete payload type gets its own cached serializer.
            XmlSerializer serializer = document.NominaIndividual != null ? GetSerializer(document.NominaIndividual.GetType()) : GetSerializer(document.NominaIndividualDeAjuste.GetType());

            if (document.NominaIndividual != null)
                serializer.Serialize(writer, document.NominaIndividual);
            else
                serializer.Serialize(writer, document.NominaIndividualDeAjuste);
        }

        /// <summary>
        /// Returns one XmlSerializer per type, creating it on first request and reusing it
        /// afterwards.
        /// </summary>
        public static XmlSerializer GetSerializer(Type type)
        {
            XmlSerializer xmlSz;
            // The cache is static and shared by every caller, so the lookup and the insert happen
            // under one lock; this way two threads asking for a new type cannot both add an entry.
            lock (s_typeCache)
            {
                if (!s_typeCache.TryGetValue(type, out xmlSz))
                {
                    xmlSz = new XmlSerializer(type);
                    s_typeCache[type] = xmlSz;
                }
            }
            return xmlSz;
        }

        /// <summary>
        /// The adjustment is built for the contract stored on the document being replaced. No
        /// validator or notification is passed, and the base document's own id becomes the document
        /// to replace.
        /// </summary>
        public static Task GetTaskNominaDeReemplazo(string peridoReporte, string idDocumentoReemplazar, Ambiente ambiente, DapperContext context)
        {
            // The task is created but not started, so the caller must call Start. It runs the
            // sending to its end, so it completes when sending ends and faults with its exception.
            return new Task(() => ReemplazarAsync().GetAwaiter().GetResult());

            async Task ReemplazarAsync()
            {
                // IdContratoNomina.Value throws InvalidOperationException when the loaded header
                // has no contract.
                Merlin_MovimientoDocumentosFacturacion_Enc doc = await context.GetByIdAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(idDocumentoReemplazar);

                await SendNominaIndividualDeAjusteAsync(
                    await GetInfoNominaEvvaRexByContratoAsync(null, peridoReporte, doc.IdContratoNomina.Value, Modules.NominaElectronica, null, context),
                    TipoNotaAjusteNomina.Reemplazar,
                    doc.StrIdDocumento,
                    context,
                    ambiente);
            }
        }

        /// <summary>
        /// Runs the deletion with a progress notification. An eligibility check comes first; the
        /// note is sent and the notification is closed as ended or as error only when that check
        /// passes.
        /// </summary>
        public static Task GetTaskEliminarNomina(string periodoReporte, string idDocumento, Ambiente ambiente, DapperContext context)
        {
            // The returned task is not started; the caller must start it, and it completes when
            // the deletion note has been sent, faulting with its exception.
            return new Task(() => EliminarAsync().GetAwaiter().GetResult());

            async Task EliminarAsync()
            {
                // The clone is owned by this task and disposed in the finally block, even if a
                // step throws.
                DapperContext dpCx = Cx.Clone(context);

                try
                {
                    var ter = await TerceroFuncs.GetTerceroDeUnDocumento(idDocumento, dpCx);

                    var doc = await EngineFuncs.GetDocHeaderByIdAsync(idDocumento, dpCx);
                    Validable vld = new Validable();

                    // The notification is created, given the same label as title and description,
                    // and saved before any check runs, so it shows up even when deletion is
                    // refused.
                    var notification = await LocalNotificationFuncs.SaveChangesAsync(
                        LocalNotificationFuncs.ChangeDescriptionTo(
                            LocalNotificationFuncs.NewTitle(
                                LocalNotificationFuncs.Create(
                                    Notification.EliminandoNomina,
                                    idDocumento,
                                    dpCx),
                                Labels.NOMINA_EliminandoNomina),
                            Labels.NOMINA_EliminandoNomina));

                    // When this returns false, the check has already marked the notification as an
                    // error, so nothing else is recorded here.
                    if (await SePuedeGenearNotaAjusteNominaAsync(vld, doc, notification, dpCx))
                    {
                        FACENominaInfo nomina = await GetInfoNominaEvvaRexByContratoAsync(vld, periodoReporte, doc.IdContratoNomina.Value, Modules.NominaElectronica, notification, dpCx);
                        var codigoRta = await SendNominaIndividualDeAjusteAsync(nomina, TipoNotaAjusteNomina.Eliminar, idDocumento, dpCx, ambiente);

                        // "00" is the success code. Any other value, including the null returned
                        // when the replaced document has no employee, closes the notification as
                        // an error whose text names the document id.
                        if (codigoRta != "00")
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToError(notification), $"{Labels.NOMINA_HuboUnErrorTransmitirLaNomina}: {idDocumento}");
                        else
                            await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToEnded(notification), Labels.HasCompleted);
                    }
                }
                finally
                {
                    if (dpCx is not null) dpCx.Dispose();
                }

            }
        }

        /// <summary>
        /// Sends the plain individual payroll, not an adjustment note, for one contract and period,
        /// using a context clone that is disposed when the inner method ends.
        /// </summary>
        public static Task GetTaskEnviarNominaPorTercero(string periodoReporte, decimal idContratoNomina, Ambiente ambiente, DapperContext context)
        {
            // The task is not started here, and it completes when sending ends, faulting with its
            // exception.
            return new Task(() => EnviarAsync().GetAwaiter().GetResult());

            async Task EnviarAsync()
            {
                using DapperContext dpCx = Cx.Clone(context);

                FACENominaInfo nomina = await GetInfoNominaEvvaRexByContratoAsync(null, periodoReporte, idContratoNomina, Modules.NominaElectronica, null, dpCx);
                var codigoRta = await SendNominaIndividualAsync(nomina, dpCx, ambiente);
            }
        }

        /// <summary>
        /// Decides whether an adjustment note may be generated for doc. Each failed rule is
        /// recorded on vld, and any recorded inconsistency turns the notification into an error
        /// before false is returned.
        /// </summary>
        private static async Task<bool> SePuedeGenearNotaAjusteNominaAsync(IValidable vld, Merlin_MovimientoDocumentosFacturacion_Enc doc, NotificationInfo notification, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);

            // Only documents whose payroll state is 1 accept a note; GenerarDocumentoAjusteNomina
            // and GetAjusteEngineDocumentAsync give every new note state 1 as well.
            vld.EstadoValidar.HandleError(doc.EstadoDocumentoNomina != 1, Errors.NOMINA_DocumentoNoAplicaNotaAjuste);

            // Looks for a document whose base-note id points at this one; if there are several,
            // only the first row returned is checked.
            var yaTieneNota = (await dpCx.QueryAsync<Merlin_MovimientoDocumentosFacturacion_Enc>(@"select *    from Merlin_MovimientoDocumentosFacturacion_Enc    where StrIdDocumentoBaseNota = @IdDocumentoBase", new { IdDocumentoBase = doc.StrIdDocumento })).FirstOrDefault();

            if (yaTieneNota != null) // Ya tiene nota de ajuste.
            {
                EvvaRex_FACE_SendQueue infoTransmitida = await GetDocumentInfo(dpCx, new EstadoProceso(), yaTieneNota.StrIdDocumento);
                // An existing note blocks a new one only when its send-queue record exists and is
                // approved, so a note that was never sent or was rejected still allows another
                // attempt.
                vld.EstadoValidar.HandleError(infoTransmitida != null && infoTransmitida.Aprobado, Errors.NOMINA_DocumentoYaTieneNotaAjuste);
            }

            if (vld.EstadoValidar.TieneInconsistencias)
            {
                // Attaches the context and the recorded inconsistencies to the notification, marks
                // it as an error and flags it for deletion, passing 30 to that call, then saves
                // it.
                await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeToErrorAndMarkToDelete(LocalNotificationFuncs.AddInconsistences(LocalNotificationFuncs.SetContext(notification, dpCx), vld), 30));
                return false; // El documento ya tiene nota de ajuste o eliminacion.
            }

            return true;

        }

        /// <summary>
        /// An unset note type is recorded as an error on the document. A replacement payload is
        /// built only for Reemplazar; every other type, including None, returns null.
        /// </summary>
        public static async Task<NominaIndividualDeAjusteTypeReemplazar> GetReemplazarNomina(IFaceDoc doc)
        {
            doc.EstadoValidar.HandleError(doc.TipoNotaAjusteNomina == TipoNotaAjusteNomina.None, Errors.FACE_TipoDeNotaAjusteNominaNoEsValido);
            NominaIndividualDeAjusteTypeReemplazar GetReemplazarNominas = doc.TipoNotaAjusteNomina != TipoNotaAjusteNomina.Reemplazar ? null : await BuildUbl21NominaIndividualDeAjusteReemplazarDocAsync(doc);
            return GetReemplazarNominas;
        }

        /// <summary>
        /// Same rule as GetReemplazarNomina: None is recorded as an error, and only Eliminar builds
        /// a payload, otherwise null.
        /// </summary>
        public static async Task<NominaIndividualDeAjusteTypeEliminar> GetEliminarNomina(IFaceDoc doc)
        {
            doc.EstadoValidar.HandleError(doc.TipoNotaAjusteNomina == TipoNotaAjusteNomina.None, Errors.FACE_TipoDeNotaAjusteNominaNoEsValido);
            NominaIndividualDeAjusteTypeEliminar GetEliminarNominas = doc.TipoNotaAjusteNomina != TipoNotaAjusteNomina.Eliminar ? null : await BuildUbl21NominaIndividualDeAjusteEliminarDocAsync(doc);

            return GetEliminarNominas;
        }

        /// <summary>
        /// Builds the predecessor reference from the base document that the note points to, taking
        /// its number and date from the engine document and its CUNE from the send-queue record.
        /// </summary>
        private async static Task<NominaIndividualDeAjusteTypePredecesor> GetPredecesor(IFaceDoc doc)
        {
            using DapperContext dpCx = Cx.Clone(doc.Context);
            // Both the engine document and the queue record are keyed by the header's
            // StrIdDocumentoBaseNota, so that field must be set on the note before this runs.
            EngineDocument docPred = await EngineFuncs.LoadDocument(doc.DocInfo.EncabezadoDoc.StrIdDocumentoBaseNota, ModoProcesamiento.Programatico, dpCx);
            EvvaRex_FACE_SendQueue q = await GetDocumentInfo(dpCx, doc.EstadoValidar, doc.DocInfo.EncabezadoDoc.StrIdDocumentoBaseNota);

            // The number joins the trimmed type prefix and the number formatted with "G0"; for
            // example, prefix "NE " and number 15 give "NE15". The date is converted with the "SA
            // Pacific Standard Time" zone.
            var pred = new NominaIndividualDeAjusteTypePredecesor
            {
                NumeroPred = docPred.Header.Merlin_TiposDocumentos.StrPrefijoDocumento.Trim() + docPred.Header.NumDocumentonumero.ToString("G0").Trim(),
                CUNEPred = q.UUID,
                FechaGenPred = docPred.Header.DatFechaDocumento.GetUtfDate("SA Pacific Standard Time")
            };
            return pred;
        }
        /// <summary>
        /// Collects everything a payroll document needs for one contract and period: company data
        /// from the cache, the employee, the detail lines and the payment date of each cycle.
        /// </summary>
        public async static Task<FACENominaInfo> GetInfoNominaEvvaRexByContratoAsync(IValidable validable, string periodoReporte, decimal idContrato, Modules idModulo, NotificationInfo notification, DapperContext context)
        {
            using DapperContext dpCx = Cx.Clone(context);
            FACENominaInfo info = new FACENominaInfo();

            // periodoReporte must start with four year digits followed by two month digits, e.g.
            // "202403" gives year 2024 and month 3. A shorter string makes Substring throw, and
            // non-digits make Parse throw.
            int anio = Int32.Parse(periodoReporte.Substring(0, 4));
            int mes = Int32.Parse(periodoReporte.Substring(4, 2));

            FACE_InfoEmpresa infoEmpresa = await Cache.GetAsync<FACE_InfoEmpresa>(0, context);
            
            var modulo = await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)idModulo, context);
            var contrato = await NominaFuncs.GetContratoByIdAsync(idContrato, dpCx);
            
            var ciclos = await NominaFuncs.GetCiclosPeriodoReporte(periodoReporte, dpCx);
            
            List<NominaDetalle> movimiento = await GetDetalleNominaTerceroAsync(validable, idContrato, periodoReporte, dpCx);
            
            NominaEmpleadoInfo infoEmpleado = await GetInfoEmpleado(validable, contrato, infoEmpresa, notification, dpCx);

            // Document stays null here; SendNominaIndividualDeAjusteAsync sets it once the
            // adjustment document exists.
            info = new FACENominaInfo
            {
                Tercero = infoEmpleado,
                Empresa = infoEmpresa,
                Detalle = movimiento,
                FechasPago = ciclos.Select(s => (DateTime)s.FechaDePago).ToList(),
                Document = null,
                Mes = mes,
                Anio = anio
            };
            return info;
        }
        /// <summary>
        /// Creates and saves a new engine document for the first definition of the given module,
        /// linked to the base document and holding the base's reporting period and contract.
        /// </summary>
        public static async Task<EngineDocument> GenerarDocumentoAjusteNomina(Merlin_Contratos newTer, DapperContext context, Modules idModulo, string idDocBase, TipoNotaAjusteNomina tipoNotaAjusteNomina)
        {
            // A null contract stops the method before any definition is taken or any document is
            // loaded.
            if (newTer is null) throw new Exception("TerceroNoExiste");

            using DapperContext dpCxT = Cx.Clone(context);

            // If no definition matches the module, docDef is null and the configuration lines
            // below throw.
            EngineDocDefinition docDef = EngineFuncs.GetDocDefinitions().FirstOrDefault(x => x.Config.Module == idModulo);

            var docBase = await EngineFuncs.GetDocHeaderByIdAsync(idDocBase, dpCxT);

            #region Engine Config

            // The definition's configuration is changed in place before the document is created
            // from it: silent mode, the contract as third party, the clone's credentials, the
            // electronic invoicing flags module and the standard operation tag.
            docDef.Config.ModoProcesamiento = ModoProcesamiento.Silencioso;
            docDef.Config.IdTercero = newTer.NumIdContrato;
            docDef.Config.Credentials = dpCxT.GetCredentials();
            docDef.Config.FlagsModule = Modules.FacturacionElectronica;
            docDef.Config.Tags = new List<EvvaRexTags>() { Tags.FACETipoOperacionFactura.Estandar };

            #endregion

            EngineDocument doc = await EngineFuncs.CreateDocument(docDef.Config, Cx.CloneCx(dpCxT)); 

            #region DefaultProperties doc

            // These header links are what the eligibility check and the predecessor lookup use
            // later: the base document id, state 1, the period and contract copied from the base,
            // and the note type as its integer value.
            doc.Header.StrIdDocumentoBaseNota = idDocBase;
            doc.Header.EstadoDocumentoNomina = 1;
            doc.Header.NominaPeriodoReporte = docBase.NominaPeriodoReporte;
            doc.Header.IdContratoNomina = docBase.IdContratoNomina;
            doc.Header.TipoNotaAjusteNomina = (int)tipoNotaAjusteNomina;

            #endregion

            await EngineFuncs.SaveProgramaticDocument(doc, false);

            return doc;
        }
        /// <summary>
        /// Validates the payroll info, creates the adjustment document for the document being
        /// replaced, fills in the info, and sends it. It returns the response code, or null when
        /// the replaced document has no employee.
        /// </summary>
        public async static Task<string> SendNominaIndividualDeAjusteAsync(FACENominaInfo info, TipoNotaAjusteNomina tipoNota, string idDocumentoAReemplazar, DapperContext context, Ambiente ambiente)
        {
            using DapperContext dpCx = Cx.Clone(context);

            // Invalid info aborts with an ArgumentException whose message is the text of the
            // validation state, before any document is created.
            if (!await info.SePuedeGenerarDocumento()) throw new ArgumentException(info.EstadoValidar.ToString());
            var modulo = Modules.NominaElectronica;

            // The employee is taken from the document being replaced, not from the info, and
            // GetAjusteEngineDocumentAsync returns null when none is found.
            var ter = await TerceroFuncs.GetTerceroDeUnDocumento(idDocumentoAReemplazar, dpCx);
            EngineDocument eDoc = await GetAjusteEngineDocumentAsync(idDocumentoAReemplazar, ter, modulo, tipoNota, dpCx);

            if (eDoc == null) return null;

            #region info

            // Both the engine document and a compact copy of its id, prefix and number are stored
            // on the info, so they are in place before the relation data is loaded and the
            // document is sent.
            info.Document = eDoc;

            info.Doc = new Documento
            {
                IntIdDocumento = eDoc.Header.IntIdDocumento,
                StrIdDocumento = eDoc.Header.StrIdDocumento,
                Prefijo = eDoc.Header.Merlin_TiposDocumentos.StrPrefijoDocumento,
                NumDocumento = eDoc.Header.NumDocumentonumero,
            };

            #endregion

            await info.InfoRelacion();

            var status = await SendNominaIndividualAsync(info, dpCx, ambiente, tipoNota, idDocumentoAReemplazar);

            // The replacement or deletion is logged only when the response code is exactly "00".
            if (!status.IsNullOrEmptyOrWhiteSpace() && status == "00")
                await info.RegistrarLogReemplazoEliminacionNomina();

            return status;
        }
        /// <summary>
        /// Works like GenerarDocumentoAjusteNomina but always uses the NominaElectronica
        /// definition, and returns null instead of throwing when there is no employee.
        /// </summary>
        private async static Task<EngineDocument> GetAjusteEngineDocumentAsync(string idDocumentoAReemplazar, Merlin_Contratos ter, Modules modulo, TipoNotaAjusteNomina tipoNota, DapperContext dpCx)
        {
            var eDoc = EngineFuncs.GetDocDefinitions().FirstOrDefault(x => x.Config.Module == Modules.NominaElectronica);

            // The base header is loaded before the employee check, so the period and contract can
            // later be copied onto the new document.
            var docBase = await EngineFuncs.GetDocHeaderByIdAsync(idDocumentoAReemplazar, dpCx);
            EstadoProceso eP = new EstadoProceso();
            eDoc.Config.ModoProcesamiento = ModoProcesamiento.Silencioso;

            if (ter == null)
            {
                // The error is recorded on a local state object only, and the method returns
                // before any document is created or saved.
                eP.HandleError(true, Errors.Nomina_TheDocumentToReplaceDontHaveEmployeeAssociatedOrWasDeleted);
                return null;
            }

            #region Defaults config
            eDoc.Config.ModoProcesamiento = ModoProcesamiento.Silencioso;
            eDoc.Config.IdTercero = ter.NumIdContrato;
            eDoc.Config.Credentials = dpCx.GetCredentials();
            #endregion

            #region substitute document started
            // The document is created from the changed configuration on a new clone of the
            // context, then given the same links to its base document as in
            // GenerarDocumentoAjusteNomina and saved.
            EngineDocument doc = await EngineFuncs.CreateDocument(eDoc.Config, Cx.CloneCx(dpCx));

            #region DefaultProperties doc
            doc.Header.StrIdDocumentoBaseNota = idDocumentoAReemplazar;
            doc.Header.EstadoDocumentoNomina = 1;
            doc.Header.NominaPeriodoReporte = docBase.NominaPeriodoReporte;
            doc.Header.IdContratoNomina = docBase.IdContratoNomina;
            doc.Header.TipoNotaAjusteNomina = (int)tipoNota;
            #endregion

            await EngineFuncs.SaveProgramaticDocument(doc, false);
            #endregion

            return doc;
        }
    }
}
