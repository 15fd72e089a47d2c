/*
 * Models a tag-capture session: the tag catalog, one GrupoCapturaEtiqueta per tag group, and
 * callbacks for selection changes and incoming messages. Assigning DetalleGrupos unregisters this
 * object from the messenger for each old group's MyGuid. The PropertyChanged and CollectionChanged
 * handlers then register it for each current and later-added group, so a GenericMessage sent under
 * any group's token reaches EscucharMensajes. GetEtiquetasSeleccionadas and
 * HayEtiquetasSelecciondas read the IsSelected flag of every tag in every group, the first to
 * build a filtered copy and the second to report whether anything is chosen.
 */
using Newtonsoft.Json;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading.Tasks;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class CapturarEtiquetaInfo : BaseModel, ICapturarEtiquetaInfo
    {
        #region Properties

        private bool _EditandoEtiqueta;
        public bool EditandoEtiqueta
        {
            get { return _EditandoEtiqueta; }
            set { SetProperty(ref _EditandoEtiqueta, value); }
        }
        private EvvaRex_Tags _EtiquetaEnEdicion;
        public EvvaRex_Tags EtiquetaEnEdicion
        {
            get { return _EtiquetaEnEdicion; }
            set { SetProperty(ref _EtiquetaEnEdicion, value); }
        }

        
        private string _Descripcion;
        public string Descripcion
        {
            get { return _Descripcion; }
            set { SetProperty(ref _Descripcion, value); }
        }

        private IEtiquetable _Etiquetable;
        public IEtiquetable Etiquetable
        {
            get { return _Etiquetable; }
            set { SetProperty(ref _Etiquetable, value); }
        }

        private ObservableCollection<EvvaRexTagsGroups> _Grupos;
        public ObservableCollection<EvvaRexTagsGroups> Grupos
        {
            get { return _Grupos; }
            set { SetProperty(ref _Grupos, value); }
        }

        private ObservableCollection<EvvaRex_Tags> _Tags;
        public ObservableCollection<EvvaRex_Tags> Tags
        {
            get { return _Tags; }
            set { SetProperty(ref _Tags, value); }
        }

        private ObservableCollection<GrupoCapturaEtiqueta> _DetalleGrupos;

        /// <summary>
        /// Hooking PropertyChanged here is what lets a DetalleGrupos assignment register the groups
        /// on the messenger, including an assignment made in an object initializer.
        /// </summary>
        public CapturarEtiquetaInfo()
        {
            this.PropertyChanged += CapturarEtiquetaInfo_PropertyChanged;
        }

        /// <summary>
        /// Relies on SetProperty raising PropertyChanged under the name DetalleGrupos. A null
        /// assignment registers nothing.
        /// </summary>
        private void CapturarEtiquetaInfo_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "DetalleGrupos" && DetalleGrupos != null)
            {
                // Groups already inside the assigned collection are registered here; items added
                // later register through CollectionChanged. Assigning the same collection
                // twice attaches this handler twice.
                foreach (var grupo in DetalleGrupos)
                {
                    Messenger.Default.Register<GenericMessage>(this, grupo.MyGuid, TmpEscucharMensajes);
                }
                DetalleGrupos.CollectionChanged += DetalleGrupos_CollectionChanged;
            }
        }

        /// <summary>
        /// Only e.NewItems is read, and only items that are GrupoCapturaEtiqueta are registered.
        /// Removals and resets leave existing registrations as they are.
        /// </summary>
        private void DetalleGrupos_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    if(item is GrupoCapturaEtiqueta)
                    {
                        var cola = item as GrupoCapturaEtiqueta;
                        Messenger.Default.Register<GenericMessage>(this, cola.MyGuid, TmpEscucharMensajes);
                    }
                }
            }
        }

        /// <summary>
        /// Unregistration has to run before SetProperty, while _DetalleGrupos still points at the
        /// old collection. After the swap, the old groups' tokens would no longer be reachable from
        /// this field.
        /// </summary>
        public ObservableCollection<GrupoCapturaEtiqueta> DetalleGrupos
        {
            get { return _DetalleGrupos; }
            set {
                // Desuscribirse de los grupos anteriores antes de reasignar
                if (_DetalleGrupos != null)
                {
                    foreach (var grupo in _DetalleGrupos)
                    {
                        Messenger.Default.Unregister<GenericMessage>(this, grupo.MyGuid, TmpEscucharMensajes);
                    }
                }
                SetProperty(ref _DetalleGrupos, value);
            }
        }
        /// <summary>
        /// Adapts the async EscucharMensajes callback to the messenger's void action. The returned
        /// Task is not awaited, and nothing happens when no callback is set.
        /// </summary>
        private void TmpEscucharMensajes(GenericMessage message)
        {
            EscucharMensajes?.Invoke(message);
        }
        private ObservableCollection<EvvaRex_Tags> _SelectedTags;
        public ObservableCollection<EvvaRex_Tags> SelectedTags
        {
            get { return _SelectedTags; }
            set { SetProperty(ref _SelectedTags, value); }
        }
        #endregion

        /// <summary>
        /// Builds a new CapturarEtiquetaInfo that holds only groups with at least one selected tag,
        /// each with a fresh Tags collection. It also fills a flat SelectedTags list in group
        /// order, and shares Etiquetable rather than copying it. Example: group A with t1 selected
        /// and t2 not, plus group B with nothing selected, yields one group holding t1 and
        /// SelectedTags holding t1. A null DetalleGrupos gives an empty result.
        /// </summary>
        public CapturarEtiquetaInfo GetEtiquetasSeleccionadas()
        {
            var seleccionados = new CapturarEtiquetaInfo
            {
                DetalleGrupos = new ObservableCollection<GrupoCapturaEtiqueta>(),
                Etiquetable = Etiquetable,
                SelectedTags = new ObservableCollection<EvvaRex_Tags>()
            };
            foreach (var item in DetalleGrupos ?? new ObservableCollection<GrupoCapturaEtiqueta>())
            {
                var grupoSeleccionados = item.Tags.Where(x => x.IsSelected).ToList();
                if (grupoSeleccionados.Count > 0)
                {
                    // This overwrites Grupo on the source group, not only on the copy. The new
                    // group object carries just the IdGrupoTag of the first selected tag.
                    item.Grupo = new EvvaRex_GrupoTag { IdGrupoTag = grupoSeleccionados.FirstOrDefault().IdGrupoTag };
                    // Adding to seleccionados.DetalleGrupos goes through the copy's
                    // CollectionChanged handler. As a result, the copy is registered on the
                    // messenger under each new group's MyGuid.
                    if (grupoSeleccionados.Count() > 0)
                    {
                        //se crea la colección de grupos, solo con los grupos y tags seleccionados
                        seleccionados.DetalleGrupos.Add(new GrupoCapturaEtiqueta
                        {
                            Tags = new ObservableCollection<EvvaRex_Tags>(grupoSeleccionados),
                            Grupo = item.Grupo
                        });
                        //se crea la colección de todas las etiquetas seleccionadas
                        foreach (var tag in grupoSeleccionados)
                        {
                            seleccionados.SelectedTags.Add(tag);
                        }
                    }
                }

            }
            return seleccionados;
        }

        /// <summary>
        /// Sums the selected tags across all groups and reports whether the total is above zero.
        /// Groups with 0 and 2 selected tags give true, and a null DetalleGrupos gives false.
        /// </summary>
        public bool HayEtiquetasSelecciondas()
        {
            var cuantas = 0;
            foreach (var item in DetalleGrupos ?? new ObservableCollection<GrupoCapturaEtiqueta>())
            {
                cuantas += item.Tags.Where(x => x.IsSelected).Count();
            }
            return cuantas > 0;
        }

        public Action SelectionChanged { get; set; }
        public Func<Task> SelectionChangedAsync { get; set; }
        public Func<GenericMessage, Task> EscucharMensajes { get; set; }
    }

    /// <summary>
    /// Holds one tag group for CapturarEtiquetaInfo: the group itself, a Tags collection whose
    /// IsSelected flags the parent reads, and further tag lists and an order setting. Its inherited
    /// MyGuid is the messenger token that the parent registers under.
    /// </summary>
    public class GrupoCapturaEtiqueta : BaseModel
    {
        #region Properties

        private IEtiquetable _Etiquetable;
        public IEtiquetable Etiquetable
        {
            get { return _Etiquetable; }
            set { SetProperty(ref _Etiquetable, value); }
        }

        private EvvaRex_GrupoTag _Grupo;
        public EvvaRex_GrupoTag Grupo
        {
            get { return _Grupo; }
            set { SetProperty(ref _Grupo, value); }
        }

        private ObservableCollection<EvvaRex_Tags> _Tags;
        public ObservableCollection<EvvaRex_Tags> Tags
        {
            get { return _Tags; }
            set { SetProperty(ref _Tags, value); }
        }

        private List<EvvaRex_Tags> _Todas;
        public List<EvvaRex_Tags> Todas
        {
            get { return _Todas; }
            set { SetProperty(ref _Todas, value); }
        }

        private ObservableCollection<EvvaRex_Tags> _FoundTags;
        public ObservableCollection<EvvaRex_Tags> FoundTags
        {
            get { return _FoundTags; }
            set { SetProperty(ref _FoundTags, value); }
        }

        public List<EvvaRex_Tags_EntidadesEtiquetadas> SelectedTags { get; set; }

        private EtiquetasOrder _Order;
        public EtiquetasOrder Order
        {
            get { return _Order; }
            set { SetProperty(ref _Order, value); }
        }
        
        #endregion

        #region Commands

        public DelegateCommandBase AgregarEtiquetaCommand { get; set; }
        public bool CanExecuteAgregarEtiqueta(object p)
        {
            return true;
        }
        public void ExecuteAgregarEtiqueta(object p)
        {
            throw new NotImplementedException("AgregarEtiquetaCommand");
        }

        public DelegateCommandBase GuardarEtiquetaCommand { get; set; }
        public bool CanExecuteGuardarEtiqueta(object p)
        {
            return true;
        }
        public void ExecuteGuardarEtiqueta(object p)
        {
            
        }

        public DelegateCommandBase EliminarEtiquetaCommand { get; set; }
        public bool CanExecuteEliminarEtiqueta(object p)
        {
            return true;
        }
        public void ExecuteEliminarEtiqueta(object p)
        {

        }
        #endregion

    }
}
