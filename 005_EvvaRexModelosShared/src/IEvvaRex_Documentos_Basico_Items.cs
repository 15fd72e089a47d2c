/*
 * Basic fields of a document line: transaction and concept identifiers, an optional product group,
 * a flag that permits a commercial discount, the document id and concept description, quantity and
 * gift quantity, an optional discount percentage, and decimal amounts for the discount, the value
 * and the taxes.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared
{
    public interface IEvvaRex_Documentos_Basico_Items
    {
        Decimal NumIdTransaccion { get; set; }
        Decimal NumIdConcepto { get; set; }
        Decimal? NumIdgrupoProducto { get; set; }
        Boolean BitPermiteDesctoComercial { get; set; }
        string StrIdDocumento { get; set; }
        string StrDescripcionConcepto { get; set; }
        Decimal NumCantidad { get; set; }
        Decimal NumCantidadObsequio { get; set; }
        /// <summary>
        /// This is nullable, unlike the discount amount below, so a missing percentage can be told
        /// apart from zero.
        /// </summary>
        Decimal? NumPorcentajeDescuento { get; set; }
        Decimal NumValorDescuentoComercial { get; set; }
        Decimal NumValor { get; set; }
        Decimal NumValorImpuestos { get; set; }
    }

}
