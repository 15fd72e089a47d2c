/*
 * One row of an inventory history. It has a sequence, a transaction, a warehouse, quantity and
 * costs, and running quantity and value balances. It also has a document date and ids, movement
 * type and direction, product group, line and class descriptions, and an error status.
 */
namespace EvvaRex.Modelos.Transaccional
{
    using System;

    public interface IMerlin_Inv_HistoricoInventario
    {
        decimal Secuencia { get; set; }

        decimal NumIdTransaccion { get; set; }

        string StrObservacionConcepto { get; set; }

        int Bodega { get; set; }

        string StrNombreBodega { get; set; }

        decimal NumCantidad { get; set; }

        decimal NumCostoUnitaro { get; set; }

        decimal NumCostoTotal { get; set; }

        /// <summary>
        /// The running balances are held as plain members and are not derived here from NumCantidad
        /// or NumCostoTotal.
        /// </summary>
        decimal SaldoCantidad { get; set; }

        decimal SaldoValor { get; set; }

        DateTime? DatFechaDocumento { get; set; }

        string Id { get; set; }

        int? IntIdMovimientoInventario { get; set; }

        string StrSentido { get; set; }

        string StrDescripcionMovimientoInv { get; set; }

        string OrigenMov { get; set; }

        decimal NumIdConcepto { get; set; }

        string StrDescripcionConcepto { get; set; }

        string StrIdDocumento { get; set; }

        /// <summary>
        /// ErrorStatus, IdError and Descripcion are independent. Nothing here requires IdError to
        /// be set when ErrorStatus is true.
        /// </summary>
        bool ErrorStatus { get; set; }

        int? IdError { get; set; }

        string Descripcion { get; set; }

        decimal NumIdGrupoProducto { get; set; }

        string StrDescripcionGrupo { get; set; }

        decimal NumIdLineaProducto { get; set; }

        string StrDescripcionLinea { get; set; }

        decimal NumIdClaseProducto { get; set; }

        string StrDescripcionClase { get; set; }
    }
}
