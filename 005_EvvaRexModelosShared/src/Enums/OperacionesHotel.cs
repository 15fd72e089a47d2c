namespace EvvaRex.Modelos.Shared.Enums
{
    public enum OperacionesHotel
    {
        /// <summary>
        /// CheckIn takes zero and becomes the default operation.
        /// </summary>
        CheckIn,
        CheckOut,
        // Names the hotel files give the same operations when working out surcharges.
        CheckInHecho = CheckIn,
        HabitacionOcupadaEntrada = CheckIn,
        CheckOutRealizado = CheckOut,
        HabitacionOcupadaSalida = CheckOut
    }

}
