/*
 * Declares the value sets for fixed orders (their state and their repeat frequency) and for the
 * answers of predefined confirmation dialogs. It also declares the contracts that older view
 * models and lookup controls implement: a cleanup hook, a page-printing helper and the universal
 * search interface. The search interface's two events use the delegate types declared in this
 * file.
 */
using System.Runtime.CompilerServices;

using EvvaRex.Common.Interfaces;

namespace EvvaRex.Modelos.Transaccional
{
    /// <summary>Estados predeterminados de Ordenes Fijas.</summary>
    public enum EstadoOrdenFija : short
    {
        /// <summary>
        /// Stored as a short. Numbering starts at 1, so an uninitialized value (0) matches none of
        /// the three states.
        /// </summary>
        Programada = 1,
        Confirmada = 2,
        Rechazada = 3,
    }

    /// <summary>MVVM legacy. Connected to <c>EvvaRexViewModelBase : ICleanup</c>.</summary>
    public interface ICleanup
    {
        void Cleanup();
    }

    /// <summary>Document printing helper for older report views.</summary>
    public interface IPrintable
    {
        System.Windows.Documents.FixedDocument DocumentAddPage(System.Windows.UIElement Element);
    }

    /// <summary>Universal search helper used by legacy lookup controls.</summary>
    public interface ISearch
    {
        ISearchable SearchClass { get; set; }
        string SearchField { get; set; }
        string DisplayField { get; set; }
        System.Type ReturnType { get; set; }
        object SelectedItem { get; set; }
        string ImageSource { get; set; }
        System.Data.Entity.DbContext db { get; set; }

        /// <summary>
        /// CallerMemberName makes the compiler pass the calling member's name when MetodoLLama is
        /// omitted; for example, a call from inside a property named Filtro passes "Filtro".
        /// </summary>
        void SelectItem(object Clave, [CallerMemberName] string MetodoLLama = "");

        string KeyField { get; set; }
        ISearchable ISelectedItem { get; set; }
        bool ExternalItemChanged { get; set; }
        int TopN { get; set; }
        bool CanAddNew { get; set; }
        string WhereAdicional { get; set; }
        string Select { get; set; }
        void BuildSelect();
        int MinLengtToStart { get; set; }
        void AddNew(string Filtro);
        void MustClean();

        event MustCleanChangedHandler MustCleanChanged;
        event SelectedItemChangedHandler SelectedItemChanged;

        string Filtro { get; set; }
        System.Action LimpiarFiltro { get; set; }
        System.Action TransformarFiltro { get; set; }
        EvvaRex.Modelos.Shared.Base.EstadoProceso EstadoValidar { get; set; }

        bool AllowSearchByCode { get; set; }
        string RegexTemplate { get; set; }
        System.Func<string, System.Threading.Tasks.Task> SearchByCode { get; set; }
        void ShowToolTip(object instance);
        string MyGuid { get; set; }
    }

    /// <summary>Resultado de diálogos de confirmación predeterminados.</summary>
    public enum RespuestasPredeterminadas
    {
        /// <summary>
        /// Values are implicit, 0 through 7 in declaration order, so si is also the default value
        /// of the enum.
        /// </summary>
        si,
        no,
        aceptar,
        guardar,
        noestoyseguro,
        informar,
        llamar,
        enviar
    }

    /// <summary>Eventos disparados por el componente de búsqueda universal.</summary>
    public delegate void MustCleanChangedHandler(object sender, MustCleanChangedEventArgs e);
    public delegate void SelectedItemChangedHandler(object sender, SelectedItemChangedEventArgs e);

    /// <summary>Frecuencias de una Orden Fija (re-órdenes periódicas).</summary>
    public enum TipoFrecuenciaOrdenFija : int
    {
        /// <summary>
        /// Starts at 1 like EstadoOrdenFija, so 0 is not a named frequency. The underlying type
        /// here is int, not short.
        /// </summary>
        Diaria = 1,
        Semanal = 2,
        Quincenal = 3,
        Mensual = 4,
    }
}
