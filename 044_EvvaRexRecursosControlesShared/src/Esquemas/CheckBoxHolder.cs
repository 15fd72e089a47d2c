using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Recursos.Controles.Shared
{
    /// <summary>
    /// One box of a schema check box list: its caption and whether it is ticked. The list is stored as JSON of
    /// these holders; a change of IsChecked is what the control writes back.
    /// </summary>
    public class CheckBoxHolder : BaseModel
    {
        private string _Title;
        public string Title { get { return _Title; } set { SetProperty(ref _Title, value); } }

        private bool _IsChecked;
        public bool IsChecked { get { return _IsChecked; } set { SetProperty(ref _IsChecked, value); } }
    }
}
