/*
 * Loads tags (every tag, or one group's) into an observable list and saves edits to the database
 * as they happen: a change to a tag's id, name or group inserts it or updates it. New items added
 * to the list get the view model's group and a suggested name, and they are saved once they have a
 * name and a group. CreandoTag is a flag shared by the collection and property handlers. It stops
 * the handlers from saving again when their own assignments raise change events. DeleteCommand
 * removes a tag from both the database and the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Input;
using EvvaRex.BussinessObjects;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Search;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using EvvaRex.BussinessObjects.Search;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.Recursos.Lenguaje;


namespace EvvaRex.Administrativo.BO.ViewModel
{
    public class TagsVM : BaseModel
    {
        public TagsVM(string IdGrupo)
        {
            Context = Cx.Default();

            // Int32.Parse throws if the text is not a number, so the query below never runs with a
            // bad group.
            int IntIdGrupotag = Int32.Parse(IdGrupo);

            this.IdGrupoTag = (EvvaRexTagsGroups)Context.Select<EvvaRex_GrupoTag>(s => s.IdGrupoTag)
                                                          .Where(x => x.IdGrupoTag == IntIdGrupotag)
                                                          .FirstOrDefault()
                                                          .IdGrupoTag;
            this.ListaTags = new AsyncObservableCollection<EvvaRex_Tags>(Context.Select<EvvaRex_Tags>().Where(x => x.IdGrupoTag == (int)IdGrupoTag).ToList());
            Init();
        }
        public TagsVM()
        {
            Context = Cx.Default();
            // This constructor loads tags of every group and uses group 0. Tags added here get
            // IdGrupoTag 0, and the save handler skips them because it requires a group above 0.
            IdGrupoTag = (EvvaRexTagsGroups)0;
            ListaTags = new AsyncObservableCollection<EvvaRex_Tags>(Context.Select<EvvaRex_Tags>().ToList());
            Init();
        }
        public TagsVM(EvvaRexTagsGroups Grupo)
        {
            Context = Cx.Default();
            IdGrupoTag = Grupo;
            ListaTags = new AsyncObservableCollection<EvvaRex_Tags>(Context.Select<EvvaRex_Tags>().Where(x => x.IdGrupoTag == (int)Grupo).ToList());
            Init();
        }

        public EvvaRexTagsGroups IdGrupoTag { get; set; }

        public DapperContext Context { get; set; }

        private AsyncObservableCollection<EvvaRex_Tags> _ListaTags;
        public AsyncObservableCollection<EvvaRex_Tags> ListaTags
        {
            get { return _ListaTags; }
            set
            {
                SetProperty(ref _ListaTags, value);
            }
        }

        private IEasySearchParms _BusqTag;
        public IEasySearchParms BusqTag
        {
            get { return _BusqTag; }
            set
            {
                SetProperty(ref _BusqTag, value);
            }
        }


        public bool CreandoTag { get; set; }

        /// <summary>
        /// This must run after ListaTags is assigned, because it subscribes to each loaded tag and
        /// to the collection itself.
        /// </summary>
        private void Init()
        {
            DeleteCommand = new DelegateCommandBase(this.ExecuteDelete, this.CanExecuteDelete);
            PropertyChanged += TagsVM_PropertyChanged;
            foreach (EvvaRex_Tags Tag in ListaTags)
                Tag.PropertyChanged += TagsVM_PropertyChanged;
            ListaTags.CollectionChanged += ListaTags_CollectionChanged;
            // The search parameters are built with group None and no other filters.
            BusqTag = SearchFuncs.GetSearchTagsParms(Context, EvvaRexTagsGroups.None, null, null, null, null);
        }

        private void ListaTags_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled here. Removals come from ExecuteDelete, which has already
            // deleted the row.
            if (e.NewItems != null)
            {
                // The flag is raised so that setting the group and the suggested name below does
                // not trigger a save.
                CreandoTag = true;

                foreach (EvvaRex_Tags Tag in e.NewItems)
                {
                    // An IdTag of 0 marks a tag that is not in the database yet. Only those tags
                    // get the defaults and the subscription.
                    if (Tag.IdTag == 0)
                    {
                        Tag.IdGrupoTag = (int)IdGrupoTag;
                        Tag.NombreTag = string.Format(Labels.TAGS_SugerenciaTag);
                        Tag.PropertyChanged += TagsVM_PropertyChanged;
                    }
                }

                CreandoTag = false;
            }
        }

        /// <summary>
        /// Both sides are trimmed, so " Rojo " matches "Rojo". The first match is returned, or null
        /// when there is none.
        /// </summary>
        public EvvaRex_Tags GetTagByName(string name, EvvaRexTagsGroups Grupo, bool RegistrarCambios)
        {
            var query = @"select * 
    from EvvaRex_Tags 
    where ltrim(rtrim(NombreTag)) = ltrim(rtrim(@NombreTag)) and IdGrupoTag = @IdGrupoTag 
";

            var tag = Context.Query<EvvaRex_Tags>(query, new { NombreTag = name, IdGrupoTag = (int)Grupo }).FirstOrDefault();

            if (RegistrarCambios)
                tag.PropertyChanged += TagsVM_PropertyChanged;

            return tag;
        }

        private void TagsVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // This is the re-entry guard. Changes made while the flag is set are not persisted.
            if (CreandoTag)
                return;

            CreandoTag = true;

            string[] props = { "IdTag", "NombreTag", "IdGrupoTag" };


            if (props.Contains(e.PropertyName))
            {
                EvvaRex_Tags Tag = (EvvaRex_Tags)sender;

                if (!String.IsNullOrWhiteSpace(Tag.NombreTag) && Tag.IdGrupoTag > 0)
                {
                    // A trimmed name longer than 150 characters is ignored, and the flag is reset
                    // before returning.
                    if (Tag.NombreTag.Trim().Length > 150)
                    {
                        CreandoTag = false;
                        return;
                    }
                    using (DapperContext _mgnDbConfigCx = Cx.Clone(Context))
                    {
                        if (Tag.IdTag == 0)
                        {
                            // The lookup uses the view model's group, not the tag's. If the name
                            // already exists, nothing is inserted and IdTag stays 0.
                            var tagdb = GetTagByName(Tag.NombreTag, IdGrupoTag, false);

                            if (tagdb == default)
                            {
                                int newid = 0;

                                // A new id is the table maximum plus one: an empty table gives 1,
                                // and a maximum of 7 gives 8.
                                if (_mgnDbConfigCx.SelectCount<EvvaRex_Tags>().FirstOrDefault<int>() == 0)
                                    newid = 1;

                                if (newid == 0)
                                {
                                    newid = _mgnDbConfigCx.SelectMax<EvvaRex_Tags>(x => x.IdTag).FirstOrDefault<int>();
                                    newid += 1;
                                }
                                // If assigning IdTag raises a change event, the flag is still set,
                                // so the handler does not run again.
                                Tag.IdTag = newid;

                                _mgnDbConfigCx.Insert(Tag);
                            }
                        }
                        else
                        {
                            // A tag that already has an id is written back with every change to
                            // its id, name or group.
                            _mgnDbConfigCx.Update(Tag);
                        }
                    }
                }
            }

            // The flag is reset on every path that got past the guard.
            CreandoTag = false;
        }



        public ICommand DeleteCommand { get; set; }

        public bool CanExecuteDelete(object p)
        {
            return true;
        }

        public void ExecuteDelete(object p)
        {
            // The exact type must match, so any other argument is ignored.
            if (p.GetType() == typeof(EvvaRex_Tags))
            {
                using (DapperContext _mgnDbConfigCx = Cx.Clone(Context))
                {
                    EvvaRex_Tags par = (EvvaRex_Tags)p;
                    // The row is deleted before the item leaves the list, so the collection
                    // handler has nothing to persist.
                    _mgnDbConfigCx.Delete(par);
                    ListaTags.Remove(par);
                }
            }
        }
    }

    



}
