/*
 * Lists features, a few with Enum descriptions, which DnaElements names through its Feature
 * attributes. Members up to Citas are numbered by position, so Administrativo is 0 and Citas is
 * 36, and the block from TerceroInfoGeneral continues explicitly at 37. The trailing aliases give
 * second names to existing values rather than adding new features.
 */
using EvvaRex.Attributes;

namespace EvvaRex.Modelos.Shared.Enums
{
    public enum Features
    {
        /// <summary>
        /// Only Administrativo, Exportaciones, Produccion, Abh, Ecommerce and Resumen have
        /// descriptions.
        /// </summary>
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
        Licencing,
        ImageSet,
        MediosDePago,
        /// <summary>
        /// The NOMINA_ members are not all contiguous: 21 to 29 sit together, and
        /// NOMINA_TiposDeContrato is 34.
        /// </summary>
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
        /// <summary>
        /// Inserting a member above this line would renumber everything after it, Citas included,
        /// while the explicit block below keeps its numbers.
        /// </summary>
        Citas,
        // No file gives these features: next free numbers, above the highest in use (the README lists them).
        TerceroInfoGeneral = 37,
        Main = 38,
        LineaControlAlarma = 39,
        BasicItemInfo = 40,
        ITEMADMINISTRATIVOFEATURE = 41,
        ETIQUETARFEATURE = 42,
        PreciosYContables = 43,
        Items_General_Inventario = 44,
        Contabilidad = 45,
        ProduccionPorItem = 46,
        /// <summary>
        /// ABH (47), eCommerce (48) and ETIQUETAS (52) differ from Abh (6), Ecommerce (7) and
        /// Etiquetas (9) only in case, so parsing by name must stay case-sensitive to keep them
        /// apart.
        /// </summary>
        ABH = 47,
        eCommerce = 48,
        RESUMENITEMFEATURE = 49,
        RENTAACTIVOSFEATURE = 50,
        ACTIVOSFIJOSFEATURE = 51,
        ETIQUETAS = 52,
        TercerosBranches = 53,
        TercerosContactos = 54,
        TercerosLabels = 55,
        TercerosCli = 56,
        TercerosPro = 57,
        TercerosVnd = 58,
        TercerosEmpleado = 59,
        TercerosContratoEmpleado = 60,
        TercerosContrato = 61,
        TercerosLicenciamiento = 62,
        TercerosPaciente = 63,
        TitloTercerosPacientesVet = 64,
        MediosPago_Combo_Basico = 65,
        Imagenes_MediosPago_Combo_Basico = 66,
        Etiquetas_MediosPago_Combo_Basico = 67,
        ManagesImpuestosLinea = 68,
        ManagesInfoInventario = 69,
        ManagesInfoAbh = 70,
        ManageInfoCitas = 71,
        Buscador_nomina_novedades_control_acceso = 72,
        Buscador_nomina_novedades = 73,
        Buscador_nomina_liquidadacion_nomina = 74,
        Buscador_nomina_liquidadacion_nomina_simple = 75,
        Buscador_nomina_nomina_electronica = 76,
        Buscador_nomina_contratos_laborales = 77,
        Buscador_nomina_tipo_contrato = 78,
        Buscador_nomina_control_acceso_reglas_automaticas = 79,
        Buscador_nomina_ciclo_nomina = 80,
        Buscador_nomina_cargos = 81,
        Buscador_nomina_conceptos = 82,
        /// <summary>
        /// Each alias takes the value of the member it names: AdministrativoItem is 41 and
        /// ExportacionesItem is 45, the value of Contabilidad. ImpuestosItem is 3, and it is the
        /// only alias that points into the position-numbered block.
        /// </summary>
        AdministrativoItem = ITEMADMINISTRATIVOFEATURE,
        EtiquetarItem = ETIQUETARFEATURE,
        PreciosItem = PreciosYContables,
        InventarioItem = Items_General_Inventario,
        ExportacionesItem = Contabilidad,
        ABHItem = ABH,
        ECommerceItem = eCommerce,
        ResumenItem = RESUMENITEMFEATURE,
        ActivosEnAlquiler = RENTAACTIVOSFEATURE,
        ActivosFijosItem = ACTIVOSFIJOSFEATURE,
        ManagesEtiquetaItem = ETIQUETAS,
        ImpuestosItem = Impuestos
    }
}
