using System.ComponentModel;

namespace EvvaRex.Recursos.Controles.Shared
{
    /// <summary>
    /// One box of a schema check box list: its caption and whether it is ticked. The list is stored as the JSON
    /// of these holders ({"Title":..,"IsChecked":..}); a change of IsChecked is what the control writes back.
    /// </summary>
    public class CheckBoxHolder : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string _Title;
        public string Title { get { return _Title; } set { _Title = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Title))); } }

        private bool _IsChecked;
        public bool IsChecked { get { return _IsChecked; } set { _IsChecked = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsChecked))); } }
    }
}
