/*
 * A BaseModel view model built from a decimal third-party identifier and a RubroCartera value,
 * exposing DelegateCommands and RefreshCommands as its command setup and refresh entry points.
 */
using EvvaRex;
using EvvaRex.Common.Enums;
using EvvaRex.Helpers;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class ExtractoDeCartera : BaseModel
    {
        public ExtractoDeCartera(decimal idTercero, RubroCartera rubro)
        {
            
        }

        public void DelegateCommands()
        {

        }

        public void RefreshCommands()
        {

        }
    }
}
