/*
 * One control panel group: a description, an asset name and a bindable collection of
 * ControlPanelOption entries, each property set through BaseModel.SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;


namespace EvvaRex.Modelos.Shared.AppServices
{
    public class ControlPanelGroup : BaseModel
    {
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

        /// <summary>
        /// Replacing the whole collection goes through SetProperty; adding or removing items inside
        /// it does not.
        /// </summary>
        public ObservableCollection<ControlPanelOption> Opciones
        {
            get => _Opciones;
            set => SetProperty(ref _Opciones, value);
        }
        private ObservableCollection<ControlPanelOption> _Opciones;
    }
}
