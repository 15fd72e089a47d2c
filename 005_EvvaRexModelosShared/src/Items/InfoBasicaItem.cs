/*
 * Holds a short view of an item: its id, description, tooltip lines and an image string, each
 * raising change notice through SetProperty.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Items
{
    public class InfoBasicaItem : BaseModel
    {
        decimal _IdItem;
        string _Descripcion;
        List<ToolTipLine> _ToolTip;
        string _Imagen;

        public decimal IdItem { get => _IdItem; set => SetProperty(ref _IdItem, value); }
        public string Descripcion { get => _Descripcion; set => SetProperty(ref _Descripcion, value); }
        /// <summary>
        /// A plain List, so editing its lines raises no notice; assign a new list to refresh a
        /// binding.
        /// </summary>
        public List<ToolTipLine> ToolTip { get => _ToolTip; set => SetProperty(ref _ToolTip, value); }
        public string Imagen { get => _Imagen; set => SetProperty(ref _Imagen, value); }
    }
}
