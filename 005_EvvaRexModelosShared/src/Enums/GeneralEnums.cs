namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Enumerations of general use, grouped by what they classify.
    /// </summary>
    public static class GeneralEnums
    {
        /// <summary>
        /// What a transport of goods carries (Merlin_Movimientos_Transporte.IntIdTipoTransporte).
        /// </summary>
        public enum TipoTransporteMercancia
        {
            EquipoPOS = 1
        }
    }
}
