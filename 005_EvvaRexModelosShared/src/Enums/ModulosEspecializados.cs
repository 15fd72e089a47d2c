/*
 * Single member, FacturacionElectronica, which is also the default zero value.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
   public enum ModulosEspecializados
    {
        FacturacionElectronica = 0
    }
}
