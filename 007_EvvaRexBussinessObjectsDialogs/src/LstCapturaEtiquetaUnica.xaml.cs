/*
 * A single-choice version of the tag picker, bound to a GrupoCapturaEtiqueta and its TagsFilter.
 * It follows the same flow as the multi-select control: assigning GrupoCaptura fills Tags, creates
 * the filter and flags stored selections, and filter results replace Tags. After each of these
 * steps, EnforceSingleSelectionInTodas trims the flags in Todas down to one tag, and
 * LstRadio.SelectedItem is set to that tag. A pick in the list clears the flag on every other
 * Todas entry before flagging the picked one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace EvvaRex.BussinessObjects.Dialogs
{
    using EvvaRex.Modelos.Shared.Transaccional;
    using EvvaRex.Tools.Dapper;

    /// <summary>
    /// Lógica de interacción para LstCapturaEtiquetaUnica.xaml
    /// </summary>
    public partial class LstCapturaEtiquetaUnica : UserControl
    {
        /// <summary>
        /// Each new Tags value resets LstRadio.SelectedItem to the first flagged tag, or to null
        /// when none is flagged.
        /// </summary>
        public static readonly DependencyProperty TagsProperty =
            DependencyProperty.Register("Tags", typeof(ObservableCollection<EvvaRex_Tags>), typeof(LstCapturaEtiquetaUnica), new PropertyMetadata(null, OnTagsChanged));
        public ObservableCollection<EvvaRex_Tags> Tags
        {
            get => (ObservableCollection<EvvaRex_Tags>)GetValue(TagsProperty);
            set => SetValue(TagsProperty, value);
        }
        static void OnTagsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LstCapturaEtiquetaUnica t)
            {
                // If several tags are flagged, the first one in list order wins.
                t.LstRadio.SelectedItem = t.Tags.Where(x => x.IsSelected).FirstOrDefault();
            }
        }



        /// <summary>
        /// Only OnGrupoChanged reads this value, so it must be set before GrupoCaptura.
        /// </summary>
        public static readonly DependencyProperty MostrarSoloSeleccionadasProperty =
            DependencyProperty.Register("MostrarSoloSeleccionadas", typeof(bool), typeof(LstCapturaEtiquetaUnica), new PropertyMetadata(false));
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

        public static readonly DependencyProperty GrupoCapturaProperty =
           DependencyProperty.Register("GrupoCaptura", typeof(GrupoCapturaEtiqueta), typeof(LstCapturaEtiquetaUnica), new PropertyMetadata(null, OnGrupoChanged));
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
        /// <summary>
        /// Flags from SelectedTags are applied and trimmed to one before the list's selected item
        /// is chosen, so the stored selection is highlighted.
        /// </summary>
        static void OnGrupoChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LstCapturaEtiquetaUnica t && t.GrupoCaptura != null)
            {
                // This works as in the multi-select control: a null SelectedTags counts as empty,
                // and the non-filtered branch shares the group's Tags collection.
                t.Tags = t.MostrarSoloSeleccionadas ? new ObservableCollection<EvvaRex_Tags>(t.GrupoCaptura.Tags.Where(x => (t.GrupoCaptura.SelectedTags ?? new List<EvvaRex_Tags_EntidadesEtiquetadas>()).Select(s => s.IdTag).Contains(x.IdTag)).ToList()) : t.GrupoCaptura.Tags;
                // The cast throws if the group's Context is not a DapperContext.
                t.TagsFilter = new TagsFilter((DapperContext)t.GrupoCaptura.Context, t.GrupoCaptura);
                t.TagsFilter.SearchResultsChanged += t.EtiquetasFiltradas;

                var items = t.GrupoCaptura.SelectedTags ?? new List<EvvaRex_Tags_EntidadesEtiquetadas>();
                foreach (var item in items)
                {
                    var tag = t.GrupoCaptura.Todas.Where(x => x.IdTag == item.IdTag).FirstOrDefault();
                    if (tag != null)
                        tag.IsSelected = true;
                }
                // For example, if SelectedTags holds ids 3 and 5, both are flagged above; the trim
                // keeps whichever is flagged first in Tags and clears the other.
                t.EnforceSingleSelectionInTodas();
                // The null-conditional means a null Tags gives a null selection instead of
                // throwing.
                t.LstRadio.SelectedItem = t.Tags?.Where(x => x.IsSelected).FirstOrDefault();
            }
        }
        private void EtiquetasFiltradas(object sender, EventArgs e)
        {
            Tags = GrupoCaptura.FoundTags;
            // The trim runs before the radio selection is chosen, so the highlighted tag is the
            // only one still flagged in Todas.
            EnforceSingleSelectionInTodas();
            LstRadio.SelectedItem = Tags.Where(x => x.IsSelected).FirstOrDefault();
            // This guards Items[0] against an empty list.
            if (LstRadio.Items.Count > 0)
                LstRadio.ScrollIntoView(LstRadio.Items[0]);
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
            DependencyProperty.Register("TagsFilter", typeof(TagsFilter), typeof(LstCapturaEtiquetaUnica));

        /// <summary>
        /// A callback delegate held in a dependency property; LstTags_SelectionChanged calls it
        /// after updating the flags.
        /// </summary>
        public static readonly DependencyProperty SelectionChangedProperty =
            DependencyProperty.Register("SelectionChanged", typeof(Action<object, SelectionChangedEventArgs>), typeof(LstCapturaEtiquetaUnica), new PropertyMetadata(null, OnSelectionChangedChanged));
        public Action<object, SelectionChangedEventArgs> SelectionChanged
        {
            get => (Action<object, SelectionChangedEventArgs>)GetValue(SelectionChangedProperty);
            set => SetValue(SelectionChangedProperty, value);
        }
        static void OnSelectionChangedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is LstCapturaEtiquetaUnica t)
            {
            }
        }
        /// <summary>
        /// Todas holds the flags. The method does nothing when Todas is null or when zero or one
        /// tag is flagged. The kept tag is the first flagged one in the shown Tags, falling back to
        /// the first flagged one in Todas. For example, if Todas flags ids 2 and 9 and Tags shows
        /// only 9 as flagged, 9 is kept and 2 is cleared. The comparison is by IdTag, so every
        /// Todas entry sharing the kept id stays flagged.
        /// </summary>
        private void EnforceSingleSelectionInTodas()
        {
            if (GrupoCaptura?.Todas == null) return;
            var selected = GrupoCaptura.Todas.Where(x => x.IsSelected).ToList();
            if (selected.Count <= 1) return;
            var target = Tags?.FirstOrDefault(x => x.IsSelected) ?? selected.First();
            foreach (var t in GrupoCaptura.Todas)
                t.IsSelected = (t.IdTag == target.IdTag);
        }
        /// <summary>
        /// Only AddedItems are handled; a pick first clears the other flags, then flags the picked
        /// tag.
        /// </summary>
        private void LstTags_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null)
            {
                foreach (var it in e.AddedItems)
                {
                    if (it is EvvaRex_Tags sel)
                    {
                        // Solo se conserva en Todas la etiqueta recién clickeada
                        if (GrupoCaptura?.Todas != null)
                        {
                            foreach (var g in GrupoCaptura.Todas)
                            {
                                // The picked tag's own flag is left alone, so the check below can
                                // tell whether it was already selected.
                                if (g.IdTag != sel.IdTag)
                                    g.IsSelected = false;
                            }
                        }
                        var t = GrupoCaptura.Todas.Where(x => x.IdTag == sel.IdTag).FirstOrDefault();
                        if (t != null && !t.IsSelected)
                        {
                            t.IsSelected = true;
                            // Tags that were picked earlier stay in GrupoCaptura.Tags with their
                            // flags cleared; only a missing tag is appended.
                            var s = GrupoCaptura.Tags.Where(x => x.IdTag == sel.IdTag).FirstOrDefault();
                            if (s == null)
                                GrupoCaptura.Tags.Add(t);
                        }
                    }
                }
            }
            // This runs after Todas has been updated, so the callback sees the single remaining
            // flag.
            SelectionChanged?.Invoke(sender, e);
        }
    }
}
