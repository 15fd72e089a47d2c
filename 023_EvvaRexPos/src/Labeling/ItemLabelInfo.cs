/*
 * Holds one item's data for a label: its barcode, description, concept id, billing value, document
 * date and quantity. ZPLPrinting reads these properties by name and puts their values into a label
 * template.
 */
using System;

namespace EvvaRex.Pos.Labeling;

public class ItemLabelInfo
{
    public ItemLabelInfo()
    {
    }

    /// <summary>
    /// Full form of the constructor. The int quantity is stored in the decimal NumCantidad.
    /// </summary>
    public ItemLabelInfo(int cantidad, string strCodBarras, string strDescripcionConcepto, decimal numIdConcepto, decimal numValorFacturacion, DateTime datFechaDocumento)
    {
        StrCodBarras = strCodBarras;
        StrDescripcionConcepto = strDescripcionConcepto;
        NumIdConcepto = numIdConcepto;
        NumValorFacturacion = numValorFacturacion;
        DatFechaDocumento = datFechaDocumento;
        NumCantidad = cantidad;
    }

    /// <summary>
    /// Short form for labels without a price: the billing value is zero and the date is the moment
    /// of construction.
    /// </summary>
    public ItemLabelInfo(int cantidad, string strCodBarras, string strDescripcionConcepto, decimal numIdConcepto)
    {
        StrCodBarras = strCodBarras;
        StrDescripcionConcepto = strDescripcionConcepto;
        NumIdConcepto = numIdConcepto;
        NumValorFacturacion = 0;
        DatFechaDocumento = DateTime.Now;
        NumCantidad = cantidad;
    }
    public string? StrCodBarras { get; set; }
    public string? StrDescripcionConcepto { get; set; }
    public decimal NumIdConcepto { get; set; }
    public decimal NumValorFacturacion { get; set; }
    public DateTime DatFechaDocumento { get; set; }
    public decimal NumCantidad { get; set; }
}
