using System.Threading.Tasks;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.BussinessObjects.Engine
{
    /// <summary>
    /// The operations a program runs on the lines of an open document (adding a line, setting a
    /// line's quantity or unit price), each validated by the document's behaviour as if typed.
    /// </summary>
    public partial class EngineDocument
    {
        public EngineDocumentApi API => EngineDocumentApi.Default;
    }

    public class EngineDocumentApi
    {
        internal static readonly EngineDocumentApi Default = new EngineDocumentApi();

        public EngineApiAgregarExtras AgregarExtras { get; } = new EngineApiAgregarExtras();

        public EngineApiVersionamiento Versionamiento { get; } = new EngineApiVersionamiento();
    }

    /// <summary>
    /// Lines a program adds to a document beside those the user captures (a tip, a charge).
    /// </summary>
    public class EngineApiAgregarExtras
    {
        /// <summary>
        /// Puts one unit of the item at position pos (at the end when pos is past the last line)
        /// and validates the whole line.
        /// </summary>
        public async Task<MovimientoBase> AgregarItem(EngineDocument doc, int pos, decimal idItem)
        {
            var det = new MovimientoBase
            {
                DontHandleOnPropertyChanged = true,
                NumIdConcepto = idItem,
                NumCantidad = 1,
                NumCantidadDigitada = 1,
                NumPorcentajeDescuento = 0,
            };
            det.DontHandleOnPropertyChanged = false;
            if (pos < doc.Detail.Count)
                doc.Detail.Insert(pos, det);
            else
                doc.Detail.Add(det);
            await doc.Config.Behavior.ValidateDet(doc, det, null);
            return det;
        }
    }

    /// <summary>
    /// Changes a program makes to a captured line. Each runs the line's validation of the changed
    /// field before it returns, so the next change sees the line recalculated.
    /// </summary>
    public class EngineApiVersionamiento
    {
        public void SetCantidad(EngineDocument doc, int pos, decimal cantidad, VersionProcess version)
        {
            var det = doc.Detail[pos];
            Set(det, () => det.NumCantidadDigitada = cantidad);
            doc.Config.Behavior.ValidateDet(doc, det, nameof(det.NumCantidadDigitada)).GetAwaiter().GetResult();
        }

        public void SetValorUnitario(EngineDocument doc, int pos, decimal valorUnitario, VersionProcess version)
        {
            var det = doc.Detail[pos];
            Set(det, () => det.NumValorFacturacionDigitado = valorUnitario);
            doc.Config.Behavior.ValidateDet(doc, det, nameof(det.NumValorFacturacionDigitado)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// The value is set with the line's change handling off, so the document does not validate
        /// the field a second time on its own.
        /// </summary>
        static void Set(MovimientoBase det, System.Action asignar)
        {
            det.LockINPC_Propagation();
            asignar();
            det.UnLockINPC_Propagation();
        }
    }

    /// <summary>
    /// One change made through the API (EngineApiVersionamiento); callers hand a new one per change.
    /// </summary>
    public class VersionProcess
    {
    }
}
