/*
 * Static helpers on the partial Funcs class that back the rest of the program with database reads
 * and writes plus a few pure calculations: releasing the licence, loading the saved settings,
 * looking up document types and modules, mapping between document keys and final numbers, handling
 * the workstation and its OPOS printer and cash drawer, holidays, geographic codes and messenger
 * subscribers. Most database methods take the caller's DapperContext, open their own copy with
 * Cx.Clone, and dispose it before returning, so the caller's context is never used for the query
 * itself. Workstation data is read through Cache keyed by machine name, and LoadWorkStationConfig
 * is the step that creates a missing per-user row.
 */
using Dapper;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Api2.CustomerCareClient;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Tests;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Pos;
using EvvaRex.Pos.Print;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects
{
    public static partial class Funcs
    {
        /// <summary>
        /// Asks the customer service to release this device's licence. If the service answers true,
        /// it clears the authorisation in Settings, saves it and closes the application. The
        /// returned EstadoProceso only ever carries an inconsistency from a thrown exception, so a
        /// refusal from the service and a success both come back with no entries.
        /// </summary>
        private static async Task<EstadoProceso> EliminarLicencia(DapperContext context)
        {
            bool ResultObject = false;
            EstadoProceso estado = new EstadoProceso();
            using var svc = ServicesFactory.GetCustomerService();
            try
            {
                // The payload holds the endpoint token and the endpoint info serialised with the
                // first 16 characters of ASHWID and of EndPointToken; Substring throws if either
                // is shorter than 16, and that exception lands in the catch below.
                var contenido = new ApiGenericModel(string.Empty).Add(ApiParm.VarAppModeId, Settings.EndpointInfo.EndPointToken)
                    .Add(ApiParm.VarAppInfo, Settings.EndpointInfo.ToZJson(true, Settings.EndpointInfo.ASHWID.Substring(0, 16), Settings.EndPointToken.Substring(0, 16)));
                var respuesta =
                    await svc.ReleaseLicenceAsync(contenido.ToZJson());
                // The reply is a base64, compressed JSON string that must be unzipped before it
                // can be deserialised into EvvaRexSoaResult.
                var result = JsonConvert.DeserializeObject<EvvaRexSoaResult>(respuesta.UnzipBase64String());
                // Only a string Result is read as a boolean; any other type leaves the licence
                // state untouched.
                if (result.Result is string s)
                {
                    ResultObject = JsonConvert.DeserializeObject<bool>(s);
                    if (ResultObject)
                    {
                        //Modificar DispositivoAutorizado registrado en el equipo.  
                        Settings.DispositivoAutorizado = false;
                        // Setting the expiry to now and saving before the shutdown call means the
                        // next start finds the device unauthorised.
                        Settings.FechaExpira = DateTime.Now;
                        SaveSettings(context);
                        PlatformObjects.UIPlatform?.ShutdownApplication();
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, whether network, decompression or JSON, is recorded here instead of
                // propagating to the caller.
                estado.AddInconsistencia("", "ActivationVM.ExecuteReleaseLicence()", e);
            }

            return estado;
        }
        #region Funcs

        /// <summary>
        /// Builds the global Settings for a named debug connection from the settings stored for
        /// that connection's user. It also records the initial user and password.
        /// </summary>
        public static void CrearConexionBase(string connectionName)
        {
            PlatformObjects.Settings.DummiTest = connectionName;
            DebugConnection cnx = PlatformObjects.Settings.GetConnection(connectionName);
            string SettingsStr = PlatformObjects.Settings.GetUserSettings(cnx.Usuario);
            // An empty or whitespace settings string stops the process here, before Settings is
            // replaced.
            if (SettingsStr.IsNullOrEmptyOrWhiteSpace()) throw new Exception("Modelo " + cnx.Usuario + ", noguardado en el registro.");
            // The stored settings are base64, compressed JSON and replace the whole Settings
            // object; the licensing URL is then overridden, so the saved value for it is never
            // used.
            Settings = JsonConvert.DeserializeObject<SettingsModel>(SettingsStr.UnzipBase64String());
            Settings.LicencingServiceUrl = HttpsServicesReference.Licencing;
            InitialUser = cnx.Usuario;
            InitialPassword = cnx.Password;
            // Runs only after Settings, InitialUser and InitialPassword have been assigned from
            // this connection.
            SettingsCanBeUsed(cnx.Usuario);
            // Token and app mode come from Cx.Settings, not from the local Settings just
            // deserialised.
            UserCredentials Credentials = new UserCredentials
            {
                Usuario = cnx.Usuario,
                Password = cnx.Password,
                MachineName = Environment.MachineName,
                ServiceToken = Cx.Settings.CustomerToken,
                AppMode = Cx.Settings.EndpointInfo.AppModeId
            };
            string enc = Credentials.Crypt(string.Empty, false);
        }
        #region Tipo y Modulos

        /// <summary>
        /// Returns the first document type linked to the module through
        /// Merlin_ParametrosEmpresa_x_Modulo, or null when there is none. The query has no ORDER
        /// BY, so with several links the row chosen is up to the database.
        /// </summary>
        public static async Task<Merlin_TiposDocumentos> GetTipoDocuByModule(Modules module, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"select * 
	from Merlin_TiposDocumentos 
	where IntIdDocumento in (select IntIdDocumento 
		from Merlin_ParametrosEmpresa_x_Modulo with(nolock) 
		where IntIdmodulo = @IntIdmodulo ) ";
                return (await dpCx.QueryAsync<Merlin_TiposDocumentos>(
                    cmd, new
                    {
                        IntIdmodulo = (int)module,
                    })).FirstOrDefault();
            }
        }
        /// <summary>
        /// Finds the module of a document through its billing header row. The WHERE on
        /// StrIdDocumento keeps only modules that have a header row for that document, so an
        /// unknown id gives null.
        /// </summary>
        public static async Task<Merlin_Modulos> GetModuleByDocId(string idDocumento, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = $@"select m.*    from Merlin_Modulos as m
        left outer join Merlin_MovimientoDocumentosFacturacion_Enc as e on e.IntIdModulo = m.IntIdModulo
    where StrIdDocumento = @StrIdDocumento ";
                return (await dpCx.QueryAsync<Merlin_Modulos>(cmd, new { StrIdDocumento = idDocumento })).FirstOrDefault();
            }

        }
        #endregion
        #region Doc Final

        /// <summary>
        /// Reads the 17 characters starting at index 8 of a document id as a number. For example,
        /// if those characters are "00000000000001234", the result is 1234. An id shorter than 25
        /// characters makes Substring throw, and non-digits make Convert.ToDecimal throw.
        /// </summary>
        public static decimal GetNumDocumentoFromId(string Id)
        {
            var s = Id.Substring(8, 17);
            decimal res = Convert.ToDecimal(s);
            return res;
        }

        /// <summary>
        /// Builds a printable document number: the prefix from TipoDocFuncs plus the same
        /// 17-character slice with its leading zeros removed. The slice is left-padded to
        /// padWithZerosTo only when it is shorter than that. With "00000000000001234" and
        /// padWithZerosTo 6, the result is prefix + "001234"; with 3 the trimmed "1234" already has
        /// four digits, so padding is dropped and the result is prefix + "1234".
        /// </summary>
        public static string GetDocNumberWithPrefix(this string idDoc, int padWithZerosTo = 0)
        {
            string res = idDoc.Substring(8, 17).TrimStart('0');
            string prefijo = TipoDocFuncs.GetPrefijoDocFromId(idDoc);
            // Resetting the width to 0 when the number already reaches it lets the single test
            // below choose the unpadded branch.
            if (padWithZerosTo > 0 && res.Length >= padWithZerosTo)
                padWithZerosTo = 0;
            return padWithZerosTo == 0
                ? prefijo + res
                : prefijo + res.PadLeft(padWithZerosTo, '0');
        }

        /// <summary>
        /// Maps a final document id back to the internal document key through the billing header
        /// table, reading without locks; null when no header has that final id.
        /// </summary>
        public static async Task<string> GetDocKeyByDocFinalAsync(string idDocFinal, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string idDocKey = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.StrIdDocumento).WithNoLock()
                            .Where(x => x.StrIdDocumentoFinal == idDocFinal).FirstOrDefaultAsync<string>();
                return idDocKey;
            }
        }

        /// <summary>
        /// The reverse of GetDocKeyByDocFinalAsync: the final id stored on the header whose key
        /// matches, or null when the key is unknown or has no final id yet.
        /// </summary>
        public static async Task<string> GetDocFinalByDocKeyAsync(string idDocKey, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string idDocFinal = await dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.StrIdDocumentoFinal).WithNoLock()
                            .Where(x => x.StrIdDocumento == idDocKey).FirstOrDefaultAsync<string>();
                return idDocFinal;
            }
        }
        /// <summary>
        /// Blocking twin of GetDocFinalByDocKeyAsync, with the same query, for callers that cannot
        /// await.
        /// </summary>
        public static string GetDocFinalByDocKey(string idDocKey, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var idDocFinal = dpCx.Select<Merlin_MovimientoDocumentosFacturacion_Enc>(s => s.StrIdDocumentoFinal).WithNoLock()
                            .Where(x => x.StrIdDocumento == idDocKey).FirstOrDefault<string>();
                return idDocFinal;
            }
        }


        /// <summary>
        /// The lookup from prefix and number to document key is done by the database scalar
        /// function dbo.GetDocKeyByDocFinalPrefijo; this method only passes the two values and
        /// returns the first value produced.
        /// </summary>
        public static async Task<string> GetDocKeyByDocFinalPrefijoAsync(string prefijo, decimal numero, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {

                string query = "select dbo.GetDocKeyByDocFinalPrefijo(@prefijo,@numero) as DocKey";
                string idDocKey = (await dpCx.QueryAsync<string>(query, new { prefijo, numero })).FirstOrDefault();
                return idDocKey;
            }
        }

        #endregion
        #region Printers        

        /// <summary>
        /// Loads this machine's OPOS printer and cash drawer settings from the cached station row
        /// and returns null when the machine has no station row. In DirectoMemoria mode every
        /// property change on either device is written straight back to the database.
        /// </summary>
        public static async Task<OposDevicesInfo> GetOposDevicesInfoAsync(DapperContext context, ModoProcesamiento modo)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                OposDevicesInfo devices = null;
                bool Guardando = false;
                var info = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.Credentials.MachineName, dpCx, false);
                if (info != null)
                {
                    // A station with no stored OposInfo gets empty device objects, so callers can
                    // still attach handlers and set properties.
                    devices = info.OposInfo != null
                        ? info.OposInfo.FromZJson<OposDevicesInfo>()
                        : new OposDevicesInfo
                        {
                            Printer = new OposPrinter(),
                            CashDrawer = new OposCashDrawer()
                        };
                    if (modo == ModoProcesamiento.DirectoMemoria)
                    {
                        // The handlers capture context rather than dpCx, because dpCx is disposed
                        // when the using block ends, long before any property changes. Both
                        // handlers share the one Guardando flag through the closure.
                        devices.Printer.PropertyChanged += (sender, e) =>
                        {
                            if (!Guardando)
                            {
                                Guardando = true;
                                // The save is started without awaiting, so the setter that raised
                                // the event is not blocked by the database write.
                                _ = SaveOposDevicesInfoAsync(devices, context);
                                Guardando = false;
                            }
                        };
                        devices.CashDrawer.PropertyChanged += (sender, e) =>
                        {
                            if (!Guardando)
                            {
                                Guardando = true;
                                _ = SaveOposDevicesInfoAsync(devices, context);
                                Guardando = false;
                            }
                        };
                    }

                    return devices;
                }
            }
            return null;
        }

        /// <summary>
        /// Stores device settings as compressed JSON in the station's OposInfo column and updates
        /// only that column. When infoEstacion is not supplied, the row is read from the cache by
        /// machine name, so this machine must already have a station row.
        /// </summary>
        public static async Task SaveOposDevicesInfoAsync(OposDevicesInfo info, DapperContext context, Merlin_ParametrosEmpresa_Estaciones infoEstacion = null)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                infoEstacion ??= await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(context.Credentials.MachineName, dpCx, false);
                // The contract passed here keeps base-model members out of the JSON, so only the
                // device settings themselves are stored.
                infoEstacion.OposInfo = info.ToZJson(false, null, null, new IgnoreBaseModelJsonContract(IgnoreBaseModelOptions.FromBaseModel));
                await dpCx.UpdateAsync(infoEstacion, infoEstacion.GetMemberNames(g => new { g.OposInfo }));
            }
        }

        /// <summary>
        /// Combines the machine's devices, loaded in Local mode so no save-on-change handlers are
        /// attached, with the copy count set for the module. The 1 given to the constructor is
        /// overwritten by IntNumeroCopias right after. A module with no parameter row makes the
        /// Copies line throw.
        /// </summary>
        public static async Task<PosPrintingInfo> GetOposPrintingInfoAsync(Modules module, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                PosPrintingInfo info = new PosPrintingInfo(await GetOposDevicesInfoAsync(context, ModoProcesamiento.Local), 1);
                info.Copies = (await Cache.GetAsync<Merlin_ParametrosEmpresa_x_Modulo>((int)module, dpCx, false)).IntNumeroCopias;
                return info;
            }
        }

        /// <summary>
        /// Returns the station row for wsName, or for the context's machine name when wsName is
        /// null. When that row is marked as a terminal-services station, it instead returns a
        /// per-user row named machine_user, cloning and inserting it on first use. If the named
        /// station is not registered, the result is null.
        /// </summary>
        public static async Task<Merlin_ParametrosEmpresa_Estaciones> LoadWorkStationConfig(DapperContext context, string wsName = null)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var estacion = new Merlin_ParametrosEmpresa_Estaciones();


                string name = wsName;

                if (wsName == null)
                    name = context.MachineName;

                //localizar estacion o registrarla con TerminalServicesStation=false

                async Task GetTerminalServicesWSInfoAsync()
                {
                    // Values are copied from the row with IntIdestacion 100000; if that row does
                    // not exist, the whole call fails here, even for stations that are registered.
                    var cmdws = @"select top 1 * from Merlin_ParametrosEmpresa_Estaciones where IntIdestacion = @StationNumber ";
                    var stationInfo = (await dpCx.QueryAsync<Merlin_ParametrosEmpresa_Estaciones>(cmdws, new { StationNumber = 100000 })).FirstOrDefault();
                    if (stationInfo == null) throw new Exception("Debe preparar la información para la estación " + context.MachineName);
                    estacion.StrAlmacenPredeterminadoImportacion = stationInfo.StrAlmacenPredeterminadoImportacion;
                    estacion.IntBodegaPredeterminadaImportacion = stationInfo.IntBodegaPredeterminadaImportacion;
                    estacion.IntMaximoRegistrosReportes = stationInfo.IntMaximoRegistrosReportes;
                    estacion.IntListaPrecioVenta = stationInfo.IntListaPrecioVenta;
                    estacion.BitPuedeListaPrecioVentaHosting = stationInfo.BitPuedeListaPrecioVentaHosting;
                    estacion.StrLocalidadPredeterminada = stationInfo.StrLocalidadPredeterminada;
                    estacion.IntBaseImpuestoEnHojaCalculoHosting = stationInfo.IntBaseImpuestoEnHojaCalculoHosting;
                    estacion.IntListaPrecioCompra = stationInfo.IntListaPrecioCompra;
                    estacion.IntMaximoRegistrosConsulta = stationInfo.IntMaximoRegistrosConsulta;
                    estacion.BitPuedeListaPrecioCompraHosting = stationInfo.BitPuedeListaPrecioCompraHosting;
                    estacion.StrAlmacenPredeterminado = stationInfo.StrAlmacenPredeterminado;
                    estacion.BitPermitirAlterCostoEnInventario = stationInfo.BitPermitirAlterCostoEnInventario;
                    estacion.BitPorCentrosCosto = stationInfo.BitPorCentrosCosto;
                    estacion.BitProductoSinPrecio = stationInfo.BitProductoSinPrecio;
                    estacion.BitEliminarPosRegistoMenosDe24Horas = stationInfo.BitEliminarPosRegistoMenosDe24Horas;
                    estacion.BitImprimirOrdenPorGrupoItems = stationInfo.BitImprimirOrdenPorGrupoItems;
                    estacion.StrFormatoOrden = stationInfo.StrFormatoOrden;
                    estacion.IntEstadoRegistroPos = stationInfo.IntEstadoRegistroPos;
                    estacion.BitCrearClienteOff = stationInfo.BitCrearClienteOff;
                    estacion.BitCerrarPos = stationInfo.BitCerrarPos;
                    estacion.BitPasarOrden = stationInfo.BitPasarOrden;
                    estacion.BitCambiarMesa = stationInfo.BitCambiarMesa;
                    estacion.BitPuedeImprimir = stationInfo.BitPuedeImprimir;
                    estacion.BitJuntarMesas = stationInfo.BitJuntarMesas;
                    estacion.BitSepararMesa = stationInfo.BitSepararMesa;
                    estacion.BitCrearMesa = stationInfo.BitCrearMesa;
                    estacion.BitRealizarDevolucionPos = stationInfo.BitRealizarDevolucionPos;
                    estacion.BitModificarProducto = stationInfo.BitModificarProducto;
                    estacion.BitModificarPrecios = stationInfo.BitModificarPrecios;
                    estacion.IntBodegaPredeterminada = stationInfo.IntBodegaPredeterminada;
                    estacion.BitImportarInventarios = stationInfo.BitImportarInventarios;
                    estacion.BitImportarCompras = stationInfo.BitImportarCompras;
                    estacion.BitImportarVentas = stationInfo.BitImportarVentas;
                    estacion.IntTarifaAutorizadaRetiroDinero = stationInfo.IntTarifaAutorizadaRetiroDinero;
                    estacion.BitCambiarOferta = stationInfo.BitCambiarOferta;
                    estacion.BitRecordarContrasennia = stationInfo.BitRecordarContrasennia;
                    estacion.BitSoloPuedeIniciarSesion = stationInfo.BitSoloPuedeIniciarSesion;
                    estacion.BitProductoMismoImpuestoEnDetalle = stationInfo.BitProductoMismoImpuestoEnDetalle;
                    estacion.BitTraerDescripcionSatEnReporte = stationInfo.BitTraerDescripcionSatEnReporte;
                    estacion.BitImprimirCodigoDianEnRecaudos = stationInfo.BitImprimirCodigoDianEnRecaudos;
                    estacion.BitIgnorarProDesconAlibrarDetalle = stationInfo.BitIgnorarProDesconAlibrarDetalle;
                    estacion.BitConservarDireccionEmbarqueEnDocVenta = stationInfo.BitConservarDireccionEmbarqueEnDocVenta;
                    estacion.BitDescripcionAlternativaSegunCliente = stationInfo.BitDescripcionAlternativaSegunCliente;
                    estacion.BitPedirSalidaInventarios = stationInfo.BitPedirSalidaInventarios;
                    estacion.BitPutEnterAfterAddProduct = stationInfo.BitPutEnterAfterAddProduct;
                    estacion.BitQueryAsyncListPrecio = stationInfo.BitQueryAsyncListPrecio;
                    estacion.BitForceImportNotPrice = stationInfo.BitForceImportNotPrice;
                    estacion.BitForceImportGetPricePlusIva = stationInfo.BitForceImportGetPricePlusIva;
                    estacion.BitMostrarVentanaImportarProductosContados = stationInfo.BitMostrarVentanaImportarProductosContados;
                    estacion.BitImportarCantidadesCeroEnProcesoConteoProductos = stationInfo.BitImportarCantidadesCeroEnProcesoConteoProductos;
                    estacion.BitForzarTipoDes1 = stationInfo.BitForzarTipoDes1;
                    estacion.BitForzarTipoDes2 = stationInfo.BitForzarTipoDes2;
                    estacion.BitForzarTipoDes3 = stationInfo.BitForzarTipoDes3;
                    estacion.BitForzarTipoDes4 = stationInfo.BitForzarTipoDes4;
                    estacion.BitForzarTipoDesOpcional = stationInfo.BitForzarTipoDesOpcional;
                    estacion.BitForzarTipoRec1 = stationInfo.BitForzarTipoRec1;
                    estacion.BitForzarTipoRec2 = stationInfo.BitForzarTipoRec2;
                    estacion.BitForzarTipoRec3 = stationInfo.BitForzarTipoRec3;
                    estacion.BitForzarTipoRec4 = stationInfo.BitForzarTipoRec4;
                    estacion.BitForzarTipoRecOpcional = stationInfo.BitForzarTipoRecOpcional;
                    estacion.StrImpresora80 = stationInfo.StrImpresora80;
                    estacion.StrImpresora60 = stationInfo.StrImpresora60;
                    estacion.BitPedirImpresora = stationInfo.BitPedirImpresora;
                    estacion.BitMostrarMensajeRetiroDinero = stationInfo.BitMostrarMensajeRetiroDinero;
                    estacion.StrFormatoTicketRetirodinero80 = stationInfo.StrFormatoTicketRetirodinero80;
                    estacion.StrFormatoTicketRetirodinero60 = stationInfo.StrFormatoTicketRetirodinero60;
                    estacion.StrFormatoCierreTurno80 = stationInfo.StrFormatoCierreTurno80;
                    estacion.StrFormatoCierreTurno60 = stationInfo.StrFormatoCierreTurno60;
                    estacion.BitPuedeAutorizarDescuentoOpcionales = stationInfo.BitPuedeAutorizarDescuentoOpcionales;
                    estacion.BitPuedeAutorizarRecargosOpcionales = stationInfo.BitPuedeAutorizarRecargosOpcionales;
                    estacion.BitCrearClienteDesdePventa = stationInfo.BitCrearClienteDesdePventa;
                    estacion.BitImprimirVarios = stationInfo.BitImprimirVarios;
                    estacion.StrFormaPagoSeparacion = stationInfo.StrFormaPagoSeparacion; //forzar el uso de esta forma de pago que se debe usar en los documentos de separación                 
                    estacion.BitImprimirSeparacionProductosSeparadosProgressBar = stationInfo.BitImprimirSeparacionProductosSeparadosProgressBar;
                    estacion.BitCancelarPedidoEnSeparacionProductosSeparadosProgressBar = stationInfo.BitCancelarPedidoEnSeparacionProductosSeparadosProgressBar;
                    estacion.StrComandasImprimir = stationInfo.StrComandasImprimir;
                    estacion.HasWiegandCardReader = stationInfo.HasWiegandCardReader;
                    estacion.RfidPort = stationInfo.RfidPort;
                    estacion.RfidBaudRate = stationInfo.RfidBaudRate;
                    estacion.RfidDataBits = stationInfo.RfidDataBits;
                    estacion.RfidParity = stationInfo.RfidParity;
                    estacion.RfidStopBits = stationInfo.RfidStopBits;
                    estacion.RfidHandshake = stationInfo.RfidHandshake;
                    estacion.StrRutaArchivoWorkerService = stationInfo.StrRutaArchivoWorkerService;
                    estacion.StrRutaEscucharPeticiones = stationInfo.StrRutaEscucharPeticiones;
                    estacion.IntTiempoFrecuenciaRevisionNuevasPeticiones = stationInfo.IntTiempoFrecuenciaRevisionNuevasPeticiones;
                    estacion.StrCustomerCare = stationInfo.StrCustomerCare;
                    estacion.IntExportarReportesCantidadArchivosPorFormatoAdjuntarPorCorreo = stationInfo.IntExportarReportesCantidadArchivosPorFormatoAdjuntarPorCorreo;
                    estacion.IntConsolidadorIncRecords = stationInfo.IntConsolidadorIncRecords;
                    estacion.IntConsolidadorPagingQuantity = stationInfo.IntConsolidadorPagingQuantity;
                    estacion.BitConsolidadorHideEnabled = stationInfo.BitConsolidadorHideEnabled;
                    estacion.IntConsolidadorPagingCalcMethod = stationInfo.IntConsolidadorPagingCalcMethod;
                }
                // This runs before the named lookup, so the check on the 100000 row happens on
                // every call.
                await GetTerminalServicesWSInfoAsync();
                var parms = await dpCx.SelectTop<Merlin_ParametrosEmpresa_Estaciones>(1).Where(x => x.StrNombreEstacion == name).FirstOrDefaultAsync();
                // parms is null when the station name is not registered, and null is returned.
                if (parms != null && parms.TerminalServicesStation)
                {
                    //Preguntar si en esta estacion está clonada o agregarla
                    var tsName = (dpCx.MachineName.Trim() + "_" + context.UserName.Trim()).Trim().ToLower();
                    var cmd = @"select * 
  from Merlin_ParametrosEmpresa_Estaciones  
  where lower(ltrim(rtrim(StrNombreEstacion))) = @tsName 
";
                    var parms2 = (await dpCx.QueryAsync<Merlin_ParametrosEmpresa_Estaciones>(cmd, new { tsName })).FirstOrDefault();
                    if (parms2 == null)
                    {
                        // The clone keeps every setting of the shared terminal-services row but
                        // takes the per-user name. It is flagged as not terminal-services, so a
                        // later lookup by that name returns the row itself and does not try to
                        // clone it again.
                        var newWS = TransMapper.Mapper.Map<Merlin_ParametrosEmpresa_Estaciones>(parms);
                        newWS.StrNombreEstacion = tsName;
                        newWS.TerminalServicesStation = false;
                        await dpCx.InsertAsync(newWS);
                        estacion = newWS;
                    }
                    else
                    {
                        estacion = parms2;
                    }
                }
                else
                {
                    // Reached both for ordinary stations and for an unknown name; in the second
                    // case parms is null and so is the result.
                    estacion = parms;
                }
                return estacion;
            }
        }

        #endregion
        #region Zonas horarias
        /// <summary>
        /// Makes sure the cache can supply this machine's station row, calling
        /// LoadWorkStationConfig only when the first cache read returns nothing. A null context or
        /// a blank machine name returns at once without touching the database.
        /// </summary>
        public static async Task EnsureWorkStationConfigAsync(DapperContext context)
        {
            if (string.IsNullOrWhiteSpace(context?.MachineName)) return;
            using (DapperContext dpCx = Cx.Clone(context))
            {
                var estacion = await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.MachineName, dpCx, false);
                if (estacion == null)
                {
                    await LoadWorkStationConfig(dpCx);
                    // After LoadWorkStationConfig may have inserted a row, the cache is read again
                    // with the last argument true instead of false; the returned value is not used
                    // here.
                    await Cache.GetAsync<Merlin_ParametrosEmpresa_Estaciones>(dpCx.MachineName, dpCx, true);
                }
            }
        }
        #endregion
        #region DateTime
        /// <summary>
        /// Returns the holiday dates in Merlin_Calendario for a range widened by one day on each
        /// side and cut to midnight. Asking for day 10 at 15:00 through day 12 queries day 9 at
        /// 00:00 through day 13 at 00:00, so the days on both edges are included.
        /// </summary>
        public static async Task<List<DateTime>> GetFestivosAsync(DateTime desde, DateTime hasta, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                desde = desde.AddDays(-1).TruncTime();
                hasta = hasta.AddDays(1).TruncTime();
                return (await dpCx.QueryAsync<DateTime>("select DatFecha from Merlin_Calendario where DatFecha between @FechaIni and @FechaFin and BitFestivo = 1", new { FechaIni = desde, FechaFin = hasta })).ToList();
            }
        }

        /// <summary>
        /// date must have a value; .Value throws InvalidOperationException on null before any query
        /// runs.
        /// </summary>
        public static async Task<bool> EsFestivoAsync(DateTime? date, DapperContext context)
        {
            return await EsFestivoAsync(date.Value, context);
        }

        /// <summary>
        /// A date counts as a holiday when its calendar row has BitFestivo set or when it falls on
        /// a Sunday. A day with no calendar row reads as false, so only the Sunday rule can make it
        /// true.
        /// </summary>
        public static async Task<bool> EsFestivoAsync(DateTime date, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                DateTime fechaSinHora = date.TruncTime();
                bool fecha = await dpCx.Select<Merlin_Calendario>(s => s.BitFestivo).WithNoLock().Where(x => x.DatFecha == fechaSinHora).FirstOrDefaultAsync<bool>();
                return fecha ? true : date.DayOfWeek == DayOfWeek.Sunday ? true : false;
            }
        }

        /// <summary>
        /// Uses only the hour, minute and second of each value, so the day parts are ignored. For
        /// example, 08:30:00 and 17:00:00 give |8.5 − 17| = 8.5, whichever order they are passed
        /// in.
        /// </summary>
        public static decimal GetDifHoras(DateTime date1, DateTime date2)
        {
            TimeSpan ts1 = new TimeSpan(date1.Hour, date1.Minute, date1.Second);
            TimeSpan ts2 = new TimeSpan(date2.Hour, date2.Minute, date2.Second);
            return Math.Abs(Convert.ToDecimal(ts1.Subtract(ts2).TotalHours));
        }
        #endregion
        #region Geo
        /// <summary>
        /// Single-code convenience over the list overload: one code goes in, and the first result
        /// or null comes out.
        /// </summary>
        public static async Task<Merlin_GeoUbicacion> GetGeoByCodeAsync(string codigo, DapperContext context)
        {
            List<string> lst = new List<string>
            {
                codigo
            };
            return (await GetGeoByCodeAsync(lst, context)).FirstOrDefault();
        }

        /// <summary>
        /// Returns the raw Merlin_Geo_Ubicaciones row for a code, without the department and
        /// country columns the other overloads add.
        /// </summary>
        public static async Task<Merlin_Geo_Ubicaciones> GetGeoByCode2Async(string codigo, DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = $@"select *    from Merlin_Geo_Ubicaciones    where StrCodigoGeo = @StrCodigoGeo ";
                return (await dpCx.QueryAsync<Merlin_Geo_Ubicaciones>(cmd, new { StrCodigoGeo = codigo })).FirstOrDefault();
            }
        }

        /// <summary>
        /// Codes are trimmed and duplicates removed before the query; a null entry makes Trim
        /// throw. Each location is joined to its parent as the department and to the parent's
        /// parent as the country. Because both joins are inner joins, a code without both ancestor
        /// levels returns no row.
        /// </summary>
        public static async Task<List<Merlin_GeoUbicacion>> GetGeoByCodeAsync(List<string> codigos, DapperContext context)
        {
            codigos = codigos.Select(s => s.Trim()).Distinct().ToList();
            using (DapperContext dpCx = Cx.Clone(context))
            {
                string cmd = @"SELECT M.IntIdCategoria, M.StrCodigoGeo, M.StrCodigoGeo2, M.StrNombregeografico, M.StrCodigoInternacional,
    D.StrCodigoGeo AS DeptoCodigo, D.StrCodigoGeo2 AS DeptoCodigo2, D.StrNombregeografico AS DeptoNombre, 
    P.StrCodigoGeo AS PaisCodigo, P.StrCodigoGeo2 AS PaisCodigo2, P.StrNombregeografico AS PaisNombre, P.StrCodigoInternacional AS PaisIso3166
FROM Merlin_Geo_Ubicaciones AS M 
INNER JOIN
    Merlin_Geo_Ubicaciones AS D ON M.StrCodigoGeoParent = D.StrCodigoGeo 
INNER JOIN
    Merlin_Geo_Ubicaciones AS P ON D.StrCodigoGeoParent = P.StrCodigoGeo 
WHERE(M.StrCodigoGeo in @codigos ) ";
                // Dapper expands the codigos list into the IN clause, one parameter per code.
                var ubicacions = (await dpCx.QueryAsync<Merlin_GeoUbicacion>(cmd, new { codigos })).ToList();
                return ubicacions;
            }
        }

        #endregion
        #endregion
        #region Messenger
        /// <summary>
        /// Identifier this process registers under in Messenger_SuscriptoresActivos; it must be set
        /// before RegistrarSuscriptor is called.
        /// </summary>
        public static string MessengerGuid { get; set; }

        /// <summary>
        /// Inserts an active-subscriber row for MessengerGuid if none exists yet, stamping
        /// activation and renewal with the same server time. Any exception is caught and dropped,
        /// so the caller never learns whether the registration worked.
        /// </summary>
        public static async Task RegistrarSuscriptor(DapperContext context)
        {
            using (DapperContext dpCx = Cx.Clone(context))
            {
                try
                {
                    Messenger_SuscriptoresActivos tmpUsuario = await dpCx.Select<Messenger_SuscriptoresActivos>(
                        ).Where(x => x.GuidSuscriptor == MessengerGuid).FirstOrDefaultAsync();
                    if (tmpUsuario == null)
                    {
                        Messenger_SuscriptoresActivos usu = new Messenger_SuscriptoresActivos
                        {
                            GuidSuscriptor = MessengerGuid,
                            FechaActivacion = dpCx.NowOnServer(),
                            Usuario = dpCx.UserName,
                        };
                        // Renewal starts equal to activation, so a new subscriber's two timestamps
                        // match exactly.
                        usu.FechaRenovacion = usu.FechaActivacion;
                        await dpCx.InsertAsync(usu);
                    }
                }
                catch (Exception ex) { string zex = ex.Message; }
            }
        }

        #endregion

    }
}
