/*
 * Exposes FEV-RIPS operations as authorized GraphQL mutations on the shared mutation root, each
 * passing its arguments and the injected DapperContext to one RipsFuncs call. Each call that
 * yields an EstadoProceso sends it through SaludFevRipsGraphQLHelper.ThrowIfInvalid, so a state
 * with inconsistencies reaches the client as a DomainValidationException rather than as a normal
 * result. Otherwise only the useful part of a tuple result is returned: the document key, the
 * package or the send record. The batch send is the exception and returns the RipsFuncs result
 * unchanged.
 */
using HotChocolate;
using HotChocolate.Authorization;
using RipsFuncs = EvvaRex.BussinessObjects.Salud.SaludFuncs.RipsFuncs;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Salud;
using EvvaRex.Modelos.Shared.Salud.Rips;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Salud
{
    internal static class SaludFevRipsGraphQLHelper
    {
        /// <summary>
        /// A null state counts as valid and passes; only a state whose TieneInconsistencias is true
        /// is thrown, carried whole inside the exception.
        /// </summary>
        internal static void ThrowIfInvalid(EstadoProceso? estado)
        {
            if (estado is not null && estado.TieneInconsistencias)
                throw new DomainValidationException(estado);
        }
    }

    /// <summary>
    /// GraphQL mutations for Salud FEV-RIPS integration.
    /// </summary>
    [ExtendObjectType(typeof(EvvaRexMutations))]
    public class SaludFevRipsMutationExtensions
    {
        /// <summary>
        /// On success the state itself is returned, so the client still sees it when it has no
        /// inconsistencies.
        /// </summary>
        [GraphQLName("saludFevRipsVincularFacturaCitas")]
        [Authorize]
        public async Task<EstadoProceso> SaludFevRipsVincularFacturaCitas(
            string strIdDocumento,
            IReadOnlyList<decimal> numIdCitas,
            [Service] DapperContext context)
        {
            var estado = await RipsFuncs.VincularFacturaCitasAsync(strIdDocumento, numIdCitas, context);
            SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
            return estado;
        }

        /// <summary>
        /// Returns only the generated document key; the state is used solely to decide whether to
        /// throw.
        /// </summary>
        [GraphQLName("saludFevRipsGenerarFacturaYVincular")]
        [Authorize]
        public async Task<string> SaludFevRipsGenerarFacturaYVincular(
            IReadOnlyList<decimal> numIdCitas,
            [Service] DapperContext context)
        {
            var (estado, documentKey) = await RipsFuncs.FacturarConPerfilFevRipsAsync(numIdCitas, context);
            SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
            return documentKey;
        }

        [GraphQLName("saludFevRipsDesvincularCita")]
        [Authorize]
        public async Task<EstadoProceso> SaludFevRipsDesvincularCita(
            decimal numIdCita,
            [Service] DapperContext context)
        {
            var estado = await RipsFuncs.DesvincularCitaAsync(numIdCita, context);
            SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
            return estado;
        }

        [GraphQLName("saludFevRipsGenerarPaquete")]
        [Authorize]
        public async Task<Rips> SaludFevRipsGenerarPaquete(
            string strIdDocumento,
            [Service] DapperContext context)
        {
            var (estado, paquete) = await RipsFuncs.BuildRipsAsync(strIdDocumento, context);
            SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
            return paquete;
        }

        [GraphQLName("saludFevRipsEnviarPaquete")]
        [Authorize]
        public async Task<EvvaRex_Salud_FevRips_Envio> SaludFevRipsEnviarPaquete(
            string strIdDocumento,
            [Service] DapperContext context)
        {
            var (estado, envio) = await RipsFuncs.EnviarFevRipsPaqueteAsync(strIdDocumento, context);
            SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
            return envio;
        }

        /// <summary>
        /// No EstadoProceso is checked here, so this method itself raises no
        /// DomainValidationException; the list from RipsFuncs is returned as is.
        /// </summary>
        [GraphQLName("saludFevRipsEnviarLote")]
        [Authorize]
        public Task<List<EvvaRex_Salud_FevRips_Envio>> SaludFevRipsEnviarLote(
            IReadOnlyList<string> strIdDocumentos,
            [Service] DapperContext context)
            => RipsFuncs.EnviarFevRipsLoteAsync(strIdDocumentos, context);
    }
}
