/*
 * Holds the state of a tag capture for one entity: the groups, the available tags, the selected
 * tags and the detail for each group, with flags for busy and editing.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface ICapturarEtiquetaInfo
	{
		string Descripcion { get; set; }
		IEtiquetable Etiquetable { get; set; }
		ObservableCollection<EvvaRexTagsGroups> Grupos { get; set; }
		ObservableCollection<EvvaRex_Tags> Tags { get; set; }
		ObservableCollection<EvvaRex_Tags> SelectedTags { get; set; }
		ObservableCollection<GrupoCapturaEtiqueta> DetalleGrupos { get; set; }

		/// <summary>
		/// Selection changes can be reported through a plain action or through an awaitable
		/// function, so either kind of handler can be held.
		/// </summary>
		System.Action SelectionChanged { get; set; }
		System.Func<Task> SelectionChangedAsync { get; set; }
		bool Ocupado { get; set; }
		bool EditandoEtiqueta { get; set; }
	}
}
