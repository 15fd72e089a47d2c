/*
 * A WPF user control for picking several tags at once from a GrupoCapturaEtiqueta. Assigning
 * GrupoCaptura fills Tags, creates a TagsFilter and flags the group's stored selections in Todas;
 * filter results later replace Tags through EtiquetasFiltradas. Whenever Tags changes, its flagged
 * items are added to the LstTags selection. A pick in the list flags the matching Todas entry,
 * appends it to the group's Tags if it is missing, and then calls the SelectionChanged delegate.
 * AgregarEtiquetaCommand sends a NuevaEtiqueta message using the group's MyGuid as the token.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Base.Messaging;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.BussinessObjects.Dialogs
{
    /// <summary>
    /// Lógica de interacción para LstCapturaEtiquetaMulti.xaml
    /// </summary>
    public partial class LstCapturaEtiquetaMulti : UserControl
    {
        public static readonly DependencyProperty TagsProperty =
            DependencyProperty.Register("Tags", typeof(ObservableCollection<EvvaRex_Tags>), typeof(LstCapturaEtiquetaMulti), new PropertyMetadata(null, OnTagsChanged));
        public ObservableCollection<EvvaRex_Tags> Tags
        {
            get => (ObservableCollection<EvvaRex_Tags>)GetValue(TagsProperty);
            set => SetValue(TagsProperty, value);
        }
        static void OnTagsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LstCapturaEtiquetaMulti t)
            {
                // ToList takes a snapshot of the flagged tags before SelectedItems is changed.
                // Nothing is removed from SelectedItems here, so rows that were already selected
                // stay selected.
                foreach (var sel in t.Tags.Where(x => x.IsSelected).ToList())
                {
                    t.LstTags.SelectedItems.Add(sel);
                }
            }
        }


        /// <summary>
        /// Only OnGrupoChanged reads this value, so it must be set before GrupoCaptura to have any
        /// effect.
        /// </summary>
        public static readonly DependencyProperty MostrarSoloSeleccionadasProperty =
            DependencyProperty.Register("MostrarSoloSeleccionadas", typeof(bool), typeof(LstCapturaEtiquetaMulti), new PropertyMetadata(false));
        public bool MostrarSoloSeleccionadas
        {
            get
            {
                return (bool)GetValue(MostrarSoloSeleccionadasProperty);
            }

            set
            {
                SetValue(MostrarSoloSeleccionadasProperty, value);
            }
        }



        /// <summary>
        /// A callback delegate held in a dependency property so it can be supplied through a
        /// binding. LstTags_SelectionChanged calls it last.
        /// </summary>
        public static readonly DependencyProperty SelectionChangedProperty =
            DependencyProperty.Register("SelectionChanged", typeof(Action<object, SelectionChangedEventArgs>), typeof(LstCapturaEtiquetaMulti), new PropertyMetadata(null, OnSelectionChangedChanged));
        public Action<object, SelectionChangedEventArgs> SelectionChanged
        {
            get => (Action<object, SelectionChangedEventArgs>)GetValue(SelectionChangedProperty);
            set => SetValue(SelectionChangedProperty, value);
        }
        static void OnSelectionChangedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LstCapturaEtiquetaMulti t)
            {
            }
        }
        /// <summary>
        /// Only AddedItems are handled, so deselecting a row does not clear IsSelected in Todas.
        /// The match is made by IdTag against Todas, so the flag lands on the group's own instance
        /// even when the list shows FoundTags objects.
        /// </summary>
        private void LstTags_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null)
            {
                foreach (var it in e.AddedItems)
                {
                    if (it is EvvaRex_Tags sel)
                    {
                        var t = GrupoCaptura.Todas.Where(x => x.IdTag == sel.IdTag).FirstOrDefault();
                        // For example, picking tag 7 while it is unflagged sets its IsSelected in
                        // Todas and appends it to GrupoCaptura.Tags if no entry with id 7 is there
                        // yet. Picking a tag that is already flagged changes nothing.
                        if (t != null && !t.IsSelected)
                        {
                            t.IsSelected = true;
                            var s = GrupoCaptura.Tags.Where(x => x.IdTag == sel.IdTag).FirstOrDefault();
                            if (s == null)
                                GrupoCaptura.Tags.Add(t);
                        }
                    }
                }
            }
            // This runs after the group state is updated, so the callback sees the new flags.
            SelectionChanged?.Invoke(sender, e);
        }

        public static readonly DependencyProperty GrupoCapturaProperty =
           DependencyProperty.Register("GrupoCaptura", typeof(GrupoCapturaEtiqueta), typeof(LstCapturaEtiquetaMulti), new PropertyMetadata(null, OnGrupoChanged));
        public GrupoCapturaEtiqueta GrupoCaptura
        {
            get
            {
                return (GrupoCapturaEtiqueta)GetValue(GrupoCapturaProperty);
            }

            set
            {
                SetValue(GrupoCapturaProperty, value);
            }
        }
        static void OnGrupoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LstCapturaEtiquetaMulti t && t.GrupoCaptura != null)
            {
                // When MostrarSoloSeleccionadas is set, this builds a new collection of the group
                // Tags whose IdTag appears in SelectedTags; a null SelectedTags gives an empty
                // list. Otherwise it shares the group's Tags collection, so tags appended by
                // LstTags_SelectionChanged show up in the list. OnTagsChanged runs during this
                // assignment, before the loop below sets any flags.
                t.Tags = t.MostrarSoloSeleccionadas ? new ObservableCollection<EvvaRex_Tags>(t.GrupoCaptura.Tags.Where(x => (t.GrupoCaptura.SelectedTags ?? new List<EvvaRex_Tags_EntidadesEtiquetadas>()).Select(s => s.IdTag).Contains(x.IdTag)).ToList()) : t.GrupoCaptura.Tags;
                // The group's Context is cast to DapperContext, and the cast throws if it is any
                // other type.
                t.TagsFilter = new TagsFilter((DapperContext)t.GrupoCaptura.Context, t.GrupoCaptura);
                t.TagsFilter.SearchResultsChanged += t.EtiquetasFiltradas;
                var items = t.GrupoCaptura.SelectedTags ?? new List<EvvaRex_Tags_EntidadesEtiquetadas>();
                foreach (var item in items)
                {
                    var tag = t.GrupoCaptura.Todas.Where(x => x.IdTag == item.IdTag).FirstOrDefault();
                    if (tag != null)
                        tag.IsSelected = true;
                }
            }
        }
        /// <summary>
        /// Swaps in the group's FoundTags, adds its flagged tags to the list selection, and scrolls
        /// back to the first row.
        /// </summary>
        void EtiquetasFiltradas(object sender, SearchResultsEventArgs e)
        {
            Tags = GrupoCaptura.FoundTags;
            foreach (var item in Tags.Where(x => x.IsSelected).ToList())
            {
                LstTags.SelectedItems.Add(item);
            }
            // Items[0] would throw on an empty list, so the count is checked first.
            if (LstTags.Items.Count > 0)
                LstTags.ScrollIntoView(LstTags.Items[0]);
        }

        public TagsFilter TagsFilter
        {
            get
            {
                return (TagsFilter)GetValue(TagsFilterProperty);
            }

            set
            {
                SetValue(TagsFilterProperty, value);
            }
        }
        public static readonly DependencyProperty TagsFilterProperty =
            DependencyProperty.Register("TagsFilter", typeof(TagsFilter), typeof(LstCapturaEtiquetaMulti));

        public DelegateCommandBase AgregarEtiquetaCommand { get; set; }

        public LstCapturaEtiquetaMulti()
        {
            // The command is created before InitializeComponent, so it already exists when the
            // XAML loads.
            AgregarEtiquetaCommand = new DelegateCommandBase(AgregarEtiqueta, CanExecuteAgregarEtiqueta);
            InitializeComponent();
        }
        private bool CanExecuteAgregarEtiqueta(object arg)
        {
            return true;
        }
        private void AgregarEtiqueta(object obj)
        {
            // The command parameter travels as the message payload, and the group's MyGuid is
            // passed as the token.
            Messenger.Default.Send(new GenericMessage(MessageType.NuevaEtiqueta, null, obj), GrupoCaptura.MyGuid);
        }
    }
}
