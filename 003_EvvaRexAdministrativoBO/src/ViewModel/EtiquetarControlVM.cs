/*
 * Backs a screen for tagging one IEtiquetable entity: it shows the entity's tags grouped into a
 * tree, attaches picked tags, edits attached values, removes tags, and creates or renames tag
 * definitions. Reassigning Entidad reloads the tags and rebuilds the tree, then selects a group.
 * Changing the group rebuilds BusqTags so the tag search is limited to that group. A tag being
 * created or edited is held in NuevaEtiqueta, which is checked again on every property change,
 * including a database lookup for duplicate names. Each property change ends with RefreshCommands
 * so the buttons follow AgregandoEtiqueta and NuevaEtiqueta's validation state.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using EvvaRex.BussinessObjects;
using EvvaRex.BussinessObjects.DataRepository.Tags;
using EvvaRex.BussinessObjects.Etiquetas;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Tools.Dapper;

#endregion

namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class EtiquetarControlVM : EvvaRexViewModelBase
    {
        private string _Titulo;
        private IEtiquetable _Entidad;
        private IEasySearchParms _BusqTags;
        private EvvaRex_Tags_EntidadesEtiquetadas _Seleccionado;
        private EvvaRex_Tags _NuevaEtiqueta;
        private bool _AgregandoEtiqueta;
        private ObservableCollection<GrupoTag> _Grupos;
        private EvvaRex_GrupoTag _GrupoSeleccionado;
        private bool _EnModoEdicion;

        public EtiquetarControlVM(IEtiquetable entidad)
        {
            Entidad = entidad;
            Init();
        }

        public EtiquetarControlVM()
        {
            Entidad = new Merlin_Contratos();
            Init();
        }

        /// <summary>
        /// Order matters here. The commands must exist before RefreshCommands dereferences them.
        /// The PropertyChanged handler is attached only after the constructor has already set
        /// Entidad, so that first assignment does not run the Entidad branch of
        /// EtiquetarVM_PropertyChanged; the search is built directly from the class name instead.
        /// </summary>
        private void Init()
        {
            Grupos = new ObservableCollection<GrupoTag>();
            Context = Cx.Default();
            DelegateCommands();
            RefreshCommands();
            PropertyChanged += EtiquetarVM_PropertyChanged;
            NombreEntidad = Entidad.ClassName;
            GetSearchFuncsTags(NombreEntidad);
        }

        private void GetSearchFuncsTags(string className)
            => BusqTags = SearchFuncs.GetSearchTagsParms(
                Context, className,
                null, TagSelectedChanged, null, null);

        /// <summary>
        /// Runs when a tag is picked in the search. The result key is cast to int and used to load
        /// the full tag. The tag is copied into the current Seleccionado, if there is one, before
        /// being added to the entity. Item_PropertyChanged is hooked onto Seleccionado so later
        /// edits of its attached value are saved.
        /// </summary>
        private async Task<bool> TagSelectedChanged(SearchResults arg1, object arg2)
        {
            var tag = await TagFuncs.GetTagByIdAsync((int)arg1.Key, Context);

            HydrateSeleccionadoFromTag(tag);

            await Entidad.AddNew(Context, tag, etiqueta: Seleccionado);
            if (Seleccionado != null) Seleccionado.PropertyChanged += Item_PropertyChanged;
            EstadoValidar.JoinSimple(Entidad.EstadoValidar);
            return true;
        }

        /// <summary>
        /// Does nothing when there is no Seleccionado, tag or entity. IdEntidad is filled only when
        /// blank, so an entry already bound to an entity keeps its id.
        /// </summary>
        private void HydrateSeleccionadoFromTag(EvvaRex_Tags tag)
        {
            if (Seleccionado == null || tag == null || Entidad == null) return;

            Seleccionado.IdTag = tag.IdTag;
            Seleccionado.IdGrupoTag = tag.IdGrupoTag;
            Seleccionado.NombreTag = tag.NombreTag;
            Seleccionado.Codigo = tag.Codigo;
            Seleccionado.RequiereValorAdjunto = tag.RequiereValorAdjunto;
            Seleccionado.IdTipoEntidad = Entidad.TagTipoEntidad;

            if (string.IsNullOrWhiteSpace(Seleccionado.IdEntidad))
                Seleccionado.IdEntidad = FormatTagIdEntidad(Entidad);
        }

        /// <summary>
        /// A null entity or null TagIdEntidad gives an empty string. Decimals go through the "G0"
        /// general format and other values through ToString; both results are trimmed.
        /// </summary>
        private static string FormatTagIdEntidad(IEtiquetable entidad)
        {
            if (entidad?.TagIdEntidad == null) return string.Empty;
            switch (entidad.TagIdEntidad)
            {
                case decimal d:
                    return d.ToString("G0").Trim();
                default:
                    return entidad.TagIdEntidad.ToString().Trim();
            }
        }

        public string NombreEntidad { get; set; }

        /// <summary>
        /// After the awaited Refreshtags, Entidad is checked again because it may have been cleared
        /// while the await was pending. TagGrupos must hold at least one group, since First()
        /// throws on an empty sequence. Setting GrupoSeleccionado re-enters this handler through
        /// the second branch, which narrows BusqTags to that group.
        /// </summary>
        private async void EtiquetarVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Entidad))
                if (Entidad != null)
                {
                    Titulo = Labels.TAGS_EtiquetasPara + " " + Entidad.DescripcionEntidad;
                    GetSearchFuncsTags(Entidad.ClassName);
                    await Entidad.Refreshtags(Cx.Clone(Context), Item_PropertyChanged);
                    if (Entidad != null)
                    {
                        RefreshTree();
                        GrupoSeleccionado = Entidad.TagGrupos.First();
                    }
                }

            // GrupoSeleccionado must not be null when it changes, since its IdGrupoTag is read and
            // cast to EvvaRexTagsGroups.
            if (e.PropertyName == nameof(GrupoSeleccionado))
                BusqTags = SearchFuncs.GetSearchTagsParms(
                    Context, (EvvaRexTagsGroups)GrupoSeleccionado.IdGrupoTag,
                    null, TagSelectedChanged, null, null);
            RefreshCommands();
        }

        /// <summary>
        /// Builds a new collection instead of clearing the old one, so the Grupos setter raises a
        /// change. A null FiltroGrupo shows every group. Otherwise only groups whose id is in the
        /// filter appear, and tags of hidden groups are left out of the tree.
        /// </summary>
        private void RefreshTree()
        {
            if (Entidad == null) return;
            Grupos = new ObservableCollection<GrupoTag>();
            var grupos = (Entidad.FiltroGrupo == null)
                ? Entidad.TagGrupos.ToList()
                : Entidad.TagGrupos.Where(x => Entidad.FiltroGrupo.Contains((EvvaRexTagsGroups)x.IdGrupoTag)).ToList();
            foreach (EvvaRex_GrupoTag grupo in grupos)
            {
                var tmpGrupo = new GrupoTag {Grupo = grupo};
                Entidad.Etiquetas.Where(x => x.IdGrupoTag == grupo.IdGrupoTag).ToList()
                    .ForEach(t => { tmpGrupo.Etiquetas.Add(t); });
                Grupos.Add(tmpGrupo);
            }
        }

        /// <summary>
        /// Any property change on a tagged entry clears the status shown to the user. Only a change
        /// to ValorAdjunto is persisted through SetTag, and its result becomes the new status.
        /// </summary>
        private async void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            EstadoValidar.Clean();
            var eti = (EvvaRex_Tags_EntidadesEtiquetadas) sender;
            if (e.PropertyName == nameof(EvvaRex_Tags_EntidadesEtiquetadas.ValorAdjunto))
                EstadoValidar.Join(await Entidad.SetTag(Context, etiquetado: eti));
        }

        #region Entidad

        #region Busqueda

        /// <summary>
        /// Guards the duplicate-name lookup. While one lookup is awaiting, further edits still run
        /// the required-name and length checks but skip the database check.
        /// </summary>
        private bool Consultando { get; set; }

        #endregion

        #endregion

        #region Nueva etiqueta

        /// <summary>
        /// Validation is rebuilt from scratch on each change. A blank name adds only the
        /// required-name message. A name over 150 characters gets a message, but saving truncates
        /// the name instead of rejecting it.
        /// </summary>
        private async void NuevaEtiqueta_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            NuevaEtiqueta.EstadoValidar.Clean();
            if (string.IsNullOrWhiteSpace(NuevaEtiqueta.NombreTag))
            {
                NuevaEtiqueta.EstadoValidar.AddInconsistencia(Labels.TAGS_Tags, Errores.TAGS_NombreEtiquetaRequerido);
            }
            else
            {
                if (NuevaEtiqueta.NombreTag.Length > 150)
                    NuevaEtiqueta.EstadoValidar.AddInconsistencia(Labels.TAGS_Tags, "La etiqueta debe tener menos de 150 caracteres");

                if (!Consultando)
                {
                    Consultando = true;
                    using (var dpCx = Cx.Default())
                    {
                        // The match ignores case and surrounding spaces and is limited to the same
                        // group. For example, " Urgente" and "urgente" collide within one group,
                        // but not across two groups.
                        var cmd =
                            "select * from EvvaRex_Tags where IdGrupoTag = @IdGrupoTag" +
                            " and ltrim(rtrim(lower(NombreTag))) = ltrim(rtrim(lower(@NombreTag))) ";
                        var eti = (await dpCx.QueryAsync<EvvaRex_Tags>(cmd,
                                new {NombreTag = NuevaEtiqueta.NombreTag, NuevaEtiqueta.IdGrupoTag}))
                            .FirstOrDefault();
                        // A match with the same IdTag is the tag being edited itself, so renaming
                        // a tag to its own name is not reported as a duplicate.
                        if (eti != null && eti.IdTag != NuevaEtiqueta.IdTag)
                        {
                            NuevaEtiqueta.EstadoValidar.AddInconsistencia(Labels.TAGS_Tags, Errores.TAGS_YaExisteUnaEtiquetaConEseNombre);
                        }
                    }

                    Consultando = false;
                }
            }

            RefreshCommands();
        }

        #endregion

        /// <summary>
        /// Default connection created in Init; the load, save and edit paths open clones of it with
        /// Cx.Clone.
        /// </summary>
        private DapperContext Context { get; set; }

        #region Propiedades

        public string Titulo
        {
            get => _Titulo;
            set => SetProperty(ref _Titulo, value, nameof(Titulo));
        }

        public IEtiquetable Entidad
        {
            get => _Entidad;
            set => SetProperty(ref _Entidad, value, nameof(Entidad));
        }

        public IEasySearchParms BusqTags
        {
            get => _BusqTags;
            set => SetProperty(ref _BusqTags, value, nameof(BusqTags));
        }

        public EvvaRex_Tags_EntidadesEtiquetadas Seleccionado
        {
            get => _Seleccionado;
            set => SetProperty(ref _Seleccionado, value, nameof(Seleccionado));
        }

        public EvvaRex_Tags NuevaEtiqueta
        {
            get => _NuevaEtiqueta;
            set => SetProperty(ref _NuevaEtiqueta, value, nameof(NuevaEtiqueta));
        }

        public bool AgregandoEtiqueta
        {
            get => _AgregandoEtiqueta;
            set => SetProperty(ref _AgregandoEtiqueta, value, nameof(AgregandoEtiqueta));
        }

        public ObservableCollection<GrupoTag> Grupos
        {
            get => _Grupos;
            set => SetProperty(ref _Grupos, value, nameof(Grupos));
        }

        public EvvaRex_GrupoTag GrupoSeleccionado
        {
            get => _GrupoSeleccionado;
            set => SetProperty(ref _GrupoSeleccionado, value, nameof(GrupoSeleccionado));
        }

        public bool EnModoEdicion
        {
            get => _EnModoEdicion;
            set => SetProperty(ref _EnModoEdicion, value, nameof(EnModoEdicion));
        }

        #endregion

        #region Commands

        private void DelegateCommands()
        {
            EliminarEtiquetaCommand =
                new DelegateCommandBase(ExecuteEleiminarEtiqueta, CanExecuteEleiminarEtiqueta);
            AgregarEtiquetaCommand =
                new DelegateCommandBase(ExecuteAgregarEtiqueta, CanExecuteAgregarEtiqueta);
            GuardarNuevaCommand =
                new DelegateCommandBase(ExecuteGuardarNueva, CanExecuteGuardarNueva);
            ModificarEtiquetaCommand =
                new DelegateCommandBase(ExecuteModificarEtiqueta, CanExecuteModificarEtiqueta);
            EditModeCommand =
                new DelegateCommandBase(ExecuteEditMode, CanExecuteEditMode);
        }

        /// <summary>
        /// Only these three commands depend on changing state; the modify and edit-mode commands
        /// always return true.
        /// </summary>
        private void RefreshCommands()
        {
            EliminarEtiquetaCommand.RaiseCanExecuteChanged();
            GuardarNuevaCommand.RaiseCanExecuteChanged();
            AgregarEtiquetaCommand.RaiseCanExecuteChanged();
        }

        #region EliminarEtiquetaCommand

        public DelegateCommandBase EliminarEtiquetaCommand { get; set; }

        public bool CanExecuteEleiminarEtiqueta(object p)
        {
            return true;
        }

        /// <summary>
        /// The entry leaves the local list only when RemoveTag reports no inconsistencies, but the
        /// tree is rebuilt either way.
        /// </summary>
        public async void ExecuteEleiminarEtiqueta(object p)
        {
            EstadoValidar.Clean();
            if (p is EvvaRex_Tags_EntidadesEtiquetadas tag)
            {
                EstadoValidar.Join(await Entidad.RemoveTag(tag, context:Context));
                if (!EstadoValidar.TieneInconsistencias) Entidad.Etiquetas.Remove(tag);
                 RefreshTree();
            }
        }

        #endregion

        #region AgregarEtiquetaCommand

        public DelegateCommandBase AgregarEtiquetaCommand { get; set; }

        public bool CanExecuteAgregarEtiqueta(object p)
        {
            return !AgregandoEtiqueta;
        }

        /// <summary>
        /// The handler is detached from any previous NuevaEtiqueta so the discarded instance no
        /// longer triggers validation. With no group selected, the first group that allows user
        /// additions is used; First() throws if none does. The new tag starts with a required-name
        /// inconsistency, so GuardarNuevaCommand stays disabled until a name is typed.
        /// </summary>
        public void ExecuteAgregarEtiqueta(object p)
        {
            if (NuevaEtiqueta != null) NuevaEtiqueta.PropertyChanged -= NuevaEtiqueta_PropertyChanged;
            var g = GrupoSeleccionado ?? Entidad.TagGrupos.Where(x => x.CanUserAddNew).First();
            GrupoSeleccionado = g;
            AgregandoEtiqueta = true;

            NuevaEtiqueta = new EvvaRex_Tags
            {
                IdGrupoTag = GrupoSeleccionado.IdGrupoTag,
                IdTag = 0,
                NombreTag = null,
                RequiereValorAdjunto = false,
                Asset = null,
                Codigo = string.Empty,
                EstadoValidar = new EstadoProceso(this)
            };
            NuevaEtiqueta.PropertyChanged += NuevaEtiqueta_PropertyChanged;
            NuevaEtiqueta.EstadoValidar.AddInconsistencia(Labels.LOGISTICA_Etiquetas,
                Errores.TAGS_NombreEtiquetaRequerido);
            RefreshCommands();
        }

        #endregion

        #region GuardarNuevaCommand

        public DelegateCommandBase GuardarNuevaCommand { get; set; }

        public bool CanExecuteGuardarNueva(object p)
        {
            if (NuevaEtiqueta != null)
                return !NuevaEtiqueta.EstadoValidar.TieneInconsistencias;
            return false;
        }

        /// <summary>
        /// The values are copied into a fresh EvvaRex_Tags, so the trimming and truncation below do
        /// not alter the bound NuevaEtiqueta. The inconsistency check is repeated here because the
        /// command can run without a prior CanExecute refresh.
        /// </summary>
        public async void ExecuteGuardarNueva(object p)
        {
            using (var context = Cx.Clone(Context))
            {
                if (!NuevaEtiqueta.EstadoValidar.TieneInconsistencias)
                {
                    var tmpTag = new EvvaRex_Tags
                    {
                        IdGrupoTag = NuevaEtiqueta.IdGrupoTag, NombreTag = NuevaEtiqueta.NombreTag,
                        IdTag = NuevaEtiqueta.IdTag, RequiereValorAdjunto = NuevaEtiqueta.RequiereValorAdjunto,
                        Codigo = NuevaEtiqueta.Codigo
                    };

                    tmpTag.NombreTag = tmpTag.NombreTag.Trim();

                    if (tmpTag.NombreTag.Length > 150)
                        tmpTag.NombreTag = tmpTag.NombreTag.Substring(0, 150);

                    // IdTag 0 marks a new tag. Its id is the current maximum plus one, with a
                    // floor of 100000000. For example, a maximum of 57 or an empty table gives
                    // 100000000, and a maximum of 100000004 gives 100000005.
                    if (NuevaEtiqueta.IdTag == 0)
                    {
                        var Idetiqueta = await context
                            .SelectMax<EvvaRex_Tags>(m => m.IdTag)
                            .FirstOrDefaultAsync<int>();
                        if (Idetiqueta < 100000000 || Idetiqueta == 0) Idetiqueta = 100000000;
                        else Idetiqueta++;
                        tmpTag.IdTag = Idetiqueta;
                        await context.InsertAsync(tmpTag);
                    }
                    else
                    {
                        // An existing tag updates only its name, the value-required flag and its
                        // code. The group and id stay as stored.
                        await context.UpdateAsync(tmpTag, tmpTag.GetMemberNames(g => new
                        {
                            g.NombreTag, g.RequiereValorAdjunto, g.Codigo
                        }));
                    }

                    AgregandoEtiqueta = false;
                }
            }
        }

        #endregion

        #region ModificarEtiquetaCommand

        public DelegateCommandBase ModificarEtiquetaCommand { get; set; }

        public bool CanExecuteModificarEtiqueta(object p)
        {
            return true;
        }

        /// <summary>
        /// The definition behind a tagged entry is loaded into NuevaEtiqueta with the validation
        /// handler attached. Because its IdTag is not zero, saving it takes the update path.
        /// </summary>
        public async void ExecuteModificarEtiqueta(object p)
        {
            if (p != null)
                if (p is EvvaRex_Tags_EntidadesEtiquetadas)
                    using (var dpCx = Cx.Clone(Context))
                    {
                        var etiquetado = (EvvaRex_Tags_EntidadesEtiquetadas) p;
                        NuevaEtiqueta = await TagFuncs.GetTagByIdAsync(etiquetado.IdTag, dpCx);
                        NuevaEtiqueta.PropertyChanged += NuevaEtiqueta_PropertyChanged;
                        AgregandoEtiqueta = true;
                    }
        }

        #endregion

        #region EditMode

        public DelegateCommandBase EditModeCommand { get; set; }

        public bool CanExecuteEditMode(object p)
        {
            return true;
        }

        /// <summary>
        /// The first call with a GrupoTag selects that group and enters edit mode. Any later call,
        /// or a call with null, leaves edit mode. The tree is rebuilt in both cases.
        /// </summary>
        public void ExecuteEditMode(object p)
        {
            if (p != null && !EnModoEdicion)
            {
                GrupoSeleccionado = ((GrupoTag) p).Grupo;
                EnModoEdicion = true;
            }
            else
            {
                EnModoEdicion = false;
            }

            RefreshTree();
        }

        #endregion

        #endregion
    }

    /// <summary>
    /// One node of the tree: a tag group paired with the entity's tagged entries that belong to it,
    /// filled by RefreshTree.
    /// </summary>
    public class GrupoTag : BaseModel
    {
        private EvvaRex_GrupoTag _Grupo;
        private ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> _Etiquetas;

        public GrupoTag()
        {
            Etiquetas = new ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas>();
        }

        public EvvaRex_GrupoTag Grupo
        {
            get => _Grupo;
            set => SetProperty(ref _Grupo, value, nameof(Grupo));
        }
        
        public ObservableCollection<EvvaRex_Tags_EntidadesEtiquetadas> Etiquetas
        {
            get => _Etiquetas;
            set => SetProperty(ref _Etiquetas, value, nameof(Etiquetas));
        }
    }
}
