/*
 * Data carriers for inventory reprocessing: one marks whether a concept affects inventory, and the
 * other holds a single stock movement row with its document, warehouses, quantity, unit cost,
 * direction, production and ordering data. Neither class has behaviour; both only hold values that
 * other code sets.
 */
using Dapper;
using Microsoft.Win32;
using EvvaRex.BussinessObjects.DataRepository;
using EvvaRex.BussinessObjects.Engine;
using EvvaRex.Common.Enums;
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Extensions;
using System;

namespace EvvaRex.BussinessObjects.Inventario
{
    public class ReprocesarInventarioItem
    {
        public decimal NumIdConcepto { get; set; }
        public bool AfectaInventario { get; set; }
    }

    public class ReprocesarInventarioMovimiento
    {
        public DateTime DatFechaDocumento { get; set; }
        public string StrIdDocumento { get; set; }
        public bool BitAfectaInventario { get; set; }
        public decimal NumIdConcepto { get; set; }
        public bool BitControlInventario { get; set; }
        public decimal NumCantidad { get; set; }
        /// <summary>
        /// Nullable, so a movement row can carry no inventory movement type.
        /// </summary>
        public int? IntIdMovimientoInv { get; set; }
        public string StrSentido { get; set; }
        public int IntIdBodega { get; set; }
        public int IntIdBodegaPara { get; set; }
        public decimal NumIdTransaccion { get; set; }
        public string IdProduccion { get; set; }
        public string Origen { get; set; }
        public decimal NumCostoUnitaro { get; set; }

        /// <summary>
        /// Ordering value for the row; nothing in this class sorts by it.
        /// </summary>
        public int IntOrden { get; set; }

        public TipoReproceso TipoReproceso { get; set; }

        public decimal TransReferenciaDesCorche { get; set; }
        public string IdProduccionComanda { get; set; }
        public int IntIdModulo { get; set; }

        public string StrIdDocumentoBaseNota { get; set; }

    }
}
