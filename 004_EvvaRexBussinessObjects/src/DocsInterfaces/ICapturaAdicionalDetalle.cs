/*
 * Extends ICapturaAdicional with a settable IDetalleMovimiento record and a ModoOperacion mode,
 * plus an asynchronous LoadDetail that returns a bool.
 */
using EvvaRex.Common.Enums;
using EvvaRex.Common.Interfaces;
using EvvaRex.Modelos.Shared.Transaccional;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocsInterfaces
{
    public interface ICapturaAdicionalDetalle : ICapturaAdicional
    {
        IDetalleMovimiento Registro { get; set; }
        Task<bool> LoadDetail();
        ModoOperacion Modo { get; set; }
    }
}
