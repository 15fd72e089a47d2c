/*
 * Groups a document's detail lines, taxes and other movements; no list is created here, so each
 * starts null.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class InfoTotalesDoc
    {
        public List<IDetalleMovimiento> DetalleMovimiento { get; set; }

        public List<IImpuestos> Impuestos { get; set; }

        public List<Merlin_Movimientos_Otros> OtrosMovimientos { get; set; }
    }
}
