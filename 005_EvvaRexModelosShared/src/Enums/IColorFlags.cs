namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Color Flags are used to set behavioral colors in some DB tables
    /// </summary>
    public interface IColorFlags
    {
        /// <summary>
        /// ForeGround Color
        /// </summary>
        string ForeGroundColor { get; set; }
        /// <summary>
        /// BackGround Color
        /// </summary>
        string BackGroundColor { get; set; }
        /// <summary>
        /// State : Normal, Warning, Error
        /// </summary>
        IColorFlagsState State { get; set; }
    }
}
