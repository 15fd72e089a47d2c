using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Mantenimiento;

namespace EvvaRex.BussinessObjects.ReportsBO
{
    /// <summary>
    /// A company report as the report list and the report runners use it: its definition, the user's
    /// parameters, progress and validation state, and the licence elements it belongs to.
    /// </summary>
    public interface IReport
    {
        DnaElements Dna { get; }
        Merlin_ParametrosEmpresa_Documentos_Informes Report { get; set; }
        AsyncObservableCollection<InfoParametro> Parametros { get; set; }
        ProgresoTarea Progreso { get; set; }
        EstadoProceso EstadoValidar { get; set; }
    }
}
