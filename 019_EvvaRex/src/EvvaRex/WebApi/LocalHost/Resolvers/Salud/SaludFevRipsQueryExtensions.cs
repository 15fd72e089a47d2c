using HotChocolate;
using HotChocolate.Authorization;
using HotChocolate.Types;
using static EvvaRex.BussinessObjects.Salud.SaludFuncs;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.WebApi.LocalHost.Resolvers.EvvaRex;

namespace EvvaRex.WebApi.LocalHost.Resolvers.Salud;

/// <summary>
/// Queries GraphQL para consultar candidatos a envío FEV-RIPS.
/// </summary>
[ExtendObjectType(typeof(EvvaRexQueries))]
public class SaludFevRipsQueryExtensions
{
    /// <summary>
    /// Lista citas pendientes de envío FEV-RIPS.
    /// </summary>
    [GraphQLName("saludFevRipsCitasPendientes")]
    [Authorize]
    public async Task<List<Merlin_Citas_Encabezado>> SaludFevRipsCitasPendientes(
        [Service] DapperContext context)
    {
        // The backend reports errors through the returned state instead of throwing, so the check
        // must run before the list is returned or a failed read would look like an empty list.
        var (estado, citas) = await RipsFuncs.GetCitasPendientesFevRipsAsync(context);
        SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
        return citas;
    }

    /// <summary>
    /// Lista facturas de salud pendientes de envío FEV-RIPS.
    /// </summary>
    [GraphQLName("saludFevRipsFacturasSaludPendientes")]
    [Authorize]
    public async Task<List<EvvaRex_Salud_FevRips_Envio>> SaludFevRipsFacturasSaludPendientes(
        [Service] DapperContext context)
    {
        // Same pattern: a failed read surfaces as a GraphQL error rather than an empty list.
        var (estado, envios) = await RipsFuncs.GetFacturasSaludPendientesFevRipsAsync(context);
        SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
        return envios;
    }

    /// <summary>
    /// Previsualiza el envío RIPS de las citas indicadas.
    /// </summary>
    [GraphQLName("saludFevRipsPreviewCitas")]
    [Authorize]
    public Task<global::EvvaRex.Modelos.Shared.Salud.SaludFevRipsPreview> SaludFevRipsPreviewCitas(
        IReadOnlyList<decimal> numIdCitas,
        [Service] DapperContext context)
    {
        // No state is checked here, so any failure reaches the client only as whatever the called
        // method throws.
        return RipsFuncs.PreviewRipsCitasAsync(numIdCitas, context);
    }

    /// <summary>
    /// Lista citas asociadas a un número de factura.
    /// </summary>
    [GraphQLName("saludFevRipsCitasByFactura")]
    [Authorize]
    public Task<List<Merlin_Citas_Encabezado>> SaludFevRipsCitasByFactura(
        string strIdDocumento,
        [Service] DapperContext context)
    {
        // The invoice number is passed through untrimmed; matching rules belong to the called
        // method.
        return RipsFuncs.GetCitasByFacturaAsync(strIdDocumento, context);
    }

    /// <summary>
    /// Lista paquetes pendientes de envío en EvvaRex_Salud_FevRips_Envio.
    /// </summary>
    [GraphQLName("saludFevRipsPaquetesPendientesEnvio")]
    [Authorize]
    public async Task<List<EvvaRex_Salud_FevRips_Envio>> SaludFevRipsPaquetesPendientesEnvio(
        [Service] DapperContext context)
    {
        // Pending packages come from the send table itself, so this can list items the invoice
        // query above does not.
        var (estado, items) = await RipsFuncs.GetPaquetesPendientesEnvioFevRipsAsync(context);
        SaludFevRipsGraphQLHelper.ThrowIfInvalid(estado);
        return items;
    }
}
