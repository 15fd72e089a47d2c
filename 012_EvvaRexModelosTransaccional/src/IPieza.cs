/*
 * A selectable piece that raises property changes and holds observable surfaces and symbols.
 * Superficies has no setter, while Simbolos can be replaced.
 */
namespace EvvaRex.Modelos.Transaccional
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    public interface IPieza : INotifyPropertyChanged
    {
        bool IsSelected { get; set; }

        string Id { get; set; }

        bool ModoSelectorSuperficies { get; set; }

        ObservableCollection<ISuperficie> Superficies { get; }

        int TipoPieza { get; set; }

        ObservableCollection<ISimbolo> Simbolos { get; set; }
    }
}
