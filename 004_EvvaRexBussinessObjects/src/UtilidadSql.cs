using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.BussinessObjects
{
    /// <summary>
    /// The actions on a document's lines that read their data with a script of <see cref="UtilidadSql"/>.
    /// </summary>
    public enum ST_FacturasConf_Acciones
    {
        CargarCantidadSeriales = 1
    }

    /// <summary>
    /// Scripts of the document actions, with their values as parameters.
    /// </summary>
    public static class UtilidadSql
    {
        /// <summary>
        /// The script of an action. CargarCantidadSeriales (@StrIdDocumento, @NumIdTransaccion) gives two
        /// results: the serials of the line, then one row per serial (Factor 1) and one for the line's
        /// movement (Factor minus its quantity), so that a positive sum of Factor means more serials than
        /// the line moves. A read-only opening (SoloLectura) reads without locks.
        /// </summary>
        public static string GetSql(ST_FacturasConf_Acciones accion, ModoProcesamiento modo)
        {
            var lockHint = modo == ModoProcesamiento.SoloLectura ? " with(nolock)" : string.Empty;
            switch (accion)
            {
                case ST_FacturasConf_Acciones.CargarCantidadSeriales:
                    return $"select s.* from Merlin_Movimientos_Seriales as s{lockHint} \n" +
                        "    where s.StrIdDocumento = @StrIdDocumento and s.NumIdTransaccion = @NumIdTransaccion; \n" +
                        "select 1 as Factor, mov.IntIdBodega, mov.NumIdTransaccion \n" +
                        $"    from Merlin_Movimientos_Seriales as s{lockHint} \n" +
                        $"        inner join Merlin_Movimientos as mov{lockHint} on s.StrIdDocumento = mov.StrIdDocumento and s.NumIdTransaccion = mov.NumIdTransaccion \n" +
                        "    where s.StrIdDocumento = @StrIdDocumento and s.NumIdTransaccion = @NumIdTransaccion \n" +
                        "union all \n" +
                        "select -cast(abs(mov.NumCantidad) as int) as Factor, mov.IntIdBodega, mov.NumIdTransaccion \n" +
                        $"    from Merlin_Movimientos as mov{lockHint} \n" +
                        "    where mov.StrIdDocumento = @StrIdDocumento and mov.NumIdTransaccion = @NumIdTransaccion \n";
                default:
                    throw new ArgumentOutOfRangeException(nameof(accion), accion, null);
            }
        }
    }
}
