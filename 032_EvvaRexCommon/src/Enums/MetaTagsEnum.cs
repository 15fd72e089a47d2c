/*
 * Gives each entry a fixed integer and attaches a text through DescriptionAttribute, which a
 * caller can read by reflection on the enum field. The numbers are set explicitly and leave gaps
 * (22, 23, 31, 34…), so they keep their meaning only while left unchanged.
 */
using System.ComponentModel;

namespace EvvaRex.Common.Enums
{
    /// <summary>
    /// Identificadores de los <see cref="MetaTag"/>. Usalos como: enumero<see cref="Ndx"/>.MetaTag.Order
    /// </summary>
    public enum MetaTagsEnum
    {
        /// <summary>
        /// Sits below every other member, outside their positive numbers.
        /// </summary>
        NaN = -1,
       
        [Description("CL_CLA_TRIBUTARIA")]
        ClasificacionTributaria = 22,

        [Description("CL_ESTADO_CIVIL_SUPERSOLIDARIA")]
        EstadoCivilSuperSolidaria = 23,

        [Description("CL_GENERO_SUPERSOLIDARIA")]
        GeneroSuperSolidaria = 31,

        [Description("FACHADA.Merlin_RecursosPersona.RP_ESTRATO")]
        Estrato = 34,

        [Description("CL_TIPO_CONTRATO")]
        TipoDeContrato = 41,

        [Description("CL_ESCOLARIDAD")]
        Escolaridad = 46,

        [Description("CL_JornadaLaboralSuperSolidaria")]
        JornadaLaboralSuperSolidaria = 58,

        [Description("CL_OcupacionesSuperSolidaria")]
        OcupacionesSuperSolidaria = 61,

        [Description("CL_RolesTipoTercero_SuperSolidaria")]
        RolTerceroSupersolidaria = 68,

        [Description("CL_SECTOR_ECONOMICO")]
        SectorEconomico = 82,

        [Description("CL_INGRESOS")]
        NivelIngresos = 84
    }
}
