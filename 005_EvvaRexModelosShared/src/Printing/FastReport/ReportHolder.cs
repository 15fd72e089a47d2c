/*
 * Holds a titled collection of PrintInfo jobs together with the PrintProccessMode that says how
 * they are processed.
 */
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Printing.FastReport
{
    public class ReportHolder : BaseModel
    {
        #region Variables
        private AsyncObservableCollection<PrintInfo> _Reports;
        private string _Title;
        #endregion //Variables

        #region Constructor

        /// <summary>
        /// Sets the title and mode but leaves Reports null, so callers must assign a collection
        /// before adding jobs.
        /// </summary>
        public ReportHolder(string title, PrintProccessMode proccessMode)
        {
            Title = title;
            ProccessMode = proccessMode;
        }

        /// <summary>Reports processed one by one.</summary>
        public ReportHolder(string title) : this(title, PrintProccessMode.OneByOne)
        {
        }

        #endregion // Constructor

        #region Propiedades
        public AsyncObservableCollection<PrintInfo> Reports { get => _Reports; set => SetProperty(ref _Reports, value); }
        public string Title { get => _Title; set => SetProperty(ref _Title, value); }
        /// <summary>
        /// A plain auto-property, unlike Reports and Title, so changing it goes through no
        /// SetProperty call.
        /// </summary>
        public PrintProccessMode ProccessMode { get; set; }
        #endregion //Propiedades
    }
}
