namespace EvvaRex.FacturaElectronica
{
    /// <summary>
    /// How a certification test set was sent (EvvaRex_FACE_SetPruebas.MetodoEnvio, read as ModoEnvio by
    /// FaceAgent): EvvaRex sends its documents one by one, each with its own TrackId, whose statuses
    /// FaceFuncs.GetStatusSetPruebas asks for; otherwise the set went as one zip with the set's TrackId.
    /// </summary>
    public enum SendType
    {
        EvvaRex = Enums.ModoEnvio.Individual,
    }
}
