/*
 * Describes a selectable piece with an id and a type, its surfaces, and the symbols on it; it
 * raises change notifications.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IPieza : INotifyPropertyChanged
	{
		bool IsSelected { get; set; }

		string Id { get; set; }

		bool ModoSelectorSuperficies { get; set; }

		/// <summary>
		/// Superficies has no setter while Simbolos can be replaced.
		/// </summary>
		ObservableCollection<ISuperficie> Superficies { get; }

		int TipoPieza { get; set; }

		ObservableCollection<ISimbolo> Simbolos { get; set; }
	}
}
