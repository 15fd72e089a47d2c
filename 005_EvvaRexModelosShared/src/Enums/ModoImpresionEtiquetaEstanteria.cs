/*
 * Shelf-label print modes numbered 1 to 10; a default zero matches none.
 */
namespace EvvaRex.Modelos.Shared.Enums
{
    public enum ModoImpresionEtiquetaEstanteria
    {
        Item=1,
        PreciosNuevos,
        RangoDeFechas,
        InventarioPositivo,
        Grupo,
        ListaDeItems,
        /// <summary>
        /// From here, aliases share earlier values, so a switch may list only one name per value.
        /// </summary>
        ListaItems = ListaDeItems,
        PorFecha = RangoDeFechas,
        SoloPreciosActualizados = PreciosNuevos,
        ListaEntera = 7,
        ModifSoloEsteGrupo = 8,
        ModifSoloEsteItem = 9,
        SoloModificados = 10,
        SoloEsteGrupo = Grupo,
        SoloEsteItem = Item,
    }
}
