/*
 * A WPF search box that turns typed text into a SQL query against an Entity Framework set and
 * lists the matches in a results grid, where they can be picked by keyboard or mouse. An ISearch
 * object in SearchParms supplies the query pieces, the database context, the code-search rules and
 * the selection handling, and the control subscribes to its events when it is assigned. A change
 * to Filtro runs OnFiltroChanged, then Searching, which checks and splits the text, then Filtrar,
 * which builds and runs the query and fills FilteredList. Picking a row goes through
 * SearchSeleccionarItem into SearchParms, BoundTo and SelectedItem, whose change handler hides the
 * grid and shows the item's DisplayField. Where code writes text only to display an item, it
 * raises Impedirbusqueda around the write so the Filtro handler skips the search.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Transaccional;
using EvvaRex.Modelos.Base;
using EvvaRex.Recursos.Lenguaje;
using EvvaRex.Modelos.SearchHelper;
using System.Collections.Generic;

namespace EvvaRex.Recursos.Controles.Controls
{
    /// <summary>
    /// Interaction logic for Search.xaml
    /// </summary>
    public partial class Search
    {
        /// <summary>
        /// Cached result of the SearchType getter, or a type assigned directly; once non-null it is
        /// returned without consulting SearchParms again.
        /// </summary>
        private Type _SearchType;
        /// <summary>
        /// Backing field for Impedirbusqueda; while true, OnFiltroChanged ignores Filtro changes,
        /// so text written by code does not start a query.
        /// </summary>
        private bool _Impedirbusqueda;

        public Search()
        {
            Enabled = true;
            InitializeComponent();

            // The control is its own DataContext, so bindings in Search.xaml resolve against these
            // dependency properties instead of a context inherited from the host.
            this.DataContext = this;
            // This matches the registered default of false, so OnDataGridVisibleChanged does not
            // run here.
            DataGridVisible = false;

            VerMasCommand = new DelegateCommand(ExecuteVerMas, CanExecuteVerMas, Key.Escape);
            AgregarCommand = new DelegateCommand(ExecuteAgregar, CanExecuteAgregar, Key.Escape);
        }

        /// <summary>
        /// Reacts to SearchParms announcing a selected item. If it differs by reference from this
        /// control's SelectedItem, the search text shows its DisplayField without a search; a null
        /// item leaves the text as it is.
        /// </summary>
        private void Search_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (e.SelectedItem != SelectedItem)
            {
                Impedirbusqueda = true;
                if (e.SelectedItem != null) SearchParms.Filtro = ((ISearchable)e.SelectedItem).DisplayField;
                Impedirbusqueda = false;
            }
        }

        #region Enabled
        public bool Enabled
        {
            get
            {
                return (bool)GetValue(EnabledProperty);
            }
            set
            {
                SetValue(EnabledProperty, value);
            }
        }
        public static readonly DependencyProperty EnabledProperty =
            DependencyProperty.Register("Enabled", typeof(bool), typeof(Search), new PropertyMetadata(OnEnabledChanged));

        private static void OnEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
        #endregion

        #region BoundTo
        /// <summary>
        /// Holds the Key of the committed item; it is set in SearchSeleccionarItem and cleared to
        /// null in BorrarFiltro.
        /// </summary>
        public object BoundTo
        {
            get { return GetValue(BoundToProperty); }
            set { SetValue(BoundToProperty, value); }
        }
        public static readonly DependencyProperty BoundToProperty =
            DependencyProperty.Register("BoundTo", typeof(object), typeof(Search));
        #endregion

        #region SearchType
        public Type SearchType
        {
            get
            {
                // Resolved lazily from the runtime type of SearchParms.SearchClass on the UI
                // thread through the dispatcher; it stays null while SearchParms is null.
                if (_SearchType == null) Application.Current.Dispatcher.Invoke(() => { if (SearchParms != null) _SearchType = SearchParms.SearchClass.GetType(); });
                return _SearchType;
            }
            set => _SearchType = value;
        }
        #endregion

        #region SearchParms
        public ISearch SearchParms
        {
            get
            {
                // The property is read on the UI thread through the dispatcher, and the
                // placeholder is replaced by whatever the property holds, which is null when
                // nothing is assigned.
                ISearch TmpISearch = new BusquedaDummie();
                Application.Current.Dispatcher.Invoke(() => TmpISearch = (ISearch)GetValue(SearchParmsProperty));
                return TmpISearch;
            }
            set => SetValue(SearchParmsProperty, value);
        }
        public static readonly DependencyProperty SearchParmsProperty =
            DependencyProperty.Register("SearchParms", typeof(ISearch), typeof(Search), new PropertyMetadata(OnSearchParmsChanged));

        /// <summary>
        /// Runs when a new ISearch is assigned. It subscribes this control to its clean and
        /// selection events and hands it BorrarFiltro as LimpiarFiltro, so the search object can
        /// clear the control. A null assignment does nothing.
        /// </summary>
        private static void OnSearchParmsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                var OParent = ((Search)d);
                var MyVal = ((ISearch)e.NewValue);

                OParent.SearchParms.MustCleanChanged += OParent.SearchParms_MustCleanChanged;
                OParent.SearchParms.SelectedItemChanged += OParent.Search_SelectedItemChanged;
                OParent.SearchParms.LimpiarFiltro = OParent.BorrarFiltro;
                // When the new object reports an externally set item, the text shows that item's
                // DisplayField (null when there is no item) without running a query, and the flag
                // is reset so the item is not applied again.
                if (MyVal.ExternalItemChanged)
                {
                    OParent.Impedirbusqueda = true;
                    OParent.SearchParms.Filtro = MyVal.ISelectedItem?.DisplayField;
                    OParent.Impedirbusqueda = false;
                    OParent.SearchParms.ExternalItemChanged = false;
                }
            }
        }
        /// <summary>
        /// Clears the search text when SearchParms asks, with Impedirbusqueda raised so that
        /// clearing does not run an empty search.
        /// </summary>
        private void SearchParms_MustCleanChanged(object sender, MustCleanChangedEventArgs e)
        {
            Impedirbusqueda = true;
            SearchParms.Filtro = string.Empty;
            Impedirbusqueda = false;
        }
        #endregion

        #region DataGridVisible
        public bool DataGridVisible
        {
            get => (bool)GetValue(DataGridVisibleProperty);
            set => SetValue(DataGridVisibleProperty, value);
        }
        public static readonly DependencyProperty DataGridVisibleProperty =
            DependencyProperty.Register("DataGridVisible", typeof(bool), typeof(Search), new PropertyMetadata(false, OnDataGridVisibleChanged));

        /// <summary>
        /// Each time the results grid is hidden, a CancelToolTip message is sent on the default
        /// messenger, addressed by SearchParms.MyGuid, so a tooltip tied to this search can be
        /// dismissed.
        /// </summary>
        private static void OnDataGridVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is Search m)
            {
                if (!m.DataGridVisible)
                {
                    EvvaRexBindable.DefaultMessenger.Send(new GenericMessage { MessageType = Modelos.Shared.Enums.MsgEventTypes.CancelToolTip }, m.SearchParms.MyGuid);
                }
            }
        }

        /// <summary>
        /// Backspace returns focus to the text box without marking the key handled. Left asks
        /// DatoABuscar to move focus to the first element. Up on the first row returns to the box,
        /// and Enter commits the highlighted row.
        /// </summary>
        private void Resultadobusqueda_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Back: DatoABuscarSetFocus();
                    break;
                case Key.Left:
                    DatoABuscar.MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
                    e.Handled = true;
                    break;
                case Key.Up:
                    if (Resultadobusqueda.SelectedIndex == 0)
                    {
                        DatoABuscarSetFocus();
                        e.Handled = true;
                    }
                    break;
                case Key.Return: SearchSeleccionarItem(); e.Handled = true; break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Example: with text "abcd" this calls Select(3, 1) and highlights "d"; with empty text it
        /// leaves a bare caret at 0. Focus is requested again after the selection.
        /// </summary>
        private void DatoABuscarSetFocus()
        {
            DatoABuscar.Focus();
            if (DatoABuscar.Text.Length > 0)
            {
                DatoABuscar.Select(DatoABuscar.Text.Length - 1, 1);
            }
            else
                DatoABuscar.Select(0, 0);
            DatoABuscar.Focus();
        }

        private void Resultadobusqueda_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            SearchSeleccionarItem();
        }

        /// <summary>
        /// Any non-navigation key clears the validation state. Down and Enter leave MoveNext true,
        /// so afterwards, if the grid has rows, the first row is highlighted and focus moves to the
        /// next element; every other key just types.
        /// </summary>
        private void DatoABuscar_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (!Keys.NavigationKeys.Contains(e.Key)) SearchParms.EstadoValidar.Clean();
            var MoveNext = true;
            switch (e.Key)
            {
                case Key.Down:
                    // Down with text but no results appends a space and keeps focus in the box.
                    // Searching accepts any text containing a space regardless of MinLengtToStart,
                    // so with a limit of 2, "ab" is rejected but "ab " searches for "AB".
                    if (!string.IsNullOrEmpty(SearchParms.Filtro) && Resultadobusqueda.Items.Count == 0)
                    {
                        SearchParms.Filtro = SearchParms.Filtro + " ";
                        MoveNext = false;
                        DatoABuscarSetFocus();
                        e.Handled = true;
                    }
                    break;
                case Key.Return:
                    // With search by code enabled, Enter looks the control's Filtro up as a code
                    // through SearchParms, and when that yields an item, highlights it in the grid
                    // and commits it at once.
                    if (SearchParms.AllowSearchByCode)
                    {
                        e.Handled = true;
                        SearchParms.SearchByCode(Filtro);
                        if (SearchParms.SelectedItem != null)
                        {
                            Resultadobusqueda.SelectedItem = SearchParms.SelectedItem;
                            SearchSeleccionarItem();
                        }
                    }
                    break;
                default: MoveNext = false; break;
            }
            if (MoveNext)
            {
                if (Resultadobusqueda.Items.Count > 0)
                {
                    Resultadobusqueda.SelectedItem = Resultadobusqueda.Items[0];
                    DatoABuscar.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// SearchParms is told first, and SelectedItem is read back from it after SelectItem runs,
        /// so the control shows what SearchParms holds after the selection. Setting SelectedItem
        /// fires OnSelectedItemChanged, which hides the grid and writes DisplayField into the box.
        /// With no highlighted row, only SearchParms.SelectedItem is cleared.
        /// </summary>
        private void SearchSeleccionarItem()
        {
            var ISelectedItem = (ISearchable)Resultadobusqueda.SelectedItem;
            if (ISelectedItem != null)
            {
                SearchParms.ISelectedItem = ISelectedItem;
                SearchParms.SelectItem(ISelectedItem.Key, "SearchSeleccionarItem");
                BoundTo = ISelectedItem.Key;
                SeletedItemInfoBasica = ISelectedItem;
                SelectedItem = SearchParms.SelectedItem;
            }
            else
                SearchParms.SelectedItem = null;
        }

        private void ImgBorrarFiltro_Click(object sender, RoutedEventArgs e)
        {
            BorrarFiltro();
        }

        /// <summary>
        /// The grid is hidden only after Filtro is emptied, because an unsuppressed Filtro change
        /// makes OnFiltroChanged open the grid. SelectItem(null) runs last, after every field is
        /// cleared. Setting SelectedItem to null does not trigger the body of
        /// OnSelectedItemChanged.
        /// </summary>
        public void BorrarFiltro()
        {
            SearchParms.Filtro = string.Empty;
            DatoABuscar.Text = string.Empty;
            Filtro = string.Empty;
            BoundTo = null;
            SeletedItemInfoBasica = null;
            SelectedItem = null;
            SearchParms.ISelectedItem = null;
            SearchParms.SelectedItem = null;
            Buscando = false;
            DataGridVisible = false;
            SearchParms.SelectItem(null, "BorrarFiltro");
        }

        #endregion

        #region InError
        public bool InError
        {
            get => (bool)GetValue(InErrorProperty);
            set => SetValue(InErrorProperty, value);
        }
        public static readonly DependencyProperty InErrorProperty =
            DependencyProperty.Register("InError", typeof(bool), typeof(Search));
        #endregion

        #region ErrorMessage
        public string ErrorMessage
        {
            get => (string)GetValue(ErrorMessageProperty);
            set => SetValue(ErrorMessageProperty, value);
        }
        public static readonly DependencyProperty ErrorMessageProperty =
            DependencyProperty.Register("ErrorMessage", typeof(string), typeof(Search));
        #endregion

        #region Buscando
        public bool Buscando
        {
            get => (bool)GetValue(BuscandoProperty);
            set => SetValue(BuscandoProperty, value);
        }
        public static readonly DependencyProperty BuscandoProperty =
            DependencyProperty.Register("Buscando", typeof(bool), typeof(Search));
        #endregion

        #region ShowAllResults
        public bool ShowAllResults
        {
            get => (bool)GetValue(ShowAllResultsProperty);
            set => SetValue(ShowAllResultsProperty, value);
        }
        public static readonly DependencyProperty ShowAllResultsProperty =
            DependencyProperty.Register("ShowAllResults", typeof(bool), typeof(Search));
        #endregion

        #region FilteredList
        /// <summary>
        /// Rows shown as search results; each search replaces the collection as a whole rather than
        /// editing it.
        /// </summary>
        public AsyncObservableCollection<ISearchable> FilteredList
        {
            get => (AsyncObservableCollection<ISearchable>)GetValue(FilteredListProperty);
            set => SetValue(FilteredListProperty, value);
        }
        public static readonly DependencyProperty FilteredListProperty =
            DependencyProperty.Register("FilteredList", typeof(AsyncObservableCollection<ISearchable>), typeof(Search));
        #endregion

        #region SeletedItemInfoBasica
        /// <summary>
        /// The committed row as it came from the grid, while SelectedItem holds what SearchParms
        /// reports after SelectItem.
        /// </summary>
        public ISearchable SeletedItemInfoBasica
        {
            get => (ISearchable)GetValue(SeletedItemInfoBasicaProperty);
            set => SetValue(SeletedItemInfoBasicaProperty, value);
        }
        public static readonly DependencyProperty SeletedItemInfoBasicaProperty =
            DependencyProperty.Register("SeletedItemInfoBasica", typeof(ISearchable), typeof(Search));
        #endregion

        #region SelectedItem
        public object SelectedItem
        {
            get => GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(Search), new PropertyMetadata(OnSelectedItemChanged));

        /// <summary>
        /// Acts only on a non-null item. It hides the grid, shows the DisplayField when the item is
        /// ISearchable, copies the box text into SearchParms.Filtro and stops the busy flag, all
        /// with Impedirbusqueda raised so that no new query starts.
        /// </summary>
        private static void OnSelectedItemChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                var OParent = (Search)d;
                OParent.DataGridVisible = false;
                OParent.Impedirbusqueda = true;
                if (OParent.SelectedItem as ISearchable != null)
                    OParent.DatoABuscar.Text = ((ISearchable)OParent.SelectedItem).DisplayField;
                if (OParent.SearchParms != null)
                    OParent.SearchParms.Filtro = OParent.DatoABuscar.Text;
                OParent.Impedirbusqueda = false;
                OParent.Buscando = false;
           }
        }
        #endregion

        #region "Filtro"
        public bool Impedirbusqueda
        {
            get => _Impedirbusqueda;
            set => _Impedirbusqueda = value;
        }

        public string Filtro
        {
            get => (string)GetValue(FiltroProperty);
            set => SetValue(FiltroProperty, value);
        }

        public static readonly DependencyProperty FiltroProperty =
            DependencyProperty.Register("Filtro", typeof(string), typeof(Search), new PropertyMetadata(OnFiltroChanged));

        /// <summary>
        /// Text matching SearchParms.RegexTemplate is left to the Enter key's code lookup.
        /// Otherwise the grid opens, any current selection is dropped and Searching runs.
        /// </summary>
        private static async void OnFiltroChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var OParent = (Search)d;
            if (!OParent.Impedirbusqueda)
            {
                // Si el texto en el filtro es un código lo detecto acá antes de que me filtre.
                if (OParent.SearchParms.AllowSearchByCode)
                {
                    var regex = new Regex(OParent.SearchParms.RegexTemplate);
                    if (regex.IsMatch((string)e.NewValue)) return;
                }
                OParent.DataGridVisible = true;
                if (OParent.SelectedItem != null) OParent.SelectedItem = null;
                await OParent.Searching((string)e.NewValue);
            }
        }

        /// <summary>
        /// Marks the control busy, then either filters or, for text too short to search, resets to
        /// an empty list with InError and MoreResultsAllowed false. In this class, Buscando is
        /// turned off by OnSelectedItemChanged and BorrarFiltro, not here. It returns FilteredList
        /// as it stands after the work.
        /// </summary>
        public async Task<AsyncObservableCollection<ISearchable>> Searching(string filter)
        {
            Application.Current.Dispatcher.Invoke(() => { Buscando = true; });
            // Para una búsquda correcta el filter no puede ser nulo y si no es código (salvo que lo sea completo) debe tener mas de un cácter.
            if ((!string.IsNullOrWhiteSpace(filter)) && (filter.Contains(' ') | (filter.Length > SearchParms.MinLengtToStart)))
            {
                // Example: "  foo   bar " becomes "FOO   BAR" and then ["FOO", "BAR"], and each
                // word becomes its own LIKE condition in Filtrar.
                filter = filter.ToUpper().Trim();
                // Si existe mas de una palabra en el criterio las separo, quitando los espacios sobrantes entre cada palabra.
                string[] filters = filter.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                await Filtrar(filters);
            }
            else
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    InError = false;
                    MoreResultsAllowed = false;
                    FilteredList = new AsyncObservableCollection<ISearchable>();
                });
            }
            return FilteredList;
        }
        #endregion

        #region VerMas
        /// <summary>
        /// Set by Filtrar when the result count reaches SearchParms.TopN, and cleared by Searching
        /// when the text is too short to search.
        /// </summary>
        public bool MoreResultsAllowed
        {
            get => (bool)GetValue(MoreResultsAllowedProperty);
            set => SetValue(MoreResultsAllowedProperty, value);
        }

        public static readonly DependencyProperty MoreResultsAllowedProperty =
            DependencyProperty.Register("MoreResultsAllowed", typeof(bool), typeof(Search));

        public ICommand VerMasCommand { get; set; }

        public bool CanExecuteVerMas(object p)
        {
            return true;
        }

        /// <summary>
        /// Toggles between the TopN-limited and the unlimited query and reruns it with the current
        /// text, using SearchParms.Filtro and falling back to Filtro when that is null; a second
        /// call restores the limit.
        /// </summary>
        public async void ExecuteVerMas(object p)
        {
            ShowAllResults = !ShowAllResults;
            await Searching(SearchParms.Filtro ?? Filtro);
        }
        #endregion

        #region Agregar
        public ICommand AgregarCommand { get; set; }

        public bool CanExecuteAgregar(object p)
        {
            return true;
        }

        /// <summary>
        /// Asks SearchParms to add a record from the current text; a failure is shown through
        /// InError and ErrorMessage and skips the refresh.
        /// </summary>
        public void ExecuteAgregar(object p)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                try { SearchParms.AddNew(SearchParms.Filtro); }
                catch (Exception exc) { InError = true; ErrorMessage = exc.Message; return; }
                string Filtro = SearchParms.Filtro;
                // Sets a shorter value and then restores the original, so Filtro changes twice and
                // its handlers fire. Text shorter than two characters is shortened to empty.
                SearchParms.Filtro = (Filtro ?? string.Empty).Trim().Substring(0, Math.Max(0, (Filtro ?? string.Empty).Trim().Length - 2));
                SearchParms.Filtro = Filtro;
            });
        }
        #endregion

        #region Metodos Privados
        /// <summary>
        /// Every non-empty word must appear somewhere in SearchParms.SearchField, and all words
        /// must match, under a case- and accent-insensitive collation. Word values are passed as
        /// parameters, while the field, select list, extra where clause and table name are written
        /// into the text as given. Any failure is wrapped in an EvvaRexException and shown through
        /// InError, and FilteredList keeps its previous value.
        /// </summary>
        private async Task<AsyncObservableCollection<ISearchable>> Filtrar(string[] Filtros)
        {
            ISearch MyParms = new BusquedaDummie();
            // Busco los parámetros para la consulta actual.
            try
            {
                Application.Current.Dispatcher.Invoke(() => { MyParms = (ISearch)SearchParms; InError = false; });
                // Con los filtros armo el predicado para la consulta.
                string Predicado = string.Empty, TopN = string.Empty, Collation = "COLLATE Latin1_General_CI_AI";
                var Parametros = new List<object>();
                // Si tengo que mostrar todos los resultados no tengo TopN en el select.
                if (!ShowAllResults) TopN = string.Format(" Top {0} ", SearchParms.TopN);
                foreach (var filtro in Filtros)
                {
                    if (filtro.Trim() != string.Empty)
                    {
                        // The index is taken as Count - 1 right after adding, so the first word is
                        // @p0 and the second @p1, matching EF's p0, p1 naming of plain SqlQuery
                        // values. For ["FOO", "BAR"] and field F the predicate reads " F like '%'
                        // + @p0 + '%' COLLATE ... and F like '%' + @p1 + '%' COLLATE ...".
                        Parametros.Add(filtro);
                        if (Predicado == string.Empty)
                            Predicado = string.Format(" {0} like '%' + @p{1} + '%' {2}", MyParms.SearchField, Parametros.Count - 1, Collation);
                        else
                            Predicado += string.Format(" and {0} like '%' + @p{1} + '%' {2}", MyParms.SearchField, Parametros.Count - 1,
                                Collation);
                    }
                }

                // The extra condition comes first and the word conditions are bracketed, e.g. " W
                // and ( F like ... ) ".
                if (MyParms.WhereAdicional != string.Empty)
                    Predicado = string.Format(" {0} and ({1}) ", MyParms.WhereAdicional, Predicado);

                // Usando el DBContext que halle en el SearchParms, consulto la tabla.
                string MyType = SearchType.BaseType.Name;
                if (MyType == "Object" || MyType == "BaseModel") MyType = SearchType.Name; //Si estoy buscando por BaseModel que no fue cambiado con Reflection.
                // The set is taken for SearchType, so SqlQuery materialises rows as that entity
                // type; AsNoTracking keeps them out of the change tracker, and each row is cast to
                // ISearchable.
                var itemsQ = MyParms.db.Set(SearchType);
                string query = string.Format("SELECT {0} " +
                                                    "{1} " +
                                             "FROM {2} " +
                                             "WHERE {3}", TopN, MyParms.Select, MyType, Predicado);
                // The query runs synchronously inside ToList; Task.FromResult only wraps the
                // finished list.
                FilteredList = await Task.FromResult(new AsyncObservableCollection<ISearchable>((from ISearchable x in itemsQ.SqlQuery(query, Parametros.ToArray()).AsNoTracking() select x).ToList()));
            }
            catch (Exception exc)
            {
                var newExc = new EvvaRexException(Errores.TERCERO_ErrorBuscando, exc);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    InError = true;
                    ErrorMessage = newExc.Message;
                });
            }
            // Example: with TopN 20, exactly 20 rows sets MoreResultsAllowed because the limit may
            // have hidden more rows, while 19 rows clears it. This runs after both success and
            // failure.
            Application.Current.Dispatcher.Invoke(() => { MoreResultsAllowed = FilteredList != null && FilteredList.Count >= SearchParms.TopN; });
            return FilteredList;
        }
        #endregion

        /// <summary>
        /// While the grid is open, each newly highlighted row is passed to SearchParms.ShowToolTip.
        /// </summary>
        private void Resultadobusqueda_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataGridVisible && e.AddedItems.Count > 0)
            {               
                SearchParms.ShowToolTip(e.AddedItems[0]);
            }
        }

        #region IgnoreGridVisiblityBehavior
        /// <summary>
        /// When true, focusing the control sends focus to the text box and replays
        /// TeclaAbsorvidaEnGrid as typed text.
        /// </summary>
        public bool InDataGridBehavior
        {
            get => (bool)GetValue(InDataGridBehaviorProperty);
            set => SetValue(InDataGridBehaviorProperty, value);
        }
        public static readonly DependencyProperty InDataGridBehaviorProperty =
            DependencyProperty.Register("InDataGridBehavior", typeof(bool), typeof(Search), new PropertyMetadata(false));

        /// <summary>
        /// Static, so every Search instance shares it: a key recorded before the control gets
        /// focus, replayed by EsteControl_GotFocus and reset to Key.None once used.
        /// </summary>
        public static Key TeclaAbsorvidaEnGrid { get; set; } 

        /// <summary>
        /// Key.D7 and Key.NumPad7 both give "7"; any other key gives its enum name, e.g. Key.A
        /// gives "A".
        /// </summary>
        private static string TextoDeTecla(Key tecla)
        {
            if (tecla >= Key.D0 && tecla <= Key.D9) return ((int)(tecla - Key.D0)).ToString();
            if (tecla >= Key.NumPad0 && tecla <= Key.NumPad9) return ((int)(tecla - Key.NumPad0)).ToString();
            return tecla.ToString();
        }

        /// <summary>
        /// Unless the stored key is a navigation or behavior key, the box text is replaced by that
        /// key's text with the caret moved past it, e.g. a stored Key.D5 leaves "5". A navigation
        /// key is not reset and stays stored.
        /// </summary>
        private void EsteControl_GotFocus(object sender, RoutedEventArgs e)
        {
            if (InDataGridBehavior)
            {
                e.Handled = true;
                FocusManager.SetFocusedElement(this, DatoABuscar);
                if (!Keys.IsInKeysGroup(TeclaAbsorvidaEnGrid, IsInKeyGroup.NavigationAndBehaviorKeys))
                {
                    DatoABuscar.Text = TextoDeTecla(TeclaAbsorvidaEnGrid);
                    DatoABuscar.CaretIndex += DatoABuscar.Text.Length;
                    DatoABuscar.SelectionLength = 0;
                    TeclaAbsorvidaEnGrid = Key.None;
                }
            }
        }
        #endregion
    }
}
