/*
 * Data holder for one inventory history record: a sequence, identifiers for the transaction, item
 * and document, a warehouse number, the movement quantity, and the resulting quantity, value and
 * optional-quantity balances. It also carries a movement date and error fields. It implements
 * IEntity, and every member is a plain auto-property with no logic.
 */
using EvvaRex.Common;
using EvvaRex.Common.Extensions;
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.BussinessObjects.Inventario
{
    public class Merlin_Inv_HistoricoInventario: IEntity
    {
        public decimal Secuencia { get; set; }
        public string Id { get; set; }
        public decimal NumIdTransaccion { get; set; }
        public int Bodega { get; set; }
        public decimal CantidadMovimiento { get; set; }
        public decimal SaldoCantidad { get; set; }
        public decimal SaldoValor { get; set; }
        public string OrigenMov { get; set; }
        public decimal NumIdConcepto { get; set; }
        public string StrIdDocumento { get; set; }
        public bool ErrorStatus { get; set; }
        public int? IdError { get; set; }
        public DateTime? FechaMovimiento { get; set; }
        public decimal SaldoCantidadOpcional { get; set; }
        public bool PerformingDbOperation { get; set; }

    }
}
