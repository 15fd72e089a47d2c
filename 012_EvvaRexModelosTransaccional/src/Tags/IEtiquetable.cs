namespace EvvaRex.Modelos.Transaccional.Tags
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using EvvaRex.Modelos.Shared.Base;
    using EvvaRex.Modelos.Shared.Enums;

    /// <summary>
    /// Entity that can carry tags; TagIdEntidad with TagTipoEntidad identify it.
    /// </summary>
    public interface IEtiquetable
    {
        object TagIdEntidad { get; }

        int TagTipoEntidad { get; }

        ObservableCollection<EvvaRex_GrupoTag> TagGrupos { get; }

        string ClassName { get; }

        string KeyName { get; }

        EstadoProceso EstadoValidar { get; set; }

        string DescripcionEntidad { get; }

        string Titulo { get; }

        /// <summary>
        /// Tags attached to the entity; the setter allows replacing the whole collection.
        /// </summary>
        ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas { get; set; }

        /// <summary>
        /// Consiste en una lista de códigos de grupos que limitarán la carga de etiquetas de un tipo para mostrar al usuario final.
        /// Ej: Si se especifica EvvaRexTagsGroups.Colors, SOLO se mostrarán en el modal de etiquetas las etiquetas que hacen parte de este grupo.
        /// </summary>
        List<EvvaRexTagsGroups> FiltroGrupo { get; set; }

        /// <summary>
        /// Indica la llave única única.
        /// En los ViewModels:
        /// * en Initialize se asigna, pero para instancias de SABANA, no se asigna ya que se configura en cada iteración en el evento "ListMmodels_CurrentItemChanged", ver ePos para un ejemplo de configuración usando el evento mencionado.
        /// * inmediatamente los eventos de Tagging son suscritos, ej: TaggingVisible_Changed.
        /// </summary>
        string MyGuid { get; set; }

        /// <summary>
        /// Si es true, bloquea pero solo la operación de aperturar el modal de las etiquetas. No afectará las operaciones de consulta o inicialización de la entidad mientras se trabaja con ella.
        /// </summary>
        bool LockQueryTags { get; set; }
    }
}
