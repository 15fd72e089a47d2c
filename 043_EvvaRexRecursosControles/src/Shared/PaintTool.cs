/*
 * Pairs an integer order with an ICommand; both setters go through the SetProperty helper
 * inherited from BaseModelPrimario, which receives the backing field by reference.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common;
using System.Windows.Input;

namespace EvvaRex.Recursos.Controles.Shared
{
    public class PaintTool : BaseModelPrimario
    {
        private int _Orden;
        public int Orden {
            get
            {
                return _Orden;
            }
            set
            {
                SetProperty(ref _Orden, value);
            }
        }

        private ICommand _Command;
        public ICommand Command
        {
            get
            {
                return _Command;
            }
            set
            {
                SetProperty(ref _Command, value);
            }
        }
    }
}
