/*
 * Turns text codes into enums. Module names become price-list types, and five-letter transaction
 * concept codes become TipoConceptoTransaccional values. ClasificacionTransaccional then groups
 * those values into sales, purchases or administration.
 */
using System;
using System.Linq;

namespace EvvaRex.Modelos.Shared.Enums
{
    public static class EnumConverters
    {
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
        /// This is an extension method on string. Codes are exact five-character strings, such as
        /// Compr rather than Compra. Null and Ningu both give Ninguno. Any other text throws, with
        /// a message made of CONCEPTOTRANS_TipoNoPermitido followed by the input.
        /// </summary>
        public static TipoConceptoTransaccional TipoConceptoTransToEnum(this string tipo)
        {
            switch (tipo)
            {
                case "Venta":
                    {
                        return TipoConceptoTransaccional.Venta;
                    }
                case "Compr":
                    {
                        return TipoConceptoTransaccional.Compra;
                    }
                case "OtIng":
                    {
                        return TipoConceptoTransaccional.OtrosIngresos;
                    }
                case "OtEgr":
                    {
                        return TipoConceptoTransaccional.OtrosEgresos;
                    }
                case "AntiC":
                    {
                        return TipoConceptoTransaccional.AnticiposEnVentas;
                    }
                case "AntiP":
                    {
                        return TipoConceptoTransaccional.AnticiposEnCompras;
                    }
                case "NotAC":
                    {
                        return TipoConceptoTransaccional.NotasxAplicarVentas;
                    }
                case "NotAP":
                    {
                        return TipoConceptoTransaccional.NotasxAplicarCompras;
                    }
                case "Ningu":
                    {
                        return TipoConceptoTransaccional.Ninguno;
                    }
                case null:
                    {
                        return TipoConceptoTransaccional.Ninguno;
                    }
            }
            throw new Exception(String.Format("CONCEPTOTRANS_TipoNoPermitido {0}", tipo));
        }

        /// <summary>
        /// Sale, sales advance and sales note to apply give 1; the three matching purchase types
        /// give 2; other income, other expense and none give 3. For example, AntiP becomes
        /// AnticiposEnCompras and returns 2, and null becomes Ninguno and returns 3. An unknown
        /// code throws inside TipoConceptoTransToEnum before any grouping.
        /// </summary>
        public static int ClasificacionTransaccional(string tipo)
        {
            TipoConceptoTransaccional[] Ventas = { TipoConceptoTransaccional.Venta, TipoConceptoTransaccional.AnticiposEnVentas, TipoConceptoTransaccional.NotasxAplicarVentas };
            TipoConceptoTransaccional[] Compras = { TipoConceptoTransaccional.Compra, TipoConceptoTransaccional.AnticiposEnCompras, TipoConceptoTransaccional.NotasxAplicarCompras };

            TipoConceptoTransaccional it = TipoConceptoTransToEnum(tipo);
            if (Ventas.Contains(it)) return 1;
            if (Compras.Contains(it)) return 2;
            else return 3; /*Administracion*/

        }
    }
}
