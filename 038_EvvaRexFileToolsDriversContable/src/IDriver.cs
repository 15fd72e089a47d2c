/*
 * Contract for a driver that first loads its data and then generates files, reporting the outcome
 * as an EstadoProceso.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Threading.Tasks;

namespace EvvaRex.FileTools.Drivers.Contable
{
    public interface IDriver
    {
        Task GetData();
        Task<EstadoProceso> GenerateFiles();
    }
}
