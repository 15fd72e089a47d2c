/*
 * Maps a payroll record (FACENominaInfo) into the typed pieces of an individual electronic payroll
 * document and drives one test-environment document through generation, engine push, signing and
 * packing. GetDocNominaIndividualSetPruebas first fills info.Doc and a FACEDocInfo, then builds a
 * FACE_Doc_NominaIndividual and sets its NominaInfo, DocInfo and UTC date before calling Generar.
 * The Get* mappers all read from an IFaceDoc: its NominaInfo detail lines (split by EsDevengado
 * into earnings and deductions), its DocInfo header and company, and cached parameters. The
 * methods that reach the database or cache clone the document's context and dispose the clone when
 * they finish. No static state is shared between calls.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.DocEngine.Validations;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.BussinessObjects.Tercero;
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
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.FacturaElectronica
{
    public static partial class FaceFuncs
    {

        /// <summary>
        /// Resolves the payroll environment from two cached parameters. The debug parameter is
        /// checked first and wins: if it equals (int)Ambiente.Pruebas the result is Pruebas even
        /// when full enablement is on. Otherwise Produccion is returned only when
        /// FACE_NM_HabilitacionCompleta is true, so a missing or false flag falls back to Pruebas.
        /// </summary>
        public static async Task<Ambiente> GetAmbienteNomina(DapperContext context)
        {
            var modoDesarrollo = await Cache.GetParmAsync<int>("FACE_NM_DebugAmbientMode", context);

            if (modoDesarrollo == (int)Ambiente.Pruebas)
                return Ambiente.Pruebas;

            var estadoHabilita = await Cache.GetParmAsync<bool>("FACE_NM_HabilitacionCompleta", context);

            if (estadoHabilita)
                return Ambiente.Produccion;

            return Ambiente.Pruebas;
        }

        /// <summary>
        /// Builds, pushes, signs and packs one payroll document, always in Ambiente.Pruebas and not
        /// in the value from GetAmbienteNomina. Failures collected in the EstadoProceso do not
        /// throw. They are written to the FaceSender notification, and the generated document is
        /// returned either way.
        /// </summary>
        public static async Task<FACE_Doc_NominaIndividual> GetDocNominaIndividualSetPruebas(FACENominaInfo info, DapperContext context)
        {
            // Every step below uses this cloned context. The using block disposes it after the
            // document is returned.
            using (var dpCx = Cx.Clone.Invoke(context))
            {
                var estado = new EstadoProceso();

                // Must run before the constructor call, because PrepararInfoComun fills info.Doc
                // when it is null, and info.Doc.StrIdDocumento is read right after.
                var docInfo = await PrepararInfoComun(info, dpCx);

                // Common info comes from GetInfoComun on the clone. The FACEDocInfoComun built in
                // PrepararInfoComun reaches the document only through DocInfo.
                FACE_Doc_NominaIndividual docSoporte = new FACE_Doc_NominaIndividual(info.Doc.StrIdDocumento, Ambiente.Pruebas, await GetInfoComun(dpCx), dpCx);
                docSoporte.NominaInfo = info;
                // Converts the header date into the company's time zone (trimmed
                // FACE_ZonaHoraria). DatFechaDocumento.Value throws if the header has no date.
                docSoporte.FechaDocumentoUtf = docInfo.EncabezadoDoc.DatFechaDocumento.Value.UtfDate(docInfo.Empresa.FACE_ZonaHoraria.Trim());
                docSoporte.DocInfo = docInfo;

                // Runs only after NominaInfo, FechaDocumentoUtf and DocInfo are assigned, because
                // the mappers in this class read those properties from the document.
                await docSoporte.Generar();

                // The push result is merged into the same estado that the later steps use. Its
                // inconsistencies therefore reach the notification check below.
                estado.JoinSimple(await EngineFuncs.Push(info.Doc.StrIdDocumento, null, dpCx));

                var queueInfo = await GetDocumentInfo(dpCx, estado, info.Doc.StrIdDocumento);

                // Signing and packing use the queue info from GetDocumentInfo and add any problems
                // to estado.
                await SignAndPackDocAsync(queueInfo, docSoporte, estado, dpCx);

                if (estado.TieneInconsistencias)
                {
                    // Builds the notification from the inside out: it gets the FaceSender
                    // notification, marks it as an error, disables its worker, sets the
                    // description to FACE_ErrorEnDocumentoElectronico, replaces its
                    // inconsistencies with those in estado, and then saves it.
                    await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ReplaceInconsistences(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs
                                                                                     .DisableWorker(LocalNotificationFuncs.ChangeToError(LocalNotificationFuncs
                                                                                     .Get(Notification.FaceSender, dpCx))), Errores.FACE_ErrorEnDocumentoElectronico), estado));
                }

                return docSoporte;
            }
        }

        /// <summary>
        /// Builds the FACEDocInfo shared by the mappers. Its header comes from the engine document
        /// and its company from cache key "0". The currency list holds only the local currency.
        /// info.Document must be an EngineDocument, otherwise the cast throws InvalidCastException.
        /// </summary>
        private static async Task<FACEDocInfo> PrepararInfoComun(FACENominaInfo info, DapperContext dpCx)
        {
            var docFinal = (EngineDocument)info.Document;

            FACEDocInfoComun comun = new FACEDocInfoComun()
            {
                Monedas = new List<Merlin_Monedas>() { await Funcs.GetMonedaLocalAsync(dpCx) }
            };

            FACEDocInfo docInfo = new FACEDocInfo()
            {
                EncabezadoDoc = docFinal.Header,
                Empresa = await Cache.GetAsync<FACE_InfoEmpresa>("0", dpCx),
                InfoComun = comun
            };

            // Fills info.Doc only when it is null, so a Documento supplied by the caller is kept
            // as it is. A missing document type gives an empty prefix, and a missing resolution id
            // gives 0.
            info.Doc ??= new Documento()
            {
                IntIdDocumento = docFinal.Header.IntIdDocumento,
                StrIdDocumento = docFinal.Header.StrIdDocumento,
                Prefijo = docFinal.Header.Merlin_TiposDocumentos?.StrPrefijoDocumento ?? string.Empty,
                NumDocumento = docFinal.Header.NumDocumentonumero,
                IdResolucion = docFinal.Header.IntIdResolucion ?? 0,
            };

            return docInfo;
        }

        /// <summary>
        /// Obtiene el tipo de nota Ajuste o reemplazo.
        /// </summary>
        /// <param name="doc">Documento</param>
        public static string GetTipoNota(IFaceDoc doc)
        {
            // Returns the enum's numeric value as text, not its name.
            return ((int)doc.TipoNotaAjusteNomina).ToString();
        }

        /// <summary>
        /// Obtiene la informacion Novedad
        /// </summary>
        public static async Task<NominaIndividualTypeNovedad> GetNovedad(IFaceDoc doc, string idDocNovedad = null)
        {
            // A novelty block exists only for adjustment or deletion notes. It carries the CUNE
            // stored for document idDocNovedad, looked up as the NominaIndividual type. For
            // TipoNotaAjusteNomina.Ninguna the result is null.
            if (doc.TipoNotaAjusteNomina != TipoNotaAjusteNomina.Ninguna)
            {
                return new NominaIndividualTypeNovedad()
                {
                    CUNENov = await FaceFuncsGen.GetCuneDoc((int)FACE_TipoDocumento.NominaIndividual, idDocNovedad, doc.Context)
                };
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Obtiene los datos del periodo.
        /// </summary>
        public static NominaIndividualTypePeriodo GetPeriodo(IFaceDoc doc)
        {
            // Builds the settlement period: hire and retirement dates from the employee (Tercero),
            // and start and end as the first and last day of NominaInfo.Mes in NominaInfo.Anio.
            NominaIndividualTypePeriodo perido = new NominaIndividualTypePeriodo();

            perido.FechaIngreso = doc.NominaInfo.Tercero.FechaIngreso;
            // Copies the nullable retirement date, so an employee still under contract gives a
            // null FechaRetiro.
            perido.FechaRetiro = doc.NominaInfo.Tercero.FechaRetiro.HasValue ? doc.NominaInfo.Tercero.FechaRetiro.Value : null;

            perido.FechaLiquidacionInicio = doc.NominaInfo.Mes.FirstMonthDay(doc.NominaInfo.Anio);
            perido.FechaLiquidacionFin = doc.NominaInfo.Mes.LastMonthDay(doc.NominaInfo.Anio);

            // Time worked is measured from the hire date up to the end of the period.
            perido.TiempoLaborado = FaceFuncsGen.GetTiempoLaborado(perido.FechaLiquidacionFin.Value, doc.NominaInfo.Tercero.FechaIngreso);

            // The generation date is the header date without time-zone conversion, unlike
            // FechaDocumentoUtf. It throws if the header date is null.
            perido.FechaGen = doc.DocInfo.EncabezadoDoc.DatFechaDocumento.Value;


            return perido;
        }

        public static NominaIndividualTypeNumeroSecuenciaXML GetSecuenciaXML(IFaceDoc doc)
        {
            // Numero is the trimmed prefix joined to the trimmed consecutive. For example, prefix
            // "NI " and number 125 give Prefijo "NI", Consecutivo "125", Numero "NI125". The
            // header's Merlin_TiposDocumentos must be loaded, or a NullReferenceException is
            // thrown.
            return new NominaIndividualTypeNumeroSecuenciaXML()
            {
                Prefijo = doc.DocInfo.EncabezadoDoc.Merlin_TiposDocumentos.StrPrefijoDocumento.Trim(),
                Consecutivo = doc.DocInfo.EncabezadoDoc.NumDocumentonumero.ToString("G0").Trim(),
                Numero = doc.DocInfo.EncabezadoDoc.Merlin_TiposDocumentos.StrPrefijoDocumento.Trim() +
                doc.DocInfo.EncabezadoDoc.NumDocumentonumero.ToString("G0").Trim()
            };
        }

        public static async Task<NominaIndividualTypeLugarGeneracionXML> GetLugarGeneracionXML(IFaceDoc doc)
        {

            using (var dpCx = Cx.Clone.Invoke(doc.Context))
            {

                // The location comes from the StrCodigoGeo parameter. GetEmpleador and
                // GetTrabajador resolve the same code, so generation place, employer and workplace
                // all share one geography.
                InfoGeo geo = await Funcs.GetInfoGeo(await Cache.GetParmAsync<string>("StrCodigoGeo", dpCx), dpCx);

                return new()
                {
                    Pais = geo.Pais,
                    DepartamentoEstado = geo.Departamento,
                    MunicipioCiudad = geo.MunicipioCiudad,
                    Idioma = geo.Idioma,
                };
            }
        }

        public static async Task<NominaIndividualTypeProveedorXML> GetProveedorXML(IFaceDoc doc)
        {
            // NIT and DV come from DocInfo.Empresa (the cached company "0"). GetEmpleador uses
            // NominaInfo.Empresa instead. The software id is a cached parameter, and the security
            // code is computed by GetSoftwareSecurityCodeAsync.
            return new()
            {
                NIT = doc.DocInfo.Empresa.StrNit.Trim(),
                DV = doc.DocInfo.Empresa.IntDigitoVerificacion.ToString(),

                SoftwareID = await Cache.GetParmAsync<string>("FACE_NM_IdDelSoftware", doc.Context),
                SoftwareSC = await GetSoftwareSecurityCodeAsync(doc)
            };
        }

        public static async Task<NominaIndividualTypeInformacionGeneral> GetInformacionGeneral(IFaceDoc doc)
        {
            // Defaults for a normal payroll document: environment and document type as numeric
            // strings, SHA-384 CUNE label, PeriodoNomina fixed to "4", and the currency from
            // doc.Currency. Currency.Value is read before the note checks, so it must have a value
            // even for a deletion note.
            NominaIndividualTypeInformacionGeneral infoGeneral = new()
            {
                Version = "V1.0: Documento Soporte de Pago de Nómina Electrónica",
                Ambiente = ((int)doc.Ambiente).ToString(),
                TipoXML = ((int)doc.TipoDocumento).ToString(),
                CUNE = await GetCune(doc),
                EncripCUNE = "CUNE-SHA384",
                FechaGen = doc.FechaDocumentoUtf,
                HoraGen = FaceFuncsGen.HoraDocumento(doc),
                PeriodoNomina = "4",
                TipoMoneda = doc.Currency.Value
            };

            if (doc.TipoNotaAjusteNomina != TipoNotaAjusteNomina.Ninguna)
            {
                // Every adjustment note gets the adjustment version text. Only deletion notes also
                // drop currency and period below.
                infoGeneral.Version = "V1.0: Nota de Ajuste de Documento Soporte de Pago de Nómina Electrónica";

                if (doc.TipoNotaAjusteNomina == TipoNotaAjusteNomina.Eliminar)
                {
                    // Nota de Eliminación 
                    infoGeneral.TipoMoneda = null;
                    infoGeneral.PeriodoNomina = null;
                }
            }

            return infoGeneral;
        }

        public static async Task<string> GetCune(IFaceDoc doc)
        {
            // For a deletion note the CUNE is not computed. It is the CUNE already stored for the
            // document whose IntIdDocumento is in the header.
            if (doc.TipoNotaAjusteNomina == TipoNotaAjusteNomina.Eliminar)
            {

                string idDocIndividual = doc.DocInfo.EncabezadoDoc.IntIdDocumento.ToString();

                return await FaceFuncsGen.GetCuneDoc((int)FACE_TipoDocumento.NominaIndividual, idDocIndividual, doc.Context);
            }

            // For other documents the CUNE is computed from the document's number, date, totals and
            // ids (GetCodigoUnicoElectronicoAsync).
            return await GetCodigoUnicoElectronicoAsync(doc);
        }

        public static async Task<NominaIndividualTypeDevengados> GetDevengados(IFaceDoc doc)
        {
            // Only earning lines (EsDevengado) are used in every section below except Licencias,
            // which filters the full detail.
            var detDevengados = doc.NominaInfo.Detalle.Where(x => x.EsDevengado).ToList();

            var lstBasico = detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.SalarioBasico).ToList();

            var devengados = new NominaIndividualTypeDevengados()
            {
                Basico = new DevengadosContext { doc = doc, lstBasico = lstBasico }.GeneraDevengadosBasico()
            };

            // TransporteSpecified is set from the presence of an AuxilioTransporte line before
            // GeneraTransporte runs on the same devengados object, so that method sees the flag.
            devengados.TransporteSpecified = detDevengados.Any(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioTransporte);
            new DevengadosContext { doc = doc, detDevengados = detDevengados, devengados = devengados }.GeneraTransporte();

            #region Horas Extras Recargos
            // Each overtime or surcharge kind gets its own tag filter. ProcesarHorasExtrasRecargos
            // returns null for an empty list, so kinds with no lines stay unset instead of holding
            // empty arrays.
            devengados.HEDs = ProcesarHorasExtrasRecargos<NominaIndividualTypeDevengadosHED>(detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.HorasExtrasDiurnas).ToList());

            devengados.HENs = ProcesarHorasExtrasRecargos<NominaIndividualTypeDevengadosHEN>(detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.HorasExtrasNocturnas).ToList());

            devengados.HRNs = ProcesarHorasExtrasRecargos<NominaIndividualTypeDevengadosHRN>(detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.HorasRecargoNocturno).ToList());

            devengados.HEDDFs = ProcesarHorasExtrasRecargos<NominaIndividualTypeDevengadosHEDDF>(detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.HorasExtrasDominicalesDiurnasFestivas).ToList());

            devengados.HRDDFs = ProcesarHorasExtrasRecargos<NominaIndividualTypeDevengadosHRDDF>(detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.HorasRecargoDominicalesDiurnasFestivas).ToList());

            devengados.HENDFs = ProcesarHorasExtrasRecargos<NominaIndividualTypeDevengadosHENDF>(detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.HorasExtrasNocturasDominicalesFestivas).ToList());

            devengados.HRNDFs = ProcesarHorasExtrasRecargos<NominaIndividualTypeDevengadosHRNDF>(detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.HorasRecargoNocturnoDominicalFestivo).ToList());
            #endregion

            #region Otros Conceptos
            #region Auxilio no Salarial.
            var auxilioNoSalarial = detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioNoSalarial).ToList();

            // All AuxilioNoSalarial lines are merged into a single OtroConcepto. The value is
            // their sum rounded to 2 decimals, and the code and description come from the first
            // line. For example, 100.004 and 50 give Valor 150.00. When the concept code is "E03",
            // ConceptoS is 0; otherwise it repeats the sum. The same lines are also emitted one by
            // one under Auxilios below.
            if (auxilioNoSalarial.Count > 0)
            {
                devengados.OtrosConceptos = new NominaIndividualTypeDevengadosOtroConcepto[]
                {
                    new()
                    {
                        Valor = Math.Round(auxilioNoSalarial.Sum(x => x.Valor), 2),
                        Concepto = auxilioNoSalarial.First().InfoConcepto.StrConcepto.Trim(),
                        DescripcionConcepto = auxilioNoSalarial.First().InfoConcepto.StrDescripcion.Trim(),
                        ConceptoS = auxilioNoSalarial.First().InfoConcepto.StrConcepto.Trim() == "E03" ? 0 : Math.Round(auxilioNoSalarial.Sum(x => x.Valor), 2),
                    }
                };
            }
            #endregion
            #endregion

            #region Incapacidades
            // Four incapacity tags are handled together. The Tipo code is "1" for general causes,
            // "2" for occupational illness, and "3" for both accident kinds.
            var incapacidades = detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorAccidenteDeTrabajo || x.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorAccidenteDeTransito || x.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorCausasGenerales || x.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorEnfermedadProfesional).ToList();

            if (incapacidades.Count != 0)
            {
                List<NominaIndividualTypeDevengadosIncapacidad> incap = new List<NominaIndividualTypeDevengadosIncapacidad>();

                foreach (var inc in incapacidades)
                {
                    // With bitácora entries, each entry becomes one incapacity with its own dates,
                    // hours and value. Without them, a single entry is built from the line's
                    // totals and has no dates.
                    if (inc.Bitacora != null && inc.Bitacora.Count() > 0)
                    {
                        foreach (var detInc in inc.Bitacora)
                        {
                            // The percentage is read from the detail line, not the bitácora entry.
                            // Above 67 every entry of that line gets Pago 0; otherwise each entry
                            // carries its own Valor. FechaInicio/FechaFin use .Value and throw if
                            // a bitácora date is null.
                            if (inc.Porcentaje > 67)
                            {
                                incap.Add(new NominaIndividualTypeDevengadosIncapacidad()
                                {
                                    FechaInicio = detInc.FechaInicioIncapacidad.Value,
                                    FechaFin = detInc.FechaFinIncapacidad.Value,
                                    Cantidad = decimal.Round(detInc.Horas / 8, 0).ToString("G0"),
                                    Pago = 0,
                                    Tipo = inc.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorCausasGenerales ? "1" :
                                           inc.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorEnfermedadProfesional ? "2" : "3"
                                });
                            }
                            else
                            {
                                incap.Add(new NominaIndividualTypeDevengadosIncapacidad()
                                {
                                    FechaInicio = detInc.FechaInicioIncapacidad.Value,
                                    FechaFin = detInc.FechaFinIncapacidad.Value,
                                    Cantidad = decimal.Round(detInc.Horas / 8, 0).ToString("G0"),
                                    Pago = detInc.Valor,
                                    Tipo = inc.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorCausasGenerales ? "1" :
                                           inc.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorEnfermedadProfesional ? "2" : "3"
                                });
                            }
                        }
                    }
                    else
                    {
                        incap.Add(new NominaIndividualTypeDevengadosIncapacidad()
                        {
                            Cantidad = decimal.Round(inc.Horas / 8, 0).ToString("G0"),
                            Pago = inc.Valor,
                            Tipo = inc.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorCausasGenerales ? "1" :
                                   inc.InfoConcepto.TagId == (int)Tags.NominaDevengados.IncapacidadPorEnfermedadProfesional ? "2" : "3"
                        });
                    }
                }
                devengados.Incapacidades = incap.ToArray();
            }
            #endregion

            #region Cesantias
            // Cesantías and their interest lines each produce a separate entry with Porcentaje 0
            // and the line's value as Pago.
            var cesantias = detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.Cesantias || x.InfoConcepto.TagId == (int)Tags.NominaDevengados.InteresesSobreCesantias).ToList();

            if (cesantias.Count > 0)
            {
                var cesant = new List<NominaIndividualTypeDevengadosCesantia>();

                foreach (var ces in cesantias)
                {
                    cesant.Add(new NominaIndividualTypeDevengadosCesantia()
                    {
                        Porcentaje = 0,
                        Pago = ces.Valor,
                    });
                }

                devengados.Cesantias = cesant.ToArray();
            }
            #endregion

            #region Vacaciones
            // Vacations are selected by concept code, not by tag. A "D03" line maps to Item2 and
            // an "E01" line to Item1. Cantidad is the line's Dias.
            var vacaciones = detDevengados.Where(x => x.InfoConcepto.StrConcepto == "D03" || x.InfoConcepto.StrConcepto == "E01").ToList();

            if (vacaciones.Count > 0)
            {
                var vacac = new List<NominaIndividualTypeDevengadosVacacion>();

                foreach (var vaca in vacaciones)
                {
                    vacac.Add(new NominaIndividualTypeDevengadosVacacion()
                    {
                        Tipo = vaca.InfoConcepto.StrConcepto == "D03" ? NominaIndividualTypeDevengadosVacacionTipo.Item2 : NominaIndividualTypeDevengadosVacacionTipo.Item1,
                        Cantidad = vaca.Dias,
                        Pago = vaca.Valor
                    });
                }

                devengados.Vacaciones = vacac.ToArray();
            }
            #endregion

            #region Primas
            var primas = detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.PrimaDeServicio).ToList();

            if (primas.Count > 0)
            {
                var prim = new List<NominaIndividualTypeDevengadosPrima>();

                foreach (var pri in primas)
                {

                    // Each prima line is sent with Cantidad fixed to 60, whatever the line holds.
                    // Only CantidadPago comes from the line.
                    prim.Add(new NominaIndividualTypeDevengadosPrima()
                    {
                        Cantidad = 30 * 2,
                        CantidadPago = pri.Valor
                    });
                }

                devengados.Primas = prim.ToArray();
            }
            #endregion

            #region Bonificaciones
            var bonos = new List<EvvaRexTags> {
                Tags.NominaDevengados.BonificacionSalarial,
                Tags.NominaDevengados.BonificacionNoSalarial
            };

            // The tag id is cast to EvvaRexTags so it can be compared with the two bonus tags in
            // bonos.
            var bonificaciones = detDevengados.Where(x => bonos.Contains((EvvaRexTags)x.InfoConcepto.TagId)).ToList();

            if (bonificaciones.Count > 0)
            {
                var bonifi = new List<NominaIndividualTypeDevengadosBonificacion>();

                foreach (var bon in bonificaciones)
                {

                    // Pago always carries the line value, which is then split by tag. For example,
                    // a salarial bonus of 200 gives BonificacionS 200 and PagoNS 0, and a
                    // non-salarial one gives the reverse. All three Specified flags are true.
                    bonifi.Add(new NominaIndividualTypeDevengadosBonificacion()
                    {
                        BonificacionS = bon.InfoConcepto.TagId == (int)Tags.NominaDevengados.BonificacionSalarial ? bon.Valor : 0,
                        BonificacionSSpecified = true,
                        Pago = bon.Valor,
                        PagoSpecified = true,
                        PagoNS = bon.InfoConcepto.TagId == (int)Tags.NominaDevengados.BonificacionNoSalarial ? bon.Valor : 0,
                        PagoNSSpecified = true
                    });
                  
                }

                devengados.Bonificaciones = bonifi.ToArray();
            }
            #endregion

            #region Auxilios
            var auxilios = detDevengados.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioNoSalarial || x.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeAlimentacion ||
                                                    x.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeMovilizacion || x.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeTransporte).ToList();

            if (auxilios.Count > 0)
            {
                var auxs = new List<NominaIndividualTypeDevengadosAuxilio>();

                foreach (var aux in auxilios)
                {
                    // The list is filtered on the same four tags tested here, so both Specified
                    // flags are true for each entry, and Auxilio and AuxilioS both carry the line
                    // value.
                    auxs.Add(new NominaIndividualTypeDevengadosAuxilio()
                    {
                        Auxilio = aux.Valor,
                        AuxilioSpecified = aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioNoSalarial ||
                                           aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeAlimentacion ||
                                           aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeMovilizacion ||
                                           aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeTransporte,
                        AuxilioS = aux.Valor,
                        AuxilioSSpecified = aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioNoSalarial ||
                                            aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeAlimentacion ||
                                            aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeMovilizacion ||
                                            aux.InfoConcepto.TagId == (int)Tags.NominaDevengados.AuxilioDeTransporte
                    });
                   
                }

                devengados.Auxilios = auxs.ToArray();
            }
            #endregion

            #region Licencias
            // Filters the whole detail, not only the earning lines, so a licence line is included
            // whatever its EsDevengado value.
            var licencias = doc.NominaInfo.Detalle.Where(x => x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorCalamidad ||
                                                              x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorDuelo ||
                                                              x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorGrado ||
                                                              x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorGoce ||
                                                              x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorMaternidad ||
                                                              x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorPaternidad ||
                                                              x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorPropiedad ||
                                                              x.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorVoluntad).ToList();

            if (licencias.Count > 0)
            {
                var licencs = new List<NominaIndividualTypeDevengadosLicencia>();

                foreach (var li in licencias)
                {
                    // Type codes: maternity 1, paternity 2, calamity 3, mourning 4. Graduation,
                    // goce, property and voluntary licences all map to 5.
                    int tipo = li.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorMaternidad ? 1 :
                               li.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorPaternidad ? 2 :
                               li.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorCalamidad ? 3 :
                               li.InfoConcepto.TagId == (int)Tags.NominaDevengados.LicenciaRemuneradaPorDuelo ? 4 : 5;

                    if (li.Bitacora != null && li.Bitacora.Count() > 0)
                    {
                        foreach (var bit in li.Bitacora)
                        {
                            // One licence per bitácora entry. Days are hours divided by 8 and
                            // rounded; for example, 16 h gives 2.
                            licencs.Add(new NominaIndividualTypeDevengadosLicencia()
                            {
                                Cantidad = (decimal)(Math.Round(bit.Horas / 8)),
                                Pago = bit.Valor,
                                Tipo = tipo.ToString()
                            });
                        }
                    }
                    else
                    {
                        // A licence line without bitácora yields an entry that carries only its
                        // Tipo, with no quantity or payment.
                        licencs.Add(new NominaIndividualTypeDevengadosLicencia());
                        licencs[licencs.Count - 1].Tipo = tipo.ToString();
                    }
                }

                devengados.Licencias = licencs.ToArray();
            }
            #endregion

            return devengados;
        }


        /// <summary>
        /// Uses Math.Round's default midpoint rule (to even): 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static decimal Round0(decimal value)
        {
            return Math.Round(value, 0);
        }

        /// <summary>
        /// Obtiene la informacion de las deducciones.
        /// </summary>
        public static NominaIndividualTypeDeducciones GetDeducciones(IFaceDoc doc)
        {
            // Deductions are the detail lines with EsDevengado false. Each section matches on
            // concept codes, not tags.
            var detDeducciones = doc.NominaInfo.Detalle.Where(x => !x.EsDevengado).ToList();

            var deducciones = new NominaIndividualTypeDeducciones();

            #region Salud 
            var detSalud = detDeducciones.Where(x => x.InfoConcepto.StrConcepto == "D09" || x.InfoConcepto.StrConcepto == "D10").ToList();

            if (detSalud.Count > 0)
            {
                // Health and pension each merge their two concept codes into one element. The
                // percentage comes from the first matching line, and the deduction is the
                // unrounded sum of all of them.
                deducciones.Salud = new NominaIndividualTypeDeduccionesSalud()
                {
                    Porcentaje = detSalud.First().Porcentaje,
                    Deduccion = detSalud.Sum(x => x.Valor)
                };
            }
            #endregion

            #region Pension
            var detPension = detDeducciones.Where(x => x.InfoConcepto.StrConcepto == "D02" || x.InfoConcepto.StrConcepto == "D08").ToList();

            if (detPension.Count > 0)
            {
                deducciones.FondoPension = new NominaIndividualTypeDeduccionesFondoPension()
                {
                    Porcentaje = detPension.First().Porcentaje,
                    Deduccion = detPension.Sum(x => x.Valor)
                };
            }
            #endregion

            #region Libranzas
            var detLibranzas = detDeducciones.Where(x => x.InfoConcepto.StrConcepto == "DsB22").ToList();

            if (detLibranzas.Count > 0)
            {
                var libran = new List<NominaIndividualTypeDeduccionesLibranza>();

                foreach (var lib in detLibranzas)
                {
                    // Each "DsB22" line becomes one libranza carrying only Pago, and each "DsB20"
                    // line below becomes one other deduction.
                    libran.Add(new NominaIndividualTypeDeduccionesLibranza()
                    {
                        Pago = lib.Valor,
                    });
                }

                deducciones.Libranzas = libran.ToArray();
            }
            #endregion

            #region Otras Deducciones
            var detOtras = detDeducciones.Where(x => x.InfoConcepto.StrConcepto == "DsB20").ToList();

            if (detOtras.Count > 0)
            {
                var otrasDed = new List<NominaIndividualTypeDeduccionesOtraDeduccion>();

                foreach (var otra in detOtras)
                {
                    otrasDed.Add(new NominaIndividualTypeDeduccionesOtraDeduccion()
                    {
                        Pago = otra.Valor,
                    });
                }

                deducciones.OtrasDeducciones = otrasDed.ToArray();
            }
            #endregion

            #region Fondo-Solidaridad Pensional
            var detFondosSol = detDeducciones.Where(x => x.InfoConcepto.StrConcepto == "D16").ToList();

            if (detFondosSol.Count > 0)
            {
                // The solidarity-fund element takes the first "D16" line's percentage and the sum
                // of all "D16" values, both passed through Round2.
                deducciones.FondoSP = new NominaIndividualTypeDeduccionesFondoSP()
                {
                    PorcentajeSub = Round2(detFondosSol.Where(x => x.InfoConcepto.StrConcepto == "D16").First().Porcentaje),
                    DeduccionSub = Round2(detFondosSol.Where(x => x.InfoConcepto.StrConcepto == "D16").Sum(x => x.Valor))
                };
            }
            #endregion

            return deducciones;
        }

        public static decimal GetDevengadosTotal(IFaceDoc doc)
        {
            // Earnings total uses ValorTotal, while deductions use Valor.
            return Round2(doc.NominaInfo.Detalle.Where(x => x.EsDevengado).Sum(s => s.ValorTotal));
        }

        public static decimal GetDeduccionesTotal(IFaceDoc doc)
        {
            return Round2(doc.NominaInfo.Detalle.Where(x => !x.EsDevengado).Sum(s => s.Valor));
        }

        public static decimal GetComprobanteTotal(IFaceDoc doc)
        {
            // The net amount is earnings ValorTotal minus deductions Valor, rounded once after the
            // subtraction. For example, 1,000,000.50 minus 80,000.25 gives 920,000.25.
            return Round2(doc.NominaInfo.Detalle.Where(x => x.EsDevengado).Sum(s => s.ValorTotal) - doc.NominaInfo.Detalle.Where(x => !x.EsDevengado).Sum(s => s.Valor));
        }

        /// <summary>
        /// Turns overtime or surcharge lines into an array of T. Each line without bitácora gives
        /// one item, and each bitácora entry gives its own item with start and end times. T must
        /// have a public parameterless constructor for Activator.CreateInstance.
        /// </summary>
        static T[] ProcesarHorasExtrasRecargos<T>(List<NominaDetalle> lstHed) where T : IHorasExtrasRecargos
        {
            // An empty input leaves hed null, so the method returns null and the caller's property
            // stays unset.
            var hed = lstHed.Count == 0 ? null : new List<T>();

            foreach (var det in lstHed)
            {
                if (det.Bitacora == null || det.Bitacora.Count() == 0)
                {
                    var detHed = (T)Activator.CreateInstance(typeof(T));

                    // Hours are rounded to whole units with banker's rounding (2.5 h gives 2). The
                    // surcharge percentage keeps 2 decimals.
                    detHed.Cantidad = Math.Round(det.Horas);
                    detHed.Porcentaje = Math.Round(det.PorcentajeRecargo, 2);
                    detHed.Pago = det.Valor;

                    hed.Add(detHed);
                }
                else
                {
                    foreach (var bit in det.Bitacora)
                    {
                        var detHed = (T)Activator.CreateInstance(typeof(T));

                        detHed.HoraInicio = bit.HoraInicial;
                        detHed.HoraFin = bit.HoraFinal;
                        detHed.Cantidad = decimal.Round(bit.Horas, 0);
                        detHed.Porcentaje = Math.Round(bit.PorcentajeRecargo, 2);
                        detHed.Pago = bit.Valor;
                        hed.Add(detHed);
                    }
                }
            }

            return hed?.ToArray();
        }

        public static async Task<NominaIndividualTypeEmpleador> GetEmpleador(IFaceDoc doc)
        {
            using (var dpCx = Cx.Clone.Invoke(doc.Context))
            {
                InfoGeo geo = await Funcs.GetInfoGeo(await Cache.GetParmAsync<string>("StrCodigoGeo", dpCx), dpCx);

                // Employer name, NIT, DV and address come from NominaInfo.Empresa. Country,
                // department and city come from the StrCodigoGeo geography.
                return new()
                {
                    RazonSocial = doc.NominaInfo.Empresa.StrRazonSocial.Trim(),
                    NIT = doc.NominaInfo.Empresa.StrNit.Trim(),
                    DV = doc.NominaInfo.Empresa.IntDigitoVerificacion.ToString("G0"),

                    Pais = geo.Pais,
                    DepartamentoEstado = geo.Departamento,
                    MunicipioCiudad = geo.MunicipioCiudad,
                    Direccion = doc.NominaInfo.Empresa.StrDireccion.Trim()
                };
            }
        }

        /// <summary>
        /// Obtiene la informacion del trabajador.
        /// </summary>
        public static async Task<NominaIndividualTypeTrabajador> GetTrabajador(IFaceDoc doc)
        {
            using (var dpCx = Cx.Clone.Invoke(doc.Context))
            {
                // The worker's identity is read from the contract record attached to the header
                // (Merlin_Contratos). Its names and NIT must be present, because they are trimmed
                // without null checks.
                var ter = doc.DocInfo.EncabezadoDoc.Merlin_Contratos;

                InfoGeo geo = await Funcs.GetInfoGeo(await Cache.GetParmAsync<string>("StrCodigoGeo", dpCx), dpCx);

                NominaIndividualTypeTrabajador trabajador = new()
                {
                    TipoTrabajador = doc.NominaInfo.Tercero.TipoTrabajador,
                    SubTipoTrabajador = doc.NominaInfo.Tercero.SubTipoTrabajador,
                    AltoRiesgoPension = false,
                    TipoDocumento = await TerceroFuncs.GetTipoIdFaceByTerIdAsync(doc.DocInfo.EncabezadoDoc, doc.DocInfo.EncabezadoDoc.NumIdContrato, dpCx),
                    NumeroDocumento = ter.StrNitUsuario.Trim(),
                    PrimerApellido = ter.PrimerApellido.Trim(),
                    SegundoApellido = (ter.SegundoApellido ?? string.Empty).Trim(),
                    PrimerNombre = ter.PrimerNombre.Trim(),
                    OtrosNombres = ter.SegundoNombre.IsNullOrEmptyOrWhiteSpace() ? null : ter.SegundoNombre,
                    LugarTrabajoPais = geo.Pais,
                    LugarTrabajoDepartamentoEstado = geo.Departamento,
                    LugarTrabajoMunicipioCiudad = geo.MunicipioCiudad,
                    LugarTrabajoDireccion = doc.NominaInfo.Empresa.StrDireccion.Trim(),
                    SalarioIntegral = doc.NominaInfo.Tercero.SalarioIntegral,
                    TipoContrato = doc.NominaInfo.Tercero.TipoDeContrato,
                    Sueldo = Math.Round(((doc.NominaInfo.Tercero.HorasTurno * 30) * doc.NominaInfo.Tercero.ValorHora), 2),
                };

                // OtrosNombres is first set to the untrimmed second name. This reassignment
                // replaces it with the trimmed one, and a blank name stays null.
                if (!ter.SegundoNombre.IsNullOrEmptyOrWhiteSpace())
                    trabajador.OtrosNombres = ter.SegundoNombre.Trim();

                return trabajador;
            }
        }
    }
}
