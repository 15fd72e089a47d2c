/*
 * Tax kinds numbered from 1, so the default value 0 matches no member.
 */
namespace EvvaRex.Common.Enums
{
    public enum TipoDeImpuesto
    {
        Iva                    = 1,
        ImpoConsumoRanchoLicores = 2,
        IvaObrasCivilesAIU          = 3,
        ImpoConsumoAlimBebidas      = 4,
        ImpuestosAmbientales = 5
        
    }
}
