/*
 * Sets up the FEV RIPS containers on the local Docker engine from a compose file without running
 * compose. The shipped template is copied into the FEV RIPS folder, and its certificate password
 * variables and .pfx binds are rewritten. Each service is then read back into a ServicioDocker
 * record, which the image, container and port helpers take as input. Every Docker call uses a
 * client from CreateDockerClient, either made and disposed inside a helper or passed in by the
 * caller, and every created container joins one shared bridge network. The certificate, image,
 * network and container-start steps turn any exception into false. The YAML helpers and the wait
 * helpers let errors through.
 */
using Docker.DotNet;
using Docker.DotNet.Models;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using YamlDotNet.RepresentationModel;

namespace EvvaRex.BussinessObjects.Salud
{
    public static partial class SaludFuncs
    {
        public static partial class Docker
        {
            /// <summary>A service of the FEV RIPS compose file, as the containers are created from it.</summary>
            public class ServicioDocker
            {
                /// <summary>
                /// The container_name when the service sets one, else its key in the services map;
                /// containers are found and created by this name.
                /// </summary>
                public string Name { get; set; }
                /// <summary>
                /// The image reference as written, e.g. "fev/api:2"; when pulling, a ":tag" after
                /// the last '/' is split off, else "latest" is used.
                /// </summary>
                public string Image { get; set; }
                /// <summary>"host:container" port pairs.</summary>
                public List<string> Ports { get; set; } = new();
                /// <summary>"NAME=value" pairs.</summary>
                public List<string> Environment { get; set; } = new();
                /// <summary>"host:container" binds.</summary>
                public List<string> Volumes { get; set; } = new();
            }

            /// <summary>The host port a service publishes and whether it answers HTTPS.</summary>
            public record ServicioHttp(int Puerto, bool Https);

            /// <summary>The network the FEV RIPS containers share, so the API reaches the database by its name.</summary>
            const string _network = "fevrips";

            /// <summary>
            /// Windows reaches the engine through its named pipe and other platforms through the
            /// Unix socket; whoever gets the client must dispose it.
            /// </summary>
            static DockerClient CreateDockerClient() =>
                new DockerClientConfiguration(new Uri(System.Environment.OSVersion.Platform == PlatformID.Win32NT
                    ? "npipe://./pipe/docker_engine"
                    : "unix:///var/run/docker.sock")).CreateClient();

