using EstadoCorteX = EvvaRex.Modelos.DataRepository.EstadoCorteX;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Transaccional;
using EvvaRex.Tools.Dapper;
using System.Threading.Tasks;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// Transfer to receivables of a POS invoice whose cash cut is already closed: instead of being
    /// refused, the cut is corrected. The invoice moves to receivables as in
    /// EngineFuncs.TrasladarPosACxC (header, lines, receivables record, debit cash rows removed)
    /// and is listed as a transfer of that cut.
    /// </summary>
    public class NumerarCorreccionCaja
    {
        public NumerarCorreccionCaja(Merlin_MovimientoDocumentosFacturacion_Enc doc, int diasVencimiento, decimal? idCorteX, DapperContext context)
        {
            Doc = doc;
            DiasVencimiento = diasVencimiento;
            IdCorteX = idCorteX;
            Context = context;
        }

        public Merlin_MovimientoDocumentosFacturacion_Enc Doc { get; }
        public int DiasVencimiento { get; }
        public decimal? IdCorteX { get; }
        public DapperContext Context { get; }
        public EstadoProceso Estado { get; } = new EstadoProceso();

        public Task<bool> EjecutarAsync()
            => EngineFuncs.TrasladarPosACxC(Doc, Doc.StrIdDocumento, Doc.NumIdContrato, DiasVencimiento,
                new EstadoCorteX { BitEstado = false, NumIdCorteX = IdCorteX }, Estado, Context);
    }
}
