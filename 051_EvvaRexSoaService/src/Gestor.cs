/*
 * Checks a caller's login by opening a database context and returns the outcome as indented JSON.
 * The credentials JSON is parsed first. The "sa" login is refused, and any other login is tried
 * through Infraestructure.GetDb. Each result, refusal, welcome or caught exception, is added to an
 * EstadoProceso, which is then serialized without its "Objeto" and "EstadoValidar" properties.
 */
using EvvaRex.Apps.Modelos.Base;
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared;
using System.Linq;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Tools;
using EstadoProceso = EvvaRex.Modelos.Shared.Base.EstadoProceso;
using TipoInconsistencia = EvvaRex.Modelos.Shared.Base.TipoInconsistencia;

namespace EvvaRex.Soa.Service
{
	/// <summary>
	/// DElivery de los servicios SOA
	/// </summary>
	/// <seealso cref="EvvaRex.Soa.Service.IGestor" />
	public class Gestor : IGestor
	{
		/// <summary>
		/// Verificars the estado suscripcion servicio.
		/// </summary>
		/// <param name="identificacion">The identificacion.</param>
		/// <param name="cryptedCustomerInfo">The crypted customer information.</param>
		/// <returns>Task&lt;System.String&gt;.</returns>
		public async Task<string> VerificarEstadoSuscripcionServicio(string identificacion, string cryptedCustomerInfo)
		{

			return string.Empty;
		}

		/// <summary>
		/// Wells the come.
		/// </summary>
		/// <param name="creds">Los credenciales.</param>
		/// <returns>Task&lt;string&gt;.</returns>
		public async Task<string> WellCome(string creds)
		{
			var respJson = string.Empty;
			var estado = new EstadoProceso((object)creds);
            var credentials = JsonConvert.DeserializeObject<EvvaRex.Modelos.Shared.UserCredentials>(creds);
            // The "sa" login is refused before any connection is attempted, and the refusal is
            // returned as an inconsistency in the state rather than thrown.
            if (credentials.Usuario == "sa")
            {
                estado.AddInconsistencia("Hola", "Forbidden user \"sa\"");
            }
			else
            {
                try
				{
                    // GetDb loads or checks the licence certificate and reloads company parameters
                    // when these credentials differ from the cached ones; the query below only
                    // proves the context works.
                    using (var db = await Infraestructure.GetDb(creds, false))
                    {
                        var nit = db.Merlin_ParametrosEmpresa.Select(s => s.StrNit).FirstOrDefault();
                    }

					estado.AddInconsistencia("Hola", "Bienvenido !!!", TipoInconsistencia.Informacion);
				}
                catch (Exception ex)
                {
					// Failures here, including a null context from GetDb when no certificate is
					// loaded, are recorded in the state rather than propagated.
					estado.AddInconsistencia("", "", ex);
				}
			}

			try
            {
				respJson = JsonConvert.SerializeObject(estado, Formatting.Indented, new JsonSerializerSettings
				{
					ContractResolver = new JSonContractResolver { IgnoreProperties = new[] { "Objeto", "EstadoValidar" } },
					ReferenceLoopHandling = ReferenceLoopHandling.Error
				});
            }
            catch (Exception e)
            {
				// A serialization failure leaves respJson empty, so the caller then receives an
				// empty string.
				var m = e.Message;
            }
			return respJson;
		}
    }

}
