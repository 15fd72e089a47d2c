/*
 * Loads named development connections from a JSON file once and hands them out by name for
 * design-time and unit-test runs. The static constructor and each GetConnection call go through
 * GetConnections, which reads the file only while the list is still null. GetConnection maps the
 * special UnitTest name to a connection chosen in the user registry. It starts a test-licence
 * request for that connection and, when the entry asks for it, creates its login with the
 * development SA password. The string constants are the names callers pass in, and they must equal
 * the Nombre values in the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using EvvaRex.Common.Proccess;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Tests;

namespace EvvaRex.Modelos.Transaccional
{
    public static class DebugModeConnections
    {
        /// <summary>
        /// Each constant's text is compared with DebugConnection.Nombre using ordinal,
        /// case-sensitive equality, so it must match the file entry exactly.
        /// </summary>
        public const string DlloCustTets = "DlloCustTets";
        public const string PruebasInternas = "PruebasInternas";
        public const string melralix = "melralix";        
        public const string UpdateTests = "UpdateTests";
        public const string UpdateTestsHTTPS = "UpdateTestsHTTPS";
        public const string BrilalioSas = "BrilalioSas";
        public const string BraviTix = "BraviTix";
        public const string GarraZo = "GarraZo";
        public const string Elsavo = "Elsavo";
        public const string GarraZoJp = "GarraZoJp";
        public const string Telbetec = "Telbetec";
        public const string lanvilor = "lanvilor";        
        public const string galsaza = "galsaza";
        public const string Pelnetor = "Pelnetor";
        public const string torlelor = "torlelor";
        public const string Obderen = "Obderen";
        public const string TorvaVan = "TorvaVan";
        public const string TorvaVanRemoto = "TorvaVanRemoto";
        public const string Jaltanex = "Jaltanex";
        public const string DorviTro = "DorviTro";
        public const string pobre = "pobre";
        public const string Obvodex = "Obvodex";
        public const string BrinoLia = "BrinoLia";
        public const string RenneTor = "RenneTor";
        public const string Zenteno = "Zenteno";
        public const string Channel = "Channel";
        public const string Ascom2017Remoto = "Ascom2017Remoto";
        public const string Ascom2017 = "Ascom2017";
        public const string banquetes = "banquetes";
        public const string BanquetesPruebas = "BanquetesPruebas";
        public const string EvreRel = "EvreRel";
        public const string Desarrollo = "Desarrollo";
        public const string AppDlloTests = "AppDlloTests";
        public const string Garreza = "Garreza";
        /// <summary>
        /// Passing this name to GetConnection never looks up an entry called UnitTest; it selects
        /// the entry named by DummiTest or the registry value.
        /// </summary>
        public const string UnitTest = "UnitTest";
        public const string Beltero = "Beltero";
        public const string AppTests = "AppTests";
        public const string EvvaRex = "EvvaRex";
        public const string WelneTia = "WelneTia";
        public const string BelbeRix = "BelbeRix";
        public const string EvvaRexJP = "EvvaRexJP";
        public const string PellaRex = "PellaRex";
        public const string Apoyo = "Apoyo";
        public const string renlator = "renlator";
        public const string DrFensaza = "DrFensaza";
        public const string ApoyoRemoto = "ApoyoRemoto";
        public const string Maquila = "Maquila";
        public const string Maquilamos = "Maquilamos";
        public const string Transaccional = "Transaccional";
        public const string Consultorio = "Consultorio";
        public const string FenreVexPruebas = "FenreVexPruebas";
        public const string Labrantio = "Labrantio";
        public const string VelteFenVPN = "VelteFenVPN";
        public const string VelteFenJP = "VelteFenJP";
        public const string tentacion = "tentacion";
        public const string LorroRo = "LorroRo";
        public const string GalvoTo = "GalvoTo";
        public const string Dorterix = "Dorterix";
        public const string QuareTec = "QuareTec";
        public const string MelnorenJP = "MelnorenJP";
        public const string MelnorenExterno = "MelnorenExterno";
        public const string DorterixExterno = "DorterixExterno";
        public const string DorterixPruebasRemotas = "DorterixPruebasRemotas";
        public const string DemoOdonto = "DemoOdonto";
        public const string QuavinexJP = "QuavinexJP";
        public const string jjgsaspruebas = "jjgsaspruebas";
        public const string DralaTix = "DralaTix";
        public const string DorriVik = "DorriVik";
        public const string Galneria = "Galneria";
        public const string FortalezaJP = "FortalezaJP";
        public const string Fortaleza = "Fortaleza";
        public const string SelsaRel = "SelsaRel";
        public const string ObdaVio = "ObdaVio";
        public const string DaltanorRemoto = "DaltanorRemoto";
        public const string FenreVex = "FenreVex";
        public const string DaltanorRest = "DaltanorRest";
        public const string Solvabex = "Solvabex";
        public const string Perrada = "Perrada";
        public const string MimeNex = "MimeNex";
        public const string BelteVan = "BelteVan";
        public const string Jallavex = "Jallavex";
        public const string JalterenRemoto = "JalterenRemoto";
        public const string PrinoZo = "PrinoZo";
        public const string DorraRex = "DorraRex";
        public const string RalvidorJP = "RalvidorJP";
        public const string WelvaTec = "WelvaTec";
        public const string Blessing = "Blessing";
        public const string BlessingRemoto = "BlessingRemoto";
        public const string SyvaniaRemoto = "SyvaniaRemoto";
        public const string SyvaniaVPN = "SyvaniaVPN";
        public const string ObveLiaVPN = "ObveLiaVPN";
        public const string Syvania = "Syvania";
        public const string caltevo = "caltevo";
        public const string LordaRa = "LordaRa";
        public const string CalviVio = "CalviVio";
        public const string Zalvolio = "Zalvolio";
        public const string ValvotecRemoto = "ValvotecRemoto";
        public const string BrisaRio = "BrisaRio";
        public const string BelneVex = "BelneVex";
        public const string VelteNix = "VelteNix";
        public const string Telmerix = "Telmerix";
        public const string SelviRo = "SelviRo";
        public const string Dawn = "Dawn";
        public const string SybeTraRemoto = "SybeTraRemoto";
        public const string SybeTra = "SybeTra";
        public const string SybeTraGarveren = "SybeTraGarveren";
        public const string TordaBex = "TordaBex";
        public const string TordaBexJP = "TordaBexJP";
        public const string LordeDor = "LordeDor";
        public const string TalraNix = "TalraNix";
        public const string DalraVia = "DalraVia";
        public const string ConstructoraBrilalio = "ConstructoraBrilalio";
        public const string TordeRia = "TordeRia";
        public const string TordeRiaUsuarioEstandar = "TordeRiaUsuarioEstandar";
        public const string TordeRiaLocal = "TordeRiaLocal";
        public const string WeldaLio = "WeldaLio";
        public const string Brivitia = "Brivitia";
        public const string TorrivelStore = "TorrivelStore";
        public const string ComputadoresBrivitia = "ComputadoresBrivitia";
        public const string EVNORO = "EVNORO";
        public const string WELTAFEN = "WELTAFEN";
        public const string Talsalor = "Talsalor";
        public const string Raices = "Raices";
        public const string GalvaTor = "GalvaTor";
        public const string PelviDor = "PelviDor";
        public const string MAUI = "MAUI";
        public const string DralaNex = "DralaNex";
        public const string CalriTix = "CalriTix";
        public const string IxvoVex = "IxvoVex";
        public const string NorneZa = "NorneZa";
        public const string Zenvator = "Zenvator";
        public const string Evtania = "Evtania";
        public const string EvtaniaRemoto = "EvtaniaRemoto";
        public const string IxvaTia = "IxvaTia";
        public const string Melvebex = "Melvebex";
        public const string FenraLix = "FenraLix";
        public const string PelvaZa = "PelvaZa";
        public const string Jalbetra = "Jalbetra";
        public const string Finquero = "Finquero";
        public const string PelreTec = "PelreTec";
        public const string Petalitos = "Petalitos";
        public const string MidaDex = "MidaDex";
        public const string DesarrolloServer = @"devhost.example\SqlDev";
        public const string DesarrolloBdArch = "EvvaRexMerlin_Archivos_2008";
        /// <summary>
        /// Passed to LoginHelper.CreateLogin when the chosen connection has CreateLogin set.
        /// </summary>
        public const string DesarrolloSaPassword = "<sa-password>";


        /// <summary>
        /// Runs GetConnections once before any member is used. If the file is missing or
        /// unreadable, File.ReadAllText throws here, and an exception from a static constructor
        /// leaves the class unusable for the rest of the process.
        /// </summary>
        static DebugModeConnections()
        {
            GetConnections();
        }

        /// <summary>
        /// Stays null until the first successful load; every lookup reads this list.
        /// </summary>
        static List<DebugConnection> Connections { get; set; }

        /// <summary>
        /// Name of the connection that UnitTest resolves to; it is read from the registry on first
        /// need and then kept, so setting it beforehand skips the registry.
        /// </summary>
        public static string DummiTest { get; set; }

        public static DebugConnection GetConnection(string ConnectionName)
        {
            // Loads the file only if the list is still null; after the static constructor this
            // normally does nothing.
            GetConnections();

            DebugConnection con = null;

            // For example, if DevConexionActiva holds "Desarrollo", GetConnection(UnitTest)
            // returns the file entry named "Desarrollo"; any other name is looked up directly.
            if (ConnectionName == UnitTest)
            {
                if (DummiTest == null) DummiTest = RegistryHelper.GetUserRegistry("DevUser", "DevConexionActiva");
                // The first matching entry wins; with no match, con stays null.
                con = Connections.FirstOrDefault(x => x.Nombre == DummiTest);
            }
            else con = Connections.FirstOrDefault(x => x.Nombre == ConnectionName);

            // AjustarLicencia is async void, so this call does not wait for it. The registry
            // writes can happen after GetConnection returns, and its exceptions are not seen by
            // this method.
            AjustarLicencia(con);

            // A null con makes this line throw NullReferenceException; otherwise the login is
            // created before the connection is returned.
            if (con.CreateLogin) LoginHelper.CreateLogin(con, DesarrolloSaPassword);
            return con;
        }


        /// <summary>
        /// Reads the list filled by the static constructor and takes the first entry with exactly
        /// this name.
        /// </summary>
        public static UserCredentials GetUserCredentials(string connectonName)
        {
            return Connections.Where(x => x.Nombre == connectonName).FirstOrDefault().GetCreds();
        }

        private static void GetConnections()
        {
            // The list is loaded only while it is null; any of the outcomes below, including an
            // empty list, stops further reads of the file.
            if (Connections == null)
            {
                // The file is read from a fixed absolute path on the development machine.
                string json = File.ReadAllText(@"D:\Proyectos\Proyectos.Net\EvvaRex!\EvvaRex\AAATestsFiles\DebugModeConnections.json");
                
                json = json?.Trim();
                // An empty or blank file gives an empty list, so every lookup finds nothing.
                if (string.IsNullOrWhiteSpace(json))
                {
                    Connections = new List<DebugConnection>();
                    return;
                }

                // Accept legacy format: a raw JSON array of DebugConnection
                // Accept new format: { "connections": [ ... ], "desktopAppPath": "..." }
                if (json.StartsWith("["))
                {
                    // A file starting with "[" is read as the array form; parse errors here are
                    // not caught and propagate to the caller or the static constructor.
                    Connections = JsonConvert.DeserializeObject<List<DebugConnection>>(json);
                }
                else
                {
                    try
                    {
                        // The object form reads only the "connections" property; other properties
                        // such as desktopAppPath are not read here.
                        JObject root = JObject.Parse(json);
                        JToken connsToken = root["connections"];
                        // A missing or non-array "connections" gives an empty list, not an error.
                        if (connsToken != null && connsToken.Type == JTokenType.Array)
                            Connections = connsToken.ToObject<List<DebugConnection>>();
                        else
                            Connections = new List<DebugConnection>();
                    }
                    catch
                    {
                        // Any parse or conversion failure in the object form also ends as an empty
                        // list.
                        Connections = new List<DebugConnection>();
                    }
                }
            }
        }

        /// <summary>
        /// Asks the API to set a test licence for the connection, then writes licence values to the
        /// user registry only when that call returns true.
        /// </summary>
        private static async void AjustarLicencia(DebugConnection connection)
        {
            bool result = await ApiFuncs.SetTestLicenceAsync(new Validable(), connection);
            if (result)
            {                
                string custPath = null;            
                // The identification value is set to the DlloCustTets constant, and the customer
                // and licensing info values are cleared to empty strings.
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "Identificacion", DlloCustTets, custPath);
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "CustiInfo", "", custPath);
                // The activation code is written with the same null custPath as the other three
                // values.
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "ActivationCode", "<activation-code>", custPath);
                RegistryHelper.SetRegistry(RegistryPath.HKCU, "LicencingInfo", "", custPath);
            }
        }
    }
}
