using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System;
using System.Threading.Tasks;

namespace EvvaRex.ReportsBO
{
    /// <summary>
    /// A company report served by the report server (SSRS): its definition row, the parameters the
    /// user fills and the Excel export that some reports set.
    /// </summary>
    public class SSRSReport : BaseModel
    {
        public SSRSReport(Merlin_ParametrosEmpresa_Documentos_Informes report, DapperContext context)
        {
            Report = report;
            Context = context;
            Progreso = new ProgresoTarea();
        }

        public DapperContext Context { get; set; }

        public Merlin_ParametrosEmpresa_Documentos_Informes Report { get; set; }

        public ProgresoTarea Progreso { get; set; }

        private AsyncObservableCollection<SSRSInfoParametro> _Parametros = new AsyncObservableCollection<SSRSInfoParametro>();
        public AsyncObservableCollection<SSRSInfoParametro> Parametros
        {
            get { return _Parametros; }
            set { SetProperty(ref _Parametros, value, "Parametros"); }
        }

        public Func<SSRSReport, DapperContext, Task> SendToExcel { get; set; }
    }
}
