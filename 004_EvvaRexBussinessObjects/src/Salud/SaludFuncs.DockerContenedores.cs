/*
 * Prepares and runs the local Docker setup for the FEV RIPS service. GetDockerCertificate reads a
 * folder path, a certificate password and an archive URL from cached parameters. When no usable
 * server.pfx is present, it downloads a tar.gz, unpacks it under the user's application data
 * folder and passes the result to the extraction and install steps. PrepararDockerAsync picks a
 * production or test YAML template from a cached flag, requires a certificate path, and returns
 * the path of the written YAML. CheckContainersAsync and StopContainersAsync both start from that
 * YAML: the first makes sure images, network and the db and api containers are up and ready, and
 * the second stops every service listed.
 */
using Docker.DotNet;
using Docker.DotNet.Models;
using ICSharpCode.SharpZipLib.Tar;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.OpenSsl;
using EvvaRex.BussinessObjects.CacheInfo;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Notifications;
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.CentroDeNotificaciones;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        #region Docker
        public static partial class Docker
        {
            /// <summary>
            /// File name of the PFX certificate expected in the Certificates subfolder of the FEV
            /// RIPS path; the certificate path that GetDockerCertificate returns is built from it.
            /// </summary>
            static string _certName = "server.pfx";
            /// <summary>
            /// Host name that must appear after CN= in the certificate subject for the certificate
            /// to count as valid.
            /// </summary>
            static string _CA = "localhost";

            /// <summary>
            /// Prefers the SaludFevRipsPath parameter and falls back to the global FEV_RIPS folder
            /// only when the parameter is null; an empty string is returned as it is.
            /// </summary>
            private static async Task<string> GetFevRipsPathAsync(DapperContext? context)
            {
                // Runs against the object Cx.Clone returns, which the using block disposes on
                // exit.
                using (context = Cx.Clone(context))
                {
                    return await Cache.GetParmAsync<string>("SaludFevRipsPath", context)
                           ?? Funcs.GetGlobalFolderPath("FEV_RIPS", context);
                }
            }

            /// <summary>
            /// Returns the full path of server.pfx when a valid certificate is available, otherwise
            /// null. Every exception, including the one for a null context, is caught and turned
            /// into a null result.
            /// </summary>
            public static async Task<String> GetDockerCertificate(DapperContext? context)
            {

                string certDir = string.Empty;
                string? fevRipsPath = null;
                string? fevRipsPwd = null;
                string? fevRipsCert = null;
                string? sshTarGzUrl = null;

                string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Downloaded and extracted files live under <AppData>/EvvaRex/ssh, the working
                // folder for every local step below.
                string sshDirPath = Path.Combine(appData, "EvvaRex", "ssh");

                try
                {
                    // A null context throws here, but the outer catch turns this into a null
                    // return.
                    if (context == null)
                        throw new ArgumentNullException(nameof(context));

                    using (context = Cx.Clone(context))
                    {
                        fevRipsPath = await GetFevRipsPathAsync(context);
                        fevRipsPwd = await Cache.GetParmAsync<string>("SaludFevRipsClavecertificado", context);
                        fevRipsCert = await Cache.GetParmAsync<string>("SaludFevRipsClavecertificado", context);
                        sshTarGzUrl = await Cache.GetParmAsync<string>("SaludFevsRipsURLSSL", context);
                    }

                    // All four values must be non-blank before any file work starts.
                    if (string.IsNullOrWhiteSpace(fevRipsPath) ||
                        string.IsNullOrWhiteSpace(fevRipsPwd) ||
                        string.IsNullOrWhiteSpace(fevRipsCert) ||
                        string.IsNullOrWhiteSpace(sshTarGzUrl))
                    {
                        throw new InvalidOperationException("One or more required parameters are missing or empty.");
                    }

                    // 1. Check/prepare certificatge
                    if (!CertificateExistsAndValid())
                    {
                        // Short-circuit chain: the steps run in this order, and the first one that
                        // returns false stops the rest and yields null. CertificateExistsAndValid
                        // has already set certDir before this line, so the later steps receive the
                        // Certificates folder.
                        if (!DownloadSshTarGz() || !ExtractTarGz() || !ExtractPfxFromTar(sshDirPath, certDir) || !InstallCertificate(sshDirPath, certDir))
                        {
                            return null;
                        }

                    }

                    // Checks again after installing, so a freshly written certificate that fails
                    // validation still yields null.
                    return CertificateExistsAndValid() ? Path.Combine(certDir, _certName) : null;
                }
                catch (Exception)
                {
                    return null;
                }

                // Also assigns certDir as a side effect, so it must run before certDir is used. To
                // count as valid, the file must exist, open with the password, carry a private
                // key, be inside its NotBefore to NotAfter window by local time, and contain
                // CN=localhost in its subject (a substring match).
                bool CertificateExistsAndValid()
                {
                    certDir = Path.Combine(fevRipsPath , "Certificates");
                    string certFullPath = Path.Combine(certDir, _certName);

                    if (string.IsNullOrWhiteSpace(certDir) ||
                        string.IsNullOrWhiteSpace(fevRipsCert) ||
                        string.IsNullOrWhiteSpace(fevRipsPwd) ||
                        !File.Exists(certFullPath))
                    {
                        return false;
                    }

                    try
                    {
                        // A wrong password or an unreadable file throws here and is reported as
                        // not valid.
                        using var cert = new X509Certificate2(certFullPath, fevRipsPwd, X509KeyStorageFlags.DefaultKeySet);

                        if (!cert.HasPrivateKey) return false;
                        if (cert.NotAfter < DateTime.Now || cert.NotBefore > DateTime.Now) return false; // expired
                        if (!cert.Subject.Contains("CN=" + _CA)) return false;

                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }

                // Downloads the archive to ssh.tar.gz in sshDirPath, creating the folder if
                // needed. It then deletes every top-level file whose name does not end in
                // ssh.tar.gz or ssh.tar, so older extracted files do not mix with the new archive;
                // subfolders are kept.
                bool DownloadSshTarGz()
                {
                    try
                    {
                        string tarGzPath = Path.Combine(sshDirPath, "ssh.tar.gz");
                        string tarOut = Path.Combine(sshDirPath, "ssh.tar");

                        if (string.IsNullOrWhiteSpace(sshDirPath) || string.IsNullOrWhiteSpace(sshTarGzUrl))
                            return false;

                        if (!Directory.Exists(sshDirPath))
                            Directory.CreateDirectory(sshDirPath);

                        using (var client = new System.Net.WebClient())
                        {
                            // Synchronous download; any network or write error is caught below and
                            // returns false.
                            client.DownloadFile(sshTarGzUrl, tarGzPath);
                        }

                        // Clean up directory: keep only ssh.tar.gz and (possibly) ssh.tar, delete others
                        foreach (var file in Directory.GetFiles(sshDirPath))
                        {
                            if (!file.EndsWith("ssh.tar.gz", StringComparison.OrdinalIgnoreCase) &&
                                !file.EndsWith("ssh.tar", StringComparison.OrdinalIgnoreCase))
                            {
                                File.Delete(file);
                            }
                        }

                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }

                // Works in two stages: gunzip ssh.tar.gz into ssh.tar, then unpack each tar entry
                // under sshDirPath. Both archive files are deleted only after every entry has been
                // written.
                bool ExtractTarGz()
                {
                    try
                    {
                        string tarGzPath = Path.Combine(sshDirPath, "ssh.tar.gz");
                        string tarOut = Path.Combine(sshDirPath, "ssh.tar");

                        if (!File.Exists(tarGzPath))
                            return false;

                        using (FileStream originalFileStream = File.OpenRead(tarGzPath))
                        using (GZipStream decompressionStream = new GZipStream(originalFileStream, CompressionMode.Decompress))
                        using (FileStream destinationStream = File.Create(tarOut))
                        {
                            decompressionStream.CopyTo(destinationStream);
                        }

                        if (!File.Exists(tarOut))
                            return false;

                        // Extraer el contenido del tar
                        string baseDir = Path.GetFullPath(sshDirPath);
                        // The trailing separator makes the prefix check exact; for example, a base
                        // of ...\ssh\ does not accept a sibling folder ...\ssh2\.
                        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                            baseDir += Path.DirectorySeparatorChar;

                        using (FileStream tarFileStream = File.OpenRead(tarOut))
                        using (var tarInput = new TarInputStream(tarFileStream))
                        {
                            TarEntry entry;
                            while ((entry = tarInput.GetNextEntry()) != null)
                            {
                                string targetPath = Path.GetFullPath(Path.Combine(baseDir, entry.Name));
                                // An entry whose resolved path leaves the base folder, such as
                                // ../x, stops extraction with false. Entries already written
                                // remain, and the archives are not deleted.
                                if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                                    return false;

                                if (entry.IsDirectory)
                                {
                                    Directory.CreateDirectory(targetPath);
                                    continue;
                                }

                                // Parent folders are created here for file entries whose directory
                                // records come later or are absent from the tar.
                                string? targetDir = Path.GetDirectoryName(targetPath);
                                if (!string.IsNullOrEmpty(targetDir))
                                    Directory.CreateDirectory(targetDir);

                                using (FileStream entryStream = File.Create(targetPath))
                                {
                                    tarInput.CopyEntryContents(entryStream);
                                }
                            }
                        }

                        File.Delete(tarGzPath);
                        File.Delete(tarOut);
                        return true;
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// Order matters: the certificate must be obtained before the YAML is written, because
            /// UpdateYamlFile receives the certificate path and the SaludFevRipsClavecertificado
            /// password. A null or empty certificate path throws InvalidOperationException.
            /// </summary>
            public static async Task<string> PrepararDockerAsync(DapperContext? context)
            {
                using(context = Cx.Clone(context))
                {
                    bool modoProduccion = await GetModoProduccionAsync(context);

                    // SaludFevRipsModoProduccion true selects SaludDockerRipsProduccion.yml; false
                    // selects SaludDockerRipsPruebas.yml.
                    string templateFile = modoProduccion ? "SaludDockerRipsProduccion.yml" : "SaludDockerRipsPruebas.yml";

                    string fevRipsPath = await GetFevRipsPathAsync(context);

                    string certPwd = await Cache.GetParmAsync<string>("SaludFevRipsClavecertificado", context);

                    // Obtener certificado para Docker
                    string certPath = await GetDockerCertificate(context);

                    // Asegurarnos que tenemos el certificado
                    if (string.IsNullOrEmpty(certPath))
                    {
                        throw new InvalidOperationException("No se pudo obtener el certificado para Docker");
                    }

                    // The returned destination path is the file that CheckContainersAsync and
                    // StopContainersAsync later read services from.
                    string destFilePath = PrepareYamlFile(fevRipsPath, templateFile);

                    // 3. Leer y modificar el archivo YAML
                    UpdateYamlFile(destFilePath, certPwd, certPath);


                    return destFilePath;

                }
            
                
            }

            /// <summary>
            /// Returns true only after both images, the network and both containers are in place
            /// and WaitForDatabaseAsync succeeds with 300. Any failed step returns false at once.
            /// Services are matched in the YAML by the exact names fevrips-db and fevrips-api.
            /// </summary>
            public static async Task<bool> CheckContainersAsync(DapperContext? context)
            {
                // Sets the ApiDockerFevRips DockerStatus notification text to a startup message
                // and saves it before any Docker work begins.
                var notif = await LocalNotificationFuncs.SaveChangesAsync(LocalNotificationFuncs.ChangeDescriptionTo(LocalNotificationFuncs.Get(Notification.DockerStatus, "ApiDockerFevRips", context), "Iniciando API Docker"));
                // 1. Prepare the YAML and get its path
                string yamlSourcePath = await PrepararDockerAsync(context);

                // 2. Config en el cliente de docker
                string? acrUrl = null;
                string? acrUser = null;
                string? acrPassword = null;

                ReadAcrSettings(out acrUrl, out acrUser, out acrPassword);

                // 3. Read service names from YAML
                var services = ReadServiceInfoFromYaml(yamlSourcePath);
                var dbService = services.FirstOrDefault(x => x.Name == "fevrips-db");
                var apiService = services.FirstOrDefault(x => x.Name == "fevrips-api");

                var client = CreateDockerClient();

                // The db image is checked without registry credentials, while the api image uses
                // the ACR user and password read above.
                if (!await EnsureImageAsync(dbService, null, null)) return false;
                if (!await EnsureImageAsync(apiService, acrUser, acrPassword)) return false;
                if (!await EnsureNetworkAsync()) return false;

                // 4. Check DB container, start if needed, confirm health
                bool dbWasStarted = false;
                // The database container is started before the API. Each WasStarted flag records
                // whether this call started that container, so the readiness waits below apply
                // only to containers started now.
                if (!await IsContainerRunning(client, dbService.Name))
                {
                    if (!await StartContainer(client, dbService))
                        return false;
                    dbWasStarted = true;
                }

                // 5. Check API container, start if needed, confirm health
                bool apiWasStarted = false;
                if (!await IsContainerRunning(client, apiService.Name))
                {
                    if (!await StartContainer(client, apiService))
                        return false;
                    apiWasStarted = true;
                }

                // Each wait targets localhost for up to 60 seconds, using HTTP settings taken from
                // that service's YAML entry; the wait's result is not checked.
                if (dbWasStarted)
                    await WaitForServiceReadyAsync("localhost", HttpSettingsFromYaml(dbService), waitSeconds: 60);
                if (apiWasStarted)
                    await WaitForServiceReadyAsync("localhost", HttpSettingsFromYaml(apiService), waitSeconds: 60);

                // This database wait runs on every call, even when both containers were already
                // running.
                if (!await WaitForDatabaseAsync(300)) return false;

                return true;
            }

            /// <summary>
            /// Detiene los contenedores de los servicios definidos en el YAML
            /// </summary>
            public static async Task StopContainersAsync(DapperContext? context)
            {
                // 1. Prepare the YAML and get its path
                string yamlSourcePath = await PrepararDockerAsync(context);

                // 2. Read service names from YAML
                var services = ReadServiceInfoFromYaml(yamlSourcePath);

                // 3. Config en el cliente de docker
                var config = new DockerClientConfiguration(
                    new Uri(Environment.OSVersion.Platform == PlatformID.Win32NT
                        ? "npipe://./pipe/docker_engine"
                        : "unix:///var/run/docker.sock"));

                // The Docker endpoint is the named pipe on Windows and the Unix socket elsewhere;
                // the client is disposed when the method returns.
                using var client = config.CreateClient();

                // 4. Parar containers
                foreach (var service in services)
                {
                    // Every service listed in the YAML is stopped one after another, not only
                    // fevrips-db and fevrips-api.
                    await StopContainerAsync(client, service.Name);
                }
            }

            /// <summary>
            /// Reads the flag that decides between the production and test YAML templates.
            /// </summary>
            private static async Task<bool> GetModoProduccionAsync(DapperContext? context)
            {
                using (context = Cx.Clone(context))
                {
                    return await Cache.GetParmAsync<bool>("SaludFevRipsModoProduccion", context);
                }
            }

        }
        #endregion

    }

}
