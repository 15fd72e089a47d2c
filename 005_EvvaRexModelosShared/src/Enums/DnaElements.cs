/*
 * The first 21 members each have an Enum description, and most of them also have a Feature
 * attribute naming one or more Features members. Members from 21 onward have no attributes. Values
 * before Administrativo_Items come from position, so FacE is 0 and Parqueadero is 20, and
 * Administrative only shares Administrativo's 6.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    /// <summary>
    /// Cada vez que se cree una enum de este tipo, debe revisarse ElementosDNA. 
    /// No cambiar la sintaxis el codigo a la izquierda es usado y almacenado en las tablas master_task. 
    /// </summary>
    public enum DnaElements
    {
        /// <summary>
        /// Values 0–20 come from position alone, so inserting a member here shifts every later one.
        /// For example, a new entry after Pos would make ReclasificarItems 4 instead of 3.
        /// </summary>
        [Enum(Description = "F@cturacion Electronica"), Feature(Features.Administrativo)]
        FacE,
        /// <summary>
        /// The attribute list spans two lines but is one attribute section, and it applies to Abh
        /// (1).
        /// </summary>
        [Enum(Description = "Administracion Bares Hoteles y Restaurantes"),
         Feature(Features.Abh)]
        Abh,
        [Enum(Description = "Punto de Venta"), Feature(Features.Administrativo)]
        Pos,
        /// <summary>
        /// ReclasificarItems and Domilink have only a description and no Feature attribute.
        /// </summary>
        [Enum(Description = "Reclasificacion Items")]
        ReclasificarItems,
        [Enum(Description = "Sincronización Items Ecommerce"), Feature(Features.Ecommerce)]
        ECommerceIntegration,
        [Enum(Description = "Media Console")]
        Domilink,
        [Enum(Description = "Administrativo"), Feature(Features.Administrativo)]
        Administrativo,
        [Enum(Description = "Asignación Citas"), Feature(Features.Citas)]
        CitasEstandar,
        [Enum(Description = "Historia Clnica y Citas Medicas"), Feature(Features.Citas)]
        CitasHistoriaClinica,
        [Enum(Description = "Nacionalización"), Feature(Features.Exportaciones)]
        Exportaciones,
        [Enum(Description = "Producción"), Feature(Features.Produccion)]
        Produccion,
        [Enum(Description = "Integración Datáfonos"), Feature(Features.Administrativo)]
        Datafonos,
        [Enum(Description = "Nomina Estándard"), Feature(Features.Administrativo)]
        NominaPro,
        /// <summary>
        /// NominaLite is the only member here whose Feature attribute lists two features.
        /// </summary>
        [Enum(Description = "Nomina Simple"), Feature(Features.NOMINA_Simple, Features.NOMINA_NominaDian)]
        NominaLite,
        [Enum(Description = "Logistica Transporte De Pasajeros"), Feature(Features.Exportaciones)]
        LogisticaESP,
        [Enum(Description = "Logistica Propiedad Horizontal"), Feature(Features.Administrativo)]
        LogisticaPropiededHorizontal,
        [Enum(Description = "Punto de Venta POS"), Feature(Features.Administrativo)]
        PosPro,
        [Enum(Description = "Renta de Activos"), Feature(Features.RentaActivos)]
        Rentactivos,
        [Enum(Description = "Activos Fijos"), Feature(Features.ActivosFijos)]
        ActivosFijos,
        [Enum(Description = "Exportación Servicios"), Feature(Features.Exportaciones)]
        ExportacionServicios,
        [Enum(Description = "Parqueadero"), Feature(Features.Administrativo)]
        Parqueadero,
        // No file gives these elements: next free numbers, above the highest in use (the README lists them); they grant nothing by themselves.
        Administrativo_Items = 21,
        Catalogo = 22,
        Conceptos = 23,
        Contratos = 24,
        DatabaseType = 25,
        DnaAdmin = 26,
        El_N_I_ingresa_consumo = 27,
        El_catalogo_de_productos_se_rige_por_el_modulo_de_inventarios = 28,
        Empleados = 29,
        EntidadDeSalud = 30,
        EvvaRexReportsRpt = 31,
        FE_Activado_y_demo_en_hacienda = 32,
        GRUPOS = 33,
        ItemFacturacion = 34,
        La_opcion_controla_lotes_y_series = 35,
        LicenseStatus = 36,
        MERCADERIA = 37,
        Nomina = 38,
        Organizationpcial = 39,
        Organizationpcial_Administration = 40,
        ProduccionIndirecta = 41,
        Shortcut = 42,
        strcompanysecurity = 43,
        /// <summary>
        /// ABH (44) differs from Abh (1) only in case, and EcommerceIntegration (56) differs from
        /// ECommerceIntegration (4) the same way. C# keeps them apart, so any parse by name must be
        /// case-sensitive to reach the intended value.
        /// </summary>
        ABH = 44,
        NegocioABH = 45,
        /// <summary>
        /// ACTIVOS_FIJOS (46) is separate from ActivosFijos (18), which has the Feature attribute.
        /// </summary>
        ACTIVOS_FIJOS = 46,
        ALQUILER = 47,
        AlquilerActivos = 48,
        BAS_FaceFacturacion = 49,
        PLUGIN_ECOMMERCE_INTEGRATION = 50,
        WOOCOMMERCE = 51,
        La_opcion_eCommerce = 52,
        Clinica = 53,
        ProduccionItem = 54,
        DNA_FACE = 55,
        EcommerceIntegration = 56,
        IntegradorFacturaElectronica = 57,
        KubrickFace = 58,
        Licence = 59,
        Module = 60,
        ProgIt_Pos_Mobile_herramientas_compleme = 61,
        Extension = 62,
        /// <summary>
        /// Administrative is only an alias for 6 and does not add a new element.
        /// </summary>
        Administrative = Administrativo,
    }
}
