using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Values are implicit by order, and DnaElements attributes reference these members, so
    /// inserting a member renumbers every one after it.
    /// </summary>
    public enum Features
    {
        [Enum(Description = "Módulo Administrativo")]
        Administrativo,
        Precios,
        Inventario,
        Impuestos,
        [Enum(Description = "Exportación")]
        Exportaciones,
        [Enum(Description = "Módulo Producción")]
        Produccion,
        [Enum(Description = "Módulo Bares Hoteles y Restaurantes")]
        Abh,
        [Enum(Description = "Comercio Electrónico")]
        Ecommerce,
        [Enum(Description = "Resúmenes")]
        Resumen,
        Etiquetas,
        Empleado,
        ContratosNomina,
        Cliente,
        Proveedor,
        Vendedor,
        Contactos,
        ContratosESP,
        Sucursales,
        /// <summary>
        /// Members from here on carry no description attribute.
        /// </summary>
        Licencing,
        ImageSet,
        MediosDePago,
        NOMINA_GestionControlDeAcceso,
        NOMINA_Novedades,
        NOMINA_Prenomina,
        NOMINA_Simple,
        NOMINA_NominaDian,
        NOMINA_ConfigurarReglasAutomatizacion,
        NOMINA_Ciclos,
        NOMINA_Cargos,
        NOMINA_Conceptos,
        RentaActivos,
        ActivosFijos,
        Paciente,
        PacienteVeterinario,
        NOMINA_TiposDeContrato,
        Tesoreria_MediosPago,
        Citas,
    }
}
