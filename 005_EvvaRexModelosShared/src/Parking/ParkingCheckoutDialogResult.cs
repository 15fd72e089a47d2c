namespace EvvaRex.Modelos.Shared.Parking
{
    public enum ParkingCheckoutDialogResult
    {
        /// <summary>
        /// Near-automobile entry was skipped, continue to preamble.
        /// </summary>
        Skipped = 0,
        /// <summary>
        /// Entry was Processed, hide the form, block the preamble and wait for printing instructions
        /// </summary>
        Applied = 1,
        /// <summary>
        /// Entry was rejected, return the data editing (Skipped was not an option)
        /// e.g User has to interact with the main application
        /// </summary>
        Cancelled = 2

    }
}
