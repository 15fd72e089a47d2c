/*
 * Numbers permissions explicitly from 1 to 16, with NaN at 0, and gives each a
 * DescriptionAttribute text containing a backslash separator. The values are consecutive, not
 * powers of two, so OR-ing two of them yields another member's value (1 | 2 == 3).
 */
using System.ComponentModel;

namespace EvvaRex.Common.Enums
{
    public enum SecurityFlags
    {
        /// <summary>
        /// Zero is the default of any uninitialized SecurityFlags variable, so an unset value reads
        /// as NaN.
        /// </summary>
        NaN = 0,
        /// <summary>
        /// The doubled backslash in the literal is an escape; the text itself holds a single
        /// backslash.
        /// </summary>
        [Description("ats_Main\\ModificarInteresesCuentaCorriente")]
        ModificarInteresesCuentaCorriente = 1,
        [Description("ats_Main\\ModificarGastosCobranzaCuentaCorriente")]
        ModificarGastosCobranzaCuentaCorriente = 2,
        [Description("ats_Main\\ModificarFechaInicioPagosCuentaCorriente")]
        ModificarFechaInicioPagosCuentaCorriente = 3,
        [Description("ats_Main\\AdministrarSedes")]
        AdministrarSedes = 4,
        [Description("ats_Main\\Obsequiar")]
        Obsequiar = 5,
        [Description("ats_Main\\DarDescuentos")]
        DarDescuentos = 6,
        [Description("ats_Main\\TrasladarPosCxC")]
        TrasladarPosCxC = 7,

        //Permissions at the right side of Documents browser
        [Description("ats_Main\\DocManv2_TiposDoc_AGREGAR")]
        TiposDocAgregar = 8,
        [Description("ats_Main\\DocManv2_TiposDoc_ELIMINAR")]
        TiposDocEliminar = 9,
        [Description("ats_Main\\DocManv2_TiposDoc_MODIFICAR")]
        TiposDocModificar = 10,
        [Description("ats_Main\\DocManv2_TiposDoc_CAMBIAR_CONSECUTIVO")]
        TiposDocCambiarConsecutivo = 11,
        // DocumentMgrSingle PERMISOS          
        [Description("ats_Main\\Revisar")]
        Revisar = 12,
        [Description("ats_Main\\Anular")]
        Anular = 13,
        [Description("ats_Main\\Agregar")]
        Agregar = 14,
        [Description("ats_Main\\Modificar")]
        Modificar = 15,
        [Description("ats_Main\\Eliminar")]
        Eliminar = 16,
    }
}
