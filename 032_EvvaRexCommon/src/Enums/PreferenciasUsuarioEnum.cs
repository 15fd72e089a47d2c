/*
 * Five members with implicit values 0 to 4 in declaration order, each with a DescriptionAttribute
 * text. Inserting or reordering a member shifts the numbers of those after it, which matters
 * wherever the numbers are stored.
 */
using System.ComponentModel;

namespace EvvaRex.Common.Enums
{
    public enum PreferenciasUsuarioEnum
    {
        [Description("Tipo de agrupacion de edades en la grafica de CxC (Ej:$DocMgr->EdadesCartera)")]
        EdadesCartera,
        [Description("Preferir las subcategorias del menu en los botones de seleccion tipo documento)")]
        MenuOption,
        [Description("Abrir automáticamente el tipo de documento mas utilizado al entrar en la sección (Ej.$DocMgr->AutoAbrirMenuMasUsado)")]
        AutoAbrirMenuMasUsado,
        [Description("Detallar la cantidad de las actividades del plan de trabajo en nuevos presupuestos.")]
        DetallarCantidadEnPresupuesto,
        [Description("Medio de pago sugerido en recaudos y cobros")]
        MedioDePagoPreferido
    }
}
