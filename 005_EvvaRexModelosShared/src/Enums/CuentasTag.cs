namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Role tags given to the third parties that payroll imports create by sector; each value is its
    /// EvvaRexTags member.
    /// </summary>
    public enum CuentasTag
    {
        PropietarioStreaming = (int)EvvaRexTags.PropietarioStreaming_1000108,
        PropietarioDispensario = (int)EvvaRexTags.PropietarioDispensario_1000109,
        PropietarioSector = (int)EvvaRexTags.PropietarioSector_1000110,
        EmpleadoLab = (int)EvvaRexTags.EmpleadoLab_1000111,
        AdminitrativoNomina = (int)EvvaRexTags.AdminitrativoNomina_1000112,
    }
}
