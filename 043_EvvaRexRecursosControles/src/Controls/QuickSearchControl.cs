/*
 * Builds a text box over a results list in code. Each text change writes the text to
 * SearchParms.Filter, runs FilterChanged and, unless JustCatchFilter is set or the text is too
 * short, awaits Search and lists the results. Enter or a mouse-up picks an item, and SelectAsync
 * stores it as SelectedItem, shows its DisplayField and runs the callbacks. The selecting flag,
 * shared by both paths, keeps the text that a selection writes from starting a new search.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Search;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// A search box over an IEasySearchParms: typing (from MinimumCharsToStartSearching characters) lists the
    /// parms' Search results below the box; Enter or a click selects one (Enter with no list searches by code
    /// where AllowSearchByCode), which is set as the parms' SelectedItem and handed to its callbacks.
    /// </summary>
    public class QuickSearchControl : UserControl
    {
        public static readonly DependencyProperty SearchParmsProperty =
            DependencyProperty.Register("SearchParms", typeof(IEasySearchParms), typeof(QuickSearchControl), new PropertyMetadata(null));

        private readonly TextBox TxtFilter = new TextBox();
        private readonly ListBox LstResults = new ListBox { Visibility = Visibility.Collapsed, DisplayMemberPath = nameof(SearchResults.DisplayField) };
        private bool selecting;

        public QuickSearchControl()
        {
            var panel = new DockPanel();
            DockPanel.SetDock(TxtFilter, Dock.Top);
            panel.Children.Add(TxtFilter);
            panel.Children.Add(LstResults);
            Content = panel;
            TxtFilter.TextChanged += async (s, e) => await FilterChangedAsync();
            // Enter takes the highlighted item, else the first listed one; with an empty list it
            // passes null, which lets SelectAsync try the code search. Handled keeps the key from
            // reaching the text box.
            TxtFilter.PreviewKeyDown += async (s, e) => { if (e.Key == Key.Enter) { e.Handled = true; await SelectAsync(LstResults.SelectedItem as SearchResults ?? LstResults.Items.OfType<SearchResults>().FirstOrDefault()); } };
            LstResults.MouseUp += async (s, e) => await SelectAsync(LstResults.SelectedItem as SearchResults);
            // Focus given to the control itself is passed on to the text box.
            GotKeyboardFocus += (s, e) => { if (e.NewFocus == this) TxtFilter.Focus(); };
        }

        public IEasySearchParms SearchParms
        {
            get => (IEasySearchParms)GetValue(SearchParmsProperty);
            set => SetValue(SearchParmsProperty, value);
        }

        private async Task FilterChangedAsync()
        {
            var parms = SearchParms;
            if (parms == null || selecting) return;
            var text = TxtFilter.Text ?? string.Empty;
            parms.Filter = text;
            if (parms.FilterChanged != null) await parms.FilterChanged(text);
            // The zero-length check also clears the list when MinimumCharsToStartSearching is 0 or
            // less; with a minimum of 3, "ab" clears and hides the list.
            if (parms.JustCatchFilter || text.Length < parms.MinimumCharsToStartSearching || text.Length == 0)
            {
                LstResults.ItemsSource = null;
                LstResults.Visibility = Visibility.Collapsed;
                return;
            }
            ObservableCollection<SearchResults> results = await parms.Search(text);
            // If the text changed while Search was awaited, these results are stale and are
            // dropped, since the newer change runs its own search.
            if (TxtFilter.Text != text) return;
            // A MaxResults of 0 or less means no cap. Null results leave no items, so the list
            // stays hidden.
            LstResults.ItemsSource = parms.MaxResults > 0 ? results?.Take(parms.MaxResults).ToList() : results?.ToList();
            LstResults.Visibility = LstResults.HasItems ? Visibility.Visible : Visibility.Collapsed;
        }

        private async Task SelectAsync(SearchResults item)
        {
            var parms = SearchParms;
            if (parms == null) return;
            if (item == null && parms.AllowSearchByCode && parms.SearchByCode != null && !string.IsNullOrEmpty(TxtFilter.Text))
                item = await parms.SearchByCode(parms, TxtFilter.Text);
            if (item == null) return;
            parms.SelectedItem = item;
            // TextChanged fires during this assignment, and the flag makes FilterChangedAsync
            // return at once, so the chosen text neither reaches Filter nor starts a search.
            selecting = true;
            TxtFilter.Text = item.DisplayField;
            selecting = false;
            LstResults.ItemsSource = null;
            LstResults.Visibility = Visibility.Collapsed;
            // Callbacks run in a fixed order: the two synchronous ones, then each asynchronous one
            // awaited in turn, then SelectItem.
            parms.SelectedItemCallBack?.Invoke(item, parms.Context);
            parms.SelectedItemWithSenderCallBack?.Invoke(parms.Sender, item, parms.Context);
            if (parms.AsyncSelectedItemCallBack != null) await parms.AsyncSelectedItemCallBack(item, parms.Context);
            if (parms.AsyncSelectedItemWithSenderCallBack != null) await parms.AsyncSelectedItemWithSenderCallBack(parms.Sender, item, parms.Context);
            if (parms.SelectItem != null) await parms.SelectItem(parms);
        }
    }
}
