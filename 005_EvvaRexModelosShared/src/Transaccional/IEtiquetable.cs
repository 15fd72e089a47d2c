/*
 * Describes an entity that can carry tags. It exposes an id and an entity type that key its tags,
 * plus its tag groups, its assigned tags and its plain tags. It also holds display names, a
 * validation state, and a group filter and a lock flag for tag queries.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using Enums = EvvaRex.Modelos.Shared.Enums;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
	public interface IEtiquetable
	{
        /// <summary>
        /// TagIdEntidad is typed object, so the key of a tagged entity can be of any type.
        /// </summary>
        object TagIdEntidad { get; }

        int TagTipoEntidad { get; }

        ObservableCollection<EvvaRex_GrupoTag> TagGrupos { get; }

        string ClassName { get; }
		string KeyName { get; }
		EstadoProceso EstadoValidar { get; set; }
		string DescripcionEntidad { get; }

		string Titulo { get; }
		ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas { get; set; }
		List<Enums.EvvaRexTagsGroups> FiltroGrupo { get; set; }
		string MyGuid { get; set; }
		bool LockQueryTags { get; set; }
		List<EvvaRex_Tags> Tags { get; set; }
	}
}
