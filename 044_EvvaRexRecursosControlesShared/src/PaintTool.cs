/*
 * Paint tool model with a sort order and a command to run; both setters go through the base class
 * SetProperty helper rather than assigning the field directly.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Windows.Input;

namespace EvvaRex.Recursos.Controles.Shared
{
    public class PaintTool: BaseModelPrimario
    {        
        private int _Orden;
        /// <summary>
        /// No range or uniqueness check is made here, so two tools may share an order value.
        /// </summary>
        public int Orden
        {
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
