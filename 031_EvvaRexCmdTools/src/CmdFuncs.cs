/*
 * Runs an interactive console menu of maintenance jobs against a database and an API service whose
 * connection values live in the static ParmsInfo. DisplayMenu prints the choices and returns the
 * number typed, and ProcesarMenu sends that number to one job. Each job opens its own Dapper
 * context, asks for what it needs on the console and prints a summary. Several jobs first call
 * ActivaTe, which builds credentials from Config.xml through GetParm. The two conversion jobs add
 * the Normalizado column before migrating files.
 */
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.FilesBO;
using EvvaRex.BussinessObjects.Tercero;
using EvvaRex.Common.API;
using EvvaRex.Modelos.Shared.Api.AppClient;
using EvvaRex.FileManager;
using EvvaRex.Helpers;
using EvvaRex.Launcher;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Api;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.ReportsBO;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace EvvaRex.CmdTools
{
    public static class CmdFuncs
    {
        /// <summary>
        /// Prints the current connection values, then the options, and reads one line. Text that
        /// IsNumericString rejects becomes -1, which matches no case in ProcesarMenu and so just
        /// brings the menu back.
        /// </summary>
        public static int DisplayMenu()
        {
            Console.WriteLine("-----------------------------------------");
            Console.WriteLine("EvvaRex Command Line Tools");
            Console.WriteLine("-----------------------------------------");
            Console.WriteLine();

            ConsoleFuncs.WriteLabeledInfo("Base Dat", ParmsInfo.DbName);
            ConsoleFuncs.WriteLabeledInfo("Servidor", ParmsInfo.Server);
            ConsoleFuncs.WriteLabeledInfo("Usuario.", ParmsInfo.User);
            // The password is never echoed: an empty or null value shows as blank, and anything
            // else shows as asterisks.
            ConsoleFuncs.WriteLabeledInfo("Clave  .", string.IsNullOrEmpty(ParmsInfo.Password) ? "" : "********");

            Console.WriteLine();

            Console.WriteLine("1.  Convertir archivos a formato 2020");
            Console.WriteLine("2.  Eliminar archivos no descargados");
            Console.WriteLine("3.  Abrir Merlin");
            Console.WriteLine("4.  Imprimir documento PDF");
            Console.WriteLine("5.  Convertir Archivos en \"FilesToConvertList.xml\"");
            Console.WriteLine("6.  Revisar licencia FACE");
            Console.WriteLine("7.  Normalizar Identificación Sucursales por Ciclo");
            Console.WriteLine("71. Normalizar Identificación tercero");
            Console.WriteLine("8.  Asignar Etiquetas FACE por Ciclo ");
            Console.WriteLine("0.  Limpiar ");
            Console.WriteLine("");
            Console.WriteLine("9.  Salir");

            Console.WriteLine("-----------------------------------------");
            var userInput = Console.ReadLine();

            if (userInput.IsNumericString())
                return Convert.ToInt32(userInput);
            else
                return -1;
        }

        /// <summary>
        /// Clears the screen and runs the chosen job. Any number without a case, 9 included,
        /// returns without doing anything, so the caller's loop decides when to exit.
        /// </summary>
        public static async Task ProcesarMenu(int userInput)
        {
            try
            {
                Console.Clear();
                switch (userInput)
                {
                    case 0:
                        Console.Clear();
                        break;
                    case 1:
                        await ConvertirArchivos();
                        break;
                    case 2:
                        await EliminarNoDescargados();
                        break;
                    case 3:
                        LaunchAppFuncs.LaunchMerlin(false);
                        break;
                    case 4:
                        await PrintDocumentToPdf();
                        break;
                    case 5:
                        await ConvertirArchivosEnLista();
                        break;
                    case 6:
                        VerificarLicenciaFace();
                        break;
                    case 7:
                        await NormalizarIdentificacionSucursales();
                        break;
                    case 71:
                        await NormalizarIdentificacionTercero();
                        break;
                    case 8:
                        await EtiquetarTercerosFace();
                        break;
                    default:
                        return;
                }
            }
            catch (Exception ex)
            {
                ConsoleFuncs.WriteError(ex.Message);
                ConsoleFuncs.WriteError(ex.StackTrace);
            }
        }

        /// <summary>
        /// Calls ActivaTe before opening the connection. It then loads every contract that has a
        /// billing document header in the entered cycle, limited to resolutions whose
        /// TipoResolucion is 1. It assigns FACE tags to each contract and gathers the returned
        /// inconsistencies into one EstadoProceso.
        /// </summary>
        private static async Task EtiquetarTercerosFace()
        {
            ActivaTe();
            using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
            {
                Console.Clear();
                ConsoleFuncs.WriteHighLightText("Normalizar direcciones para un ciclo de facturacion");
                ConsoleFuncs.WriteHighLightText("Escribe el ciclo", false);
                var ciclo = Console.ReadLine();
                var cmd = @"select *    from Merlin_Contratos    where NumIdContrato in    (
                        select NumIdContrato
                            from Merlin_MovimientoDocumentosFacturacion_Enc
                            where IdCicloFacturaESP = @IdCicloFacturaESP
                            and IntIdResolucion in (select IntIdResolucion from Merlin_TiposDocumentos_Resoluciones where TipoResolucion = 1 )
    )";
                // The cycle is passed unchanged as the @IdCicloFacturaESP parameter, so an empty
                // line simply finds no contracts.
                var terceros = (await dpCx.QueryAsync<Merlin_Contratos>(cmd, new { IdCicloFacturaESP = ciclo })).ToList();
                var estado = new EstadoProceso();

                foreach (var tercero in terceros)
                {
                    ConsoleFuncs.WriteLabeledInfo("Etiquetando", tercero.StrNombreUsuario.Trim());
                    // JoinSimple merges each contract's result into the shared estado, so the
                    // summary below lists inconsistencies from every contract in one place.
                    estado.JoinSimple(await TerceroFuncs.AsignarEtiquetasFACE(tercero, false, dpCx));
                }

                ConsoleFuncs.WriteHighLightText("Resumen inconsistencias Encontradas");
                foreach (var inc in estado.ListaInconsistencias)
                {
                    ConsoleFuncs.WriteError(inc.Descripcion);
                }
                ConsoleFuncs.WriteContinuar();
            }
        }

        /// <summary>
        /// Uses the same cycle filter as EtiquetarTercerosFace but selects distinct StrNitUsuario
        /// values. Each identification number is therefore normalized once, even when it owns
        /// several contracts in the cycle. This job does not call ActivaTe.
        /// </summary>
        private static async Task NormalizarIdentificacionSucursales()
        {
            using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
            {
                Console.Clear();
                ConsoleFuncs.WriteHighLightText("Normalizar direcciones para un ciclo de facturacion", false);
                ConsoleFuncs.WriteHighLightText("Escribe el ciclo", false);
                var ciclo = Console.ReadLine();
                var cmd = @"select distinct StrNitUsuario    from Merlin_Contratos    where NumIdContrato in    (
                        select NumIdContrato
                            from Merlin_MovimientoDocumentosFacturacion_Enc
                            where IdCicloFacturaESP = @IdCicloFacturaESP
                            and IntIdResolucion in (select IntIdResolucion from Merlin_TiposDocumentos_Resoluciones where TipoResolucion = 1 )
    )";
                var terceros = (await dpCx.QueryAsync<string>(cmd, new { IdCicloFacturaESP = ciclo })).ToList();
                var estado = new EstadoProceso();

                foreach (var tercero in terceros)
                {
                    estado.JoinSimple(await TerceroFuncs.NormalizarDatosIdentificacionSucursales_o_Contratos(tercero, dpCx));
                }

                ConsoleFuncs.WriteHighLightText("Resumen inconsistencias Encontradas");
                foreach (var inc in estado.ListaInconsistencias)
                {
                    ConsoleFuncs.WriteError(inc.Descripcion);
                }
                ConsoleFuncs.WriteContinuar();
            }
        }

        /// <summary>
        /// Looks up the identification numbers of the contracts whose NumContratoNumero equals the
        /// entered text. Each distinct number goes through the same normalization used for a whole
        /// cycle.
        /// </summary>
        private static async Task NormalizarIdentificacionTercero()
        {
            using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
            {
                Console.Clear();
                ConsoleFuncs.WriteHighLightText("Normalizar direcciones para un Contrato", false);
                ConsoleFuncs.WriteHighLightText("Escribe el Numero del contrato", false);
                var contrato = Console.ReadLine();
                var cmd = @"select distinct StrNitUsuario    from Merlin_Contratos    where NumContratoNumero = @NumContratoNumero ";
                var terceros = (await dpCx.QueryAsync<string>(cmd, new { NumContratoNumero = contrato })).ToList();
                var estado = new EstadoProceso();

                foreach (var tercero in terceros)
                {
                    estado.JoinSimple(await TerceroFuncs.NormalizarDatosIdentificacionSucursales_o_Contratos(tercero, dpCx));
                }

                ConsoleFuncs.WriteHighLightText("Resumen inconsistencias Encontradas");
                foreach (var inc in estado.ListaInconsistencias)
                {
                    ConsoleFuncs.WriteError(inc.Descripcion);
                }
                ConsoleFuncs.WriteContinuar();
            }
        }

        /// <summary>
        /// Activates credentials, then shows the API base URL and the serialized credentials before
        /// it asks the service for a security context. Errors are caught and printed here, so they
        /// never reach ProcesarMenu's handler.
        /// </summary>
        private static void VerificarLicenciaFace()
        {
            ActivaTe();
            using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
            {
                using (var apiService = ServicesFactory.GetAPIServiceSync())
                {
                    ConsoleFuncs.WriteLabeledInfo("Url", apiService.BaseUri.AbsoluteUri);
                    ConsoleFuncs.WriteLabeledInfo("Creds", UserCredentials.Serialized);

                    var sqlSecurity = new Security(apiService);
                    try
                    {
                        var res = sqlSecurity.GetSecurityContext(UserCredentials.Serialized);
                        // The response is a base64 string that is unzipped before JSON
                        // deserialization into EvvaRexSoaResult, and only its Result is shown.
                        var tRes = Newtonsoft.Json.JsonConvert.DeserializeObject<EvvaRexSoaResult>(res.UnzipBase64String());
                        ConsoleFuncs.WriteLabeledInfo("Resultado", tRes.Result.ToString());
                    }
                    catch (Exception ex)
                    {
                        ConsoleFuncs.WriteError(ex.Message);
                        ConsoleFuncs.WriteError(ex.StackTrace);
                    }
                }
            }
        }

        /// <summary>
        /// Reads user, password and service token from the UserCredentials section of Config.xml.
        /// It also sets the static Credentials.usuario, fills a UserCredentials with this machine's
        /// name and remote mode, and calls Crypt on it. Each GetParm call reloads Config.xml.
        /// </summary>
        static void ActivaTe()
        {
            Credentials.usuario = GetParm("UserCredentials", "Usuario");
            var userCreds = new UserCredentials();

            userCreds.Usuario = GetParm("UserCredentials", "Usuario");
            userCreds.Password = GetParm("UserCredentials", "Password");
            userCreds.MachineName = Environment.MachineName;
            userCreds.ServiceToken = GetParm("UserCredentials", "ServiceToken");
            userCreds.AppMode = ConexionMode.Remota;
            userCreds.Crypt();

            var vm = new ActivationVM();
        }

        /// <summary>
        /// Converts only the files listed in FilesToConvertList.xml in the working directory. The
        /// text of each File element directly under the root becomes one entry, and an empty list
        /// is passed on as it is.
        /// </summary>
        private static async Task ConvertirArchivosEnLista()
        {
            try
            {
                XDocument XDoc = XDocument.Load("FilesToConvertList.xml");
                List<string> filesInList = (from s in XDoc.Root.Elements("File").ToList()
                                            select s.Value).ToList();
                Console.Clear();
                Console.WriteLine("Convirtiendo archivos en \"FilesToConvertList.xml\" a formato 2020");
                Console.WriteLine("");
                Console.WriteLine("Estableciendo conexion con el servidor [" + ParmsInfo.Server + "]");
                using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
                {
                    // The Normalizado column is ensured before the migration starts, in the same
                    // way as ConvertirArchivos does.
                    await CreateColumnNormalizado(dpCx);
                    await ArchivoFuncs.MigrarArchivosFormato2020(filesInList, dpCx);
                }
                Console.WriteLine("");
                Console.WriteLine("");
                Console.WriteLine("Presiona una tecla para continuar");
                Console.ReadKey();
            }
            catch (Exception ex)
            {
                ConsoleFuncs.WriteError(ex.Message);
            }
        }

        /// <summary>
        /// Finds files that are linked to this machine (ClienteIntIdCliente equals the machine
        /// name) and still have BitActualizado = 0. Ids that have a version whose name ends in
        /// .hist are left out. After confirmation it deletes each one from Merlin_Archivos in the
        /// files database.
        /// </summary>
        async static Task EliminarNoDescargados()
        {
            Console.Clear();
            Console.WriteLine("================================");
            Console.WriteLine("Eliminar archivos no descargados");
            Console.WriteLine("================================");
            Console.WriteLine("");

            using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
            {
                var cmd = @"select distinct ltrim(rtrim(ArchivoIntIdArchivo)) as ArchivoIntIdArchivo    from Merlin_ArchivoXCliente    where BitActualizado = 0    AND ClienteIntIdCliente = @ClienteIntIdCliente    AND ltrim(rtrim(ArchivoIntIdArchivo)) not in (select ltrim(rtrim(IntIdArchivo)) from Merlin_Versiones where StrNombre like '%.hist') ";
                var toDeleteList = (await dpCx.Files.QueryAsync<string>(cmd, new { ClienteIntIdCliente = Environment.MachineName })).ToList();
                Console.WriteLine($"Se eliminaran permanentemente de la base de datos {toDeleteList.Count()} archivos, y no se podrán recuperar");
                ConsoleFuncs.WriteLabeledInfo("Si        ", "Elimina archivos no descargados");
                ConsoleFuncs.WriteLabeledInfo("Otro Valor", "Cancela la operación");
                var result = Console.ReadLine();

                int archivosEliminados = 0;

                // Only the exact text "Si" confirms; "si", "SI" or "Si " cancel.
                if (result == "Si")
                {
                    foreach (var item in toDeleteList)
                    {
                        Console.Write("Eliminando " + item);
                        // Each file is deleted in its own statement. One failure is reported and
                        // skipped without stopping the rest, so with 10 candidates and 2 errors
                        // the summary reads "Se eliminaron 8 de 10".
                        cmd = "delete from Merlin_Archivos where IntIdArchivo = @IntIdArchivo ";
                        try
                        {
                            await dpCx.Files.ExecuteAsync(cmd, new { IntIdArchivo = item });
                            // The carriage return sends the cursor back to the start of the line,
                            // so this text is written over the "Eliminando" progress text on the
                            // same line.
                            Console.WriteLine("\rSe eliminó el archivo " + item);
                            archivosEliminados++;
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("Error eliminando " + item + ", " + ex.Message + " ");
                        }
                    }

                    Console.WriteLine("");
                    ConsoleFuncs.WriteHighLightText($"Se eliminaron {archivosEliminados} de {toDeleteList.Count} ", false);
                }
                else
                {
                    ConsoleFuncs.WriteHighLightText($"No se eliminaron archivos", false);
                }
                Console.WriteLine("");
                Console.WriteLine("Presione una tecla para continuar");
                Console.ReadKey();
            }
        }

        /// <summary>
        /// Runs ActivaTe, ensures the Normalizado column exists, and then calls the
        /// MigrarArchivosFormato2020 overload that takes no file list. Only the message of an
        /// exception is printed.
        /// </summary>
        public async static Task ConvertirArchivos()
        {
            try
            {
                ActivaTe();

                Console.Clear();
                Console.WriteLine("Convirtiendo archivos a formato 2020");
                Console.WriteLine("");
                Console.WriteLine("Estableciendo conexion con el servidor [" + ParmsInfo.Server + "]");
                using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
                { 
                    await CreateColumnNormalizado(dpCx);
                    await ArchivoFuncs.MigrarArchivosFormato2020(dpCx);
                }
                Console.WriteLine("");
                Console.WriteLine("");
                Console.WriteLine("Presiona una tecla para continuar");
                Console.ReadKey();
            }
            catch (Exception ex)
            {
                ConsoleFuncs.WriteError(ex.Message);
            }
        }

        /// <summary>
        /// Adds Normalizado to dbo.Merlin_Archivos in the files database only when sys.columns does
        /// not already list it, so running it again does nothing. The DEFAULT 0 constraint lets the
        /// NOT NULL column be added to a table that already has rows, and those rows get 0.
        /// </summary>
        static async Task CreateColumnNormalizado(DapperContext context)
        {
            var cmd = @"IF NOT EXISTS(SELECT 1 FROM sys.columns
    WHERE Name = N'Normalizado'
    AND Object_ID = Object_ID(N'dbo.Merlin_Archivos')) BEGIN
    BEGIN TRANSACTION
        ALTER TABLE dbo.Merlin_Archivos ADD Normalizado bit NOT NULL CONSTRAINT DF_Merlin_Archivos_Normalizado DEFAULT 0
        ALTER TABLE dbo.Merlin_Archivos SET (LOCK_ESCALATION = TABLE)
   COMMIT END     ";
            await context.Files.ExecuteAsync(cmd, new { });
        }

        /// <summary>
        /// Loads Config.xml on every call, takes the first element named Parent under the root, and
        /// returns the text of its FtpParmName child. A missing child gives null. A missing Parent
        /// element makes FirstOrDefault return null, so reading Value throws a
        /// NullReferenceException.
        /// </summary>
        public static string GetParm(string Parent, string FtpParmName)
        {
            XDocument XDoc = XDocument.Load("Config.xml");
            var test = (from s in XDoc.Root.Elements(Parent)
                        select new Parm
                        {
                            Value = (string)s.Element(FtpParmName)
                        }).FirstOrDefault();

            return test.Value;
        }

        /// <summary>
        /// Finds the first document id that contains the prefix and has the given number, saves its
        /// generated PDF to the Pdf documents folder as &lt;id&gt;.pdf, and prints the report
        /// settings.
        /// </summary>
        public static async Task PrintDocumentToPdf()
        {
            Console.Clear();
            ConsoleFuncs.WriteHighLightText("Imprimir a Pdf", false);
            ConsoleFuncs.WriteHighLightText("Escribe el prefijo", false);
            var prefijo = Console.ReadLine();
            ConsoleFuncs.WriteHighLightText("Escribe el Numero", false);
            var numero = Console.ReadLine();

            // The number goes into the SQL text only when it is numeric; otherwise the literal
            // NULL is used. Single quotes in the prefix are doubled, so O'B becomes O''B inside
            // the LIKE pattern.
            var numeroSql = numero != null && numero.IsNumericString() ? numero : "NULL";
            var prefijoSql = (prefijo ?? string.Empty).Replace("'", "''");

            using (var dpCx = Cx.DapperContextFromCxString(ParmsInfo.GetConnection(false)))
            {
                // LIKE '%prefix%' matches the prefix anywhere in StrIdDocumento. An empty prefix
                // matches every id, so then the number alone chooses the row.
                var idDoc = await dpCx.Select<Merlin_Movimientos>("StrIdDocumento").Where($"NumDocumentoNumero= {numeroSql} and StrIdDocumento like '%{prefijoSql}%'").FirstOrDefaultAsync<string>();
                if (idDoc == null)
                    ConsoleFuncs.WriteError($"No se encontró un documento con prefijo {prefijo} y numero {numero}");
                else
                {
                    var path = FileHelper.DocumentsFolder("Pdf") + "\\" + idDoc + ".pdf";
                    var info = await ReportFuncs.GetReportInfoForDocumentByIdAsync(idDoc, false, dpCx);
                    if (info.PdfObject != null)
                    {
                        // WriteAllBytes replaces any earlier PDF saved for the same document id.
                        System.IO.File.WriteAllBytes(path, info.PdfObject);
                        Console.WriteLine("Documento guardado en: " + path);
                    }
                    // The settings are printed even when no PDF was produced, and PdfObject shows
                    // "No se pudo generar" in that case.
                    ReportInfoToConsole(info);
                }
            }
            ConsoleFuncs.WriteContinuar();
        }

        public static void ReportInfoToConsole(ReportInfo info)
        {
            ConsoleFuncs.WriteLabeledInfo("FileId", info.FileId);
            ConsoleFuncs.WriteLabeledInfo("SSRSPath", info.SSRSPath);
            ConsoleFuncs.WriteLabeledInfo("Copies", info.Copies.ToString());
            ConsoleFuncs.WriteLabeledInfo("UsarFormatoAlterno", info.UsarFormatoAlterno.ToString());
            ConsoleFuncs.WriteLabeledInfo("InteractiveMode", info.InteractiveMode.ToString());
            ConsoleFuncs.WriteLabeledInfo("PrintToPdf", info.PrintToPdf.ToString());
            ConsoleFuncs.WriteLabeledInfo("ShowToolBar", info.ShowToolBar.ToString());
            ConsoleFuncs.WriteLabeledInfo("ServerUrl", info.ServerUrl);
            ConsoleFuncs.WriteLabeledInfo("ServiceUrl", info.ServiceUrl);
            ConsoleFuncs.WriteLabeledInfo("Credential", info.Credential.ToString());
            ConsoleFuncs.WriteLabeledInfo("PdfObject", info.PdfObject == null ? "No se pudo generar" : "Generado");
            ConsoleFuncs.WriteLabeledInfo("Modo", info.Modo.ToString());
        }
    }
    /// <summary>
    /// Holds the single string that the GetParm query projects from Config.xml.
    /// </summary>
    public class Parm
    {
        public string Value { get; set; }
    }
}
