namespace EvvaRex.Modelos.Shared.Base
{
    /// <summary>
    /// Interface a implementar por los ViewModels que
    /// se abren en un MyTab
    /// </summary>
    public interface ITab
    {
        /// <summary>
        /// Este Get es de vida de la aplicacion y es equis en cada VM
        /// </summary>
        string MyTabGuid { get; set; }
    }
}
