/*
 * Generic tab-control base, limited to model types, that adds only an empty constructor to
 * ItabControlBase.
 */
using System.Windows;
using System.Windows.Controls;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Recursos.Controles.Controls;
using EvvaRex.Modelos.Transaccional;
namespace EvvaRex.Administrativo.Controls.Feature
{
    public class FeatureConsole<T> : ItabControlBase where T:BaseModel
    {
        public FeatureConsole()
        {
        }
    }
   
}
