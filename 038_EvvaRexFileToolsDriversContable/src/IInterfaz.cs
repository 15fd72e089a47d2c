/*
 * Declares an accounting export contract with two asynchronous exports, one for third parties
 * (nits) and one for movements, each taking an export configuration, a scenario id and a batch id,
 * plus RutaPlano, a bag of string settings.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Threading.Tasks;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public class RutaPlano
    {
        public string m_destino { get; set; }
        public string m_archivo { get; set; }
        public string FrmNombre { get; set; }
        public string FrmSeparador { get; set; }
        public string FrmCalificadorTexto { get; set; }
    }

    public interface IInterfazContable
    {
        bool OpenTargetFolder { get; set; }

        Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote);

        Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote);
    }
}
