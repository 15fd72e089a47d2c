/*
 * Withholding types 1 to 8. Each member except RETENCION_IVA_TEORICA has an upper-case alias, and
 * ReteIva has two. No member is 0, so the default matches none.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum TipoRetencion
    {
        Retencionenlafuente = 1,
        ReteIva = 2,
        ReteIca = 3,
        RetencionPorEstampillas = 4,
        RetencionporTimbre = 5,
        ReteIvaregimenSimplificado = 6,
        RetencionFNG=7,
        RETENCION_IVA_TEORICA = 8,
        RETEFUENTE = Retencionenlafuente,
        IVA = ReteIva,
        RETENCION_IVA = ReteIva,
        ICA = ReteIca,
        ESTAMPILLAS = RetencionPorEstampillas,
        TIMBRE = RetencionporTimbre,
        FNG = RetencionFNG,
        RETEIVA_REGIMEN_SIMPLIFICADO = ReteIvaregimenSimplificado,
    }
}
