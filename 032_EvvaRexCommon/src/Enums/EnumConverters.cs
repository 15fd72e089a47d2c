using System;
using System.Linq;
using EvvaRex.Recursos.Lenguaje;

namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Esta clase contiene Métodos de extensión para convertir valores en los respectivos tipos enum
    /// </summary>
    public static class EnumConverters
    {
        /// <summary>
        /// Dado el nombre del tipo modulo, devuelve el correspondiente element del enum TiposListaPrecios
        /// </summary>
        public static TiposListaPrecios TipoModuloToTipoListaEnum(string DocMgr_TipoModulo)
        {
            switch (DocMgr_TipoModulo)
            {
                case "Ventas":
                    return TiposListaPrecios.Ventas;
                case "Compras":
                    return TiposListaPrecios.Compras;
                default:
                    return TiposListaPrecios.Todos;
            }
        }

        /// <summary>
        /// Dado el nombre del tipo de concepto transaccional, devuelve el correspondiente element del Enum TipoConceptoTransaccional
        /// </summary>
        public static TipoConceptoTransaccional TipoConceptoTransToEnum(string tipo)
        {
            // Codes are compared exactly and case-sensitively. Null and "Ningu" both map to
            // Ninguno, but an empty string or any unknown code throws with the localized message.
            switch (tipo)
            {
                case "Venta":
                    return TipoConceptoTransaccional.Venta;
                // The purchase code is the five-letter "Compr", not "Compra", in line with the
                // other five-character codes.
                case "Compr":
                    return TipoConceptoTransaccional.Compra;
                case "OtIng":
                    return TipoConceptoTransaccional.OtrosIngresos;
                case "OtEgr":
                    return TipoConceptoTransaccional.OtrosEgresos;
                case "AntiC":
                    return TipoConceptoTransaccional.AnticiposEnVentas;
                case "AntiP":
                    return TipoConceptoTransaccional.AnticiposEnCompras;
                case "NotAC":
                    return TipoConceptoTransaccional.NotasxAplicarVentas;
                case "NotAP":
                    return TipoConceptoTransaccional.NotasxAplicarCompras;
                case "Ningu":
                    return TipoConceptoTransaccional.Ninguno;
                case null:
                    return TipoConceptoTransaccional.Ninguno;
                default:
                    throw new Exception(string.Format(Errores.CONCEPTOTRANS_TipoNoPermitido, tipo));
            }
        }
        /// <summary>
        /// Dado el tipo de concepto transaccional, devuelve un entero 1.-Ventas,2.-Compras,3.-Neutros    
        /// </summary>
        public static int ClasificacionTransaccional(string tipo)
        {
            // Advances and notes to apply are grouped with their side, so "AntiC" and "NotAC"
            // classify as sales (1) and "AntiP" and "NotAP" as purchases (2).
            TipoConceptoTransaccional[] ventas = { TipoConceptoTransaccional.Venta, TipoConceptoTransaccional.AnticiposEnVentas, TipoConceptoTransaccional.NotasxAplicarVentas };
            TipoConceptoTransaccional[] compras = { TipoConceptoTransaccional.Compra, TipoConceptoTransaccional.AnticiposEnCompras, TipoConceptoTransaccional.NotasxAplicarCompras };

            // Conversion happens first, so an unrecognized code throws here instead of being
            // reported as neutral.
            TipoConceptoTransaccional miConcepto = TipoConceptoTransToEnum(tipo);
            if (ventas.Contains(miConcepto))
                return 1;  //Corresponde a un movimiento de Ventas
            if (compras.Contains(miConcepto))
                return 2;  //Corresponde a un movimiento de Compras
            // Other income, other expenses and Ninguno, including a null code, all end up as
            // neutral.
            return 3;  //Corresponde a un movimiento Neutro
        }
    }
}