            /// <summary>Copies the server certificate (a .pfx of the extracted archive) into the certificates folder.</summary>
            static bool ExtractPfxFromTar(string sshDirPath, string certDir)
            {
                try
                {
                    // Takes the first .pfx found at any depth of the extracted folder; when there
                    // are several, the order the file system lists them in decides.
                    var pfx = Directory.GetFiles(sshDirPath, "*.pfx", SearchOption.AllDirectories).FirstOrDefault();
                    if (pfx == null) return false;
                    Directory.CreateDirectory(certDir);
                    // Overwrites an earlier copy, so a rerun replaces the certificate under the
                    // same fixed file name.
                    File.Copy(pfx, Path.Combine(certDir, _certName), true);
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// Trusts the public certificates of the extracted archive (.crt, .cer) for the current
            /// user, so the local API's HTTPS is accepted.
            /// </summary>
            static bool InstallCertificate(string sshDirPath, string certDir)
            {
                try
                {
                    // The current user's trusted root store; the using disposes, and so closes,
                    // the store opened read-write.
                    using var store = new X509Store(StoreName.Root, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadWrite);
                    // Only .crt and .cer files are added, matched without regard to case; the .pfx
                    // is not put in the store.
                    foreach (var file in Directory.GetFiles(sshDirPath, "*.*", SearchOption.AllDirectories)
                                 .Where(f => f.EndsWith(".crt", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".cer", StringComparison.OrdinalIgnoreCase)))
                        store.Add(new X509Certificate2(file));
                    // The result only tells whether the .pfx copy is in certDir, not whether any
                    // certificate was added, so it reports true only after ExtractPfxFromTar has
                    // run.
                    return File.Exists(Path.Combine(certDir, _certName));
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>Copies the compose template shipped beside the program into the FEV RIPS folder; returns the copy.</summary>
            static string PrepareYamlFile(string fevRipsPath, string templateFile)
            {
                // The copy overwrites any earlier edited file, so UpdateYamlFile always works on
                // the shipped template's values.
                Directory.CreateDirectory(fevRipsPath);
                string destino = Path.Combine(fevRipsPath, templateFile);
                File.Copy(Path.Combine(AppContext.BaseDirectory, templateFile), destino, true);
                return destino;
            }

            /// <summary>
            /// Points the services at the certificate: the Kestrel certificate password variable takes
            /// the password, and a bind of a .pfx takes the certificate's host path.
            /// </summary>
            static void UpdateYamlFile(string yamlPath, string certPwd, string certPath)
            {
                // The file is loaded whole and then rewritten at the same path; the reader is
                // disposed before the writer opens it.
                var yaml = new YamlStream();
                using (var reader = new StreamReader(yamlPath)) yaml.Load(reader);
                foreach (var servicio in Servicios(yaml))
                {
                    if (servicio.Children.TryGetValue(new YamlScalarNode("environment"), out var env))
                    {
                        if (env is YamlMappingNode mapa)
                        {
                            // The keys are copied with ToList before assigning, because changing
                            // the map while enumerating it would throw; any key ending in the
                            // suffix matches, e.g.
                            // ASPNETCORE_Kestrel__Certificates__Default__Password.
                            foreach (var clave in mapa.Children.Keys.Where(k => k.ToString().EndsWith("Certificates__Default__Password")).ToList())
                                mapa.Children[clave] = new YamlScalarNode(certPwd);
                        }
                        else if (env is YamlSequenceNode lista)
                        {
                            for (int i = 0; i < lista.Children.Count; i++)
                            {
                                // The list form holds "NAME=value" strings; the name before the
                                // first '=' is matched and the whole value replaced, e.g.
                                // "X__Certificates__Default__Password=old" becomes that name, '='
                                // and certPwd.
                                var par = lista.Children[i].ToString();
                                if (par.Split('=')[0].EndsWith("Certificates__Default__Password"))
                                    lista.Children[i] = new YamlScalarNode(par.Split('=')[0] + "=" + certPwd);
                            }
                        }
                    }
                    if (servicio.Children.TryGetValue(new YamlScalarNode("volumes"), out var vols) && vols is YamlSequenceNode volumenes)
                    {
                        for (int i = 0; i < volumenes.Children.Count; i++)
                        {
                            var bind = volumenes.Children[i].ToString();
                            // The last ':' separates host from container path, so a drive letter
                            // in certPath survives, e.g. "./cert/api.pfx:/https/api.pfx" with
                            // certPath "C:\fev\api.pfx" becomes "C:\fev\api.pfx:/https/api.pfx";
                            // only binds ending in .pfx change.
                            int separador = bind.LastIndexOf(':');
                            if (separador > 0 && bind.EndsWith(".pfx", StringComparison.OrdinalIgnoreCase))
                                volumenes.Children[i] = new YamlScalarNode(certPath + bind.Substring(separador));
                        }
                    }
                }
                using var writer = new StreamWriter(yamlPath);
                // The false argument saves without assigning new anchors to repeated nodes.
                yaml.Save(writer, false);
            }

            /// <summary>
            /// Gives an empty sequence instead of throwing when the file has no document, its root
            /// is not a map or it has no services map; entries that are not maps are skipped.
            /// </summary>
            static IEnumerable<YamlMappingNode> Servicios(YamlStream yaml) =>
                yaml.Documents.Count > 0 && yaml.Documents[0].RootNode is YamlMappingNode raiz
                && raiz.Children.TryGetValue(new YamlScalarNode("services"), out var servicios) && servicios is YamlMappingNode mapa
                    ? mapa.Children.Values.OfType<YamlMappingNode>()
                    : Enumerable.Empty<YamlMappingNode>();

            /// <summary>
            /// The container registry of the FEV RIPS API image and its login, from the environment
            /// variables EVVAREX_ACR_URL, EVVAREX_ACR_USER and EVVAREX_ACR_PASSWORD.
            /// </summary>
            static void ReadAcrSettings(out string acrUrl, out string acrUser, out string acrPassword)
            {
                // An unset variable gives null; passed on as the user, a null makes
                // EnsureImageAsync pull without a login.
                acrUrl = System.Environment.GetEnvironmentVariable("EVVAREX_ACR_URL");
                acrUser = System.Environment.GetEnvironmentVariable("EVVAREX_ACR_USER");
                acrPassword = System.Environment.GetEnvironmentVariable("EVVAREX_ACR_PASSWORD");
            }

            /// <summary>The services of the compose file: name (container_name, else the key), image, ports, environment and binds.</summary>
            static List<ServicioDocker> ReadServiceInfoFromYaml(string yamlPath)
            {
                var yaml = new YamlStream();
                using (var reader = new StreamReader(yamlPath)) yaml.Load(reader);
                // Unlike Servicios, these casts throw when the file has no document, no services
                // map or a service that is not a map.
                var raiz = (YamlMappingNode)yaml.Documents[0].RootNode;
                var servicios = (YamlMappingNode)raiz.Children[new YamlScalarNode("services")];
                var result = new List<ServicioDocker>();
                foreach (var par in servicios.Children)
                {
                    var (clave, nodo) = (par.Key, par.Value);
                    var s = (YamlMappingNode)nodo;
                    string Valor(string key) => s.Children.TryGetValue(new YamlScalarNode(key), out var v) ? v.ToString() : null;
                    // Map-form entries become "KEY=value" strings, so an environment written
                    // either way reaches the container in the same form; a missing key gives an
                    // empty list.
                    List<string> Lista(string key) => !s.Children.TryGetValue(new YamlScalarNode(key), out var v) ? new()
                        : v is YamlMappingNode m ? m.Children.Select(p => p.Key + "=" + p.Value).ToList()
                        : ((YamlSequenceNode)v).Children.Select(x => x.ToString()).ToList();
                    result.Add(new ServicioDocker
                    {
                        Name = Valor("container_name") ?? clave.ToString(),
                        Image = Valor("image"),
                        Ports = Lista("ports"),
                        Environment = Lista("environment"),
                        Volumes = Lista("volumes"),
                    });
                }
                return result;
            }

            /// <summary>The first port the service publishes; HTTPS when its container port is 443 or the service names a certificate.</summary>
            static ServicioHttp HttpSettingsFromYaml(ServicioDocker servicio)
            {
                var puertos = servicio.Ports.FirstOrDefault()?.Split(':');
                if (puertos == null) return null;
                bool https = puertos.Last().StartsWith("443") || servicio.Environment.Any(e => e.Contains("Certificates__Default"));
                // The second-to-last part is the host port, or the only part when there is one;
                // int.Parse throws when that part is not a plain number.
                return new ServicioHttp(int.Parse(puertos[Math.Max(0, puertos.Length - 2)]), https);
            }

            /// <summary>Pulls the service's image unless it is already on this machine.</summary>
            static async Task<bool> EnsureImageAsync(ServicioDocker servicio, string user, string password)
            {
                if (servicio?.Image == null) return false;
                try
                {
                    using var client = CreateDockerClient();
                    // A local image matching the reference counts as present; the registry is not
                    // checked for a newer one.
                    var locales = await client.Images.ListImagesAsync(new ImagesListParameters
                    {
                        Filters = new Dictionary<string, IDictionary<string, bool>> { ["reference"] = new Dictionary<string, bool> { [servicio.Image] = true } }
                    });
                    if (locales.Count > 0) return true;
                    // A ':' after the last '/' marks a tag: "fev/api:2" pulls tag 2, while
                    // "registry:5000/api" has its colon in the host part and pulls latest.
                    int separador = servicio.Image.LastIndexOf(':');
                    bool conTag = separador > servicio.Image.LastIndexOf('/');
                    // The login server is the text before the first '/', the registry host; with a
                    // null user the pull goes without credentials.
                    var auth = user == null ? null : new AuthConfig { Username = user, Password = password, ServerAddress = servicio.Image.Split('/')[0] };
                    await client.Images.CreateImageAsync(new ImagesCreateParameters
                    {
                        FromImage = conTag ? servicio.Image.Substring(0, separador) : servicio.Image,
                        Tag = conTag ? servicio.Image.Substring(separador + 1) : "latest",
                    }, auth, new Progress<JSONMessage>());
                    return true;
                }
                catch
                {
                    // Any engine or pull error, a refused login included, comes back as false.
                    return false;
                }
            }

            static async Task<bool> EnsureNetworkAsync()
            {
                try
                {
                    using var client = CreateDockerClient();
                    var redes = await client.Networks.ListNetworksAsync(new NetworksListParameters());
                    // Matched by exact name, so an existing network of that name is reused
                    // whatever its driver.
                    if (!redes.Any(r => r.Name == _network))
                        await client.Networks.CreateNetworkAsync(new NetworksCreateParameters { Name = _network, Driver = "bridge" });
                    return true;
                }
                catch
                {
                    return false;
                }
            }

            /// <summary>
            /// All = true includes stopped containers; the engine prefixes names with '/', which is
            /// trimmed before the compare.
            /// </summary>
            static async Task<ContainerListResponse> GetContainerAsync(DockerClient client, string name) =>
                (await client.Containers.ListContainersAsync(new ContainersListParameters { All = true }))
                    .FirstOrDefault(c => c.Names.Any(n => n.TrimStart('/') == name));

            /// <summary>
            /// False when the container is missing or in any state other than running.
            /// </summary>
            static async Task<bool> IsContainerRunning(DockerClient client, string name) =>
                (await GetContainerAsync(client, name))?.State == "running";

            /// <summary>Starts the service's container, creating it first (ports, environment, binds, network) when it does not exist.</summary>
            static async Task<bool> StartContainer(DockerClient client, ServicioDocker servicio)
            {
                try
                {
                    // An existing container is started as it is, so ports, environment or binds
                    // changed in the compose file reach it only after it is removed.
                    var id = (await GetContainerAsync(client, servicio.Name))?.ID;
                    if (id == null)
                    {
                        // Each "host:container" pair gives an exposed container port and a binding
                        // to the host port, picked as in HttpSettingsFromYaml; two pairs with the
                        // same container port make ToDictionary throw, which returns false.
                        var puertos = servicio.Ports.Select(p => p.Split(':')).ToList();
                        // The unless-stopped policy has the engine restart the container after an
                        // engine restart unless it was stopped explicitly.
                        id = (await client.Containers.CreateContainerAsync(new CreateContainerParameters
                        {
                            Name = servicio.Name,
                            Image = servicio.Image,
                            Env = servicio.Environment,
                            ExposedPorts = puertos.ToDictionary(p => ConPuerto(p.Last()), p => default(EmptyStruct)),
                            HostConfig = new HostConfig
                            {
                                Binds = servicio.Volumes,
                                NetworkMode = _network,
                                PortBindings = puertos.ToDictionary(p => ConPuerto(p.Last()), p => (IList<PortBinding>)new List<PortBinding> { new PortBinding { HostPort = p[Math.Max(0, p.Length - 2)] } }),
                                RestartPolicy = new RestartPolicy { Name = RestartPolicyKind.UnlessStopped },
                            },
                        })).ID;
                    }
                    // The start call can return false for a container that is already running, so
                    // the container's state decides in that case.
                    return await client.Containers.StartContainerAsync(id, new ContainerStartParameters()) || await IsContainerRunning(client, servicio.Name);
                }
                catch
                {
                    return false;
                }

                // Docker keys ports with a protocol: "443" becomes "443/tcp", while "53/udp" stays
                // as written.
                static string ConPuerto(string puerto) => puerto.Contains('/') ? puerto : puerto + "/tcp";
            }

            /// <summary>Waits until the service's published port takes connections, at most waitSeconds.</summary>
            static async Task<bool> WaitForServiceReadyAsync(string host, ServicioHttp servicio, int waitSeconds)
            {
                // Only a TCP connection is tried, so an open port counts as ready even before the
                // HTTP service behind it answers.
                if (servicio == null) return false;
                var limite = DateTime.Now.AddSeconds(waitSeconds);
                // Retries every 2 seconds; an attempt begun just before the limit can run past it,
                // and errors other than SocketException propagate.
                while (DateTime.Now < limite)
                {
                    try
                    {
                        using var tcp = new TcpClient();
                        await tcp.ConnectAsync(host, servicio.Puerto);
                        return true;
                    }
                    catch (SocketException)
                    {
                        await Task.Delay(2000);
                    }
                }
                return false;
            }

            /// <summary>Waits until the database container (fevrips-db) reports healthy, or runs when it has no health check, at most the given seconds.</summary>
            static async Task<bool> WaitForDatabaseAsync(int seconds)
            {
                // Polls the fevrips-db container every 3 seconds; while it does not exist the loop
                // keeps waiting instead of failing.
                using var client = CreateDockerClient();
                var limite = DateTime.Now.AddSeconds(seconds);
                while (DateTime.Now < limite)
                {
                    var contenedor = await GetContainerAsync(client, "fevrips-db");
                    if (contenedor != null)
                    {
                        var estado = (await client.Containers.InspectContainerAsync(contenedor.ID)).State;
                        // A container with no health check counts once running; one with a check
                        // must report healthy, so a starting or unhealthy one keeps the wait
                        // going.
                        if (estado.Running && (estado.Health == null || estado.Health.Status == "healthy")) return true;
                    }
                    await Task.Delay(3000);
                }
                return false;
            }

            static async Task StopContainerAsync(DockerClient client, string name)
            {
                var contenedor = await GetContainerAsync(client, name);
                // A missing or already stopped container is left alone; a running one gets 30
                // seconds to stop before the engine kills it.
                if (contenedor?.State == "running")
                    await client.Containers.StopContainerAsync(contenedor.ID, new ContainerStopParameters { WaitBeforeKillSeconds = 30 });
            }
        }
    }
}
