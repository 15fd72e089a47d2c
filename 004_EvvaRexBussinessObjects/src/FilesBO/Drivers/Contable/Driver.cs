/*
 * Declares two contracts. IDriver has GetData and GenerateFiles, which takes a generarNits flag
 * and a ProgresoTarea and returns an EstadoProceso. IInterfazContable has ObtenerArchivoMov and
 * ObtenerArchivoNits, each building a string from a FieldsToExportConfiguration and decimal
 * IdEscenario and IdLote.
 */
using EvvaRex.Common;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Contabilidad;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools;
using EvvaRex.Tools.Dapper;
using Serilog;

namespace EvvaRex.BussinessObjects.FilesBO.Drivers.Contable
{
    public interface IDriver
    {
        System.Threading.Tasks.Task GetData();
        System.Threading.Tasks.Task<EstadoProceso> GenerateFiles(bool generarNits, ProgresoTarea progreso);
    }

    public interface IInterfazContable
    {
        bool OpenTargetFolder { get; set; }
        System.Threading.Tasks.Task<string> ObtenerArchivoMov(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote);
        System.Threading.Tasks.Task<string> ObtenerArchivoNits(FieldsToExportConfiguration conf, decimal IdEscenario, decimal IdLote);
    }
}
