/*
 * One control panel entry that ties a description and an asset to an Options value, the route
 * derived from that value, and the lowest claim needed to use the entry.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.AppServices
{
    public class ControlPanelOption : BaseModel
    {
        public ControlPanelOption(string descripcion, string asset, Options idOpcion, ClaimsEnum minimalClaimRequested)
        {
            Descripcion = descripcion;
            Asset = asset;
            Idopcion = idOpcion;
            // Path is computed once here from idOpcion, for example "/parking" for an option named
            // Parking; setting Idopcion later leaves Path unchanged.
            Path = AppPages.GetPathByOption(idOpcion);
            MinimalClaimRequested = minimalClaimRequested;
        }

        public string Descripcion
        {
            get => _Descripcion;
            set => SetProperty(ref _Descripcion, value);
        }
        private string _Descripcion;
        public string Asset
        {
            get => _Asset;
            set => SetProperty(ref _Asset, value);
        }

        private string _Asset;
        public Options Idopcion
        {
            get => _Idopcion;
            set => SetProperty(ref _Idopcion, value);
        }
        private Options _Idopcion;
        public string Path
        {
            get => _Path;
            set => SetProperty(ref _Path, value);
        }
        private string _Path;
        /// <summary>
        /// Stored as given; nothing in this class compares it with the user's claims.
        /// </summary>
        public ClaimsEnum MinimalClaimRequested
        {
            get => _MinimalClaimRequested;
            set => SetProperty(ref _MinimalClaimRequested, value);
        }
        private ClaimsEnum _MinimalClaimRequested;
    }
}
