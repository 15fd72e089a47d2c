/*
 * Discount modes 0–2, where DIASINIVADECRETO682 and NINGUNO alias 1 and 0.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum DescuentosYPromociones
    {
        Ninguna,
        DiaSinIva,
        Promocion_Empresa_Activa = 2,
        DIASINIVADECRETO682 = DiaSinIva,
        NINGUNO = Ninguna,
    }
}
