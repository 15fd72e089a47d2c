namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// las tablas Metas tienen un campo de identificación, que identifica a una lista específica
    /// de items, que son puntualmente cadenas metatag.
    /// </summary>
    public enum MetaTagsEnum
    {
        /// <summary>
        /// NaN is the only negative value and sits outside the list identifiers, so it can mark an
        /// unset list.
        /// </summary>
        NaN = -1,
        /// <summary>
        /// The values are sparse list identifiers, not positions; a new list needs its own explicit
        /// number rather than the next integer.
        /// </summary>
        ClasificacionTributaria = 22,
        EstadoCivilSuperSolidaria = 23,
        GeneroSuperSolidaria = 31,
        Estrato = 34,
        TipoDeContrato = 41,
        Escolaridad = 46,
        JornadaLaboralSuperSolidaria = 58,
        OcupacionesSuperSolidaria = 61,
        RolTerceroSupersolidaria = 68,
        SectorEconomico = 82,
        NivelIngresos = 84,
        // the names 003's SuperSolidaria screens give these lists (the properties they fill)
        EstadoCivil = EstadoCivilSuperSolidaria,
        SocioDemografico_EstadoCivil = EstadoCivilSuperSolidaria,
        GeneroPaciente = GeneroSuperSolidaria,
        Identificacion_Genero = GeneroSuperSolidaria,
        LocalDeResidencia_EstratoSocio = Estrato,
        TipoContrato = TipoDeContrato,
        Trabajadores_TipoContrato = TipoDeContrato,
        SocioDemografico_NivelEducativo = Escolaridad,
        JornadaLaboral = JornadaLaboralSuperSolidaria,
        Trabajadores_Genero_Jornada_Laboral = JornadaLaboralSuperSolidaria,
        Ocupacion = OcupacionesSuperSolidaria,
        DatosPrincipales_Ocupacion = OcupacionesSuperSolidaria,
        RolUsuario = RolTerceroSupersolidaria,
        Sector = SectorEconomico,
        Generacion_Ingresos_Sector_Economico = SectorEconomico,
        Generacion_Ingresos_Rango_Ganancias = NivelIngresos,
    }
}
