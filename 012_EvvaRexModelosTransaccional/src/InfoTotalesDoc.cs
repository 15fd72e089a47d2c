/*
 * Groups a document's movement details, taxes and other movements as three lists, which stay null
 * until assigned.
 */
using System.Collections.Generic;


namespace EvvaRex.Modelos.Transaccional
{

    public class InfoTotalesDoc
    {

        public List<IDetalleMovimiento> DetalleMovimiento { get; set; }
        public List<IImpuestos> Impuestos { get; set; }
        public List<Merlin_Movimientos_Otros> OtrosMovimientos { get; set; }
    }
}
