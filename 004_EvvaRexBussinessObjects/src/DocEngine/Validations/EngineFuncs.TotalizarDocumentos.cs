using EvvaRex.Modelos.Shared.Enums;

namespace EvvaRex.BussinessObjects.DocEngine.Validations
{
    /// <summary>
    /// SQL of the document control totals (TotalizarDocumentos): each query reads, for the
    /// documents the where clause of ControlDocumentalParms selects (alias enc, parameters
    /// @idTercero, @fechaInicial, @fechaFinal, @idModulo), the rows one InfoTotalizar part needs.
    /// </summary>
    public static partial class EngineFuncs
    {
        /// <summary>
        /// The origin of the lines kept in a module's movement table ("Mov", "Ped" or "Nov").
        /// </summary>
        static OrigenDelMovimiento GetOrigenMovByTablaTypeAsync(string tablaMovimiento) => tablaMovimiento?.Trim() switch
        {
            "Mov" => OrigenDelMovimiento.ComprasVentas,
            "Ped" => OrigenDelMovimiento.Pedidos,
            "Nov" => OrigenDelMovimiento.Novedades,
            _ => OrigenDelMovimiento.SinEstablecer
        };

        static string OrigenMovToString(this OrigenDelMovimiento origen) => origen switch
        {
            OrigenDelMovimiento.ComprasVentas => "compras y ventas",
            OrigenDelMovimiento.Remisiones => "remisiones",
            OrigenDelMovimiento.Pedidos => "pedidos",
            OrigenDelMovimiento.Novedades => "novedades",
            _ => "sin establecer"
        };

        /// <summary>
        /// The lines' table of a movement table type; orders and remittances/news have their own.
        /// </summary>
        static string GetNombreTablaMovimientos(this string tablaMovimiento) => GetOrigenMovByTablaTypeAsync(tablaMovimiento) switch
        {
            OrigenDelMovimiento.Pedidos => "Merlin_Movimientos_Pedidos",
            OrigenDelMovimiento.Novedades => "Merlin_Movimientos_Novedades",
            _ => "Merlin_Movimientos"
        };

        static string GetNombreTablaImpuestos(this string tablaMovimiento) => tablaMovimiento.GetNombreTablaMovimientos() + "_Impuestos";

        static string SinBloqueo(bool nolock) => nolock ? " with (nolock)" : string.Empty;

        static string JoinDocumentos(string alias, bool nolock)
            => " inner join Merlin_MovimientoDocumentosFacturacion_Enc as enc" + SinBloqueo(nolock) + " on enc.StrIdDocumento = " + alias + ".StrIdDocumento ";

        /// <summary>
        /// One row per line that has an item: value, quantity, taxes, commercial discount, cost and
        /// side, with the item's kind (freight, withholding, special type).
        /// </summary>
        static string QueryDetalle(string origen, string tablaMov, string tablaImp, bool nolock, string whereClause) => @"
select m.StrIdDocumento, m.NumIdConcepto, m.NumValor, m.NumCantidad, m.NumValorDescuentoComercial, m.NumCostoTotal, m.StrIdCr_Db,
    case when m.StrIdCr_Db = 'D' then m.NumValor else 0 end as Debito,
    case when m.StrIdCr_Db = 'C' then m.NumValor else 0 end as Credito,
    coalesce((select sum(i.NumValorImpuesto) from " + tablaImp + " as i" + SinBloqueo(nolock) + @" where i.NumIdTransaccion = m.NumIdTransaccion), 0) as NumValorImpuesto,
    c.IntTipoEspecialItem, cast(coalesce(c.BitEsretencion, 0) as bit) as BitEsretencion, c.BitEsFlete
from " + tablaMov + " as m" + SinBloqueo(nolock) + JoinDocumentos("m", nolock) + @"
    inner join Merlin_ConceptosFacturacion as c" + SinBloqueo(nolock) + @" on c.NumIdConcepto = m.NumIdConcepto
where " + whereClause;

        /// <summary>
        /// One row per tax of a line with the base it adds: nothing for fixed-value taxes, the
        /// AIU portion for IVA on construction works, the line's value otherwise.
        /// </summary>
        static string QueryBaseImpuesto(string tablaMov, string tablaImp, bool nolock, string whereClause) => @"
select m.StrIdDocumento,
    case when coalesce(ti.BitTieneValorFijo, 0) = 1 then 0 when ci.IntIdTipoImpuesto = " + (int)TiposDeImpuestos.IvaObrasdeConstruccion + @" then m.Aiu_U else m.NumValor end as NumValor
from " + tablaImp + " as i" + SinBloqueo(nolock) + @"
    inner join " + tablaMov + " as m" + SinBloqueo(nolock) + " on m.NumIdTransaccion = i.NumIdTransaccion" + JoinDocumentos("m", nolock) + @"
    inner join Merlin_ConceptosFacturacion as ci" + SinBloqueo(nolock) + @" on ci.NumIdConcepto = i.NumIdConcepto_Impuesto
    left outer join Merlin_ConceptosFacturacionTipoImpuesto as ti" + SinBloqueo(nolock) + @" on ti.IntIdTipoImpuesto = ci.IntIdTipoImpuesto
where " + whereClause;

        static string QueryOtrosMovimientos(bool nolock, string whereClause) => @"
select o.StrIdDocumento, o.NumValor
from Merlin_Movimientos_Otros as o" + SinBloqueo(nolock) + JoinDocumentos("o", nolock) + @"
where " + whereClause;

        static string QueryDetalleCaja(bool nolock, string whereClause) => @"
select mc.StrIdDocumento, mc.StrIdCr_Db, mc.NumValor, cj.StrNombreCaja
from Merlin_Movimientos_Caja as mc" + SinBloqueo(nolock) + JoinDocumentos("mc", nolock) + @"
    left outer join Merlin_cajas as cj" + SinBloqueo(nolock) + @" on cj.IntIdCaja = mc.IntIdCaja
where " + whereClause;

        static string QueryNaturalezaCaja(bool nolock, string whereClause) => @"
select enc.StrIdDocumento, mo.NaturalezaCaja
from Merlin_MovimientoDocumentosFacturacion_Enc as enc" + SinBloqueo(nolock) + @"
    inner join Merlin_Modulos as mo" + SinBloqueo(nolock) + @" on mo.IntIdModulo = enc.IntIdModulo
where " + whereClause;
    }
}
